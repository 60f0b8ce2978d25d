/*
 * View model for the setup selection dialog, which combines a table kind selection and a region
 * selection. Both controllers are fetched when the instance is created. Their Views are exposed
 * for binding, the write-only inputs are forwarded into them and the selections are read back from
 * them. OK accepts without doing any work; the results stay in the controllers.
 */
namespace Lanvemex.Components.UI.Dialogs
{
   #region Using

   using System.Windows;
   using System.Windows.Controls;

   using Lanvemex.Components.Business;
   using Lanvemex.Components.Data.PatternData.State;
   using Lanvemex.Components.Data.PatternData.Tables;
   using Lanvemex.Components.Infrastructure;
   using Lanvemex.Components.UI.UserControls;

   using static Lanvemex.Components.UI.LanvemexMessageBox;

   using LanvemexServices = Lanvemex.DependencyInjectionFactory;

   #endregion

   /// <summary>   SetupSelection dialog Helper class for binding <see cref="Lanvemex.Components.Data.PatternData.Shape.IShapeData"/> object to dialog box.</summary>
   [HelpTopic(HelpTopicId.Dialog_SetupSelection)]
   public class SetupSelectionDialogViewModel : DialogViewModelBase
   {
      #region Fields

      private readonly ISetupSelectionController setupSelectionControl = LanvemexServices.GetInstance<ISetupSelectionController>();
      private readonly IRegionSelectionController regionSelectionControl = LanvemexServices.GetInstance<IRegionSelectionController>();

      #endregion

      #region Properties

      /// <summary>
      /// The as cast yields null when the controller's View is not a UserControl.
      /// </summary>
      public UserControl SetupSelectionControl => this.setupSelectionControl.View as UserControl;

      public UserControl RegionSelectionControl => this.regionSelectionControl.View as UserControl;

      /// <summary>
      /// Write-only: the value goes straight to the setup selection controller.
      /// </summary>
      public TableKind[] ExistingTableKinds
      {
         set { this.setupSelectionControl.ExistingTableKinds = value; }
      }

      public TableKind[] SelectedTableKinds => this.setupSelectionControl.SelectedTableKinds;

      public IDesignStateData DesignStateData
      {
         set { this.regionSelectionControl.DesignStateData = value; }
      }

      public IDesignRegionData[] SelectedRegions => this.regionSelectionControl.SelectedRegions;

      #endregion

      #region Methods

      /// <summary>
      /// Both controllers are cleaned up before the base class.
      /// </summary>
      public override void Cleanup()
      {
         this.setupSelectionControl.Cleanup();
         this.regionSelectionControl.Cleanup();
         
         base.Cleanup();
      }

      /// <summary> Raises the Ok event.</summary>
      protected override bool OnOk()
      {
         return true;
      }

      #endregion
   }
}
