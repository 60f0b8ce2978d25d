using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SLL.J(configuration, value) sets configuration.CommentMsecI: BMV writes its
	/// CommentMsecI (read through ILL) to the pattern's or each design region's configuration in J and ApplyMsecIComment.
	/// </summary>
	internal static class SLL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.CommentMsecI = value;
		}
	}
}
