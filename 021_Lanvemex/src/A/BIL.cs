using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BIL.J(configuration, value) sets configuration.YarnLengthControlMinDistanceOriginal: BMV writes its
	/// YlcMinDistanceOriginal (read through VLL) to the pattern's or each design region's configuration in J and ApplyYlcMinDistanceOriginal.
	/// </summary>
	internal static class BIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.YarnLengthControlMinDistanceOriginal = value;
		}
	}
}
