using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XRC.WH(layout) is layout.Columns, matched by position with the row panel GHC's children.
	/// </summary>
	internal static class XRC
	{
		public static ObservableCollection<OHC> WH(IHC layout)
		{
			return layout.Columns;
		}
	}
}
