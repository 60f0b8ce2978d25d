/*
 * Represents one KeInstanz as a list of pattern span units, with value identity: two instances are
 * equal when their first units have the same source row index and span start. The equality
 * operators, Equals and GetHashCode all follow this rule. That lets LINQ grouping and hash sets
 * treat separately built objects as the same instance.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.State;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;

namespace Lanvemex.Components.Technic {

	public class KeInstanz {
		public readonly IList<PatternSpanUnit> PatternSpanUnitList;
		public int OpenConnectionsCnt;
		public CarriageDirection? OpenConnectionsCarDir;

		public KeInstanz() {
			this.PatternSpanUnitList = new List<PatternSpanUnit>();
			this.OpenConnectionsCnt = 0;
			this.OpenConnectionsCarDir = null;
		}

		public static bool operator ==(KeInstanz first, KeInstanz second) {

			if ((object)first == null) {
				if ((object)second == null) {
					return true;
				}
			}

			// Reached when at most one side is null. A null first with a non-null second gives
			// false; otherwise Equals decides, and it returns false for a null argument.
			return (object)first != null && first.Equals(second);
		}

		public static bool operator !=(KeInstanz first, KeInstanz second) {
			return first == second ? false : true;
		}

		public override bool Equals(object obj) {
			var other = obj as KeInstanz;
			if ((object)other == null) {
				return false;
			}

			// Both lists must hold at least one unit, because First throws on an empty list. Units
			// after the first are never compared.
			if ((this.PatternSpanUnitList.First().SrcRowIndex != other.PatternSpanUnitList.First().SrcRowIndex) ||
				(this.PatternSpanUnitList.First().Span.Start != other.PatternSpanUnitList.First().Span.Start)) {
				return false;
			}

			return true;
		}


		/// <summary>
		/// Hashing uses the first unit's source row and start position, the same values Equals compares.
		/// </summary>
		public override int GetHashCode() {


			if (this.PatternSpanUnitList == null || this.PatternSpanUnitList.Count == 0) {
				return 0;
			}

			var firstUnit = this.PatternSpanUnitList.First();
			// For source row 2 and start 5 the hash is (2 * 397) ^ 5 = 794 ^ 5 = 799. The
			// unchecked keyword lets large rows wrap instead of throwing in a checked build.
			return unchecked((firstUnit.SrcRowIndex.GetHashCode() * 397) ^ firstUnit.Span.Start.GetHashCode());
		}
	}

}
