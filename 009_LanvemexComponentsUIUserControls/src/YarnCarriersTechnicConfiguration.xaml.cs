namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Technic page of the yarn carrier dialog: the technic settings of the carriers of the
    /// selected region (type, base position, knit-in setting, home positions, engaging widths,
    /// NCC value), read from the carrier data it is handed, its data context.
    /// </summary>
    public partial class YarnCarriersTechnicConfiguration : UserControlBase, IYarnCarriersTechnicConfiguration
    {
        public YarnCarriersTechnicConfiguration()
        {
            this.InitializeComponent();
        }

        public IYarnCarriersData YarnCarriersControlData
        {
            set => this.DataContext = value;
        }
    }
}
