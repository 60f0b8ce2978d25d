using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JAB.J(property) is new EventArgs&lt;NewRegionDataProperties&gt;(property),
	/// the arguments the new region data (NewRegionData, A/NewRegionData.cs) raises its Changed event with (declared as
	/// EventHandler&lt;EventArgs&lt;NewRegionDataProperties&gt;&gt;).
	/// </summary>
	internal static class JAB
	{
		public static EventArgs<NewRegionDataProperties> J(NewRegionDataProperties property)
		{
			return new EventArgs<NewRegionDataProperties>(property);
		}
	}
}
