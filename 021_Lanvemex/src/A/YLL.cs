using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YLL.J(configuration, value) sets configuration.MsecKRows: BMV writes its
	/// MsecKRows (read through RLL) to the pattern's or each design region's configuration in J and ApplyMsecKRows.
	/// </summary>
	internal static class YLL
	{
		public static void J(IConfigurationData configuration, ushort value)
		{
			configuration.MsecKRows = value;
		}
	}
}
