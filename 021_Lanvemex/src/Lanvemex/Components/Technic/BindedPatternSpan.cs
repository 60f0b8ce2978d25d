/*
 * Combines several PatternSpanUnit objects into one merged span and keeps the merged fields in
 * step with them. Each add recalculates every derived field from the whole unit list. A field that
 * every unit shares is copied, and a field that differs between units falls back to its default.
 * Flags are set if any unit sets them, and left and right values come from the outermost units.
 * The waiting and usage state is cleared on every recalculation.
 */
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.ExtensionMethods;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;

namespace Lanvemex.Components.Technic {

	public class BindedPatternSpan {

		/// <summary>
		/// Kept sorted by Span.Start after each add. It must stay a List&lt;PatternSpanUnit&gt;,
		/// because the recalculation casts it to List to call AddRange and Sort.
		/// </summary>
		public readonly IList<PatternSpanUnit> PatternSpanUnitList;
		/// <summary>
		/// Rebuilt on every recalculation from all units' main color keys, so keys added here
		/// directly are lost at the next add.
		/// </summary>
		public readonly IList<Key16> MainColorKeys;
		public int SrcRowIndex;
		public Span<int> Span;
		public int CorrectionPosStart;
		public int CorrectionPosEnd;
		public bool IsKnitRow;
		public Key16 StitchLengthForExtraRow;
		public ushort JacquardKey;
		public FKey16 CpKeKey;
		public ConnectionPointKind CpKind;
		public KeInstanz ActKeInstanz;
		public bool IsLastRowOfKeInstanz;
		public bool IsUsed;
		public KeInstanz WaitingForKeInstanz;
		public bool IsWaitingLeft;
		public bool IsCarriageDirectionForced;
		public bool IsOppositeYarnDirection;
		public CarriageDirection? CarDir;
		public int KeOffsetY;
		public int KeOffsetXLeft;
		public int KeOffsetXRight;
		public Key16 PatternColorLeft;
		public Key16 PatternColorRight;
		public bool IsKnitInSpan;
		public bool IsKnitOutSpan;

		/// <summary>
		/// These defaults are what a span with no units keeps, because CalcProperties returns early
		/// on an empty list and leaves every field untouched.
		/// </summary>
		public BindedPatternSpan() {

			this.PatternSpanUnitList = new List<PatternSpanUnit>();
			this.MainColorKeys = new List<Key16>();

			this.SrcRowIndex = 0;
			this.Span = new Span<int>(0, 0);
			this.CorrectionPosStart = 0;
			this.CorrectionPosEnd = 0;

			this.IsKnitRow = false;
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
			this.KeOffsetXLeft = 0;
			this.KeOffsetXRight = 0;
			this.PatternColorLeft = new Key16();
			this.PatternColorRight = new Key16();
			this.IsKnitInSpan = false;
			this.IsKnitOutSpan = false;
		}

		public void AddPatternSpanUnit(PatternSpanUnit patternSpan) {
			this.PatternSpanUnitList.Add(patternSpan);
			this.CalcProperties();
		}

		/// <summary>
		/// Recalculates once after all units are added, instead of once per unit as repeated
		/// AddPatternSpanUnit calls would.
		/// </summary>
		public void AddRangePatternSpanUnits(IEnumerable<PatternSpanUnit> patternSpans) {
			((List<PatternSpanUnit>)this.PatternSpanUnitList).AddRange(patternSpans);
			this.CalcProperties();
		}

		#region private methods

