using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CWX.J(fabricPiece, shapeSize) is
	/// fabricPiece.GetSingleShapeViewModel(shapeSize): FabricPieceBusiness.ImageCopy.cs takes the copied piece's shape of the
	/// source shape's size.
	/// </summary>
	internal static class CWX
	{
		public static ISingleShapeViewModel J(ITableItemFabricPieceViewModel fabricPiece, IShapeSizeItemViewModel shapeSize)
		{
			return fabricPiece.GetSingleShapeViewModel(shapeSize);
		}
	}
}
