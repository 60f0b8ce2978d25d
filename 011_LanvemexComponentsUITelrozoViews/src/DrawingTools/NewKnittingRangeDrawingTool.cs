/*
 * Places a knitting range on a shape element the user clicks, as the tool behind the
 * NewKnittingRange kind. A left click on a view-model-backed visual runs DoAction, which adds the
 * range inside a transaction. It then either refreshes the clickable targets for another placement
 * or returns the controller to the pointer tool, depending on IsMultiAction. Reset also
 * re-identifies the targets, so after a reset the tool is ready to be clicked again.
 */
using System.Linq;
using System.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    internal class NewKnittingRangeDrawingTool : DrawingToolBase
    {
        public NewKnittingRangeDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
            : base(telrozoViewViewModelBase, MouseCursorResource.NewKnittingRange) { }

        #region Internal Methods

        internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Clicks on visuals without an attached shape part view model do nothing.
            if (!(telrozoSingleShapeVisualHost.DrawingVisualUnderMouse is DrawingVisualViewModeled drawingVisualViewModeled))
            {
                return;
            }

            this.DoAction(drawingVisualViewModeled.SingleShapePartViewModel);
        }

        internal override void Reset()
        {
            base.Reset();
            // Targets are re-identified after the base reset, so the valid click targets are
            // highlighted again.
            DrawingTargetsHelper.IdentifyTargetsForNewKnittingRange(this.TelrozoViewViewModelBase);
        }

        #endregion
        #region Private Methods

        private void DoAction(SingleShapePartViewModel targetViewModel)
        {
            this.AddNewKnittingRange(targetViewModel);

            // In multi-action mode the tool stays selected and its targets are refreshed so the
            // next range can be placed; otherwise the controller switches back to None.
            if (this.IsMultiAction)
            {
                DrawingTargetsHelper.IdentifyTargetsForNewKnittingRange(this.TelrozoViewViewModelBase);
            }
            else
            {
                this.TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = ITelrozoViews.DrawingTools.TelrozoDrawingToolKind.None;
            }
        }

        /// <summary>
        /// Adds the new knitting range.
        /// </summary>
        /// <param name="targetViewModel">The target view model.</param>
        private void AddNewKnittingRange(SingleShapePartViewModel targetViewModel)
        {
            // Uses the shape's knitting range entry whose key matches the view's selected key. If
            // no entry matches, it falls back to the table's first entry, which is null only when
            // the table is empty.
            var tryFindTableItemKnittingRangeViewModel = targetViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items
                .FirstOrDefault(c => c.Key.Equals(this.TelrozoViewViewModelBase.SelectedKnittingRangeKey))
                             ?? targetViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items.FirstOrDefault();
            ITableItemRefPositionInfoBaseViewModel singleShapePositionInfoBaseViewModel = null;

            // Only main shape line points and free shape marks supply a position reference. Any
            // other part type leaves the reference null, and the method returns before a
            // transaction is opened.
            if (targetViewModel is MainShapeLinePointViewModel mainShapeLinePointViewModel)
            {
                singleShapePositionInfoBaseViewModel = mainShapeLinePointViewModel.TableItemShapeLineViewModel;
            }

            if (targetViewModel is FreeShapeMarkViewModel freeShapeMarkViewModel)
            {
                singleShapePositionInfoBaseViewModel = freeShapeMarkViewModel.TableItemShapeMarkViewModel;
            }

            if (singleShapePositionInfoBaseViewModel == null)
            {
                return;
            }

            // start of transaction
            using (new TransactionUnit(TransactionId.TMG_SingleShape_AddKnittingRange, true))
            {
                // The placement is created inside a transaction with its own identifier, so adding
                // the range is grouped as one unit of work.
                var knittingRangePlacementDataViewModel = targetViewModel.Shaping.KnittingRangePlacementBusiness.CreateKnittingRangePlacementPresenter(singleShapePositionInfoBaseViewModel, tryFindTableItemKnittingRangeViewModel, false);
                if (knittingRangePlacementDataViewModel != null)
                {
                    // The identifier of the new placement is stored on the view model only when
                    // creation returned a presenter.
                    this.TelrozoViewViewModelBase.LastAddedKnittingRangePlacementPresenterId = knittingRangePlacementDataViewModel.KnittingRangePlacementData.Id;
                }
            }
        }

        #endregion
    }
}
