using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AXI.J(item) is the undo record's parameter list,
	/// item.Parameters. The state data's redo (StateDataBase.RedoAndClosures) reads its recorded values from it by index
	/// (PXI) where the readable undo of StateDataBase.ThumbnailsAndUndo reads taskItemDataObject's data, and the column data
	/// (ColumnData) adds its recorded kind and value to it (ZRM).
	/// </summary>
	internal static class AXI
	{
		public static IList<object> J(ITaskItemDataObject item)
		{
			return item.Parameters;
		}
	}
}
