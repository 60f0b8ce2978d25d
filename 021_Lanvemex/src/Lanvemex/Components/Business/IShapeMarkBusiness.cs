/*
 * Declares shape mark operations tied to shape lines: recalculating one mark's absolute centimetre
 * position, and deleting a batch of line-dependent marks.
 */
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace Lanvemex.Components.Business
{
    public interface IShapeMarkBusiness
    {
        void UpdateLineDependentAbsolutePositionInCm(ITableItemShapeMarkViewModel tableItemShapeMarkViewModel);
        void DeleteLineDependentShapeMarks(IEnumerable<ITableItemShapeMarkViewModel> tableItemShapeMarkViewModels);
    }
}
