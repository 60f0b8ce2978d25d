using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Pattern-element search constraint of SearchAndReplace: the pattern element looked for and the options
	/// it is compared with, the positions where it was found and their count.
	/// </summary>
	internal sealed class YCV : JCV
	{
		internal IPatternElementData PatternElement { get; set; }

		internal PatternElementOptions PatternElementOptions { get; set; }

		internal IList<Position<int>> Positions { get; set; } = new List<Position<int>>();

		internal int HitCount { get; set; }
	}
}
