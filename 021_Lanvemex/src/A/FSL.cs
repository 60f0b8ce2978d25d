using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FSL.J(configuration, value) sets configuration.YarnLengthControlCorrectionAllWheelsDescription: BMV writes its
	/// YlcCorrectionAllWheelsDescription (read through SSL) to the pattern's or each design region's configuration in J and ApplyYlcCorrectionAllWheelsDescription.
	/// </summary>
	internal static class FSL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.YarnLengthControlCorrectionAllWheelsDescription = value;
		}
	}
}
