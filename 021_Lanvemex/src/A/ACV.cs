using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Needle data replace constraint of SearchAndReplace: the needle data kind and its front and rear values,
	/// or the knitting element put in with its offsets and whether it is put in several times;
	/// the replace pattern element and its options are held the same way.
	/// </summary>
	internal sealed class ACV
	{
		internal NeedleDataKind Kind { get; set; }

		internal int Value { get; set; }

		internal int ValueRear { get; set; }

		internal IRegionizedKnittingElementData KnittingElement { get; set; }

		internal bool ReplaceMultiple { get; set; }

		internal int OffsetX { get; set; }

		internal int OffsetY { get; set; }

		internal IPatternElementData PatternElement { get; set; }

		internal PatternElementOptions PatternElementOptions { get; set; }
	}
}
