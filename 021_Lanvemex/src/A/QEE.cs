using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QEE.J(table) is table.Items: SingleShapeBusiness.cs filters and enumerates it as
	/// the dimensionings of the table URE gives, and FabricPieceBusiness.ImageCopy.cs asks whether any of them matches.
	/// </summary>
	internal static class QEE
	{
		public static ReadOnlyObservableCollection<ITableItemDimensioningViewModel> J(ITableDimensioningViewModel table)
		{
			return table.Items;
		}
	}
}
