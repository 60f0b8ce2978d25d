using System.Linq;
using System.Windows.Controls;
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The machine of a pattern: lists the machines of the machine database with the one of the
    /// machine data selected; choosing another reads that machine into the machine data.
    /// </summary>
    [HelpTopic(HelpTopicId.Control_MachineConfiguration)]
    public partial class MachineConfigurationControl : UserControlBase, IMachineConfigurationControl
    {
        private IMachineData machineData;

        public MachineConfigurationControl()
        {
            this.InitializeComponent();
        }

        public object MachineData
        {
            set
            {
                this.machineData = null;
                var data = value as IMachineData;
                var machines = data?.PossibleDalranixMachines.ToList();
                this.machineList.ItemsSource = machines;
                this.machineList.SelectedItem = machines?.FirstOrDefault(item => item.DalranixMachineID == data.Attrib.BaseData.DalranixMcId);
                this.machineData = data;
                this.machineName.Text = data?.Attrib.BaseData.FullName;
            }
        }

        public bool UsedInMachineChangeDialog { get; set; }

        public bool IsCalledFromConfiguration { get; set; }

        /// <summary>
        /// The control has no layout choices to store.
        /// </summary>
        public void SaveUiSettings()
        {
        }

        private void OnMachineSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.machineData != null && this.machineList.SelectedItem is IMcListItem item)
            {
                this.machineData.Read(item.DalranixMachineID);
                this.machineName.Text = this.machineData.Attrib.BaseData.FullName;
            }
        }
    }
}
