using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Vision
{
    /// <summary>
    /// A remark (a mark) attached to a line of a <see cref="ShapeView"/>, with its position on
    /// that line.
    /// </summary>
    internal sealed class RemarkView
    {
        internal RemarkView(LineView lineView, ShapeMarkLinePos shapeMarkLinePos)
        {
            LineView = lineView;
            ShapeMarkLinePos = shapeMarkLinePos;
        }

        internal LineView LineView { get; set; }

        internal ShapeMarkLinePos ShapeMarkLinePos { get; }
    }
}
