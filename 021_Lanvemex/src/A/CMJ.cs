using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A line whose widening the element catalog doesn't hold as a widening of the expected kind: the line's
	/// key and the widening.
	/// </summary>
	internal sealed class CMJ : EvidenceMessage
	{
		public CMJ(ushort lineKey, UnionKeyOrId widening)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, widening };
			UserMessage = string.Format("Line {0}: the widening {1} is unknown or no valid widening.", lineKey, widening);
		}
	}
}
