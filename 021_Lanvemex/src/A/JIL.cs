using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JIL.J(configuration, value) sets configuration.ValueNprFrontToRight: BMV writes its
	/// ValueNprFrontToRight (read through YIL) to the pattern's or each design region's configuration in J and ApplyNprFrontToRight.
	/// </summary>
	internal static class JIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.ValueNprFrontToRight = value;
		}
	}
}
