/*
 * Records a position range, FromPosition to ToPosition, beside a KeInstanz, with a flag for
 * whether it lies left of it.
 */
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic {
	public class FreePositionSpan {

		public KeInstanz ActKeInstanz;
		public bool IsLeftOfKeInstance;
		public int FromPosition;
		public int ToPosition;

		public FreePositionSpan() {

			this.ActKeInstanz = null;
			this.IsLeftOfKeInstance = false;
			this.FromPosition = 0;
			this.ToPosition = 0;
		}
	}
}
