using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// SEN knitting areas page of the yarn carrier dialog: the yarn carrier tracks of the data
    /// presenter the dialog works on (the top level one) with their SEN split positions and locked
    /// sides. The carrier data it is handed shows nothing to read, so it is kept as set.
    /// </summary>
    public partial class SenKnittingAreas : UserControlBase, ISenKnittingAreas
    {
        private IYarnCarriersData senKnittingAreaControlData;

        public SenKnittingAreas()
        {
            this.InitializeComponent();
        }

        public IYarnCarriersData SenKnittingAreaControlData
        {
            set
            {
                this.senKnittingAreaControlData = value;
                var tablePresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as ITableDataPresenter;
                this.tracks.ItemsSource = tablePresenter?.Tables.TableOf<ITableYcTrack>(TableKind.YcTrack);
            }
        }
    }
}
