using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CNS.J(grouping, value) sets
	/// grouping.IsAbsolutePositionYFixedForMove: the Y partner of PNS in SingleShapeBusiness.ShapeUpdate.cs, set where a member's
	/// position is fixed on Y (VIE).
	/// </summary>
	internal static class CNS
	{
		public static void J(ITableItemGradingPointGroupingViewModel grouping, bool value)
		{
			grouping.IsAbsolutePositionYFixedForMove = value;
		}
	}
}
