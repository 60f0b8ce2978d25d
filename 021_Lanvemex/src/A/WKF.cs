using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WKF.J(startData, value) sets startData.UseDoubling: SingleShapeBusiness.DirectionAndLineErrors.cs sets
	/// it where either half of the start widens beyond its limit (a widening start is doubled).
	/// </summary>
	internal static class WKF
	{
		public static void J(IStartDataRef startData, bool value)
		{
			startData.UseDoubling = value;
		}
	}
}
