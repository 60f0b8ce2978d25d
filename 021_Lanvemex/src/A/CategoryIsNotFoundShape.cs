using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A message of the shape rasterizer's action shape piece (RasterizeShapeElement's Unfold): no section has the
	/// shape key.
	/// </summary>
	internal sealed class CategoryIsNotFoundShape : EvidenceMessage
	{
		public CategoryIsNotFoundShape(Key16 shapeKey)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { shapeKey.Key };
			UserMessage = string.Format("No section of the shape has the key {0}.", shapeKey.Key);
		}
	}
}
