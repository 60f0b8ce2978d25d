/*
 * Pairs a region selection view with its view model. The constructor creates the view model and
 * binds it as DataContext of the lazily created view. The DesignStateData setter passes a state to
 * the view model, and SelectedRegions reads back the regions whose items are checked.
 */
#region

using System.Windows;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

#endregion

namespace Lanvemex.Components.UI.UserControls
{
    public class RegionSelectionController : IRegionSelectionController, ICleanup
    {
        private RegionSelectionViewModel viewModel;
        private RegionSelectionView view;

        public RegionSelectionController()
        {
            this.Init();
        }

        public FrameworkElement View => this.view ?? (this.view = new RegionSelectionView());

        public IDesignStateData DesignStateData
        {
            set { this.viewModel.DesignStateData = value; }
        }

        public IDesignRegionData[] SelectedRegions => this.viewModel.SelectedRegions;

        public void Cleanup()
        {
            this.viewModel.Cleanup();
        }

        private void Init()
        {
            this.viewModel = new RegionSelectionViewModel();
            this.View.DataContext = this.viewModel;
        }
    }
}
