using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VIE.J(position) is position.IsAbsolutePositionYFixedAllSizes: the
	/// vertical partner of DIE in SingleShapeBusiness.DependentGradingPoints.cs ("fixed on this axis by DIE or VIE"), and SingleShapeBusiness.ShapeUpdate.cs sets the
	/// grouping's Y fixed-for-move flag (CNS) where it holds.
	/// </summary>
	internal static class VIE
	{
		public static bool J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.IsAbsolutePositionYFixedAllSizes;
		}
	}
}
