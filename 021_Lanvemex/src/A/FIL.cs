using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FIL.J(configuration, value) sets configuration.ValueNpk: BMV writes its
	/// Npk (read through QIL) to the pattern's or each design region's configuration in J and ApplyNpk.
	/// </summary>
	internal static class FIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.ValueNpk = value;
		}
	}
}
