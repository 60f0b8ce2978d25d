using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KSL.J(configuration, value) sets configuration.YarnLengthControlCorrectionOriginal: BMV writes its
	/// YlcCorrectionOriginal (read through GSL) to the pattern's or each design region's configuration in J and ApplyYlcCorrectionOriginal.
	/// </summary>
	internal static class KSL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.YarnLengthControlCorrectionOriginal = value;
		}
	}
}
