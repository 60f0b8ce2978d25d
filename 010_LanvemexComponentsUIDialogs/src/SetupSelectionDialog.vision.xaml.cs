/*
 * Window for the setup selection dialog. It creates its own SetupSelectionDialogViewModel and
 * passes every property straight through to it.
 */
namespace Lanvemex.Components.UI.Dialogs
{
   #region Using

   using Lanvemex.Components.Data.PatternData.Machine;
   using Lanvemex.Components.Data.PatternData.State;
   using Lanvemex.Components.Data.PatternData.Tables;

   using LanvemexServices = Lanvemex.DependencyInjectionFactory;

   #endregion

   /// <summary>
   /// Interaction logic for SetupSelectionDialog.vision.xaml.
   /// </summary>
   public partial class SetupSelectionDialog : ISetupSelectionDialog
   {
      #region Fields

      /// <summary>
      /// The single view model created in the constructor and used by all properties.
      /// </summary>
      private SetupSelectionDialogViewModel viewModel;

      #endregion

      #region Construction

      public SetupSelectionDialog()
      {
         this.viewModel = new SetupSelectionDialogViewModel();
         // DataContext is set before InitializeComponent, so bindings declared in XAML find the
         // view model as soon as they are created.
         DataContext = this.viewModel;
         InitializeComponent();
      }

      #endregion

      #region Properties

      public TableKind[] ExistingTableKinds
      {
         set { this.viewModel.ExistingTableKinds = value; }
      }

      public TableKind[] SelectedTableKinds => this.viewModel.SelectedTableKinds;

      public IDesignStateData DesignStateData
      {
         set { this.viewModel.DesignStateData = value; }
      }

      public IDesignRegionData[] SelectedRegions => this.viewModel.SelectedRegions;

      #endregion
   }
}
