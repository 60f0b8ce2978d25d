using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UIL.J(configuration, value) sets configuration.ValueNpsk: BMV writes its
	/// Npsk (read through SIL) to the pattern's or each design region's configuration in J and ApplyNpsk.
	/// </summary>
	internal static class UIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.ValueNpsk = value;
		}
	}
}
