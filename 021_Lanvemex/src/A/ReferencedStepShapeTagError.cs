using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A narrowing line whose step shape is unset or is neither an overlap nor a step:
	/// the line's key and the step shape's reference.
	/// </summary>
	internal sealed class ReferencedStepShapeTagError : EvidenceMessage
	{
		public ReferencedStepShapeTagError(ushort lineKey, UnionKeyOrId stepShape)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, stepShape };
			UserMessage = string.Format("Line {0}: the narrowing's step shape {1} is no overlap or step.", lineKey, stepShape);
		}
	}
}
