/*
 * Base for drawn items that belong to a single-shape part view model. The part's shape supplies
 * the active-size flag for DrawingVisualBase, and the part stays available to subclasses.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
  public abstract class DrawingVisualViewModeled : DrawingVisualBase
  {
    #region Constructors

    /// <summary>
    /// The part view model is dereferenced inside the base call, so a null argument throws before
    /// the constructor body runs.
    /// </summary>
    protected DrawingVisualViewModeled(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, SingleShapePartViewModel singleShapePartViewModel) : base(telrozoSingleShapeVisualHost, singleShapePartViewModel.TelrozoSingleShapeViewModel.IsSingleShapeForActiveSize)
    {
      this.SingleShapePartViewModel = singleShapePartViewModel;
    }

    #endregion

    #region Properties

    internal SingleShapePartViewModel SingleShapePartViewModel { get; }

    #endregion
  }
}
