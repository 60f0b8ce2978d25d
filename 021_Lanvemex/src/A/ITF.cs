using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ITF.J(placement) is placement.TableItemPositionInfoBaseViewModel,
	/// the position the placement lies at, whose height (TWX) the placement pass of
	/// SingleShapeBusiness.KnittingRangePass.cs resets an uncovered placement's raster to.
	/// </summary>
	internal static class ITF
	{
		public static ITableItemRefPositionInfoBaseViewModel J(IKnittingRangePlacementDataViewModel placement)
		{
			return placement.TableItemPositionInfoBaseViewModel;
		}
	}
}
