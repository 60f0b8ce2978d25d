using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A narrowing line whose step shape gives no knitting element data for the form and
	/// the line: the line's key and the step shape's reference.
	/// </summary>
	internal sealed class WrongKnittingElementDataError : EvidenceMessage
	{
		public WrongKnittingElementDataError(ushort lineKey, UnionKeyOrId stepShape)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, stepShape };
			UserMessage = string.Format("Line {0}: the narrowing's step shape {1} has no data for this form.", lineKey, stepShape);
		}
	}
}
