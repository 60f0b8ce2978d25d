using System.Windows;

using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The controller class to access interact with the yarn consumption control.
    /// </summary>
    public class YarnConsumptionController : IYarnConsumptionController
    {
        #region Fields

        private        YarnConsumptionControl         view;
        private        YarnConsumptionControlViewModel viewModel;
        /// <summary>
        /// Static, so the dictionary is merged into application resources once per process, however
        /// many controllers are created.
        /// </summary>
        private static bool                            isResourceDictionaryLoaded;
        #endregion
        #region Construction / Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="YarnConsumptionController"/> class.
        /// </summary>
        public YarnConsumptionController()
        {
            if (!isResourceDictionaryLoaded)
            {
                // Loaded from the library by pack URI; Application.Current must exist
                // at this point.
                var resourceDictionary = new SharedResourceDictionary("pack://application:,,,/Lanvemex;Component/YarnConsumptionControl/YarnConsumptionResourceDictionary.xaml");
                Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
                isResourceDictionaryLoaded = true;
            }
        }

        #endregion

        #region Implementation of IViewControllerBase
        public FrameworkElement View
        {
            get { return this.view; }
        }

        /// <summary>
        /// View and view model are built here, not in the constructor, so View returns null until
        /// Init is called.
        /// </summary>
        public void Init()
        {
            this.viewModel = new YarnConsumptionControlViewModel();
            this.view      = new YarnConsumptionControl();
            this.view.DataContext = this.viewModel;
            // The view model orders the size columns of the grid it is handed.
            this.viewModel.UiTable = this.view.DataGrid;
        }

        public void StartYarnCalculation()
        {
            // Does nothing before Init, when viewModel is still null.
            this.viewModel?.StartYarnConsumptionCalculationCommand.Execute();
        }

        public void Cleanup()
        {
            // Throws if called before Init, since viewModel is null then.
            viewModel.Cleanup();
        }
        #endregion
    }
}
