using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LSL.J(configuration, value) sets configuration.YarnLengthControlCorrectionAllWheels: BMV writes its
	/// YlcCorrectionAllWheels (read through ISL) to the pattern's or each design region's configuration in J and ApplyYlcCorrectionAllWheels.
	/// </summary>
	internal static class LSL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.YarnLengthControlCorrectionAllWheels = value;
		}
	}
}
