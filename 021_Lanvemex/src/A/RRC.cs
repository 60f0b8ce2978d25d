using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RRC.J(columns, index) is columns[index], the column of the row panel GHC's cell at that position.
	/// </summary>
	internal static class RRC
	{
		public static OHC J(ObservableCollection<OHC> columns, int index)
		{
			return columns[index];
		}
	}
}
