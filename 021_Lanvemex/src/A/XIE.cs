using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XIE.J(shapeLine, placement) is
	/// shapeLine.AddKnittingRangePlacementData(placement): FabricPieceBusiness.ImageCopy.cs copies the placements of a source
	/// line (WFE) onto the copied line, the line's one member that adds a placement's data.
	/// </summary>
	internal static class XIE
	{
		public static void J(ITableItemShapeLineViewModel shapeLine, IKnittingRangePlacementData placement)
		{
			shapeLine.AddKnittingRangePlacementData(placement);
		}
	}
}
