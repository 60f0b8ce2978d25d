using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NYE.J(fabricPiece) is fabricPiece.ShapeDataViewModel: its result
	/// goes to XBJ (the shape data's grading data view model) in FabricPieceBusiness.ImageCopy.cs and the Vision shape pieces,
	/// the piece's one member of that type.
	/// </summary>
	internal static class NYE
	{
		public static IShapeDataViewModel J(ITableItemFabricPieceViewModel fabricPiece)
		{
			return fabricPiece.ShapeDataViewModel;
		}
	}
}
