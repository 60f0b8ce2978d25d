using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZSL.J(configuration, value) sets configuration.YarnLengthControlMaxDeviationPerRow: BMV writes its
	/// YlcMaxDeviationPerRow (read through ESL) to the pattern's or each design region's configuration in J and ApplyYlcMaxDeviationPerRow.
	/// </summary>
	internal static class ZSL
	{
		public static void J(IConfigurationData configuration, ushort value)
		{
			configuration.YarnLengthControlMaxDeviationPerRow = value;
		}
	}
}
