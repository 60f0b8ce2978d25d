using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// An anchor of a shape element that the rasterizer can't resolve (RasterizeShapeElement.CutEdgeAndFill's cut edge offset: an
	/// automatic end line of a side the element hasn't, or an id it doesn't know), with the way the
	/// element is rasterized.
	/// </summary>
	internal sealed class SMJ : EvidenceMessage
	{
		public SMJ(ShapeElementRaster raster)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { raster };
			UserMessage = string.Format("The anchor of a shape element ({0}) can't be resolved.", raster);
		}
	}
}
