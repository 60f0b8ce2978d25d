using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A row that no narrowing step of the shape reaches (RasterizeShapeElement.Steppings's fallback reports each remaining row, its
	/// number, XEZ).
	/// </summary>
	internal sealed class DMJ : EvidenceMessage
	{
		public DMJ(int row)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { row };
			UserMessage = string.Format("Row {0}: no narrowing step of the shape reaches it.", row);
		}
	}
}
