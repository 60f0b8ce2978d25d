namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// The layout a document window of the main window shows.
    /// </summary>
    public enum DocumentWindowLayoutType
    {
        /// <summary>
        /// The grading view of a shape.
        /// </summary>
        GradingView
    }
}
