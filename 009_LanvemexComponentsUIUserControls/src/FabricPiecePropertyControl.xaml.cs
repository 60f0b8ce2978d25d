using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The properties of a fabric piece, the content of the fabric piece properties dialog: Init
    /// makes the piece's TableItemFabricPieceWrapperViewModel and shows it.
    /// </summary>
    public partial class FabricPiecePropertyControl : UserControlBase, IFabricPiecePropertyControl
    {
        private TableItemFabricPieceWrapperViewModel viewModel;

        public FabricPiecePropertyControl()
        {
            this.InitializeComponent();
        }

        public void Init(ITableItemFabricPieceViewModel fabricPieceViewModel)
        {
            this.viewModel = new TableItemFabricPieceWrapperViewModel(fabricPieceViewModel);
            this.DataContext = this.viewModel;
        }

        public override void Cleanup()
        {
            this.viewModel.Cleanup();
            base.Cleanup();
        }
    }
}
