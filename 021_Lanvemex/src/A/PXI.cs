using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PXI.J(list, index) is list[index], one recorded value of an
	/// undo record (AXI), which the state data's redo (StateDataBase.RedoAndClosures) casts to the type it recorded.
	/// </summary>
	internal static class PXI
	{
		public static object J(IList<object> list, int index)
		{
			return list[index];
		}
	}
}
