using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZIL.J(configuration, value) sets configuration.CommentNpsk: BMV writes its
	/// NpskComment (read through EIL) to the pattern's or each design region's configuration in J and ApplyNpskComment.
	/// </summary>
	internal static class ZIL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.CommentNpsk = value;
		}
	}
}
