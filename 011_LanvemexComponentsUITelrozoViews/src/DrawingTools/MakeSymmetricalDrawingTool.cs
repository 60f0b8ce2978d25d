/*
 * Mirrors a grading point that was clicked on the panel. StartAction passes the point's table view
 * model to MakeSymmetricalAction, which calls the grading point business Mirror inside a
 * transaction unit. Afterwards the tool either recomputes its mirroring targets for another click
 * or sets the active tool kind to None. Reset runs the base reset and then recomputes the same
 * targets.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    #region Using Directives

    using Lanvemex.Components.ViewModelFactory;

    #endregion

    internal class MakeSymmetricalDrawingTool : PointsDrawingToolBase
    {
        #region Constructors

        public MakeSymmetricalDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
            : base(telrozoViewViewModelBase, MouseCursorResource.Mirroring)
        {
        }

        #endregion

        #region Action Methods

        internal void MakeSymmetricalAction(ITableItemGradingPointViewModel gradingPoint)
        {
            // The mirror runs inside a transaction unit with its own transaction id; the using
            // block disposes the unit when the block exits, whether Mirror returns or throws.
            using (
                var transactionUnit =
                    new TransactionUnit(TransactionId.TMG_SingleShape_MakeGradingPointSymmetrical, withTransaction: true))
            {
                // The shaping service is fetched from the dependency injection factory on each
                // call rather than held in a field.
                DependencyInjectionFactory.GetInstance<IShaping>().GradingPointBusiness.Mirror(gradingPoint, true);
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        internal override void Reset()
        {
            base.Reset();
            DrawingTargetsHelper.IdentifyTargetsForMakingSymmetrical(this.TelrozoViewViewModelBase);
        }

        internal override void StartAction(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            ITelrozoGradingPoint gradingPoint)
        {
            this.MakeSymmetricalAction(gradingPoint.TableItemGradingPointViewModel);

            // In multi-action mode targets are recomputed after every mirror, so the next click is
            // matched against the changed shape; in single-action mode the tool is switched to
            // None instead.
            if (this.IsMultiAction)
            {
                DrawingTargetsHelper.IdentifyTargetsForMakingSymmetrical(this.TelrozoViewViewModelBase);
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
