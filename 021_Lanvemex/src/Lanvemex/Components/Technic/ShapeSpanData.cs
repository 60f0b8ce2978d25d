/*
 * Pairs a shape span, made by the Span default constructor, with IsMasterLeft and IsMasterRight
 * flags that start false.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic {
	public class ShapeSpanData {

		public Span<int> ShapeSpan;
		public bool IsMasterLeft;
		public bool IsMasterRight;

		public ShapeSpanData() {
			this.ShapeSpan = new Span<int>();
			this.IsMasterLeft = false;
			this.IsMasterRight = false;
		}
	}
}
