using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	// The visual symbol row's piece: the
	// constructor its ZA factory calls and its own members (the other rows' constructors stand in
	// NeedleDataConstructors.cs).

	internal sealed partial class NeedleDataVisualSymbol
	{
		/// <summary>
		/// The three most significant bits of a stored visual symbol hold its offset.
		/// </summary>
		private const ushort OffsetMask = 0xE000;

		/// <summary>
		/// A row of visual symbols takes no default value (its factory passes none): its empty
		/// value is the empty symbol.
		/// </summary>
		public NeedleDataVisualSymbol(SymbolId[] values)
			: base(values, SymbolId.Empty)
		{
		}

		/// <summary>
		/// All visual symbols of the row without the offset stored in their three most significant
		/// bits (INeedleDataVisualSymbol.GetWithoutOffset).
		/// </summary>
		public SymbolId[] GetWithoutOffset()
		{
			return this.Select(symbol => (SymbolId)((ushort)symbol & ~OffsetMask)).ToArray();
		}

		/// <summary>
		/// Whether a symbol without its offset is the row's empty value: IsDefault asks it of every
		/// symbol of GetWithoutOffset.
		/// </summary>
		private bool ZA(SymbolId symbol)
		{
			return EqualityComparer<SymbolId>.Default.Equals(symbol, emptyValue);
		}
	}
}
