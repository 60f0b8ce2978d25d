/*
 * Sets up a drag of a free shape mark on the shared grading-point move base. When the mark's
 * grading point is mirrored on the vertical origin axis, it also finds the visual of the mirrored
 * grading point and stores it in MirroredPoint.
 */
using System.Linq;
using System.Windows;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Actions
{
    internal class MoveFreeShapeMarkAction : MoveGradingPointActionBase<FreeShapeMark>
    {
        internal MoveFreeShapeMarkAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, FreeShapeMark movingFreeShapeMark) : 
            base(telrozoSingleShapeVisualHost, movingFreeShapeMark)
        {
            if (movingFreeShapeMark.TelrozoGradingPoint.IsMirroredOnVerticalOriginAxis)
            {
                // The mirrored grading point comes from GradingPointBusiness, and each shape
                // mark's view model is read as a FreeShapeMarkViewModel; MirroredPoint is null if
                // none matches.
                MirroredPoint = telrozoSingleShapeVisualHost.VisualCollection.OfType<ShapeMarkBase>().
                    FirstOrDefault(item => ((Common.ViewModels.SingleShapeParts.FreeShapeMarkViewModel)item.SingleShapePartViewModel).TableItemGradingPointViewModel.Equals(
                        movingFreeShapeMark.SingleShapePartViewModel.Shaping.GradingPointBusiness.GetMirroredGradingPointOfVerticalOriginAxis(movingFreeShapeMark.TelrozoGradingPoint.TableItemGradingPointViewModel)));
            }
        }
    }
}
