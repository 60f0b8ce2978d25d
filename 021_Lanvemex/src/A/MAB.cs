using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MAB.J(property) is new EventArgs&lt;KnittingElementRegionDataProperties&gt;(property),
	/// the arguments KnittingElementRegionData raises its Changed event with.
	/// </summary>
	internal static class MAB
	{
		public static EventArgs<KnittingElementRegionDataProperties> J(KnittingElementRegionDataProperties property)
		{
			return new EventArgs<KnittingElementRegionDataProperties>(property);
		}
	}
}
