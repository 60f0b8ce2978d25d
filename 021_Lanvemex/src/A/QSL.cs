using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QSL.J(configuration, value) sets configuration.YarnLengthControlCorrectionOriginalDescription: BMV writes its
	/// YlcCorrectionOriginalDescription (read through MSL) to the pattern's or each design region's configuration in J and ApplyYlcCorrectionOriginalDescription.
	/// </summary>
	internal static class QSL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.YarnLengthControlCorrectionOriginalDescription = value;
		}
	}
}
