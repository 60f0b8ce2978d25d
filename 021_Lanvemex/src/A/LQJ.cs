using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A shape mark the single shape's rasterizer (RasterizeSingleShape.PlaceMarks) doesn't place, as its offset from
	/// the anchor line is zero: two keys and the offset's column and row.
	/// </summary>
	internal sealed class LQJ : EvidenceMessage
	{
		public LQJ(ushort firstKey, ushort secondKey, int x, int y)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { firstKey, secondKey, x, y };
			UserMessage = string.Format("The shape mark {0}/{1} has no column offset ({2}, {3}) and is not placed.", firstKey, secondKey, x, y);
		}
	}
}
