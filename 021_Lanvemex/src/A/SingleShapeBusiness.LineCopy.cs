using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business that its mirror and copy pieces (SingleShapeBusiness.MirrorAndCopy.cs, SingleShapeBusiness.StepSublinesAndCopies.cs)
    /// call.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The distance in cm between two grading points in the shape's size, along X (horizontal)
        /// or Y: the length a new dimensioning between them starts with.
        /// </summary>
        private double CalculateDistanceInCm(ISingleShapeViewModel singleShapeVm, ITableItemGradingPointViewModel startGradingPoint, ITableItemGradingPointViewModel endGradingPoint, bool horizontal)
        {
            ITableItemRefPositionInfoBaseViewModel start = aub.GradingPointBusiness.GetRefPositionInfoBaseVm(startGradingPoint, singleShapeVm.ShapeSizeItemViewModel);
            ITableItemRefPositionInfoBaseViewModel end = aub.GradingPointBusiness.GetRefPositionInfoBaseVm(endGradingPoint, singleShapeVm.ShapeSizeItemViewModel);
            return horizontal
                ? Math.Abs(end.AbsolutePositionXInCm - start.AbsolutePositionXInCm)
                : Math.Abs(end.AbsolutePositionYInCm - start.AbsolutePositionYInCm);
        }

        /// <summary>
        /// Turns the step sub lines of one line into base point columns or back, as
        /// ConvertStepSublines does for every element of a shape.
        /// </summary>
        private void SetTableItemShapeLinesToBasePointColumns(ITableItemShapeLineViewModel shapeLine, bool toBasePointColumns)
        {
            ISingleShapeViewModel singleShape = shapeLine.SingleShapeViewModel;
            IShapeElement shapeElement = shapeLine.ShapeElementViewModel.ShapeElement;
            ITableRefShapeLine shapeLineTable = singleShape.TableShapeLineViewModel.DataTable;
            foreach (ITableItemShapeLineViewModel subLine in shapeLine.SubTableItemShapeLineCollection.ToList())
            {
                if (toBasePointColumns)
                {
                    aua.SetSublineToBasePointColumn(singleShape.SingleShape, shapeElement, shapeLineTable, subLine.Key);
                }
                else
                {
                    aua.SetBasePointColumnToSubline(singleShape.SingleShape, shapeElement, shapeLineTable, subLine.Key);
                }
            }
        }
    }
}
