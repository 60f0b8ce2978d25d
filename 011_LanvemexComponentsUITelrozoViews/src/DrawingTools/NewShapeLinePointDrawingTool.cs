/*
 * Adds a grading point to a main shape line where the user clicks, optionally as a symmetrical
 * point. A click on a main line visual is turned into a position relative to the shape's origin
 * point and passed to NewGradingPointAction. That method makes the position relative to the line's
 * first rasterized point and zeroes the axis along which the line does not change. It then creates
 * the point inside a transaction. Afterwards, multi-action mode marks new targets and
 * single-action mode switches the tool off. IsSymmetrical selects the cursor and is passed both to
 * point creation and to target marking.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.UI.ITelrozoViews;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Extensions;
using ActiproSoftware.Windows.Media;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    internal class NewShapeLinePointDrawingTool : DrawingToolBase
    {
        private bool isSymmetrical;

        public NewShapeLinePointDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase) : base(telrozoViewViewModelBase)
        {
        }

        internal bool IsSymmetrical
        {
            get => isSymmetrical;
            set
            {
                // Returning early on an unchanged value means the cursor is only reassigned on a
                // real change.
                if (value == isSymmetrical)
                {
                    return;
                }

                isSymmetrical = value;
                Cursor = isSymmetrical ? MouseCursorResource.ShapePointMirrored : MouseCursorResource.ShapePoint;
                isSymmetrical = value;
            }
        }

        /// <summary>
        /// Does nothing when the line or its rasterized data is null.
        /// </summary>
        internal void NewGradingPointAction(MainShapeLineViewModelBase mainShapeLineViewModel, Point actionPoint)
        {
            if (mainShapeLineViewModel == null)
            {
                return;
            }

            if (mainShapeLineViewModel.RasterizedInfos == null)
            {
                return;
            }

            var allLineInfo = mainShapeLineViewModel.RasterizedInfos;

            // The first and last rasterized positions are taken as the line's ends.
            var beginPoint = allLineInfo.First().Position;
            var endPoint = allLineInfo.Last().Position;

            // For example, begin (2,5), end (2,9) and click (2.3,7) give (0.3,2); the ends share
            // X, so X is zeroed and (0,2) is passed on.
            var uiPosition = actionPoint.Subtract(beginPoint);

            // An exact equality test, so only lines that are precisely vertical or horizontal are
            // flattened.
            if (beginPoint.X.Equals(endPoint.X))
            {
                uiPosition.X = 0;
            }

            if (beginPoint.Y.Equals(endPoint.Y))
            {
                uiPosition.Y = 0;
            }

            // The point is created inside one transaction unit.
            using (new TransactionUnit(TransactionId.TMG_SingleShape_NewShapeLinePoint))
            {
                // Add the New Grading Point
                DependencyInjectionFactory.GetInstance<IShaping>().
                    SingleShapeBusiness.CreateGradingPointForShapeLine(mainShapeLineViewModel.TableItemShapeLineViewModel, uiPosition.X, uiPosition.Y, IsSymmetrical);
            }
        }

        #region Methods

        internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Clicks that are not on a main shape line are ignored.
            var mainShapeLine = telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisuals.MainShapeLine;
            if (mainShapeLine == null)
            {
                return;
            }

            var actionPointRelativeToParentAsUi = mouseButtonEventArgs.GetPosition(telrozoSingleShapeVisualHost);
            // Converts the host position to coordinates measured from the shape's origin point.
            var actionPoint = SingleShapeHelper.CalculatePositionRelatedToOriginPoint(telrozoSingleShapeVisualHost, actionPointRelativeToParentAsUi);

            // If the part is not a MainShapeLineViewModel, the cast yields null and
            // NewGradingPointAction returns without change.
            TriggerAction(mainShapeLine.SingleShapePartViewModel as MainShapeLineViewModel, actionPoint);
        }

        internal override void Reset()
        {
            base.Reset();
            // Targets are marked for the current symmetry mode.
            DrawingTargetsHelper.IdentifyTargetsForNewEndPoint(TelrozoViewViewModelBase, IsSymmetrical);
        }

        private void TriggerAction(MainShapeLineViewModel mainShapeLineViewModel, Point actionPoint)
        {
            NewGradingPointAction(mainShapeLineViewModel, actionPoint);

            if (IsMultiAction)
            {
                DrawingTargetsHelper.IdentifyTargetsForNewEndPoint(TelrozoViewViewModelBase, IsSymmetrical);
            }
            else
            {
                TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.None;
            }
        }

        #endregion
    }
}
