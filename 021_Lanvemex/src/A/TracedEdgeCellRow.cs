using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// A narrowed feature the shape rasterizer's narrowing trace (RasterizeShapeElement, RasterizeIntensions) finds at an
	/// edge of a row: the cell it is written to (its table column), the feature key, width and shape
	/// flags resolved for it, and where its trace starts. Its stepping is the way from the trace's start
	/// to the cell (none where they meet); its stepping direction is the one its shape flags carry. The
	/// trace writes only features with a stepping and no direction of their own.
	/// </summary>
	internal sealed class TracedEdgeCellRow
	{
		public readonly int tableColumn;
		public readonly FKey16 featureKey;
		public readonly int width;
		public readonly ShapeFlags shapeFlags;
		public readonly ShapeSteppingDirection stepping;
		public readonly ShapeSteppingDirection steppingDirection;

		public TracedEdgeCellRow(int traceStart, FKey16 featureKey, int tableColumn, int width, ShapeFlags shapeFlags, Key16 shapeLineKey)
		{
			this.tableColumn = tableColumn;
			this.featureKey = featureKey;
			this.width = width;
			this.shapeFlags = shapeFlags;
			stepping = traceStart < tableColumn ? ShapeSteppingDirection.ToRight
				: traceStart > tableColumn ? ShapeSteppingDirection.ToLeft : ShapeSteppingDirection.Automatic;
			steppingDirection = shapeFlags.GetNarrowingSteppingDirection();
		}
	}
}
