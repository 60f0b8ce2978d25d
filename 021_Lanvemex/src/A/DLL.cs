using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DLL.J(configuration, value) sets configuration.CommentMsecK: BMV writes its
	/// CommentMsecK (read through JLL) to the pattern's or each design region's configuration in J and ApplyMsecKComment.
	/// </summary>
	internal static class DLL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.CommentMsecK = value;
		}
	}
}
