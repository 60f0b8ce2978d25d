using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CRE.J(owner) is owner.GradingPointBusiness: SingleShapeBusiness.ShapeUpdate.cs asks it for
	/// a grading point's dimensionings (JDF), as SYE hands out the same business for NZE.
	/// </summary>
	internal static class CRE
	{
		public static IGradingPointBusiness J(PatternBusiness owner)
		{
			return owner.GradingPointBusiness;
		}
	}
}
