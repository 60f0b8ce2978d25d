using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HLL.J(record) is record.YlcWorkingMode: BMV (an M1SPF deserializer part of machine
	/// settings) reads its own YlcWorkingMode in J and ApplyYlcWorkingMode before writing it to the configuration through BSL.
	/// </summary>
	internal static class HLL
	{
		public static YarnLengthControlWorkingMode? J(BMV record)
		{
			return record.YlcWorkingMode;
		}
	}
}
