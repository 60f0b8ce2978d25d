using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DimensionEditor;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    /// <summary>
    /// The grading view's default tool (TelrozoDrawingToolKind.None): the arrow that highlights every
    /// part under the mouse and opens the editor of a grading dimension.
    /// </summary>
    internal class PointerDrawingTool : DrawingToolBase
    {
        #region Constructors

        public PointerDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
            : base(telrozoViewViewModelBase)
        {
        }

        #endregion

        #region Action Methods

        /// <summary>
        /// Opens the dimension editor for the given grading dimension beside the mouse.
        /// </summary>
        internal void OpenMeasurementEditor(GradingDimensionViewModel gradingDimensionViewModel)
        {
            DimensionEditorController.Show(gradingDimensionViewModel);
        }

        #endregion
    }
}
