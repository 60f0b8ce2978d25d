using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A fill element that the catalog holds neither as a knitting element nor as a needle action: the
	/// shape element's direction (RasterizeShapeElement's TableDirection).
	/// </summary>
	internal sealed class LMJ : EvidenceMessage
	{
		public LMJ(VDV direction)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { direction };
			UserMessage = string.Format("Shape element ({0}): the fill element is unknown.", direction);
		}
	}
}
