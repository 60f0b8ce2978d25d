/*
 * Adds a shape mark point where the user clicks. A left click goes to TriggerAction, which gets
 * the single-shape view model of the host. NewShapeMarkPointAction then reads the controller's
 * click position in cm and, inside a transaction, creates a grading point for a shape mark,
 * passing IsSymmetrical. Afterwards the tool either recomputes its mark-point targets or sets the
 * tool kind to None. Mouse moves are marked handled and nothing else happens.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    internal class NewShapeMarkPointDrawingTool : DrawingToolBase
    {
        #region Fields

        /// <summary>
        /// Backing field for IsSymmetrical, which also decides the cursor.
        /// </summary>
        private bool isSymmetrical;

        #endregion

        #region Constructors

        public NewShapeMarkPointDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
            : base(telrozoViewViewModelBase, null)
        {
        }

        #endregion

        #region Properties

        internal bool IsSymmetrical
        {
            get => this.isSymmetrical;
            set
            {
                // An unchanged value returns early, leaving the cursor as it is.
                if (value == this.isSymmetrical)
                {
                    return;
                }
                this.isSymmetrical = value;
                // The cursor switches between the mirrored and the plain marking cursor.
                this.Cursor = this.isSymmetrical ? MouseCursorResource.MarkingPointMirrored : MouseCursorResource.MarkingPoint;
                this.isSymmetrical = value;
            }
        }

        #endregion

        #region Action Methods

        internal void NewShapeMarkPointAction(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            // The position comes from the controller rather than from the mouse event arguments.
            Point positionInCm = this.TelrozoViewViewModelBase.DrawingToolsController.MouseButtonActionPositionInCm;

            using (new TransactionUnit(TransactionId.TMG_SingleShape_NewShapeMarkPoint, withTransaction: true))
            {
                // The mark is created with content kind None, and the symmetrical flag is passed
                // on.
                telrozoSingleShapeViewModel.Shaping.SingleShapeBusiness.CreateGradingPointForShapeMark(
                    telrozoSingleShapeViewModel.SingleShapeViewModel,
                    positionInCm.X,
                    positionInCm.Y,
                    this.IsSymmetrical,
                    MarkContentKind.None);
            }
        }

        internal override void OnMouseLeftButtonDown(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Every left click triggers creation, with no hit test on the visual under the mouse.
            this.TriggerAction(telrozoSingleShapeVisualHost);
        }

        internal override void OnMouseMove(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseEventArgs e)
        {
            // Moves are marked handled without hit testing or highlighting.
            e.Handled = true;
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        internal override void Reset()
        {
            base.Reset();
            DrawingTargetsHelper.IdentifyTargetsForNewMarkPoint(this.TelrozoViewViewModelBase);
        }

        private void TriggerAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
        {
            // The host is resolved to its single-shape view model through the helper.
            var telrozoSingleShapeViewModel = SingleShapeHelper.GetSingleShapeViewModel(telrozoSingleShapeVisualHost);

            this.NewShapeMarkPointAction(telrozoSingleShapeViewModel);

            // In multi-action mode targets are recomputed for the next click; otherwise the tool
            // switches to None.
            if (this.IsMultiAction)
            {
                DrawingTargetsHelper.IdentifyTargetsForNewMarkPoint(this.TelrozoViewViewModelBase);
            }
            else
            {
                this.TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind =
                    TelrozoDrawingToolKind.None;
            }
        }

        #endregion
    }
}
