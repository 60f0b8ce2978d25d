using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Needle data search constraint of SearchAndReplace: the needle data kind searched, the value or the
	/// knitting element looked for, whether the search is inverse, and, for a knitting element,
	/// the positions where it was found.
	/// </summary>
	internal sealed class DCV : JCV
	{
		internal NeedleDataKind Kind { get; set; }

		internal bool Inverse { get; set; }

		internal ushort Value { get; set; }

		// The rear value of a kind with two (the front needle actions), as DPV builds the constraint.
		internal ushort ValueRear { get; set; }

		internal IRegionizedKnittingElementData KnittingElement { get; set; }

		internal List<Position<int>> Positions { get; set; } = new List<Position<int>>();
	}
}
