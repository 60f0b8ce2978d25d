using Lanvemex.Components.Data.PatternData.PrintData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PGQ.J(presenter) is the print items presenter's SetModified, which
	/// the collection calls after Remove, Set and Refresh (the presenter's summary: "call
	/// SetModified after you edit items").
	/// </summary>
	internal static class PGQ
	{
		public static void J(IPrintItemsPresenter presenter)
		{
			presenter.SetModified();
		}
	}
}
