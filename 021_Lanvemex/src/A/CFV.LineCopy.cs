using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business that its mirror and copy piece (CFV.9.cs) calls and no
    /// piece declares, written from those calls.
    /// </summary>
    internal sealed partial class CFV
    {
        /// <summary>
        /// What a line copy takes over (CFV.9.cs copies the whole line, <c>All</c>).
        /// </summary>
        private enum ShapeLineCopyMode
        {
            All
        }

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
        /// Copies the source line's data onto the target line, keeping the target's key.
        /// </summary>
        private void CopyShapeLineData(ITableItemShapeLineViewModel sourceShapeLine, ITableItemShapeLineViewModel targetShapeLine, ShapeLineCopyMode mode)
        {
            sourceShapeLine.DataItem.CopyTo(targetShapeLine.DataItem, false);
        }

        /// <summary>
        /// Replaces the marks on the target line by copies of the source line's marks and gives the
        /// keys of the new marks (the marks to update).
        /// </summary>
        private IEnumerable<Key16> CopyShapeLineLayerData(ITableItemShapeLineViewModel sourceShapeLine, ITableItemShapeLineViewModel targetShapeLine)
        {
            foreach (ITableItemShapeMarkViewModel mark in targetShapeLine.TableItemShapeMarkCollection.ToList())
            {
                targetShapeLine.RemoveTableItemShapeMark(mark);
            }
            List<Key16> markKeys = new List<Key16>();
            foreach (ITableItemShapeMarkViewModel sourceMark in sourceShapeLine.TableItemShapeMarkCollection.ToList())
            {
                ITableItemRefShapeMark targetMark = targetShapeLine.CreateTableItemShapeMark();
                sourceMark.DataItem.CopyTo(targetMark, false);
                markKeys.Add(targetShapeLine.AddLineDependentTableItemShapeMark(targetMark).Key);
            }
            return markKeys;
        }
    }
}
