/*
 * View model for the replace-start dialog, which swaps the start and pick-up-after-press-off
 * elements of one design region. The constructor takes the top-level pattern data and preselects
 * the current region. Init then refuses regions whose first floating shape carries its own start,
 * builds the sorted region list and creates the start configuration controller, which the region
 * setter and OK both depend on. OK runs ReplaceStart inside one transaction: it copies the clamp
 * and comb settings, removes the old elements through IReplaceStart, inserts the new ones unless a
 * removal failed, and refreshes region flags, global functions and yarn carrier tables.
 */
namespace Lanvemex.Components.UI.Dialogs
{
   #region Using

   using System;
   using System.Linq;
   using System.Windows;
   using System.Windows.Data;

   using Lanvemex.Components.Business;
   using Lanvemex.Components.Data;
   using Lanvemex.Components.Data.PatternData;
   using Lanvemex.Components.Data.PatternData.Config;
   using Lanvemex.Components.Data.PatternData.KnittingElement;
   using Lanvemex.Components.Data.PatternData.Pattern;
   using Lanvemex.Components.Data.PatternData.State;
   using Lanvemex.Components.Data.PatternData.Tables;
   using Lanvemex.Components.Infrastructure;
   using Lanvemex.Components.UI.UserControls;
   using Lanvemex.Components.ViewModelFactory;
   using static Lanvemex.Components.ViewModelFactory.ViewModel;

   using static Lanvemex.Components.Infrastructure.Property;
   using static Lanvemex.Components.UI.LanvemexMessageBox;

   using LanvemexServices = Lanvemex.DependencyInjectionFactory;
   using TranslationManager = Lanvemex.Translation.TranslationManager;

   #endregion

   /// <summary>   Replace start dialog Helper class for binding <see cref="IShapeData"/> object to dialog box.</summary>
   [HelpTopic(HelpTopicId.Dialog_ReplaceStart)]
   public class ReplaceStartDialogControlViewModel : DialogViewModelBase
   {
      #region Fields

      /// <summary>
      /// Top-level pattern data read in the constructor; every removal, insertion and table update
      /// works on it.
      /// </summary>
      private readonly IPatternData patternData;
      /// <summary>
      /// Its properties act as arguments: each call site sets StateData, keys, kind and region
      /// index before calling InsertStart.
      /// </summary>
      private readonly IReplaceStart replaceStart;
      /// <summary>
      /// Backing field for SelectedRegionViewModel; it is null when no region view model matches
      /// the current region Id.
      /// </summary>
      private IDesignRegionViewModel selectedRegionViewModel;

      /// <summary>
      /// Created in Init; holds the edited start settings (DirectValues, StartDataRef) that
      /// ReplaceStart and InsertStart read.
      /// </summary>
      private Lanvemex.Components.UI.UserControls.IStartConfigRefController startConfigControl;

