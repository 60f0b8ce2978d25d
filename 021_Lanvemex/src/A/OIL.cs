using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OIL.J(configuration, value) sets configuration.YarnLengthControlMinDistanceOriginalChangedNeedles: BMV writes its
	/// YlcMinDistanceOriginalChangedNeedles (read through ALL) to the pattern's or each design region's configuration in J and ApplyYlcMinDistanceOriginal.
	/// </summary>
	internal static class OIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.YarnLengthControlMinDistanceOriginalChangedNeedles = value;
		}
	}
}
