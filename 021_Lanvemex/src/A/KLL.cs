using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KLL.J(configuration, value) sets configuration.CommentWmKP: BMV writes its
	/// CommentWmKP (read through GLL) to the pattern's or each design region's configuration in J and ApplyWmKPComment.
	/// </summary>
	internal static class KLL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.CommentWmKP = value;
		}
	}
}
