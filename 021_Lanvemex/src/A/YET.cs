using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YET.J(row, kind, data) is row.Set(kind, data):
	/// RowNeedleDataCache.UpdateKey and SearchAndReplace store the writable needle data back in the row under
	/// its kind after they changed it.
	/// </summary>
	internal static class YET
	{
		public static void J(IRowData row, NeedleDataKind kind, INeedleDataBaseRw data)
		{
			row.Set(kind, data);
		}
	}
}
