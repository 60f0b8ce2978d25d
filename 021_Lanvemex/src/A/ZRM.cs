using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZRM.J(list, value) is list.Add(value), a value appended to an
	/// undo record's parameter list (AXI), as the column data's Remove (ColumnData) records the kind and
	/// the removed value.
	/// </summary>
	internal static class ZRM
	{
		public static void J(IList<object> list, object value)
		{
			list.Add(value);
		}
	}
}
