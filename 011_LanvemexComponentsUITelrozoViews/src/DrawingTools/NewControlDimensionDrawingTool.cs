/*
 * Draws a new control dimension between two grading points in two clicks. StartAction records the
 * host and forces control dimensions visible, remembering the previous setting. It then builds a
 * temporary view model and a ControlDimension echo, adds the echo to the host and marks the
 * step-two targets. Mouse moves move the echo's end through RefreshDimensionEndPosition. The
 * second click runs EndAction, which creates the dimension in a transaction, shows a message on
 * failure and hands off to the base to reset or deactivate. Reset removes the echo, restores
 * visibility and returns the targets to step one.
 */
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    #region Using Directives

    using Lanvemex.Components.ViewModelFactory;

    #endregion

    internal class NewControlDimensionDrawingTool : NewDimensionDrawingToolBase
    {
        #region Fields

        /// <summary>
        /// This is the temporary view model of the dimension being drawn. CreateControlDimension
        /// sets it and Reset clears it. The IsHorizontal setter reads its StartGradingPoint to
        /// recompute the step-two targets.
        /// </summary>
        private ControlDimensionViewModel controlDimensionViewModel;
        /// <summary>
        /// Backing field for IsHorizontal; the setter compares against it, so the cursor and echo
        /// are only touched on a real change.
        /// </summary>
        private bool isHorizontal;
        /// <summary>
        /// Holds the control-dimension visibility captured in StartAction, which Reset writes back.
        /// EndAction sets it to true so that a finished dimension stays visible.
        /// </summary>
        private bool wasDimensionVisibleBeforeAction;

        #endregion

        #region Constructors

        public NewControlDimensionDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
            : base(telrozoViewViewModelBase, null)
        {
        }

        #endregion

        #region Properties

        internal override bool IsHorizontal
        {
            get => this.isHorizontal;
            set
            {
                // An unchanged value returns early, which avoids swapping the cursor and
                // rebuilding the echo.
                if (value == this.isHorizontal)
                {
                    return;
                }

                this.isHorizontal = value;

                this.Cursor = this.isHorizontal
                    ? MouseCursorResource.HorizontalControlDimensioning
                    : MouseCursorResource.VerticalControlDimensioning;

                // With no echo yet (before the first click or after Reset) only the cursor
                // changes. CreateControlDimension applies the orientation when it builds the echo.
                if (this.DrawingVisualDimensionEcho == null)
                {
                    return;
                }

                // Step-two targets depend on the orientation, so while an action is running they
                // are recomputed from the stored start point with the new value.
                if (this.CurrentActionedTelrozoSingleShapeVisualHost != null && this.IsActive)
                {
                    DrawingTargetsHelper.IdentifyTargetsForNewControlDimensionStep2(
                        this.TelrozoViewViewModelBase,
                        this.controlDimensionViewModel.StartGradingPoint,
                        value);
                }

                this.DrawingVisualDimensionEcho.SetIsHorizontal(value);

                // The shown value is recomputed for the new axis. For example, a start at (0,0)
                // and an end at (4,3) shows 4 when horizontal and 3 when vertical.
                this.RefreshDimensionEcho(this.DrawingVisualDimensionEcho);
            }
        }

        #endregion

        #region Action Methods

        internal void CreateControlDimension(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            ITelrozoGradingPoint startGradingPoint)
        {
            // A new view model is built only when the start point is also a
            // SingleShapePartViewModel; otherwise the field keeps whatever it held.
            if (startGradingPoint is SingleShapePartViewModel singleShapePartViewModel)
            {
                // The end point is a separate view model placed at the start position. The base
                // class later moves its PositionInCm with the mouse.
                TelrozoGradingPointViewModel telrozoGradingPointViewModel =
                    new TelrozoGradingPointViewModel(
                        singleShapePartViewModel.TelrozoSingleShapeViewModel,
                        startGradingPoint.TableItemGradingPointViewModel)
                    {
                        PositionInCm = startGradingPoint.PositionInCm
                    };

                // Only the first item of the control dimensioning table is used, and its first
                // size-specific entry is read with a null-conditional, so an empty table yields
                // null for both.
                var tableItemControlDimensioningViewModel = singleShapePartViewModel.TelrozoSingleShapeViewModel
                    .SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel
                    .TableControlDimensioningViewModel.Items.FirstOrDefault();

                this.controlDimensionViewModel = new ControlDimensionViewModel(
                    singleShapePartViewModel.TelrozoSingleShapeViewModel,
                    tableItemControlDimensioningViewModel,
                    (tableItemControlDimensioningViewModel
                        ?.SizeSpecificControlDimensioningCollection.FirstOrDefault()),
                    startGradingPoint,
                    telrozoGradingPointViewModel,
                    0)
                {
                    // The value starts at zero and is filled from the two points by
                    // RefreshDimensionEcho.
                    DimensionValueInCm = 0
                };
            }

            // The echo is flagged as a drawing echo; the base mouse-move handler also passes it to
            // hit testing.
            this.DrawingVisualDimensionEcho = new ControlDimension(
                telrozoSingleShapeVisualHost,
                this.controlDimensionViewModel) { DrawingVisualState = { IsDrawingEcho = true } };

            // The new echo takes the current orientation, which may have changed before the click.
            this.DrawingVisualDimensionEcho.SetIsHorizontal(this.IsHorizontal);
        }

        internal override void RefreshDimensionEndPosition(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            Point mousePosition,
            DrawingVisualViewModeled drawingVisualTarget)
        {
            if (this.DrawingVisualDimensionEcho == null)
            {
                return;
            }

            this.RefreshDimensionEndPositionOfDimension(
                this.DrawingVisualDimensionEcho,
                telrozoSingleShapeVisualHost,
                mousePosition,
                drawingVisualTarget);
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        internal override void Reset()
        {
            // Host and visibility cleanup only runs once an action has started; a Reset before any
            // click just clears the fields and marks the step-one targets.
            if (this.CurrentActionedTelrozoSingleShapeVisualHost != null)
            {
                // Removal is guarded by Contains, so only an echo that is actually in this host's
                // collection is removed.
                if (this.CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection
                    .Contains(this.DrawingVisualDimensionEcho))
                {
                    this.CurrentActionedTelrozoSingleShapeVisualHost
                        .VisualCollection.Remove(this.DrawingVisualDimensionEcho);
                }

                this.TelrozoViewViewModelBase.IsControlDimensionVisible = this.wasDimensionVisibleBeforeAction;
            }

            this.controlDimensionViewModel = null;
            this.DrawingVisualDimensionEcho = null;
            this.IsActive = false;
            // Targets go back to step one so that the next click picks a start point; the host
            // reference is cleared only after this call.
            DrawingTargetsHelper.IdentifyTargetsForNewControlDimensionStep1(this.TelrozoViewViewModelBase);
            this.CurrentActionedTelrozoSingleShapeVisualHost = null;
        }

        internal override void StartAction(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            ITelrozoGradingPoint clickedGradingPoint)
        {
            // IsActive and the host are set before the echo is created, so a later IsHorizontal
            // change during this action recomputes the step-two targets.
            this.IsActive = true;
            // The visibility is captured before it is forced on, so Reset can restore it.
            this.wasDimensionVisibleBeforeAction = this.TelrozoViewViewModelBase.IsControlDimensionVisible;
            this.TelrozoViewViewModelBase.IsControlDimensionVisible = true;
            this.CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
            this.CreateControlDimension(telrozoSingleShapeVisualHost, clickedGradingPoint);
            // The echo is added to this host's visual collection, which is the same collection
            // Reset removes it from through the stored host.
            telrozoSingleShapeVisualHost.VisualCollection.Add(this.DrawingVisualDimensionEcho);
            // Step-two targets are computed from the clicked start point and the current
            // orientation.
            DrawingTargetsHelper.IdentifyTargetsForNewControlDimensionStep2(
                this.TelrozoViewViewModelBase,
                clickedGradingPoint,
                this.IsHorizontal);
        }

        /// <summary>
        /// Ends the action.
        /// </summary>
        /// <param name="telrozoSingleShapeVisualHost">The telrozo single shape visual host.</param>
        /// <param name="endGradingPoint">The clicked end grading point.</param>
        protected override void EndAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint endGradingPoint)
        {
            // Action finished: set wasDimensionVisible to true to restore IsDimensionVisible below
            this.wasDimensionVisibleBeforeAction = true;

            using (var transactionUnit = new TransactionUnit(TransactionId.AugmentingSameLevelShaping, withTransaction: true))
            {
                // SetControlDimensioning receives the fabric piece, both table grading points, the
                // orientation and zero, and returns the created table item.
                var createdTableItemControlDimensioningViewModel = this.controlDimensionViewModel.Shaping.FabricPieceBusiness.SetControlDimensioning(
                    this.controlDimensionViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.FabricPieceViewModel,
                    this.controlDimensionViewModel.StartGradingPoint.TableItemGradingPointViewModel,
                    endGradingPoint.TableItemGradingPointViewModel,
                    this.IsHorizontal,
                    0);

                // A null result, or one whose key equals the empty key, counts as failure and
                // shows the translated invalid-dimension message. The transaction unit is still
                // disposed afterwards.
                if (createdTableItemControlDimensioningViewModel == null ||
                    createdTableItemControlDimensioningViewModel.Key.Key.Equals(Data.Key16.Empty.Key))
                {
                    LanvemexMessageBox.Show(TranslationManager.Translation["SingleShapeBox_Message_ControlDimensionInvalid"].ToString());
                }
            }
            // The base step runs after the transaction closes. In multi-action mode it resets,
            // which restores visibility as true; otherwise it sets the tool kind to None.
            base.EndAction(telrozoSingleShapeVisualHost, endGradingPoint);
        }

        #endregion
    }
}
