using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BSL.J(configuration, value) sets configuration.YarnLengthControlWorkingMode: BMV writes its
	/// YlcWorkingMode (read through HLL) to the pattern's or each design region's configuration in J and ApplyYlcWorkingMode.
	/// </summary>
	internal static class BSL
	{
		public static void J(IConfigurationData configuration, YarnLengthControlWorkingMode value)
		{
			configuration.YarnLengthControlWorkingMode = value;
		}
	}
}
