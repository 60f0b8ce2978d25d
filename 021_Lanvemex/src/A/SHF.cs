using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SHF.J(position, value) sets
	/// position.IsAbsolutePositionXFixedAllSizes: SingleShapeBusiness.KnittingRangeConversion.cs, where an end or the group's point is
	/// X-fixed (DIE), flags every member of the group, and the two ends also as moved (YXS); the
	/// horizontal twin of SingleShapeBusiness.GradingPointMoves.cs's FHF under VIE.
	/// </summary>
	internal static class SHF
	{
		public static void J(ITableItemRefPositionInfoBaseViewModel position, bool value)
		{
			position.IsAbsolutePositionXFixedAllSizes = value;
		}
	}
}
