/*
 * Keeps shape marks in step with the shape lines they belong to. One entry point recomputes the
 * grading point marks of a mark's shape. The other removes copy marks from their lines and then
 * refreshes the global status. Both reach other business logic through the PatternBusiness given
 * to the constructor.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Business;
using System.Linq;
using System.Collections.Generic;
using System;

namespace Lanvemex.Vision.Business.Shape
{
    using PatternBusiness = Lanvemex.Components.Business.PatternBusiness;

    internal sealed class ShapeMarkBusiness : IShapeMarkBusiness
    {
        /// <summary>
        /// Shared pattern business; only its ShapesBusiness and GlobalStatusBusiness services are
        /// used here.
        /// </summary>
        private readonly PatternBusiness pb;
		public ShapeMarkBusiness(PatternBusiness pb)
        {
            this.pb = pb;
        }



        #region IShapeMarkBusiness Members



        /// <summary>
        /// Returns without effect for a null mark, a copy mark, or a mark whose line is missing or
        /// has no parent shapes table. Otherwise it recomputes the grading point marks of the whole
        /// single shape that owns the line, not only this mark.
        /// </summary>
        public void UpdateLineDependentAbsolutePositionInCm(ITableItemShapeMarkViewModel tableItemShapeMarkViewModel)
        {
            if (tableItemShapeMarkViewModel == null)
                return;

            if (tableItemShapeMarkViewModel.ShapeMarkKind.Equals(ShapeMarkKind.COPY_MARKS))
                return;

            if (tableItemShapeMarkViewModel.TableItemShapeLineViewModel == null)
                return;

            if (tableItemShapeMarkViewModel.TableItemShapeLineViewModel.ParentTableItemShapesViewModel == null)
                return;

            pb.ShapesBusiness.UpdateGradingPointMarks(tableItemShapeMarkViewModel.TableItemShapeLineViewModel.SingleShapeViewModel);
        }

        /// <summary>
        /// Only COPY_MARKS entries are deleted and other kinds in the input are ignored. Null
        /// input, or input with no copy marks, returns without refreshing the status.
        /// </summary>
        public void DeleteLineDependentShapeMarks(IEnumerable<ITableItemShapeMarkViewModel> tableItemShapeMarkViewModels)
        {
            if (tableItemShapeMarkViewModels == null)
                return;

            // The matches are copied into a list before any mark is removed, so the loop doesn't
            // enumerate a lazy query while marks are being removed.
            List<ITableItemShapeMarkViewModel> copyShapeMarkViewModels = 
                tableItemShapeMarkViewModels.Where(s => s.ShapeMarkKind.Equals(ShapeMarkKind.COPY_MARKS)).ToList();

            if (!copyShapeMarkViewModels.Any())
                return;

            foreach (ITableItemShapeMarkViewModel tableItemShapeMarkViewModel in copyShapeMarkViewModels)
            {
                DeleteLineDependentShapeTick(tableItemShapeMarkViewModel);
            }

            // Status is refreshed once, after all removals, with an empty sequence of marks.
            pb.GlobalStatusBusiness.Refresh(Enumerable.Empty<ITableItemShapeMarkViewModel>());
        }

        /// <summary>
        /// A mark with no line is skipped and stays where it is.
        /// </summary>
        private void DeleteLineDependentShapeTick(ITableItemShapeMarkViewModel shapeTick)
        {
            ITableItemShapeLineViewModel shapeLine = shapeTick.TableItemShapeLineViewModel;
            if (shapeLine == null)
                return;

            // The mark is removed from its line's collection.
            shapeLine.RemoveTableItemShapeMark(shapeTick);
        }


        #endregion
    }
}
