using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QRB.J(list, item) is list.Add(item): the state's redo of a row
	/// addition puts the row back at the end of its rows.
	/// </summary>
	internal static class QRB
	{
		public static void J<T>(List<T> list, T item)
		{
			list.Add(item);
		}
	}
}
