using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A narrowing line whose step shape the element catalog doesn't hold: the line's
	/// key and the step shape's reference.
	/// </summary>
	internal sealed class ReferencedStepShapeRefError : EvidenceMessage
	{
		public ReferencedStepShapeRefError(ushort lineKey, UnionKeyOrId stepShape)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, stepShape };
			UserMessage = string.Format("Line {0}: the narrowing's step shape {1} is unknown.", lineKey, stepShape);
		}
	}
}
