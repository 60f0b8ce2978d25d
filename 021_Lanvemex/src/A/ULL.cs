using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ULL.J(configuration, value) sets configuration.ValueWmKP: BMV writes its
	/// ValueWmKP (read through OLL) to the pattern's or each design region's configuration in J and ApplyWmKP.
	/// </summary>
	internal static class ULL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.ValueWmKP = value;
		}
	}
}
