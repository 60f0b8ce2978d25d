using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XTF.J(patternBusiness) is patternBusiness.KnittingRangeBusiness.
	/// SingleShapeBusiness.ShapeUpdate.cs works out each knitting range placement of the updated lines again through it
	/// (RecalculateBodyItem, the placement and a bool, as the knitting range business does it).
	/// </summary>
	internal static class XTF
	{
		public static IKnittingRangeBusiness J(PatternBusiness patternBusiness)
		{
			return patternBusiness.KnittingRangeBusiness;
		}
	}
}
