using Lanvemex.Components.ViewModelFactory;
using PrintingTool.Printing;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TGC.WH(printing) is printing.PrintingShapeSize, the printed shape size whose yarn consumption (SZP) a yarn table page lists.
	/// </summary>
	internal static class TGC
	{
		public static IShapeSizeItemViewModel WH(PrintingManager printing)
		{
			return printing.PrintingShapeSize;
		}
	}
}
