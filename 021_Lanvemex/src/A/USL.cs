using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: USL.J(configuration, value) sets configuration.YarnLengthControlWorkingModeDescription: BMV writes its
	/// YlcWorkingModeDescription (read through OSL) to the pattern's or each design region's configuration in J and ApplyYlcWorkingModeDescription.
	/// </summary>
	internal static class USL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.YarnLengthControlWorkingModeDescription = value;
		}
	}
}
