using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WLL.J(ref value) is value.Value for a YarnLengthControlWorkingMode?: BMV reads
	/// the working mode after CLL (HasValue) has passed and sets it on the configuration.
	/// </summary>
	internal static class WLL
	{
		public static YarnLengthControlWorkingMode J(ref YarnLengthControlWorkingMode? value)
		{
			return value.Value;
		}
	}
}
