using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SHX.J(fabricPiece) is fabricPiece.DistanceLeftRight. GradingPropertiesBusiness.cs
	/// compares it, for the fade-out width default, with AXV.ask (ushort.MaxValue), so it is one
	/// of the piece's ushort values; of those (DistanceLeftRight, Accuracy, CountOfPiecesToKnit)
	/// the distance is the one width, as the fade-out width is.
	/// </summary>
	internal static class SHX
	{
		public static ushort J(ITableItemFabricPieceViewModel fabricPiece)
		{
			return fabricPiece.DistanceLeftRight;
		}
	}
}
