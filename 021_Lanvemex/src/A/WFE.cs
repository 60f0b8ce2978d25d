using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WFE.J(placement) is placement.KnittingRangePlacementData:
	/// FabricPieceBusiness.ImageCopy.cs hands it to XIE (AddKnittingRangePlacementData) to put a source line's placements on
	/// the copied line, the view model's one member of the data type that call takes.
	/// </summary>
	internal static class WFE
	{
		public static IKnittingRangePlacementData J(IKnittingRangePlacementDataViewModel placement)
		{
			return placement.KnittingRangePlacementData;
		}
	}
}
