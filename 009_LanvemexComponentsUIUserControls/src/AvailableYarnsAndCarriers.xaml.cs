using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.Tables;
using Factory = Lanvemex.Components.ViewModelFactory.ViewModel;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// First page of the yarn carrier dialog: the yarn table of the data presenter (through the
    /// yarn table controller) and its yarn carriers (the yarn carrier view model's items: number,
    /// type, track and assigned colour).
    /// </summary>
    public partial class AvailableYarnsAndCarriers : UserControlBase, IAvailableYarnsAndCarrires
    {
        private ITableDataPresenter dataPresenter;

        private ITableYarnController yarnController;

        private IYarnCarriersData yarnCarriersData;

        private IConfigurationData configuration;

        public AvailableYarnsAndCarriers()
        {
            this.InitializeComponent();
        }

        public ITableDataPresenter DataPresenter
        {
            get => this.dataPresenter;
            set
            {
                this.dataPresenter = value;
                this.yarnController?.Cleanup();
                this.yarnController = DependencyInjectionFactory.GetInstance<ITableYarnController>();
                this.yarnController.Init(Factory.Factory.GetTablePresenterViewModel(value).TableYarnViewModel);
                this.yarnTable.Content = this.yarnController.View;
                this.yarnCarriers.ItemsSource = Factory.Factory.GetYcViewModel(value.Tables.TableOf<ITableYc>(TableKind.Yc), value.Tables).Items;
            }
        }

        public IYarnCarriersData YarnCarriersControlData
        {
            set => this.yarnCarriersData = value;
        }

        public IConfigurationData Configuration
        {
            set => this.configuration = value;
        }

        public override void Cleanup()
        {
            this.yarnController?.Cleanup();
            this.yarnController = null;
            base.Cleanup();
        }
    }
}
