using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RKE.J(fabricPiece) is fabricPiece.StitchDensityPatternViewModel:
	/// SingleShapeBusiness.KnittingRangeConversion.cs takes it where a knitting range names no density of its own (HHS.J(range) ??
	/// RKE.J(piece)), the piece's pattern density; its calls read its needles and rows (XKE, YKE).
	/// </summary>
	internal static class RKE
	{
		public static ITableItemStitchDensityViewModel J(ITableItemFabricPieceViewModel fabricPiece)
		{
			return fabricPiece.StitchDensityPatternViewModel;
		}
	}
}
