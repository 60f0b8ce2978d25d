using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// The member of ISingleShapeBusiness that no piece of the single shape business holds.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The grading point at the other end of the shape line from the given one: a line ends at
        /// the point that places it and begins at the point of the line before it (as
        /// GetWidthOrHeightOfShapeLineInCm measures it); null where the given point is neither end.
        /// </summary>
        public ITableItemGradingPointViewModel GetOtherGradingPointOfLine(ITableItemShapeLineViewModel shapeLine, ITableItemGradingPointViewModel gradingPoint)
        {
            ISingleShapeViewModel singleShape = shapeLine.SingleShapeViewModel;
            ITableRefShapeLine shapeLineTable = singleShape.TableShapeLineViewModel.DataTable;
            Key16 beginLineKey = aua.GetPreviousLine(shapeLineTable, shapeLine.ShapeElementViewModel.ShapeElement, shapeLine.Key, false);
            ITableItemGradingPointViewModel begin = beginLineKey.Key == Key16.Empty.Key
                ? null
                : singleShape.GetShapeLineItemViewModel(shapeLineTable[beginLineKey])?.TableItemGradingPointViewModel;
            ITableItemGradingPointViewModel end = shapeLine.TableItemGradingPointViewModel;
            if (gradingPoint == end)
            {
                return begin;
            }
            return gradingPoint == begin ? end : null;
        }
    }
}
