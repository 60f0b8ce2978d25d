using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HIL.J(configuration, value) sets configuration.ValueWmP: BMV writes its
	/// ValueWmP (read through CIL) to the pattern's or each design region's configuration in J and ApplyWmP.
	/// </summary>
	internal static class HIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.ValueWmP = value;
		}
	}
}
