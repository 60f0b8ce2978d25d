using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PIL.J(configuration, value) sets configuration.CommentNpr: BMV writes its
	/// NprComment (read through AIL) to the pattern's or each design region's configuration in J and ApplyNprComment.
	/// </summary>
	internal static class PIL
	{
		public static void J(IConfigurationData configuration, string value)
		{
			configuration.CommentNpr = value;
		}
	}
}
