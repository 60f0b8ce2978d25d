using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A line whose widening gives no data for the form and the line: the line's key and the widening.
	/// </summary>
	internal sealed class TMJ : EvidenceMessage
	{
		public TMJ(ushort lineKey, UnionKeyOrId widening)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, widening };
			UserMessage = string.Format("Line {0}: the widening {1} has no data for this form.", lineKey, widening);
		}
	}
}
