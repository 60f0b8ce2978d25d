using Lanvemex.Vision.PrintItem;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IKQ.WH(item, xScale, yScale) is the print item's Scale: the
	/// collection's Scale scales every item with the same factors.
	/// </summary>
	internal static class IKQ
	{
		public static void WH(BasePrintItem item, double xScale, double yScale)
		{
			item.Scale(xScale, yScale);
		}
	}
}
