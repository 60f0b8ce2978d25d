namespace Lanvemex.Components.UI.Services.UnitTestStubs
{
    /// <summary>
    /// This is a dummy implementation of the IApplicationService. It can be use as replacement
    /// for the real ApplicationService, when the real ApplicationService could not work. This could be
    /// used in unit test environments.
    /// </summary>
    internal sealed class ApplicationService : IApplicationService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationService"/> class.
        /// </summary>
        public ApplicationService()
        {
        }

        /// <summary>
        /// Gets the RegionService.
        /// </summary>
        public IRegionService RegionService
        {
            // Every service is null, so callers using this stub must handle null services.
            get { return null; }
        }

        /// <summary>
        /// Gets the ShapeService.
        /// </summary>
        public IShapeService ShapeService
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the TechnicService.
        /// </summary>
        public ITechnicService TechnicService
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the ToolWindowManagerService to show or hide the tool windows.
        /// </summary>
        public IToolWindowManagerService ToolWindowManagerService
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the ViewManagerService to show, hide or change the views.
        /// </summary>
        public IViewManagerService ViewManagerService
        {
            get { return null; }
        }

        /// <summary>
        /// This method ensures the new and old MainWindow.
        /// </summary>
        public void ApplicationMainWindowChanged()
        {
        }

        /// <summary>
        /// Passes a command to the Dalranix-standard-Console for execution.
        /// </summary>
        /// <param name="cmd">The command to execute.</param>
        public void ConsoleExecute(string cmd)
        {
        }

        /// <summary>
        /// Gets the thumbnail window; null, as the services.
        /// </summary>
        public IThumbnailWindow ThumbnailWindow()
        {
            return null;
        }
    }
}
