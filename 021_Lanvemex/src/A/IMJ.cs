using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A fill element that is no knitting element a fill can repeat (its row and needle counts): the
	/// shape element's direction (RasterizeShapeElement's TableDirection) and the fill's element.
	/// </summary>
	internal sealed class IMJ : EvidenceMessage
	{
		public IMJ(VDV direction, UnionKeyOrId fillElement)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { direction, fillElement };
			UserMessage = string.Format("Shape element ({0}): the fill element {1} can't be used as a fill.", direction, fillElement);
		}
	}
}
