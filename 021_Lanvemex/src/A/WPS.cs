using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WPS.J(position) is position.IsAbsolutePositionYMovedInternal:
	/// SingleShapeBusiness.GradingPointMoves.cs, once the Y-fixed ends (VIE) are handled, lets the end not yet moved absorb the whole
	/// difference, and halves it where both or neither moved; the flag that NXS sets.
	/// </summary>
	internal static class WPS
	{
		public static bool J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.IsAbsolutePositionYMovedInternal;
		}
	}
}
