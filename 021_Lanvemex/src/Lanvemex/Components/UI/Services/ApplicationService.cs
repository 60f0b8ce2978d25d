namespace Lanvemex.Components.UI.Services
{
    using System;
    using Lanvemex.Components.UI.MainWindow;

    /// <summary>
    /// Serves as the entry point and container for the services provided by the UI component.
    /// </summary>
    internal sealed class ApplicationService : IApplicationService
    {
        private readonly Action<string> executeConsoleCommand;
        private IToolWindowManagerService toolWindowManagerService;
        private IViewManagerService viewManagerService;
        private readonly IRegionService regionService;
        private readonly IShapeService shapeService;
        private readonly ITechnicService technicService;
        private readonly IThumbnailWindow thumbnailWindow = new ThumbnailWindow();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationService"/> class.
        /// </summary>
        public ApplicationService()
        {
            // These three services are created once per instance; only the view and tool-window
            // managers are refreshed when the main window changes.
            this.regionService = new RegionService();
            this.shapeService = new ShapeService();
            this.technicService = new TechnicService();

            // Must run before the console delegate is built; both look up the main window
            // controller through the factory.
            this.ApplicationMainWindowChanged();
            IMainWindowController mainWindowController = DependencyInjectionFactory.GetInstance<IMainWindowController>();
            // Throws if the controller has no public instance method named ConsoleExecute that
            // matches Action<string>. The delegate stays bound to this controller even after the
            // main window changes.
            this.executeConsoleCommand =
                (Action<string>)mainWindowController.GetType().GetMethod("ConsoleExecute").CreateDelegate(
                typeof(Action<string>),
                mainWindowController);
        }

        /// <summary>
        /// Gets the RegionService.
        /// </summary>
        public IRegionService RegionService
        {
            get { return this.regionService; }
        }

        /// <summary>
        /// Gets the ShapeService.
        /// </summary>
        public IShapeService ShapeService
        {
            get { return this.shapeService; }
        }

        /// <summary>
        /// Gets the TechnicService.
        /// </summary>
        public ITechnicService TechnicService
        {
            get { return this.technicService; }
        }

        /// <summary>
        /// Gets the ToolWindowManagerService to show or hide the tool windows.
        /// </summary>
        public IToolWindowManagerService ToolWindowManagerService
        {
            get { return this.toolWindowManagerService; }
        }

        /// <summary>
        /// Gets the ViewManagerService to show, hide or change the views.
        /// </summary>
        public IViewManagerService ViewManagerService
        {
            get { return this.viewManagerService; }
        }

        /// <summary>
        /// This method ensures the new and old MainWindow.
        /// </summary>
        public void ApplicationMainWindowChanged()
        {
            IMainWindowController mainWindowController = DependencyInjectionFactory.GetInstance<IMainWindowController>();
            // Looked up by name through reflection: the controller's properties of the current main
            // window. A missing property throws, and a result of another type leaves the service null.
            this.viewManagerService = mainWindowController.GetType().GetProperty("ViewManager").GetValue(mainWindowController, null) as IViewManagerService;

            this.toolWindowManagerService =
                mainWindowController.GetType().GetProperty("ToolWindowManager").GetValue(mainWindowController, null) as IToolWindowManagerService;
        }

        /// <summary>
        /// Passes a command to the Dalranix-standard-Console for execution.
        /// </summary>
        /// <param name="cmd">The command to execute.</param>
        public void ConsoleExecute(string cmd)
        {
            // Goes to the controller captured in the constructor, not the current one after
            // ApplicationMainWindowChanged.
            this.executeConsoleCommand(cmd);
        }

        /// <summary>
        /// Gets the thumbnail window's previews.
        /// </summary>
        public IThumbnailWindow ThumbnailWindow()
        {
            return this.thumbnailWindow;
        }
    }
}
