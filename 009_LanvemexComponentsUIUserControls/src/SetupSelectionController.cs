/*
 * Pairs a SetupSelectionView with its view model. The constructor creates the view model and sets
 * it as the view's DataContext, and table kinds pass straight through to the view model in both
 * directions.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using JetBrains.Annotations;
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Components.Infrastructure;

  using FrameworkElement = System.Windows.FrameworkElement;

  public class SetupSelectionController : ISetupSelectionController, ICleanup
  {
    private SetupSelectionViewModel viewModel;
    private SetupSelectionView view;

    public SetupSelectionController()
    {
      this.Init();
    }

    public FrameworkElement View
    {
      get
      {
        // The view is created lazily, but Init reads View, so the view already exists by the end
        // of construction.
        return this.view ?? (this.view = new SetupSelectionView());
      }
    }

    public TableKind[] ExistingTableKinds
    {
      // This is write-only and is forwarded unchanged, so the view model decides which items are
      // enabled.
      set { this.viewModel.ExistingTableKinds = value; }
    }

    public TableKind[] SelectedTableKinds => this.viewModel.SelectedTableKinds;

    public void Cleanup()
    {
      this.viewModel.Cleanup();
    }

    private void Init()
    {
      this.viewModel = new SetupSelectionViewModel();
      this.View.DataContext = this.viewModel;
    }
  }
}
