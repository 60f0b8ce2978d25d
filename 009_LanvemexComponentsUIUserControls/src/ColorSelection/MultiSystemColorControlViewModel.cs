/*
 * Keeps the multi-system color entries of the color table in step with the multi-system color
 * table and lets the user create, delete, fill and tune them. Init fetches a view model for the
 * multi-system table and listens to its item collection. Each add or remove there is mapped by key
 * to the matching color item and routed to OnItemAdded or OnItemRemoved. A main color item becomes
 * an element in Items plus a container in MultiSystemContainerItems, while sub-items are attached
 * to the element sharing their MainIndex. Table edits from commands run inside a transaction, and
 * slot numbers from the view are one-based while the data layer gets them zero-based.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
   public class MultiSystemColorControlViewModel : ColorBaseViewModel<MultiSystemColorElementItem>
   {
      /// <summary>
      /// Looked up again on every access, so it follows whatever TableData currently holds.
      /// </summary>
      protected ITableMultiSystemColor MultiSystemColorTable { get { return TableData.TableOf<ITableMultiSystemColor>(TableKind.MultiSystemColor); } }

      /// <summary>
      /// Only the two delete commands are given a can-execute check here.
      /// </summary>
      public MultiSystemColorControlViewModel()
      {
         CreateNewMultiSystemColorCommand = new ActionCommand(OnCreateNewMultiSystemColorCommandExecute);
         DeleteMultiSystemColorCommand = new ActionCommand<MultiSystemColorElementItem>(OnDeleteMultiSystemColorCommandExecute, OnDeleteMultiSystemColorCommandCanExecute);
         DeleteUnusedMultiSystemColorsCommand = new ActionCommand(OnDeleteUnusedMultiSystemColorsCommandExecute, OnDeleteUnusedMultiSystemColorsCommandCanExecute);
         SetMultiSystemCycleEvenCommand = new ActionCommand<MultiSystemColorElementItem>(OnSetMultiSystemCycleEvenCommandExecute);
         SetMultiSystemCycleOptimizedCommand = new ActionCommand<MultiSystemColorElementItem>(OnSetMultiSystemCycleOptimizedCommandExecute);
         // Commands taking a tuple receive the container and a one-based slot number from the
         // view; the select command also treats slot 0 as the main color itself.
         SelectMultiSystemColorCommand = new ActionCommand<Tuple<MultiSystemColorContainerItem, int>>(OnSelectMultiSystemColorCommandExecute);
         SetMultiSystemLastDirectionUndefinedCommand = new ActionCommand<Tuple<MultiSystemColorContainerItem, int>>(OnSetMultiSystemLastDirectionUndefinedCommandExecute);
         SetMultiSystemLastDirectionLeftCommand = new ActionCommand<Tuple<MultiSystemColorContainerItem, int>>(OnSetMultiSystemLastDirectionLeftCommandExecute);
         SetMultiSystemLastDirectionRightCommand = new ActionCommand<Tuple<MultiSystemColorContainerItem, int>>(OnSetMultiSystemLastDirectionRightCommandExecute);
      }

      #region Properties

      public ActionCommand CreateNewMultiSystemColorCommand { get; private set; }
      public ActionCommand<MultiSystemColorElementItem> DeleteMultiSystemColorCommand { get; private set; }
      public ActionCommand DeleteUnusedMultiSystemColorsCommand { get; private set; }
      public IMultiSystemColorViewModel MultiSystemColorViewModel { get; private set; }
      /// <summary>
      /// Replaced by Init; holds one container per main multi-system element in Items.
      /// </summary>
      public ObservableCollection<MultiSystemColorContainerItem> MultiSystemContainerItems { get; set; }
      public ActionCommand<Tuple<MultiSystemColorContainerItem, int>> SelectMultiSystemColorCommand { get; private set; }
      public ActionCommand<MultiSystemColorElementItem> SetMultiSystemCycleEvenCommand { get; private set; }
      public ActionCommand<MultiSystemColorElementItem> SetMultiSystemCycleOptimizedCommand { get; private set; }
      public ActionCommand<Tuple<MultiSystemColorContainerItem, int>> SetMultiSystemLastDirectionLeftCommand { get; private set; }
      public ActionCommand<Tuple<MultiSystemColorContainerItem, int>> SetMultiSystemLastDirectionRightCommand { get; private set; }
      public ActionCommand<Tuple<MultiSystemColorContainerItem, int>> SetMultiSystemLastDirectionUndefinedCommand { get; private set; }
      #endregion

      #region Methods

      /// <summary>
      /// Detaches from the multi-system item collection first, so no add or remove events arrive
      /// while containers are being cleaned up. Init must have run, since MultiSystemColorViewModel
      /// is used here without a null check.
      /// </summary>
      public override void Cleanup()
      {
         MultiSystemColorViewModel.Items.RemoveCollectionChanged(OnMultiSystemColorCollectionChanged);
         MultiSystemContainerItems.ForEach(itm => itm.Cleanup());
         base.Cleanup();
      }

      /// <summary>
      /// Init can run more than once, so the handler is taken off the previous view model's
      /// collection before a new view model is fetched and subscribed.
      /// </summary>
      protected override void Init()
      {
         MultiSystemContainerItems = new ObservableCollection<MultiSystemColorContainerItem>();
         MultiSystemColorViewModel?.Items.RemoveCollectionChanged(OnMultiSystemColorCollectionChanged);

         MultiSystemColorViewModel = Lanvemex.Components.ViewModelFactory.ViewModel.Factory.GetMultiSystemColorViewModel(MultiSystemColorTable);

         MultiSystemColorViewModel.Items.AddCollectionChanged(OnMultiSystemColorCollectionChanged);
      }

      protected override void OnItemAdded(IColorItemViewModel newItem)
      {
         if (newItem.Key.GetTableColorType() == TableColorTypes.MultiSystemColor)
         {
            if (newItem.IsSubItem)
            {
               // A sub-item with no element of the same MainIndex finds no match and is dropped.
               Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == newItem.MainIndex)?.AddSubItem(newItem);
            }
            else
            {
               // A main color item with no multi-system entry of the same key is not shown yet; it
               // is added once that entry appears and OnMultiSystemColorCollectionChanged calls
               // back into this method.
               var multiSystemColor = MultiSystemColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(newItem.Key));
               if (multiSystemColor != null)
               {
                  var element = new MultiSystemColorElementItem(newItem, multiSystemColor, 0);
                  Items.Add(element);

                  // The container gets the element, the multi-system data and ColorViewModel
                  // together so it can present the slots of this color.
                  var container = new MultiSystemColorContainerItem(element, multiSystemColor, ColorViewModel);

                  MultiSystemContainerItems.Add(container);
               }
            }
         }
      }

      protected override void OnItemRemoved(IColorItemViewModel colorItemToRemove)
      {
         // Only main items own a container; a sub-item goes straight to the base removal.
         if (!colorItemToRemove.IsSubItem)
         {
            var element = MultiSystemContainerItems.FirstOrDefault(itm => itm.MainItem.Key.Equals(colorItemToRemove.Key));
            if (element != null)
            {
               element.Cleanup();
               MultiSystemContainerItems.Remove(element);
            }
         }

         // Base removal runs in every case, including sub-items and keys that had no container.
         base.OnItemRemoved(colorItemToRemove);
      }

      /// <summary>
      /// Asks the assignment service to put the color into zero-based slot slot - 1, so slot 2 from
      /// the view writes index 1. On failure an error box is shown and neither the used flags nor
      /// the transaction client are refreshed. On success, used flags are recomputed for the
      /// top-level pattern when there is one, so IsUsed values, which gate both delete commands,
      /// reflect the new assignment. The color table's transaction client is updated last.
      /// </summary>
      private void AssignColor(MultiSystemColorContainerItem item, int slot, ITableItemColor color)
      {
         if (!DependencyInjectionFactory.GetInstance<IColorAssignment>().AssignMultiSystemColor(item.MainItem.Key, color.Key, slot - 1, TableData))
         {
            var message = Translation["MultiSystemColorsAssignError"].ToString();
            var caption = Translation["MultiSystemColorsAssignErrorTitle"].ToString();
            LanvemexMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
            return;
         }

         var usedFlagChecker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();
         var pattern = GlobalStatus.TopLevelDataPresenter as IPatternData;
         if (pattern != null)
         {
            usedFlagChecker.CheckState(pattern, false);
         }

         ColorTable.UpdateTransactionClient();
      }

      /// <summary>
      /// Creates a pair of entries sharing one key: a color-table item whose key is the next free
      /// multi-system key, and a multi-system table item given that same key. Both Set calls sit
      /// inside one transaction, so they are recorded as a single add.
      /// </summary>
      private void OnCreateNewMultiSystemColorCommandExecute()
      {
         var table = TableData.TableOf<ITableMultiSystemColor>(TableKind.MultiSystemColor);
         var newItem = table.CreateItem();

         var colorItem = ColorTable.CreateItem();
         colorItem.Key = colorItem.Key.GetNextFreeMultiSystemColorKey(ColorTable);

         newItem.Key = colorItem.Key;

         var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();

         transactionManager.StartTransaction(TransactionId.Table_MultiSystemColor_ItemAdd);
         transactionManager.StartTask();

         // The color item is stored first, so its key already exists in the color table when the
         // multi-system entry is added; the collection-changed handler looks the color item up by
         // that key.
         ColorTable.Set(colorItem);
         table.Set(newItem);

         transactionManager.CloseTransaction();
      }

      private bool OnDeleteMultiSystemColorCommandCanExecute(MultiSystemColorElementItem colorItem)
      {
         // A color can only be deleted while it is not in use.
         return !colorItem.IsUsed;
      }

      /// <summary>
      /// Removes the key from both tables under one transaction so the pair goes away together.
      /// </summary>
      private void OnDeleteMultiSystemColorCommandExecute(MultiSystemColorElementItem colorItem)
      {
         var multiSystemColorTable = TableData.TableOf<ITableMultiSystemColor>(TableKind.MultiSystemColor);
         var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
         transactionManager.StartTransaction(TransactionId.Table_MultiSystemColor_ItemRemoved);
         transactionManager.StartTask();

         multiSystemColorTable.Remove(colorItem.Key);
         ColorTable.Remove(colorItem.Key);

         transactionManager.CloseTransaction();
      }

      /// <summary>
      /// Enabled while at least one multi-system color in the color table is unused.
      /// </summary>
      private bool OnDeleteUnusedMultiSystemColorsCommandCanExecute(object obj)
      {
         var result = ColorTable.Any(itm => !itm.IsUsed && itm.Key.GetTableColorType() == TableColorTypes.MultiSystemColor);

         return result;
      }

      /// <summary>
      /// Removes every unused multi-system color from both tables, all within one transaction.
      /// </summary>
      private void OnDeleteUnusedMultiSystemColorsCommandExecute()
      {
         var multiSystemColorTable = TableData.TableOf<ITableMultiSystemColor>(TableKind.MultiSystemColor);
         var unusedColors = ColorTable.Where(itm => !itm.IsUsed && itm.Key.GetTableColorType() == TableColorTypes.MultiSystemColor);
         var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();

         transactionManager.StartTransaction(TransactionId.Table_MultiSystemColor_UnusedItemsRemoved);
         transactionManager.StartTask();

         foreach (var multiSystemColor in unusedColors)
         {
            multiSystemColorTable.Remove(multiSystemColor.Key);
            ColorTable.Remove(multiSystemColor.Key);
         }

         transactionManager.CloseTransaction();
      }

      /// <summary>
      /// Only Add and Remove are handled; Reset, Replace and Move change neither Items nor the
      /// containers. Each multi-system item is mapped by key to its color item before the shared
      /// add or remove logic runs.
      /// </summary>
      private void OnMultiSystemColorCollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
      {
         switch (eventArgs.Action)
         {
            case NotifyCollectionChangedAction.Add:
            {
               foreach (var newItem in eventArgs.NewItems.OfType<IMultiSystemColorItemViewModel>())
               {
                  var newColorItem = GetColorItemViewModelByKey(newItem.Key);
                  OnItemAdded(newColorItem);
               }

               break;
            }
            case NotifyCollectionChangedAction.Remove:
            {
               foreach (var removedItem in eventArgs.OldItems.OfType<IMultiSystemColorItemViewModel>())
               {
                  var removedColorItem = GetColorItemViewModelByKey(removedItem.Key);
                  OnItemRemoved(removedColorItem);
               }

               break;
            }
         }

      }

      /// <summary>
      /// Slot 0 selects the container's main color through the base select handling. A higher slot
      /// takes the color currently chosen in the drawing attributes and assigns it, but only if
      /// such a color value exists and CanAssign accepts it; otherwise nothing happens. For
      /// example, slot 3 with a chosen color makes AssignColor write index 2.
      /// </summary>
      private void OnSelectMultiSystemColorCommandExecute(Tuple<MultiSystemColorContainerItem, int> param)
      {
         var multiSystemColorSlot = param.Item1;
         var slot = param.Item2;
         if (slot == 0)
         {
            OnSelectColorCommandExecute(multiSystemColorSlot.MainColorItem);
            return;
         }

         var selectedColorPair = GlobalStatus.DrawingAttributes.FirstOrDefault(att => att.Key == DrawingAttributeKind.Color);
         if (selectedColorPair.Value != null && multiSystemColorSlot.CanAssign((ITableItemColor) selectedColorPair.Value))
         {
            AssignColor(multiSystemColorSlot, slot, (ITableItemColor) selectedColorPair.Value);
         }
      }

      /// <summary>
      /// Both cycle commands ignore items whose key is not a multi-system color key.
      /// </summary>
      private void OnSetMultiSystemCycleEvenCommandExecute(MultiSystemColorElementItem colorItem)
      {
         if (colorItem.Key.GetTableColorType() == TableColorTypes.MultiSystemColor)
         {
            SetMultiSystemKnitting(colorItem.Key, MultiSystem.Even);
         }
      }

      private void OnSetMultiSystemCycleOptimizedCommandExecute(MultiSystemColorElementItem colorItem)
      {
         if (colorItem.Key.GetTableColorType() == TableColorTypes.MultiSystemColor)
         {
            SetMultiSystemKnitting(colorItem.Key, MultiSystem.Optimized);
         }
      }

      /// <summary>
      /// As written, the Left command stores LeftToRight, the Right command stores RightToLeft, and
      /// the undefined command stores null.
      /// </summary>
      private void OnSetMultiSystemLastDirectionLeftCommandExecute(Tuple<MultiSystemColorContainerItem, int> param)
      {
         var multiSystemColorSlot = param.Item1;
         var slotNumber = param.Item2;

         SetLastDirection(multiSystemColorSlot, slotNumber, CarriageDirection.LeftToRight);
      }

      private void OnSetMultiSystemLastDirectionRightCommandExecute(Tuple<MultiSystemColorContainerItem, int> param)
      {
         var multiSystemColorSlot = param.Item1;
         var slotNumber = param.Item2;

         SetLastDirection(multiSystemColorSlot, slotNumber, CarriageDirection.RightToLeft);
      }

      private void OnSetMultiSystemLastDirectionUndefinedCommandExecute(Tuple<MultiSystemColorContainerItem, int> param)
      {
         var multiSystemColorSlot = param.Item1;
         var slotNumber = param.Item2;

         SetLastDirection(multiSystemColorSlot, slotNumber, null);
      }

      /// <summary>
      /// Turns the one-based slot from the view into the zero-based index the main item expects;
      /// slot 1 becomes index 0.
      /// </summary>
      private void SetLastDirection(MultiSystemColorContainerItem multiSystemColorContainer, int slotNumber, CarriageDirection? direction)
      {
         multiSystemColorContainer.MainItem.SetLastDirection(slotNumber - 1, direction);
      }

      /// <summary>
      /// Writes the cycle mode onto the multi-system entry with the given key; an unknown key
      /// leaves everything unchanged.
      /// </summary>
      private void SetMultiSystemKnitting(Key16 key, MultiSystem multiSystem)
      {
         var multiSystemColor = MultiSystemColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(key));
         if (multiSystemColor != null)
         {
            multiSystemColor.MultiSystemKnitting = multiSystem;
         }
      }

      #endregion

   }
}
