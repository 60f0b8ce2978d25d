using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XQE.J(patternBusiness) is patternBusiness.FabricPieceBusiness.
	/// SingleShapeBusiness.ShapeUpdate.cs hands the fabric piece of the updated shape to it last, after any repeat, so the
	/// piece's start data follow the shape's final state (UpdateFabricPieceStartData, its one
	/// member that takes a piece and updates it).
	/// </summary>
	internal static class XQE
	{
		public static IFabricPieceBusiness J(PatternBusiness patternBusiness)
		{
			return patternBusiness.FabricPieceBusiness;
		}
	}
}
