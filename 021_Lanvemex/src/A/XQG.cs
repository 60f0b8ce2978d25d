using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XQG.J(property) is new EventArgs&lt;MultiStepNarrowingItemRefProperties&gt;(property),
	/// the arguments of MultiStepNarrowingItemRef's Changed event.
	/// </summary>
	internal static class XQG
	{
		public static EventArgs<MultiStepNarrowingItemRefProperties> J(MultiStepNarrowingItemRefProperties property)
		{
			return new EventArgs<MultiStepNarrowingItemRefProperties>(property);
		}
	}
}
