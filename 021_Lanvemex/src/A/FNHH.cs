using System;
using Lanvemex.Components.Data.PatternData.PrintData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FNHH.J(item) is the Id of a writable print item; the print item
	/// collection's Set compares it (LPY.J) with the Id of each item it holds.
	/// </summary>
	internal static class FNHH
	{
		public static Guid J(IPrintItemBaseRw item)
		{
			return item.Id;
		}
	}
}
