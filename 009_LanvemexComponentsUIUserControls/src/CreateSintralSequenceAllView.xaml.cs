namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View of CreateSintralSequenceAllController: the run's progress and a line for each region
    /// processed.
    /// </summary>
    public partial class CreateSintralSequenceAllView : UserControlBase
    {
        public CreateSintralSequenceAllView()
        {
            this.InitializeComponent();
        }
    }
}
