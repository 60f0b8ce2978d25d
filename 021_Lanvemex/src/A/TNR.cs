using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TNR.J(weakEvent, handler) is weakEvent.Add(handler), the add
	/// accessor of the obfuscated classes' events (TableRefCollectionBase.TableCollectionChanged:
	/// "handlers are held by a weak event").
	/// </summary>
	internal static class TNR
	{
		public static void J(WeakEvent weakEvent, Delegate handler)
		{
			weakEvent.Add(handler);
		}
	}
}
