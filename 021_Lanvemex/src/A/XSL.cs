using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XSL.J(configuration, value) sets configuration.YarnLengthControlMaxDeviationPerRowDescription: BMV writes its
	/// YlcMaxDeviationPerRowDescription (read through NSL) to the pattern's or each design region's configuration in J and ApplyYlcMaxDeviationPerRowDescription.
	/// </summary>
	internal static class XSL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.YarnLengthControlMaxDeviationPerRowDescription = value;
		}
	}
}
