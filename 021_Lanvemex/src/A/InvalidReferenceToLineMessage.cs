using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A message of the shape rasterizer's RasterizeShape about a line's fade-out.
	/// </summary>
	internal sealed class InvalidReferenceToLineMessage : EvidenceMessage
	{
		public InvalidReferenceToLineMessage(ushort lineKey, ShapeSteppingDirection direction)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, direction };
			UserMessage = string.Format("The line {0} ({1}) is not in the shape table.", lineKey, direction);
		}
	}
}
