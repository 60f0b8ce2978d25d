using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NXS.J(position, value) sets
	/// position.IsAbsolutePositionYMovedInternal: the second flag SingleShapeBusiness.GradingPointMoves.cs gives the upper and lower
	/// ends it adjusts beside the group's fixed flag (FHF).
	/// </summary>
	internal static class NXS
	{
		public static void J(ITableItemRefPositionInfoBaseViewModel position, bool value)
		{
			position.IsAbsolutePositionYMovedInternal = value;
		}
	}
}
