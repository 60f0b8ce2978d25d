/*
 * WPF dialog over a view model created in the constructor. Init passes the initial left piece to
 * that view model and binds it, and the read-only properties return the chosen left and right
 * pieces and the reference point mode from it.
 */
using System.CodeDom.Compiler;
using Lanvemex.Components.ViewModelFactory;


namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for CompoundFabricPiecesDialog.xaml
  /// </summary>
  public partial class CompoundFabricPiecesDialog : DialogBase, ICompoundFabricPiecesDialog
  {
    private CompoundFabricPiecesDialogViewModel viewModel;

    public CompoundFabricPiecesDialog()
    {
      InitializeComponent();

      viewModel = new CompoundFabricPiecesDialogViewModel();
    }

    public bool IsReferencePointsAutomatic
    {
      get { return viewModel.IsReferencePointsAutomatic; }
    }

    public bool IsReferencePointsUserDefine
    {
      get { return viewModel.IsReferencePointsUserDefine; }
    }

    public ITableItemFabricPieceViewModel LeftFabricPiece
    {
      get { return viewModel.SelectedLeftFabricPiece; }
    }

    public ITableItemFabricPieceViewModel RightFabricPiece
    {
      get { return viewModel.SelectedRightFabricPiece; }
    }


    /// <summary>
    /// The view model is initialized before it becomes the DataContext, so bindings first see the
    /// prepared state; InitViewModel runs last.
    /// </summary>
    public void Init(ITableItemFabricPieceViewModel leftInitialFabricPiece)
    {
      viewModel.Init(leftInitialFabricPiece);
      DataContext = viewModel;
      InitViewModel();
    }

    // clean-up
    public override void Cleanup()
    {
      base.Cleanup();
      // After this the properties above throw NullReferenceException, so callers must read their
      // results before Cleanup.
      viewModel = null;
    }
  }
}
