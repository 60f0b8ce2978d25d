namespace Lanvemex.Components.UI.MainWindow
{
    using Business;

    /// <summary>
    /// DrawingOptionsHelper is class of helper.
    /// It makes methods for <see cref="DrawingOptionsControl"/>
    /// </summary>
    internal static class DrawingOptionsHelper
    {
        #region Public Methods

        /// <summary>
        /// Determines whether it can revert drawing settings to default
        /// </summary>
        /// <returns>
        /// <c>true</c> if [can reset drawing options]; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanResetDrawingOptions()
        {
            // Resolves the global status on every call. A null active drawing tool means the reset
            // is not allowed.
            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            return globalStatus.CurrentActiveIDrawing != null && globalStatus.CurrentActiveIDrawing.CanResetDefaultSettings();
        }

        /// <summary>
        /// Restores drawing options to default.
        /// </summary>
        public static void ResetDrawingOptions()
        {
            // Does nothing when no drawing tool is active.
            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            if (globalStatus.CurrentActiveIDrawing != null)
            {
                globalStatus.CurrentActiveIDrawing.ResetSettings();
            }
        }

        #endregion Public Methods
    }
}
