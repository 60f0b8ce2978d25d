using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A row of the state that the rasterized shape doesn't reach (RasterizeShapeElement.cs reports each row it gathered, its
	/// number, XEZ).
	/// </summary>
	internal sealed class NMJ : EvidenceMessage
	{
		public NMJ(int row)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { row };
			UserMessage = string.Format("Row {0} lies outside the rasterized shape.", row);
		}
	}
}
