using System.Windows.Controls;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    #region ---  delegate  -------------------------------------------------------------

    /// <summary>
    /// Represents the method that will handle an PathConversionEventHandler event.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">The event data.</param>
    public delegate void PathConversionEventHandler(object sender, PathConversionEventArgs e);
    #endregion
}
