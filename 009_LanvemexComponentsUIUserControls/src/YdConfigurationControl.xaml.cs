using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Yarn carrier devices page of the yarn carrier dialog: the machine's name and the rows of
    /// the YDI table (index, device flag, name, track, left and right positions). The carrier
    /// table it is handed shows nothing to read, so it is kept as set.
    /// </summary>
    public partial class YdConfigurationControl : UserControlBase, IYdConfigurationControl
    {
        private IMachineData machineData;

        private ITableYc tableYc;

        public YdConfigurationControl()
        {
            this.InitializeComponent();
        }

        public IMachineData MachineData
        {
            set
            {
                this.machineData = value;
                this.machineName.Text = value?.Attrib.BaseData.FullName;
            }
        }

        public ITableYc TableYc
        {
            set => this.tableYc = value;
        }

        public ITableYdi TableYd
        {
            set => this.devices.ItemsSource = value;
        }

        public override void Cleanup()
        {
            this.devices.ItemsSource = null;
            this.machineData = null;
            this.tableYc = null;
            base.Cleanup();
        }
    }
}
