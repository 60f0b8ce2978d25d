using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WQL.J(configuration, value) sets configuration.YarnLengthControlMinDistanceOriginalDescription: BMV writes its
	/// YlcMinDistanceOriginalDescription (read through PLL) to the pattern's or each design region's configuration in J and ApplyYlcMinDistanceOriginalDescription.
	/// </summary>
	internal static class WQL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.YarnLengthControlMinDistanceOriginalDescription = value;
		}
	}
}
