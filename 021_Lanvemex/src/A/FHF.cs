using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FHF.J(position, value) sets
	/// position.IsAbsolutePositionYFixedAllSizes: SingleShapeBusiness.GradingPointMoves.cs, where an upper or lower end or the group's
	/// point is Y-fixed (VIE), flags every member of the group, and the two ends also as moved (NXS).
	/// </summary>
	internal static class FHF
	{
		public static void J(ITableItemRefPositionInfoBaseViewModel position, bool value)
		{
			position.IsAbsolutePositionYFixedAllSizes = value;
		}
	}
}
