/*
 * Lets the user choose which sizes of a shape to remove. Sizes are listed in index order, and
 * every non-base size is marked for removal at the start. OK is enabled only when at least one
 * size is marked and at least one is not; marking all of them sets ShowWarning. On OK, all marked
 * sizes are removed inside one transaction. The window settings are loaded from inter-process data
 * in Init and saved back when the window closes.
 */
using System;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
   /// <summary>
   /// Interaction logic for ShapeSizesRemoveDialog.xaml
   /// </summary>
   public partial class ShapeSizesRemoveDialog : DialogBase, IShapeSizesRemoveDialog
   {
      #region Constructor

      /// <summary>
      /// Initializes a new instance of the ShapeSizesRemoveDialog class.
      /// </summary>
      public ShapeSizesRemoveDialog()
      {
         InitializeComponent();
      }

      #endregion

      #region Public Methods

      public void Init(IShapeDataViewModel shapeDataViewModel)
      {
         var vm = new ShapeSizesRemoveDialogViewModel(shapeDataViewModel);
         DataContext = vm;
         this.InitViewModel();

         // Saved window settings are applied first, then SizeToScreen and MoveIntoView run on the
         // result.
         LoadDialogSize();

         SizeToScreen();
         MoveIntoView();
      }
      #endregion

      #region Private Methods


      /// <summary>
      /// Save current dialog size in Platform
      /// </summary>
      private void SaveDialogSize()
      {
         var data = DependencyInjectionFactory.GetInstance<IInterProcessData>();
         data.SetShapeSizesRemoveDialogPosition(this.WindowSettings);
      }

      #endregion

      #region <overrides>

      protected override void OnClosed(EventArgs e)
      {
         // Runs before base.OnClosed, so the settings written are those of the window as it
         // closes.
         SaveDialogSize();
         base.OnClosed(e);
      }

      /// <summary>
      /// Load dialog size from platfrom and use this value as dialog size.
      /// </summary>
      private void LoadDialogSize()
      {
         var data = DependencyInjectionFactory.GetInstance<IInterProcessData>();
         string lastPosition = data.GetShapeSizesRemoveDialogPosition();

         // A stored value the WindowSettings setter rejects is caught, so Init continues and the
         // dialog still opens.
         try
         {
            this.WindowSettings = lastPosition;
         }
         catch (Exception ex)
         {
            var s = "Wrong positions: " + lastPosition + "Exception: " + ex;
         }
      }

      #endregion
   }

   /// <summary>
   /// Represents the sub view model for the item.
   /// </summary>
   public class ShapeSizeItem : BindingBase
   {
      private bool doRemove;

      public ShapeSizeItem(IShapeSizeItemViewModel shapeSizeViewModel)
      {
         this.ShapeSizeViewModel = shapeSizeViewModel;
         // only non-base items are selected
         this.doRemove = !ShapeSizeViewModel.IsBase;
      }

      public IShapeSizeItemViewModel ShapeSizeViewModel
      {
         get;
      }

      public bool DoRemove
      {
         get { return this.doRemove; }
         set
         {
            if (this.DoRemove != value)
            {
               this.doRemove = value;
               this.OnAutoPropertyChanged();
            }
         }
      }
   }

   [HelpTopic(HelpTopicId.GC_ShapeSizesRemove)]
   public class ShapeSizesRemoveDialogViewModel : DialogViewModelBase
   {
      /// <summary>
      /// Initializes a new instance of the ShapeSizesRemoveDialogViewModel class.
      /// </summary>
      public ShapeSizesRemoveDialogViewModel(IShapeDataViewModel shapeDataViewModel)
      {
         var shapeSizes = shapeDataViewModel.Items.OrderBy(itm => itm.Index).ToList();
         var list = new System.Collections.ObjectModel.ObservableCollection<ShapeSizeItem>();

         foreach (var shapeSize in shapeSizes)
         {
            var item = new ShapeSizeItem(shapeSize);
            list.Add(item);
         }

         // if all are selected -> keep the first one
         if (list.Any())
         {
            // When every size is marked (no base size exists), the first size by index is
            // unmarked. For example, three non-base sizes start as unmarked, marked, marked, so OK
            // is usable at once.
            if (list.All(itm => itm.DoRemove))
            {
               var toDeselect = list.FirstOrDefault();
               if (toDeselect != null)
               {
                  toDeselect.DoRemove = false;
               }
            }
         }

         this.Sizes = list;
      }


      public System.Collections.ObjectModel.ObservableCollection<ShapeSizeItem> Sizes { get; }

      protected override bool OnOk()
      {
         var business = DependencyInjectionFactory.GetInstance<IShaping>();
         // The marked items are copied to a list before the first removal. After removal, the
         // selection service's CanExecute functions are refreshed inside the same transaction.
         TransactionManagerHelper.UseTransaction(TransactionId.TMG_TableMeasurement_RemoveShapeSizes, delegate
         {
            foreach (var size in this.Sizes.Where(itm => itm.DoRemove).ToList())
            {
               business.ShapeSizeBusiness.RemoveShapeSize(size.ShapeSizeViewModel);
            }
            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            globalStatus.TelrozoSelectionService.UpdateCanExecuteFunctions();
         });
         return true;
      }

      private bool showWarning;

      public bool ShowWarning
      {
         get { return this.showWarning; }
         set
         {
            if (this.ShowWarning != value)
            {
               this.showWarning = value;
               this.OnAutoPropertyChanged();
            }
         }
      }

      /// <summary>
      /// Sets ShowWarning as a side effect. With 4 sizes and 2 marked it returns true and hides the
      /// warning. With all 4 marked it returns false and shows the warning. With none marked it
      /// returns false and leaves ShowWarning as it was.
      /// </summary>
      protected override bool OnOkCommandCanExecute(object obj)
      {
         if (Sizes != null)
         {
            if (Sizes.Any(itm => itm.DoRemove))
            {
               if (Sizes.All(itm => itm.DoRemove))
               {
                  ShowWarning = true;
                  return false;
               }
               ShowWarning = false;
               return true;
            }
         }
         return false;
      }
   }
}