      private void ReplaceStart()
      {
         var manager = LanvemexServices.GetInstance<ITransactionManager>();
         // Everything up to CloseTransaction runs in this one transaction, including the
         // configuration writes that still happen after a failed removal.
         manager.StartTransaction(TransactionId.StateData_ReplaceStart);
         manager.StartTask();

         var abort = false;

         //// Get infos
         var region = this.SelectedRegionViewModel.RegionData;
         // The region's position in the design state, passed to every removal and insertion.
         var regionIndex = patternData.DesignStateData.IndexOfRegion(region);

         // Get Functions
         var sintralFunctions = LanvemexServices.GetInstance<ISintralFunctions>();

         //// Set combconfig
         var regionCombAndClampData = region.Configuration.CombAndClampData.GetWriteable();
         // CombAndClampData is edited through a writable copy and written back with
         // SetCombAndClampData; the same copy is reused below for the comb pick-up branch and the
         // IsCombthreadModule check.
         regionCombAndClampData.UseClamp = startConfigControl.DirectValues.UseClamp;
         region.Configuration.SetCombAndClampData(regionCombAndClampData);

         // Pattern-wide setting: the module checkbox selects Module, otherwise FourThread.
         patternData.Configuration.UsedCombThreadType = startConfigControl.DirectValues.IsCombThreadModule ? CombThreadType.Module : CombThreadType.FourThread;

         ConfigurationDependency.UpdateYcTableForYgnf(region.Configuration, patternData.Tables.TableOf<ITableYc>(TableKind.Yc));

         // RemoveStart works against the pattern's design state, so it is assigned before the
         // first removal.
         replaceStart.StateData = patternData.DesignStateData;

         //// Start 
         if (region.Configuration.CombAndClampData.UsePickupAfterPressOff)
         {
            // The old pick-up element is removed only when the region currently uses one and its
            // key is non-zero.
            if (region.Configuration.CombAndClampData.PickupAfterPressOffKnittingElement.Key.Key != 0)
            {
               if (replaceStart.RemoveStart(regionCombAndClampData.PickupAfterPressOffKnittingElement.Key, StartKind.PickingUp, regionIndex) == false)
               {
                  Show(TranslationManager.Translation["ReplaceStartDialog_MsgBox_ErrorDeletePickingUp"].ToString(), TranslationManager.Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                  // A failed removal only sets abort: insertion is skipped, but the flag updates,
                  // function update and table refresh below still run.
                  abort = true;
               }
            }
         }

         if (this.startConfigControl.DirectValues.UseStart)
         {
            // The old start is referenced either by key or by Id. An Id is resolved to its
            // knitting element host; if no host matches, nothing is removed and no error is shown.
            if (region.StartDataRef.StartElementKeyOrId.IsKey && region.StartDataRef.StartElementKeyOrId.Key.Key != 0)
            {
               if (replaceStart.RemoveStart(region.StartDataRef.StartElementKeyOrId.Key, StartKind.Start, regionIndex) == false)
               {
                  Show(TranslationManager.Translation["ReplaceStartDialog_MsgBox_ErrorDeleteStart"].ToString(), TranslationManager.Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                  abort = true;
               }
            }
            else if (region.StartDataRef.StartElementKeyOrId.IsId && region.StartDataRef.StartElementKeyOrId.Id != Guid.Empty)
            {
               var startHost = patternData.KnittingElementHosts.FirstOrDefault(host => host.KnittingElement.MetaData.Id == region.StartDataRef.StartElementKeyOrId.Id);
               if (!(startHost is null))
               {
                  if (replaceStart.RemoveStart(startHost.KnittingElement.MetaData.Key, StartKind.Start, regionIndex) == false)
                  {
                     Show(TranslationManager.Translation["ReplaceStartDialog_MsgBox_ErrorDeleteStart"].ToString(), TranslationManager.Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                     abort = true;
                  }
               }
            }
         }

         // The new pick-up element chosen in the dialog.
         var pickupAfterPressingOffId = this.startConfigControl.DirectValues.PickupAfterPressOffKnittingElement;

         if (!abort)
         {
            if (this.startConfigControl.DirectValues.UseStart)
            {
               InsertStart(regionIndex);
            }

            // Without comb, the new pick-up element is inserted only when one was chosen. With
            // comb, the region's stored UsePickupAfterPressOff flag decides instead of the dialog
            // value.
            if (!this.startConfigControl.DirectValues.UseComb && this.startConfigControl.DirectValues.UsePickupAfterPressOff)
            {
               if (!pickupAfterPressingOffId.IsEmpty)
               {
                  replaceStart.StateData = patternData.DesignStateData;
                  replaceStart.StartKeyOrId = pickupAfterPressingOffId;
                  replaceStart.StartKeyOrId = this.startConfigControl.DirectValues.PickupAfterPressOffKnittingElement;
                  // Pick-up insertion takes no row range mark keys.
                  replaceStart.InsertKeys = new Key16[0];
                  replaceStart.Kind = StartKind.PickingUp;
                  replaceStart.RegionIndex = regionIndex;
                  replaceStart.DoReplace = true;
                  replaceStart.InsertStart();
               }
            }
            else if (this.startConfigControl.DirectValues.UseComb && regionCombAndClampData.UsePickupAfterPressOff)
            {
               replaceStart.StateData = patternData.DesignStateData;
               replaceStart.StartKeyOrId = this.startConfigControl.DirectValues.PickupAfterPressOffKnittingElement;
               replaceStart.InsertKeys = new Key16[0];
               replaceStart.Kind = StartKind.PickingUp;
               replaceStart.RegionIndex = regionIndex;
               replaceStart.DoReplace = true;
               replaceStart.InsertStart();
            }
         }

         // Stores the dialog's pick-up choice on the region. Requested with no element gives
         // false, requested with an element gives true, and not requested leaves the region flag
         // as it was.
         if (this.startConfigControl.DirectValues.UsePickupAfterPressOff && this.startConfigControl.DirectValues.PickupAfterPressOffKnittingElement.IsEmpty)
         {
            regionCombAndClampData = region.Configuration.CombAndClampData.GetWriteable();
            regionCombAndClampData.UsePickupAfterPressOff = false;
            region.Configuration.SetCombAndClampData(regionCombAndClampData);
         }
         else if (this.startConfigControl.DirectValues.UsePickupAfterPressOff && !this.startConfigControl.DirectValues.PickupAfterPressOffKnittingElement.IsEmpty)
         {
            regionCombAndClampData = region.Configuration.CombAndClampData.GetWriteable();
            regionCombAndClampData.UsePickupAfterPressOff = true;
            region.Configuration.SetCombAndClampData(regionCombAndClampData);
         }

         // regionCombAndClampData is the last copy written: either the one from the start of the
         // method or, if the pick-up flag was just rewritten, that newer copy.
         if (!regionCombAndClampData.IsCombthreadModule)
         {
            sintralFunctions.UpdateGlobalFunction(region);
         }

         patternData.DesignStateData.UpdateTransactionClient();
         // Saves the dialog's current height in the inter-process data service.
         LanvemexServices.GetInstance<IInterProcessData>().SetReplaceStartDialogHeight(Dialog.ActualHeight);

         var dependencies = LanvemexServices.GetInstance<IYarnCarrierDependencies>();
         dependencies.UpdateYcTableMachineDependentData(patternData.Tables, patternData.MachineData, patternData.MetaData.FabricType, false);

         // Reached on both the normal and the abort path.
         manager.CloseTransaction();
      }

      private void InsertStart(int regionIndex)
      {
         // Nothing is inserted without pattern data or when the dialog holds no start element.
         if (this.patternData is null || this.startConfigControl.StartDataRef.StartElementKeyOrId.IsEmpty)
         {
            return;
         }

         replaceStart.StateData = this.patternData.DesignStateData;

         var rowRangeMarksGroupItems = this.startConfigControl.DirectValues.RowRangeMarks;

         // One key per row range mark group that has items, in group order; for example, three
         // groups of which the second is empty give two keys.
         var keys = rowRangeMarksGroupItems.Where(item => item.HasItems).Select(item => item.SelectedRowRangeMark).ToArray();

         replaceStart.StartKeyOrId = this.startConfigControl.StartDataRef.StartElementKeyOrId;
         replaceStart.UseDoubling = this.startConfigControl.StartDataRef.UseDoubling;
         replaceStart.UseInverseDoubling = this.startConfigControl.StartDataRef.UseInverseDoubling;
         replaceStart.InsertKeys = keys;
         replaceStart.RegionIndex = regionIndex;
         replaceStart.Kind = StartKind.Start;

         // Doubling takes priority when both flags are set. The two cases share the excess widths
         // and differ only in which element is used.
         if (this.startConfigControl.StartDataRef.UseDoubling)
         {
            replaceStart.DoublingExceedsLeft = this.startConfigControl.StartDataRef.DoublingExcessWidthLeft;
            replaceStart.DoublingExceedsRight = this.startConfigControl.StartDataRef.DoublingExcessWidthRight;
            replaceStart.DoublingKeId = this.startConfigControl.StartDataRef.DoublingElementKeyOrId;
         }
         else if (this.startConfigControl.StartDataRef.UseInverseDoubling)
         {
            replaceStart.DoublingExceedsLeft = this.startConfigControl.StartDataRef.DoublingExcessWidthLeft;
            replaceStart.DoublingExceedsRight = this.startConfigControl.StartDataRef.DoublingExcessWidthRight;
            replaceStart.DoublingKeId = this.startConfigControl.StartDataRef.InverseDoublingElementKeyOrId;
         }

         replaceStart.DoReplace = true;
         replaceStart.InsertStart();

         // The keys used for insertion are also stored on the region's start reference, which is
         // found again by index.
         this.patternData.DesignStateData.Regions.ElementAt(regionIndex).StartDataRef.StartRowRangeMarkKeys = keys;
      }

      #endregion

      #region Construction

      /// <summary>
      /// Initializes a new instance of the <see cref="ReplaceStartDialogControlViewModel"/> class.
      /// </summary>
      public ReplaceStartDialogControlViewModel()
      {
         // In design mode all fields stay unset.
         if (!IsDesignMode)
         {
            var store = LanvemexServices.GetInstance<IGlobalStatus>();

            // Direct cast: a top-level presenter that is not IPatternData throws
            // InvalidCastException here.
            this.patternData = (IPatternData) store.TopLevelDataPresenter;

            PatternDataViewModel = ViewModel.Factory.GetPatternDataViewModel(this.patternData);
            // Preselects the region whose Id matches the design state's current region. Assigning
            // the field bypasses the setter, so UpdateStart does not run before Init.
            this.selectedRegionViewModel = PatternDataViewModel.DesignRegionViewModelCollection.FirstOrDefault(itm => itm.Id == this.patternData.DesignStateData.CurrentRegionId);

            replaceStart = LanvemexServices.GetInstance<IReplaceStart>();
         }
      }

      #endregion

      #region Properties

      public IPatternDataViewModel PatternDataViewModel { get; set; }

      public ListCollectionView Regions { get; set; }

      public IDesignRegionViewModel SelectedRegionViewModel
      {
         get { return this.selectedRegionViewModel; }
         set
         {
            // Only a real change reloads the controller. UpdateStart needs startConfigControl, so
            // the setter must not be used before Init.
            if (SelectedRegionViewModel != value)
            {
               this.selectedRegionViewModel = value;
               UpdateStart();

               OnAutoPropertyChanged();
            }
         }
      }

      public IStartConfigRefController StartConfigControl => this.startConfigControl;

      #endregion

      #region Methods

      public override void Cleanup()
      {
         base.Cleanup();
         // Requires Init to have created the controller.
         this.startConfigControl.Cleanup();
      }

      public bool Init()
      {
         // Only the first floating shape is checked. If it uses a start and has a start element
         // set, a warning is shown and Init returns false before anything is built.
         if (SelectedRegionViewModel.RegionData.FloatingShapeItems.Any())
         {
            var shapeKey = SelectedRegionViewModel.RegionData.FloatingShapeItems.First().SingleShapeKey;
            var shape = this.patternData.Shapes.GetSingleShape(shapeKey);
            if (shape.UseStart)
            {
               if (!shape.StartDataRef.StartElementKeyOrId.IsEmpty)
               {
                  var message = Translation[("ReplaceStartDialog_CantReplaceStart")].ToString();
                  var caption = Translation[("ReplaceStartDialog_CantReplaceStartTitle")].ToString();

                  Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);

                  return false;
               }
            }
         }

         IDesignRegionViewModel dummyItem = null;
         this.Regions = new ListCollectionView(PatternDataViewModel.DesignRegionViewModelCollection);
         // Sorted by Index ascending; with live sorting, the view re-sorts when a region's Index
         // changes.
         this.Regions.SortDescriptions.Add(new System.ComponentModel.SortDescription(NameOf(() => dummyItem.Index), System.ComponentModel.ListSortDirection.Ascending));
         if (this.Regions.CanChangeLiveSorting)
         {
            this.Regions.LiveSortingProperties.Add(NameOf(() => dummyItem.Index));
            this.Regions.IsLiveSorting = true;
         }

         OnPropertyChanged(() => this.Regions);

         this.startConfigControl = LanvemexServices.GetInstance<IStartConfigRefController>();
         // The controller gets the LanvemexClone result of the region's start reference, not the
         // reference itself, and its configuration is then switched to replace mode.
         this.startConfigControl.Init(SelectedRegionViewModel.StartDataViewModel.StartDataRef.LanvemexClone());
         this.startConfigControl.Configuration.IsReplaceStartMode = true;
         this.startConfigControl.Configuration.StartTitleTranslationKey = "UserControls_StartConfigControl_ReplaceMode_ModuleDefinition";
         this.startConfigControl.SetMachineConfiguration(this.patternData.MachineData.Attrib.Clamp.UsedConfig, this.patternData.MachineData.Attrib.Comb.TypeId);

         this.startConfigControl.DirectValues.UseComb = this.SelectedRegionViewModel.Configuration.UseComb;

         return true;
      }

      protected override bool OnOk()
      {
         ReplaceStart();
         // Reports success even when ReplaceStart aborted after a failed removal.
         return true;
      }

      private void UpdateStart()
      {
         var newRegion = this.SelectedRegionViewModel.RegionData;

         this.startConfigControl.DirectValues.UseComb = newRegion.Configuration.UseComb;

         var startDataRef = newRegion.StartDataRef.LanvemexClone();

         // Called on each region change: comb usage and a LanvemexClone of the new region's start
         // reference are pushed into the controller together with the region's comb and clamp
         // data.
         this.startConfigControl.Update(startDataRef, newRegion.Configuration.CombAndClampData);
      }

      #endregion
   }
}
