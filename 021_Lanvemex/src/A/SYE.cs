using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SYE.J(owner) is owner.GradingPointBusiness: SingleShapeBusiness's pieces and
	/// FabricPieceBusiness.ImageCopy.cs take the grading point business of their owner for a point's position in a shape
	/// (GetRefPositionInfoBaseVm), its mirrored point (FTE), its dimensionings (NZE) and its removal
	/// (IZE), as the readable FabricPieceBusiness.Duplication.cs calls patternBusiness.GradingPointBusiness.
	/// </summary>
	internal static class SYE
	{
		public static IGradingPointBusiness J(PatternBusiness owner)
		{
			return owner.GradingPointBusiness;
		}
	}
}
