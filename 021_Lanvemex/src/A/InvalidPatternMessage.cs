using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A message of the shape rasterizer's RasterizeShape about a line's fade-out.
	/// </summary>
	internal sealed class InvalidPatternMessage : EvidenceMessage
	{
		public InvalidPatternMessage(ushort lineKey, UnionKeyOrId element)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, element };
			UserMessage = string.Format("Line {0}, the fade-out's knitting element {1} is not a needle element.", lineKey, element);
		}
	}
}
