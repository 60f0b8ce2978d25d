using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PQG.J(property) is new EventArgs&lt;MultiStepWideningRefProperties&gt;(property),
	/// the arguments of MultiStepWideningRef's Changed event.
	/// </summary>
	internal static class PQG
	{
		public static EventArgs<MultiStepWideningRefProperties> J(MultiStepWideningRefProperties property)
		{
			return new EventArgs<MultiStepWideningRefProperties>(property);
		}
	}
}
