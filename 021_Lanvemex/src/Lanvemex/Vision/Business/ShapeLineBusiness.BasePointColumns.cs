using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision.Business
{
    /// <summary>
    /// The step sub line and base point column conversion that the single shape business asks for
    /// (SingleShapeBusiness.StepSublinesAndCopies.cs). A base point column, another form of a line's steps, is held by no table
    /// item: a step stays a sub line, and the
    /// conversion answers that it turned nothing.
    /// </summary>
    internal sealed partial class ShapeLines
    {
        public bool SetSublineToBasePointColumn(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 subLine)
        {
            return false;
        }

        public bool SetBasePointColumnToSubline(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 subLine)
        {
            return false;
        }
    }
}
