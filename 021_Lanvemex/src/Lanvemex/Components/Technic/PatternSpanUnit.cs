/*
 * Describes one contiguous span of a source pattern row together with its knitting settings:
 * colors, stitch length, jacquard and connection-point keys, owning KeInstanz, carriage direction
 * and offsets. The constructor takes the row, span, knit flag and pattern color, and sets every
 * other field to its default for callers to fill. BindedPatternSpan merges several of these units
 * and turns KeOffsetX and PatternColor into left and right values. IsNested has no counterpart
 * there.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;

namespace Lanvemex.Components.Technic {

	public class PatternSpanUnit {

		public readonly IList<Key16> MainColorKeys;
		public int SrcRowIndex;
		public Span<int> Span;
		public bool IsKnitRow;
		public Key16 StitchLengthForExtraRow;
		public ushort JacquardKey;
		public FKey16 CpKeKey;
		public ConnectionPointKind CpKind;
		/// <summary>
		/// KeInstanz equality looks only at the first unit in that instance's own list, so
		/// comparisons of this field depend on row and start, not on object identity.
		/// </summary>
		public KeInstanz ActKeInstanz;
		public bool IsLastRowOfKeInstanz;
		public bool IsUsed;
		public KeInstanz WaitingForKeInstanz;
		public bool IsWaitingLeft;
		public bool IsCarriageDirectionForced;
		public bool IsOppositeYarnDirection;
		public CarriageDirection? CarDir;
		public int KeOffsetY;
		public int KeOffsetX;
		public Key16 PatternColor;
		public bool IsKnitInSpan;
		public bool IsKnitOutSpan;
		public bool IsNested;

		public PatternSpanUnit(int srcRowIndex, Span<int> span, bool isKnitRow, Key16 patternColor) {
			
			this.MainColorKeys = new List<Key16>();
			
			this.SrcRowIndex = srcRowIndex;
			this.Span = span;
			this.IsKnitRow = isKnitRow;

			this.PatternColor = patternColor;

			this.StitchLengthForExtraRow = new Key16();
			this.JacquardKey = new Key16().Key;
			this.CpKeKey = new FKey16();
			this.CpKind = 0;
			this.ActKeInstanz = null;
			this.IsLastRowOfKeInstanz = false;
			this.IsUsed = false;
			this.WaitingForKeInstanz = null;
			this.IsWaitingLeft = false;
			this.IsCarriageDirectionForced = false;
			this.IsOppositeYarnDirection = false;
			this.CarDir = null;
			this.KeOffsetY = 0;
			this.KeOffsetX = 0;
			this.IsKnitInSpan = false;
			this.IsKnitOutSpan = false;
			this.IsNested = false;
		}
	}
}
