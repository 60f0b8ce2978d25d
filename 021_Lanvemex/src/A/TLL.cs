using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TLL.J(configuration, value) sets configuration.ValueMsecK: BMV writes its
	/// ValueMsecK (read through XLL) to the pattern's or each design region's configuration in J and ApplyMsecK.
	/// </summary>
	internal static class TLL
	{
		public static void J(IConfigurationData configuration, ushort value)
		{
			configuration.ValueMsecK = value;
		}
	}
}
