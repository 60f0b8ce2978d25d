using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A range attribute whose knitting element has a row count other than the one the range
	/// attribute piece of the shape rasterizer writes (or no row): the range key and the element's
	/// key.
	/// </summary>
	internal sealed class FMJ : EvidenceMessage
	{
		public FMJ(ushort rangeKey, ushort elementKey)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { rangeKey, elementKey };
			UserMessage = string.Format("Range attribute {0}: the knitting element {1} has rows it can't write.", rangeKey, elementKey);
		}
	}
}
