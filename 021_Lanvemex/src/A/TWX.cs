using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TWX.J(position) is position.AbsolutePositionYInCm: the height of a
	/// placement's position (ITF), the start that the placement pass of SingleShapeBusiness.KnittingRangePass.cs gives
	/// an uncovered placement's raster (OVS, in cm).
	/// </summary>
	internal static class TWX
	{
		public static double J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.AbsolutePositionYInCm;
		}
	}
}
