using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VFE.J(position) is position.KnittingRangePlacementCollection:
	/// SingleShapeBusiness.KnittingRangeConversion.cs, SingleShapeBusiness.ShapeUpdate.cs and SingleShapeBusiness.KnittingRangePass.cs enumerate a line's or mark's knitting range
	/// placements (IKnittingRangePlacementDataViewModel, through ZIE).
	/// </summary>
	internal static class VFE
	{
		public static ReadOnlyObservableCollection<IKnittingRangePlacementDataViewModel> J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.KnittingRangePlacementCollection;
		}
	}
}
