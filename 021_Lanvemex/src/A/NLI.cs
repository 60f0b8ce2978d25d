using System;
using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NLI.J(property) is new EventArgs&lt;ViewModeProperty&gt;(property):
	/// ViewMode.RaiseChanged hands the sender "followed by the wrapped property flags" to its Changed
	/// event, an EventHandler&lt;EventArgs&lt;ViewModeProperty&gt;&gt;.
	/// </summary>
	internal static class NLI
	{
		public static EventArgs<ViewModeProperty> J(ViewModeProperty property)
		{
			return new EventArgs<ViewModeProperty>(property);
		}
	}
}
