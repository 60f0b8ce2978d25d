using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VIL.J(configuration, value) sets configuration.ValueNprRearToRight: BMV writes its
	/// ValueNprRearToRight (read through DIL) to the pattern's or each design region's configuration in J and ApplyNprRearToRight.
	/// </summary>
	internal static class VIL
	{
		public static void J(IConfigurationData configuration, short value)
		{
			configuration.ValueNprRearToRight = value;
		}
	}
}
