using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// View model of the shape mark table: the marks of one parent shape line. Its rows
    /// (<see cref="ShapeMark.TableItemShapeMarkWrapperViewModel"/>) read the shape data, the single
    /// shape and the mode from it, and start the calculation after each change of a mark.
    /// </summary>
    public class TableShapeMarkControlViewModel : ViewModelBase
    {
        private ITableItemShapeLineViewModel parentShapeLine;

        public TableShapeMarkControlViewModel(IShapeDataViewModel shapeDataViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel, bool isTelrozo)
        {
            ShapeDataViewModel = shapeDataViewModel;
            parentShapeLine = tableItemShapeLineViewModel;
            IsTelrozo = isTelrozo;
        }

        public IShapeDataViewModel ShapeDataViewModel { get; }

        public bool IsTelrozo { get; }

        public ISingleShapeViewModel SingleShapeViewModel => parentShapeLine?.SingleShapeViewModel;

        public ISingleShape SingleShape => SingleShapeViewModel?.SingleShape;

        /// <summary>
        /// Rebinds the table to the marks of another parent line.
        /// </summary>
        public void SetParentShapeLine(ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            parentShapeLine = tableItemShapeLineViewModel;
            OnPropertyChanged(() => SingleShapeViewModel);
            OnPropertyChanged(() => SingleShape);
        }

        /// <summary>
        /// Called by the rows after a mark has been written. The marks stand on their parent line,
        /// so the line is calculated again, as the shape line attributes do after a change of the
        /// line: in TELROZO mode only the line geometry is updated; otherwise the marks are copied
        /// to the mirrored line of a mirrored element and the curve of the line is calculated.
        /// </summary>
        public void StartBusinessCalculation(TableItemRefShapeMarkProperties property, ITableItemShapeMarkViewModel tableItemShapeMarkViewModel)
        {
            if (IsTelrozo)
            {
                DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(parentShapeLine, false);
                return;
            }

            IShapeLines shapeLinesBusiness = DependencyInjectionFactory.GetInstance<IShapeLines>();
            IShapeElement theShapeElement = parentShapeLine.ShapeElementViewModel.ShapeElement;
            ITableRefShapeLine tableRefShapeLine = SingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);

            if (theShapeElement.MirrorType != ShapeMirrorType.NotMirrored)
            {
                shapeLinesBusiness.CopyMarksToMirroredShapeLine(theShapeElement, tableRefShapeLine, parentShapeLine.Key);
            }

            IShapeLineParameter shapeLineParameter = shapeLinesBusiness.GetShapeLineParameter(
                SingleShape, theShapeElement, tableRefShapeLine[parentShapeLine.Key]);

            shapeLinesBusiness.CalculateCurve(
                SingleShape,
                theShapeElement,
                tableRefShapeLine,
                parentShapeLine.Key,
                parentShapeLine.ShapeCurveTypeForMainLine,
                shapeLineParameter);
        }
    }
}
