using System;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision.Business
{
    /// <summary>
    /// The base of the shape line business (ShapeLines, whose pieces name it LineBuilderBase,
    /// ShapeLineBase and Base.Business.ShapeLines): the line helpers its pieces share.
    /// </summary>
    internal abstract class ShapeLineBase : IShapeLinesBase
    {
        /// <summary>
        /// Whether the line is a main line (no sub line of another).
        /// </summary>
        protected static bool IsMainLine(ITableItemRefShapeLine line)
        {
            return line != null && !line.IsSubItem;
        }

        /// <summary>
        /// Sets a line's step, group, start and end display values (the endure line helpers' base
        /// call, after the width, height, stitches and rows): the step count and size are the
        /// line's steps and stepping factor, the group its group factor, the start and end its
        /// place among the element's lines; side 1 (the linked partner of a pair) counts the place
        /// from the other end.
        /// </summary>
        protected void J(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine line, int side)
        {
            line.VisualizationStepCount = line.StepsCount;
            line.VisualizationStepSize = line.SteppingFactor;
            line.VisualizationGroup = line.GroupFactor;
            int index = Array.FindIndex(shapeElement.ShapeLineKeys, k => k.Key == line.Key.Key);
            if (index < 0)
            {
                return;
            }

            int place = side == 1 ? shapeElement.ShapeLineKeys.Length - 1 - index : index;
            line.VisualizationStart = place;
            line.VisualizationEnd = place + 1;
        }
    }
}
