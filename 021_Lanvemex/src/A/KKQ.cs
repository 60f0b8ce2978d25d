using Lanvemex.Vision.PrintItem;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KKQ.WH(item, collection) sets the print item's Presenter: MergeFrom
	/// attaches the copy to the collection it adds it to ("the copy is attached to this collection").
	/// </summary>
	internal static class KKQ
	{
		public static void WH(BasePrintItem item, PrintItemCollection collection)
		{
			item.Presenter = collection;
		}
	}
}
