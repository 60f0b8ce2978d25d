using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JMU.J(table, presenter) is table.Presenter = presenter, the
	/// internal setter of TableRefCollectionBase.Presenter, which its constructor calls with the
	/// presenter it is given.
	/// </summary>
	internal static class JMU
	{
		public static void J(TableRefCollectionBase table, ITableDataPresenter presenter)
		{
			table.Presenter = presenter;
		}
	}
}
