using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YPO.J(dataTaskRef) is dataTaskRef.OldValue: the cam functions
	/// (A/McAttribCamFunction.cs) record an added or removed cam function as the task's old value (key and
	/// function, the new value left at its default) and read it back with YPO on undo and on redo alike.
	/// </summary>
	internal static class YPO
	{
		public static KeyValuePair<int, SysFunction> J(IDataTaskRef<KeyValuePair<int, SysFunction>> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