		/// <summary>
		/// Returns true when the units come from different source rows or mix knit and non-knit
		/// rows. Returns false for an empty list or a consistent set.
		/// </summary>
		private bool CalcProperties() {
			if (!this.PatternSpanUnitList.Any()) {
				return false;
			}

			var changed = false;

			((List<PatternSpanUnit>)this.PatternSpanUnitList).Sort(delegate(PatternSpanUnit a, PatternSpanUnit b) { return a.Span.Start - b.Span.Start; });
			HashSet<Key16> keys = this.PatternSpanUnitList.SelectMany(a => a.MainColorKeys).ToHashSet(a => a.Key);
			this.MainColorKeys.Clear();
			((List<Key16>)this.MainColorKeys).AddRange(keys);

			HashSet<int> patternIndices = Lanvemex.ExtensionMethods.EnumerableTExtension.ToHashSet(this.PatternSpanUnitList.Select(a => a.SrcRowIndex));
			// When the units come from mixed source rows, one entry of the set is taken and the
			// result is marked as changed.
			if (patternIndices.Count() == 1) {
				this.SrcRowIndex = patternIndices.First();
			}
			else {
				this.SrcRowIndex = !patternIndices.Any() ? 0 : patternIndices.First();
				changed = true;
			}

			this.Span.Start = this.PatternSpanUnitList.First().Span.Start;
			// Covers from the first start to the end of the last unit in start order, gaps
			// included: starts 5 (count 3) and 10 (count 4) give Start 5 and Count 10 + 4 - 5 = 9.
			this.Span.Count = this.PatternSpanUnitList.Last().Span.Start + this.PatternSpanUnitList.Last().Span.Count - this.PatternSpanUnitList.First().Span.Start;

			this.CorrectionPosStart = 0;
			this.CorrectionPosEnd = 0;

			HashSet<bool> isKnitRows = Lanvemex.ExtensionMethods.EnumerableTExtension.ToHashSet(this.PatternSpanUnitList.Select(a => a.IsKnitRow));
			if (isKnitRows.Count() == 1) {
				this.IsKnitRow = isKnitRows.First();
			}
			else {
				// With mixed knit flags, IsKnitRow keeps its previous value rather than a default.
				changed = true;
			}

			this.StitchLengthForExtraRow = this.PatternSpanUnitList.GroupBy(a => a.StitchLengthForExtraRow).Count() == 1 ? this.PatternSpanUnitList.First().StitchLengthForExtraRow : new Key16();

			this.JacquardKey = this.PatternSpanUnitList.GroupBy(a => a.JacquardKey).Count() == 1 ? this.PatternSpanUnitList.First().JacquardKey : new Key16().Key;
			this.CpKeKey = this.PatternSpanUnitList.GroupBy(a => a.CpKeKey).Count() == 1 ? this.PatternSpanUnitList.First().CpKeKey : new FKey16();
			this.CpKind = (this.PatternSpanUnitList.GroupBy(a => a.CpKind).Count() == 1 ? this.PatternSpanUnitList.First().CpKind : ConnectionPointKind.NoConnection);

			// GroupBy compares instances through KeInstanz.Equals and GetHashCode. Two separate
			// objects whose first units share source row and start therefore count as one
			// instance.
			this.ActKeInstanz = this.PatternSpanUnitList.GroupBy(a => a.ActKeInstanz).Count() == 1 ? this.PatternSpanUnitList.First().ActKeInstanz : null;
			this.IsLastRowOfKeInstanz = this.PatternSpanUnitList.Any(a => a.IsLastRowOfKeInstanz);

			// These fields are not derived from the units; each recalculation clears them.
			this.IsUsed = false;
			this.WaitingForKeInstanz = null;
			this.IsWaitingLeft = false;

			this.IsCarriageDirectionForced = this.PatternSpanUnitList.Any(a => a.IsCarriageDirectionForced);
			this.IsOppositeYarnDirection = this.PatternSpanUnitList.Any(a => a.IsOppositeYarnDirection);

			var ps = this.PatternSpanUnitList.Where(a => a.CarDir != null).ToList();
			// Units without a direction are ignored: A, null, A gives A; A and B give null; all
			// null gives null.
			this.CarDir = ps.GroupBy(a => a.CarDir).Count() > 1 ? null : (ps.Any() ? ps.First().CarDir : null);

			this.KeOffsetY = this.PatternSpanUnitList.GroupBy(a => a.KeOffsetY).Count() == 1 ? this.PatternSpanUnitList.First().KeOffsetY : 0;
			// Offsets and colors come only from the outermost units, so inner units' values are
			// not carried over.
			this.KeOffsetXLeft = this.PatternSpanUnitList.First().KeOffsetX;
			this.KeOffsetXRight = this.PatternSpanUnitList.Last().KeOffsetX;

			this.PatternColorLeft = this.PatternSpanUnitList.First().PatternColor;
			this.PatternColorRight = this.PatternSpanUnitList.Last().PatternColor;

			this.IsKnitInSpan = this.PatternSpanUnitList.Any(a => a.IsKnitInSpan);
			this.IsKnitOutSpan = this.PatternSpanUnitList.Any(a => a.IsKnitOutSpan);

			return changed;
		}
		#endregion
		
	}
}
