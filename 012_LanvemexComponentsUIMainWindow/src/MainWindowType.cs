namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// The kinds of main window the controller creates. None is also the exit code of a shutdown
    /// without a main window.
    /// </summary>
    public enum MainWindowType
    {
        /// <summary>
        /// No main window.
        /// </summary>
        None = 0,

        /// <summary>
        /// The shape grading main window.
        /// </summary>
        ShapeGrading,

        /// <summary>
        /// The shape grading main window for a .telrozo file.
        /// </summary>
        ShapeGradingTelrozo
    }
}
