using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XNR.J(weakEvent, handler) is weakEvent.Remove(handler), the
	/// remove accessor of the obfuscated classes' events, beside TNR.J's add.
	/// </summary>
	internal static class XNR
	{
		public static void J(WeakEvent weakEvent, Delegate handler)
		{
			weakEvent.Remove(handler);
		}
	}
}
