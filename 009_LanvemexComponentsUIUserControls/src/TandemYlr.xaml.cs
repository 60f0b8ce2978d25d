namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Tandem page of the yarn carrier dialog: the machine's tandem coupling width and the yarn
    /// carrier tracks with the track each takes for the right side in tandem use, read from the
    /// carrier data it is handed, its data context.
    /// </summary>
    public partial class TandemYlr : UserControlBase, ITandemYlr
    {
        public TandemYlr()
        {
            this.InitializeComponent();
        }

        public IYarnCarriersData TandemYlrControlData
        {
            set => this.DataContext = value;
        }
    }
}
