using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WEE.J(fabricPiece) is fabricPiece.OriginGradingPointViewModel:
	/// FabricPieceBusiness.ImageCopy.cs looks the piece's centre point up among the copied points, to link a point mirrored on
	/// the vertical origin axis (OXE) straight to the copy of that centre point.
	/// </summary>
	internal static class WEE
	{
		public static ITableItemGradingPointViewModel J(ITableItemFabricPieceViewModel fabricPiece)
		{
			return fabricPiece.OriginGradingPointViewModel;
		}
	}
}
