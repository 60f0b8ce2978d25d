using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using static Lanvemex.ImageLibrary;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    #region ---  delegate  -------------------------------------------------------------

    /// <summary>
    /// Represents the method that will handle an BreadcrumbItemEventHandler event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The event data.</param>
    public delegate void BreadcrumbItemEventHandler(object sender, BreadcrumbItemEventArgs e);

    #endregion
}
