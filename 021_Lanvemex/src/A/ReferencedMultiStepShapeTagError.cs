using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A multi-step narrowing line whose step shape is unset or is no multi-step one:
	/// the line's key and the step shape's reference.
	/// </summary>
	internal sealed class ReferencedMultiStepShapeTagError : EvidenceMessage
	{
		public ReferencedMultiStepShapeTagError(ushort lineKey, UnionKeyOrId stepShape)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, stepShape };
			UserMessage = string.Format("Line {0}: the multi-step narrowing's step shape {1} is no multi-step shape.", lineKey, stepShape);
		}
	}
}
