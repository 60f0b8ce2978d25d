using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RWY.J(fabricPiece) is fabricPiece.GetSingleShapeViewModels():
	/// FabricPieceBusiness.ImageCopy.cs walks every shape of a piece with it, as the readable FabricPieceBusiness.Duplication.cs does.
	/// </summary>
	internal static class RWY
	{
		public static IEnumerable<ISingleShapeViewModel> J(ITableItemFabricPieceViewModel fabricPiece)
		{
			return fabricPiece.GetSingleShapeViewModels();
		}
	}
}
