using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UMU.J(changeType, item) is new EventArgs&lt;Enum,
	/// ITableItemRefBase&gt;(changeType, item), the arguments of TableRefCollectionBase's
	/// TableCollectionChanged event, whose handlers take that type.
	/// </summary>
	internal static class UMU
	{
		public static EventArgs<Enum, ITableItemRefBase> J(Enum changeType, ITableItemRefBase item)
		{
			return new EventArgs<Enum, ITableItemRefBase>(changeType, item);
		}
	}
}
