using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.Services;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// The shape grading main window: the view model's commands and its dock site, where the
    /// grading view opens.
    /// </summary>
    public partial class MainWindowShapeGradingView : MainWindowBaseView
    {
        public MainWindowShapeGradingView()
        {
            // The window's tool windows take the shared control styles and templates (the grids, the
            // number controls), merged as the dialogs merge them.
            Theme.GenericLoader.Load();
            InitializeComponent();

            // The view model docks its tool and document windows in this window's dock site.
            this.ViewModel.BaseDockSite = this.dockSite;
            this.dockSite.WindowActivated += this.ViewModel.DockSite_WindowActivated;
            this.dockSite.WindowClosed += this.ViewModel.DockSite_WindowClosed;
            // The routed save as (the no-coins answer runs it before the shutdown) saves as the menu does.
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(LanvemexCommands.SaveAs.Command,
                (sender, e) => ((MainWindowShapeGradingViewModel)this.ViewModel).SaveAsCommand.Execute(null)));
            // The tool windows hear of their own opening and closing (the yarn consumption window
            // calculates again each time it opens).
            this.dockSite.WindowOpened += (sender, e) => (e.Window as ToolWindowBase)?.OnOpened(e);
            this.dockSite.WindowClosed += (sender, e) => (e.Window as ToolWindowBase)?.OnClosed(e);
            // A closed document window cleans its view up (the grading view saves its options
            // there) and leaves the site.
            this.dockSite.WindowClosed += (sender, e) =>
            {
                if (e.Window is DocumentWindowBase documentWindow && documentWindow.View != null)
                {
                    documentWindow.OnCloseWindow();
                    this.dockSite.DocumentWindows.Remove(documentWindow);
                }
            };
        }

        /// <summary>
        /// Makes the shape the top-level data, fills the view model from it, opens the grading
        /// view and shows the window.
        /// </summary>
        public override void Init(IShapeData shapeData)
        {
            DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter = shapeData;
            ((MainWindowShapeGradingViewModel)this.ViewModel).Init();
            this.ViewModel.ViewManager.OpenView(new OpenGradingViewParameter { ShapeData = shapeData });
            this.Show();
        }
    }
}
