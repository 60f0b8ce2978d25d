using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A line the shape rasterizer (RasterizeShapeElement) can't find among the element's lines or in the line table: the
	/// line's key and the element's direction (RasterizeShapeElement's TableDirection, as the narrowing trace names it;
	/// the obfuscated pieces pass the getter get_WH() of that return type).
	/// </summary>
	internal sealed class ZMJ : EvidenceMessage
	{
		public ZMJ(ushort lineKey, VDV direction)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, direction };
			UserMessage = string.Format("The line {0} of the shape element ({1}) is missing.", lineKey, direction);
		}
	}
}
