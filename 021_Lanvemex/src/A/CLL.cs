using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CLL.J(ref value) is value.HasValue for a YarnLengthControlWorkingMode?: BMV writes
	/// the working mode only where it is set ("the working mode's check"), as HZF does for its signed values.
	/// </summary>
	internal static class CLL
	{
		public static bool J(ref YarnLengthControlWorkingMode? value)
		{
			return value.HasValue;
		}
	}
}
