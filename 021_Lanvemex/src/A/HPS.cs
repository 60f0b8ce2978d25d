using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HPS.J(position) is position.IsAbsolutePositionXMovedInternal: the
	/// X twin of WPS in SingleShapeBusiness.GradingPointMoves.cs's split of a distance correction, after the X-fixed ends (DIE) are
	/// handled; the flag that YXS sets.
	/// </summary>
	internal static class HPS
	{
		public static bool J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.IsAbsolutePositionXMovedInternal;
		}
	}
}
