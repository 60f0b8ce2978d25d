using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XIL.J(configuration, value) sets configuration.ValueNprFrontToLeft: BMV writes its
	/// ValueNprFrontToLeft (read through NIL) to the pattern's or each design region's configuration in J and ApplyNprFrontToLeft.
	/// </summary>
	internal static class XIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.ValueNprFrontToLeft = value;
		}
	}
}
