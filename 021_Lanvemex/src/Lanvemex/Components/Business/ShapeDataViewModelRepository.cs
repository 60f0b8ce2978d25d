using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The shape data view models' repository: hands the changes of their marks on to the data.
    /// </summary>
    internal sealed class ShapeDataViewModelRepository
    {
        /// <summary>
        /// The repository the view models share.
        /// </summary>
        internal static ShapeDataViewModelRepository DataContext { get; } = new ShapeDataViewModelRepository();

        /// <summary>
        /// The marks of the changed grading points take their points' positions in every size
        /// (their position is the point's), and the shape data is marked modified.
        /// </summary>
        internal void ApplyShapeMarkPositionsChange(IShapeDataViewModel shapeDataViewModel, HashSet<Key16> gradingPointsChanged)
        {
            foreach (ITableItemGradingPointViewModel gradingPoint in shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.Where(point => gradingPointsChanged.Contains(point.Key)))
            {
                foreach (ISingleShapeViewModel singleShapeViewModel in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    ITableItemRefPositionInfoBaseViewModel position = gradingPoint.GetRefPositionInfoBaseVm(singleShapeViewModel.ShapeSizeItemViewModel);
                    if (position == null)
                    {
                        continue;
                    }
                    foreach (ITableItemShapeMarkViewModel mark in singleShapeViewModel.TableShapeMarkViewModel.Items.Where(mark => mark.GradingPointKey == gradingPoint.Key && mark != position))
                    {
                        mark.AbsolutePositionInCm = position.AbsolutePositionInCm;
                    }
                }
            }
            shapeDataViewModel.ShapeData.SetModified();
        }
    }
}
