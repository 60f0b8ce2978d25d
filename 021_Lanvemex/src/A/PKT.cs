using Lanvemex.Components.Data.PatternData.Config;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PKT.J(presenter) is presenter.Configuration; its callers hand it a
	/// pattern or a design region (both configuration presenters) and take an IConfigurationData
	/// (ExpandedStateData's FindConfigurationData, BMV's configuration lookups).
	/// </summary>
	internal static class PKT
	{
		public static IConfigurationData J(IConfigurationDataPresenter presenter)
		{
			return presenter.Configuration;
		}
	}
}
