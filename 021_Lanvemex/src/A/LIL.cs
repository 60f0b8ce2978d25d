using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LIL.J(configuration, value) sets configuration.CommentNpk: BMV writes its
	/// NpkComment (read through IIL) to the pattern's or each design region's configuration in J and ApplyNpkComment.
	/// </summary>
	internal static class LIL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.CommentNpk = value;
		}
	}
}
