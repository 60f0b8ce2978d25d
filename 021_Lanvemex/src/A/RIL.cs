using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RIL.J(configuration, value) sets configuration.ValueNprRearToLeft: BMV writes its
	/// ValueNprRearToLeft (read through TIL) to the pattern's or each design region's configuration in J and ApplyNprRearToLeft.
	/// </summary>
	internal static class RIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.ValueNprRearToLeft = value;
		}
	}
}
