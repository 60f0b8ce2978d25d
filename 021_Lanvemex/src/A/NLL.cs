using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NLL.J(configuration, value) sets configuration.CommentMsecC: BMV writes its
	/// CommentMsecC (read through ZLL) to the pattern's or each design region's configuration in J and ApplyMsecCComment.
	/// </summary>
	internal static class NLL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.CommentMsecC = value;
		}
	}
}
