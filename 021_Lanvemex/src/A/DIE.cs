using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DIE.J(position) is position.IsAbsolutePositionXFixedAllSizes:
	/// SingleShapeBusiness.DependentGradingPoints.cs pairs it with VIE by axis ("A point whose own position is already fixed on this axis
	/// by DIE or VIE is skipped"), DIE for the horizontal axis, and SingleShapeBusiness.ShapeUpdate.cs sets the grouping's X
	/// fixed-for-move flag (PNS) where it holds.
	/// </summary>
	internal static class DIE
	{
		public static bool J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.IsAbsolutePositionXFixedAllSizes;
		}
	}
}
