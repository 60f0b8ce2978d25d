/*
 * Runs the interaction for adding a grading dimension between two grading points on a single-shape
 * visual host. StartAction saves the grading-dimension visibility flag and forces it on, builds an
 * echo dimension from the clicked point, adds it to the host's visuals and asks
 * DrawingTargetsHelper for step-2 targets. While the action runs, IsHorizontal and
 * RefreshDimensionEndPosition update the echo's orientation and end. EndAction checks for a
 * matching existing dimension, may ask whether to replace it, and opens a modal dialog. Reset
 * removes the echo, restores visibility and returns the targets to step 1.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
    using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
    using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
    using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
    using Lanvemex.Translation;

    internal class NewGradingDimensionDrawingTool : NewDimensionDrawingToolBase
    {
        /// <summary>
        /// Backs the echo visual; created in CreateDimension and cleaned up and cleared in Reset.
        /// </summary>
        private GradingDimensionViewModel echoDimensionViewModel;

        private bool isHorizontal;

        /// <summary>
        /// Visibility flag captured in StartAction, written back by Reset so the tool leaves the
        /// view as it found it.
        /// </summary>
        private bool wasDimensionVisibleBeforeAction;

        public NewGradingDimensionDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
            : base(telrozoViewViewModelBase, Resources.MouseCursorResource.CopyDimension)
        {
        }

        internal override bool IsHorizontal
        {
            get
            {
                return this.isHorizontal;
            }

            set
            {
                // Returning on an unchanged value skips resetting the cursor and recomputing
                // targets.
                if (value == this.isHorizontal)
                {
                    return;
                }

                this.isHorizontal = value;
                this.Cursor = this.isHorizontal ? Resources.MouseCursorResource.HorizontalDimensioning : Resources.MouseCursorResource.VerticalDimensioning;
                if (this.DrawingVisualDimensionEcho != null)
                {
                    // Targets are recomputed only mid-action, because which end points are valid
                    // depends on the orientation.
                    if (this.CurrentActionedTelrozoSingleShapeVisualHost != null && this.IsActive)
                    {
                        DrawingTargetsHelper.IdentifyTargetsForNewDimensionStep2(this.TelrozoViewViewModelBase, this.echoDimensionViewModel.StartGradingPoint, value);
                    }

                    this.DrawingVisualDimensionEcho.SetIsHorizontal(value);
                    this.RefreshDimensionEcho(this.DrawingVisualDimensionEcho);
                }
            }
        }

        /// <summary>
        /// Set by CreateDimension only when the clicked point is a SingleShapePartViewModel;
        /// EndAction reads its table-item grading point.
        /// </summary>
        internal ITelrozoGradingPoint StartGradingPoint { get; set; }

        internal override void RefreshDimensionEndPosition(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, Point mousePosition, DrawingVisualViewModeled drawingVisualTarget)
        {
            // A null echo means no action is running, or CreateDimension returned early.
            if (this.DrawingVisualDimensionEcho == null)
            {
                return;
            }

            this.RefreshDimensionEndPositionOfDimension(this.DrawingVisualDimensionEcho, telrozoSingleShapeVisualHost, mousePosition, drawingVisualTarget);
        }

        internal override void Reset()
        {
            // The visibility flag is restored only when an action set a host, since only
            // StartAction overwrote it.
            if (this.CurrentActionedTelrozoSingleShapeVisualHost != null)
            {
                if (this.CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection.Contains(this.DrawingVisualDimensionEcho)) 
                {
                    this.CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection.Remove(this.DrawingVisualDimensionEcho);
                }
                 
                this.TelrozoViewViewModelBase.IsGradingDimensionVisible = this.wasDimensionVisibleBeforeAction;
            }

            this.DrawingVisualDimensionEcho = null;
            this.echoDimensionViewModel?.Cleanup();
            this.echoDimensionViewModel = null;
            this.StartGradingPoint = null;
            base.Reset();
            // With the echo and start point cleared, the targets go back to step 1, choosing a
            // start point.
            DrawingTargetsHelper.IdentifyTargetsForNewDimensionStep1(this.TelrozoViewViewModelBase);
        }

        internal override void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint clickedGradingPoint)
        {
            this.IsActive = true;
            // Saved before being forced to true so that Reset can undo the change.
            this.wasDimensionVisibleBeforeAction = this.TelrozoViewViewModelBase.IsGradingDimensionVisible;
            this.TelrozoViewViewModelBase.IsGradingDimensionVisible = true;
            this.CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;

            // CreateDimension must run first, because it creates the echo added to the host on the
            // next line.
            this.CreateDimension(telrozoSingleShapeVisualHost, clickedGradingPoint);
            telrozoSingleShapeVisualHost.VisualCollection.Add(this.DrawingVisualDimensionEcho);
            DrawingTargetsHelper.IdentifyTargetsForNewDimensionStep2(this.TelrozoViewViewModelBase, clickedGradingPoint, this.IsHorizontal);
        }

        protected override void EndAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint endGradingPoint)
        {
            var singleShapeViewModel = SingleShapeHelper.GetSingleShapeViewModel(telrozoSingleShapeVisualHost);
            var shouldReplace = false;
            var startPoint = this.StartGradingPoint.TableItemGradingPointViewModel;
            var endPoint = endGradingPoint.TableItemGradingPointViewModel;
            // A duplicate is any table item with the same orientation holding a concrete
            // dimensioning that joins the same two points in either order, so a new A to B
            // dimension matches an existing B to A.
            if (singleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.Any(
                itm => itm.ConcreteDimensioningCollection.Any(
                itm2 => (itm2.StartGradingPointViewModel == startPoint && itm2.EndGradingPointViewModel == endPoint) || (itm2.StartGradingPointViewModel == endPoint && itm2.EndGradingPointViewModel == startPoint))
                && (itm.IsHorizontal == this.IsHorizontal)))
            {
                string warning = TranslationManager.Translation["DimensionAction_TempMessageBox"].ToString();
                var result = MessageBox.Show(TranslationManager.Translation["DimensionAction_ReplaceDimension"].ToString(), warning, MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    shouldReplace = true;
                }
                else
                {
                    // Answering No ends the action without opening the dialog.
                    base.EndAction(telrozoSingleShapeVisualHost, endGradingPoint);
                    return;
                }
            }

            // Marks the dimensions as visible so that a later Reset keeps them shown after a
            // dimension was added.
            this.wasDimensionVisibleBeforeAction = true;
            var newDimensioningDialog = DependencyInjectionFactory.GetInstance<Dialogs.INewDimensioningDialog>();
            // shouldReplace is true only when the user confirmed replacing a matching dimension.
            newDimensioningDialog.Init(startPoint, endPoint, this.IsHorizontal, shouldReplace);
            newDimensioningDialog.DoModal(Application.Current.MainWindow);
            // DoModal blocks until the dialog closes, so Cleanup runs only after the user has
            // finished with it.
            newDimensioningDialog.Cleanup();
            base.EndAction(telrozoSingleShapeVisualHost, endGradingPoint);
        }

        private void CreateDimension(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint startGradingPoint)
        {
            if (telrozoSingleShapeVisualHost == null)
            {
                return;
            }

            // Points that are not single-shape parts yield no echo, and StartGradingPoint stays
            // unset.
            var ssp = startGradingPoint as SingleShapePartViewModel;
            if (ssp == null)
            {
                return;
            }

            this.StartGradingPoint = startGradingPoint;
            // A separate grading point at the start position serves as the movable end, so the
            // echo starts with zero length.
            var startPoint = new TelrozoGradingPointViewModel(ssp.TelrozoSingleShapeViewModel, startGradingPoint.TableItemGradingPointViewModel) { PositionInCm = startGradingPoint.PositionInCm };

            // The first table item only supplies the first concrete and size-specific
            // dimensioning; with no items, both arguments are null.
            var tableItem = ssp.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.FirstOrDefault();

            this.echoDimensionViewModel = new GradingDimensionViewModel(ssp.TelrozoSingleShapeViewModel, tableItem?.ConcreteDimensioningCollection.FirstOrDefault(), tableItem?.SizeSpecificDimensioningCollection.FirstOrDefault(), startGradingPoint, startPoint)
                                              {
                                                  DimensionValueInCm = 0
                                              };

            // The IsDrawingEcho state marks this visual as the temporary preview rather than a
            // stored dimension.
            this.DrawingVisualDimensionEcho = new GradingDimension(telrozoSingleShapeVisualHost, this.echoDimensionViewModel) { DrawingVisualState = { IsDrawingEcho = true } };
            this.DrawingVisualDimensionEcho.SetIsHorizontal(this.IsHorizontal);
        }
    }
}
