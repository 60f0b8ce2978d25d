/*
 * Deletes the shape part under the mouse while the eraser tool is active. A left click resolves
 * the hit visual to its part view model and passes it through DoAction to the shared delete
 * helper. The tool then either stays armed or switches the active tool kind to None, depending on
 * multi-action mode. Reset runs the base reset and then recomputes the eraser targets.
 */
using System.Collections.Generic;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using SingleShapePartViewModel = Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts.SingleShapePartViewModel;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    using System.Windows.Input;

    internal class EraserDrawingTool : DrawingToolBase
    {
        #region Constructors

        public EraserDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
            : base(telrozoViewViewModelBase, MouseCursorResource.Eraser)
        {
        }

        #endregion

        #region Action Methods

        internal void DeleteAction(SingleShapePartViewModel targetViewModel)
        {
            // The helper takes a list, so the single target is wrapped in a one-item list.
            ViewModelCommandHelper.DeleteSingleShapeParts(
                new List<SingleShapePartViewModel>
                {
                    targetViewModel
                });
        }

        internal override void OnMouseLeftButtonDown(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            MouseButtonEventArgs mouseButtonEventArgs)
        {
            // A click on empty space, or on a visual that is not a DrawingVisualViewModeled,
            // deletes nothing and leaves the tool active.
            if (!(telrozoSingleShapeVisualHost.DrawingVisualUnderMouse is DrawingVisualViewModeled visualUnderMouseViewModel))
            {
                return;
            }

            this.DoAction(visualUnderMouseViewModel.SingleShapePartViewModel);
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        internal override void Reset()
        {
            base.Reset();
            // Targets are recomputed after the base reset, so the next click works against the
            // current set of erasable parts.
            DrawingTargetsHelper.IdentifyTargetsForEraser(this.TelrozoViewViewModelBase);
        }

        private void DoAction(SingleShapePartViewModel targetViewModel)
        {
            this.DeleteAction(targetViewModel);

            // In single-action mode one deletion ends the tool by setting the active kind to None;
            // in multi-action mode the tool stays armed for further clicks.
            if (!this.IsMultiAction)
            {
                this.TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind =
                    TelrozoDrawingToolKind.None;
            }
        }

        #endregion
    }
}
