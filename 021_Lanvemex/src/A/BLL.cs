using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BLL.J(configuration, value) sets configuration.CommentWmP: BMV writes its
	/// CommentWmP (read through WIL) to the pattern's or each design region's configuration in J and ApplyWmPComment.
	/// </summary>
	internal static class BLL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.CommentWmP = value;
		}
	}
}
