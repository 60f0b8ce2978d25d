using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QLL.J(configuration, value) sets configuration.ValueMsecI: BMV writes its
	/// ValueMsecI (read through MLL) to the pattern's or each design region's configuration in J and ApplyMsecI.
	/// </summary>
	internal static class QLL
	{
		public static void J(IConfigurationData configuration, ushort value)
		{
			configuration.ValueMsecI = value;
		}
	}
}
