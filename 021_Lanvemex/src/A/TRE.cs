using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TRE.J(fabricPiece) is fabricPiece.RotationAngle: its calls give
	/// XCF and IVF (the distances to the axes turned by an angle) the piece's whole-degree angle, an
	/// int.
	/// </summary>
	internal static class TRE
	{
		public static int J(ITableItemFabricPieceViewModel fabricPiece)
		{
			return fabricPiece.RotationAngle;
		}
	}
}
