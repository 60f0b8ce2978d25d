using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ELL.J(configuration, value) sets configuration.ValueMsecC: BMV writes its
	/// ValueMsecC (read through FLL) to the pattern's or each design region's configuration in J and ApplyMsecC.
	/// </summary>
	internal static class ELL
	{
		public static void J(IConfigurationData configuration, ushort value)
		{
			configuration.ValueMsecC = value;
		}
	}
}
