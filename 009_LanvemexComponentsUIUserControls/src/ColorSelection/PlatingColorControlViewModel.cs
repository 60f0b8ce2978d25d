/*
 * Keeps a list of plating-color element items and a sorted list of container items in step with
 * the color table and the plating-color table. It also exposes commands to create, delete and fill
 * plating colors. Init builds the container collection and its sorted view, and fetches the ypi
 * and plating-color viewmodels when their tables exist. It then subscribes to the plating-color
 * collection, so later additions and removals flow through OnItemAdded and OnItemRemoved. A
 * top-level plating color gets one element item in Items and one container item in
 * PlatingContainerItems, while a sub-item is attached to the element with the same main index.
 * Creation and deletion run inside a transaction so the color table and the plating-color table
 * change together.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    /// <summary>
    /// Viewmodel for the <see cref="PlatingColorControl" />
    /// </summary>
    public class PlatingColorControlViewModel : ColorBaseViewModel<PlatingColorElementItem>
    {
        /// <summary>
        /// The commands are created once here; the ribbon commands carry translation keys for their
        /// labels, and the delete commands take the can-execute predicates defined further down.
        /// </summary>
        public PlatingColorControlViewModel()
        {
            this.SelectPlaitingColorCommand = new ActionCommand<Tuple<object, int>>(OnSelectPlaitingColorCommandExecute);
            this.CreateNewPlaitingColorCommand = new ActionRibbonCommand(OnCreateNewPlaitingColorCommandExecute)
            {
                LabelTranslationKey = "ColorSelectionControl_CreateNewPlaitingColor"
            };
            this.DeletePlaitingColorCommand = new ActionRibbonCommand<PlatingColorElementItem>(OnDeletePlaitingColorCommandExecute, OnDeletePlaitingColorCommandCanExecute)
            {
                LabelTranslationKey = "ColorSelectionControl_DeletePlaitingColor"
            };
            this.DeleteUnusedPlaitingColorsCommand = new ActionRibbonCommand(OnDeleteUnusedPlaitingColorsCommandExecute, OnDeleteUnusedPlaitingColorsCommandCanExecute)
            {
                LabelTranslationKey = "ColorSelectionControl_DeleteUnusedPlaitingColors"
            };
            // As with the select command, Item1 of the tuple is the clicked element and Item2 is
            // the 1-based slot number.
            this.DeleteYpiAllocationCommand = new ActionRibbonCommand<Tuple<object, int>>(OnDeleteYpiAllocationCommandExecute, OnDeleteYpiAllocationCommandCanExecute)
            {
                LabelTranslationKey = "ColorSelectionControl_DeleteYPIAllocation"
            };
        }

        /// <summary>
        /// Command for creating a new plaiting color
        /// </summary>
        public ActionRibbonCommand CreateNewPlaitingColorCommand
        { get; private set; }

        /// <summary>
        /// Command for deleting a plaiting color
        /// </summary>
        public ActionRibbonCommand<PlatingColorElementItem> DeletePlaitingColorCommand
        { get; private set; }

        /// <summary>
        /// Command for deleting all unused plaiting colors
        /// </summary>
        public ActionRibbonCommand DeleteUnusedPlaitingColorsCommand
        { get; private set; }

        /// <summary>
        /// Command for deleting a ypi allocation
        /// </summary>
        public ActionRibbonCommand<Tuple<object, int>> DeleteYpiAllocationCommand
        { get; private set; }

        /// <summary>
        /// Current viewmodel for plating colors
        /// </summary>
        public IPlatingColorViewModel PlatingColorViewModel
        { get; set; }

        /// <summary>
        /// Items for all plating color containers
        /// </summary>
        public ObservableCollection<PlatingColorContainerItem> PlatingContainerItems
        { get; set; }

        /// <summary>
        /// Command for selecting a plaiting color slot
        /// </summary>
        public ActionCommand<Tuple<object, int>> SelectPlaitingColorCommand
        { get; private set; }

        /// <summary>
        /// Current Viewmodel for ypis
        /// </summary>
        public ITableYpiViewModel YpiViewModel
        { get; set; }

        /// <summary>
        /// View over PlatingContainerItems sorted ascending by MainItem; it is created in Init, so
        /// it stays null until Init has run.
        /// </summary>
        public ListCollectionView PlatingContainerView { get; private set; }


        /// <summary>
        /// Returns null when the pattern has no plating-color table, so callers check it before
        /// use, as Init and the create command do.
        /// </summary>
        protected ITablePlatingColor PlatingColorTable
        {
            get
            {
                if (this.TableData.IsExisting(TableKind.PlatingColor))
                {
                    return this.TableData.TableOf<ITablePlatingColor>(TableKind.PlatingColor);
                }
                return null;
            }
        }

        /// <summary>
        /// Null when there is no ypi table; Init uses it only as a presence test before taking the
        /// ypi viewmodel from the presenter's viewmodel.
        /// </summary>
        protected ITableRefYpi YpiTable
        {
            get
            {
                if (this.TableData.IsExisting(TableKind.Ypi))
                {
                    return this.TableData.TableOfRef<ITableRefYpi>(TableKind.Ypi);
                }
                return null;
            }
        }

        /// <summary>
        /// Unsubscribes from the plating-color viewmodel's items before base cleanup so no further
        /// collection events reach this instance; PlatingContainerItems must already exist, which
        /// Init ensures.
        /// </summary>
        public override void Cleanup()
        {
            IPlatingColorViewModel platingColorViewModel = this.PlatingColorViewModel;
            if (platingColorViewModel != null)
            {
                ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(platingColorViewModel.Items, OnPlatingColorCollectionChanged);
            }
            PlatingContainerItems.ForEach(itm => itm.Cleanup());
            base.Cleanup();
        }

        protected override void Init()
        {
            // Created first so that OnItemAdded, which adds containers to it, always finds a
            // collection.
            this.PlatingContainerItems = new ObservableCollection<PlatingColorContainerItem>();

            if (this.YpiTable != null)
            {
                var pres = this.TableData.Presenter;
                var presVm = ViewModel.Factory.GetTablePresenterViewModel(pres);
                this.YpiViewModel = presVm.TableYpiViewModel;

            }
            if (this.PlatingColorTable != null)
            {

                this.PlatingColorViewModel = ViewModel.Factory.GetPlatingColorViewModel(this.PlatingColorTable);
                // From here on, plating colors added to or removed from the plating-color
                // viewmodel arrive in OnPlatingColorCollectionChanged.
                ReadOnlyObservableCollectionHelper.AddCollectionChanged(this.PlatingColorViewModel.Items, OnPlatingColorCollectionChanged);
            }

            this.PlatingContainerView = new ListCollectionView(PlatingContainerItems);
            // dummyItem serves only as the expression target from which Property.NameOf takes the
            // name of MainItem for the sort description.
            PlatingColorContainerItem dummyItem = null;
            this.PlatingContainerView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.MainItem), ListSortDirection.Ascending));

        }

        /// <summary>
        /// Null items and keys of other color types are ignored, so the base class can pass every
        /// color item through here.
        /// </summary>
        protected override void OnItemAdded(IColorItemViewModel newItem)
        {
            if (newItem == null)
            {
                return;
            }
            if (newItem.Key.GetTableColorType() != TableColorTypes.PlatingColor)
            {
                return;
            }

            if (newItem.IsSubItem)
            {
                // A sub-item is attached to the element whose main item has the same MainIndex;
                // when no such element exists yet, the sub-item is dropped.
                var existingPlattingColor = this.Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == newItem.MainIndex);
                existingPlattingColor?.AddSubItem(newItem);
            }
            else if (this.PlatingColorViewModel != null)
            {
                // With a plating-color viewmodel, a pair is created only when that viewmodel holds
                // an item with the same key; otherwise nothing is added.
                var plattingItem = this.PlatingColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(newItem.Key));
                if (plattingItem != null)
                {
                    var elementItem = new PlatingColorElementItem(newItem, this.YpiViewModel, plattingItem, 0);
                    this.Items.Add(elementItem);

                    var containerItem = new PlatingColorContainerItem(elementItem, plattingItem, this.ColorViewModel, this.YpiViewModel);
                    this.PlatingContainerItems.Add(containerItem);
                }
            }
            else
            {
                // Without a plating-color table, the pair is still created with no plating item,
                // so the color still gets an element and a container.
                var elementItem = new PlatingColorElementItem(newItem, this.YpiViewModel, null, 0);
                this.Items.Add(elementItem);

                var containerItem = new PlatingColorContainerItem(elementItem, null, this.ColorViewModel, this.YpiViewModel);
                this.PlatingContainerItems.Add(containerItem);
            }
        }

        /// <summary>
        /// Only a top-level item has a container; it is found by key, cleaned up and removed before
        /// the base class handles the removal.
        /// </summary>
        protected override void OnItemRemoved(IColorItemViewModel colorItemToRemove)
        {
            if (colorItemToRemove.IsSubItem == false)
            {
                var containerItemToRemove = this.PlatingContainerItems.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.Key.Equals(colorItemToRemove.Key));

                if (containerItemToRemove != null)
                {
                    containerItemToRemove.Cleanup();
                    this.PlatingContainerItems.Remove(containerItemToRemove);
                }
            }
            base.OnItemRemoved(colorItemToRemove);
        }

        /// <summary>
        /// slot is the 1-based number from the view, so slot 3 is written at index 2; nothing
        /// happens when the container has no main item.
        /// </summary>
        private void AssignColor(PlatingColorContainerItem item, int slot, ITableItemColor color)
        {
            if (item.MainItem != null)
            {
                var colorAssign = DependencyInjectionFactory.GetInstance<IColorAssignment>();
                var colorAssignKey = color.Key;
                // When the color's key is Key16.Empty, that same empty key is written as the
                // slot's ypi key before the assignment is attempted.
                if (colorAssignKey.Equals(Key16.Empty))
                {
                    item.MainItem.SetYpiKey(slot - 1, color.Key);
                }

                // On failure an error box is shown, and the used-flag check and the
                // transaction-client update are skipped.
                if (!colorAssign.AssignPlatingColor(item.MainItem.Key, color.Key, slot - 1, this.TableData))
                {
                    LanvemexMessageBox.Show(Translation["PlatingColorsAssignError"].ToString(),
                        Translation["PlatingColorsAssignErrorTitle"].ToString(),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return;
                }

                // After a successful assignment, the used flags are rechecked on the top-level
                // pattern when it is pattern data, and then the color table's transaction client
                // is updated.
                var checker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();
                if (GlobalStatus.TopLevelDataPresenter is IPatternData topData)
                {
                    checker.CheckState(topData, false);
                }
                this.ColorTable.UpdateTransactionClient();
            }
        }

        /// <summary>
        /// Creates a color and a plating color sharing one key, taken from
        /// GetNextFreePlatingColorKey on the color table.
        /// </summary>
        private void OnCreateNewPlaitingColorCommandExecute()
        {

            // Without a plating-color table nothing is created, so no color entry is added without
            // a matching plating color.
            if (this.PlatingColorTable == null)
            {
                return;
            }
            var platingColor = this.PlatingColorTable.CreateItem();
            var color = this.ColorTable.CreateItem();
            color.Key = color.Key.GetNextFreePlatingColorKey(this.ColorTable);
            platingColor.Key = color.Key;
            var transman = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            // The transaction and its task are opened before both Set calls so that the two writes
            // are recorded as one transaction.
            transman.StartTransaction(TransactionId.Table_PlatingColor_ItemAdd);
            transman.StartTask();
            this.ColorTable.Set(color);
            this.PlatingColorTable.Set(platingColor);
            transman.CloseTransaction();

        }

        /// <summary>
        /// Enabled only when the element has a main item whose key is in the color table and whose
        /// color is not flagged as used.
        /// </summary>
        private bool OnDeletePlaitingColorCommandCanExecute(PlatingColorElementItem colorItem)
        {
            return colorItem.MainItem != null &&
                   this.ColorTable.ContainsKey(colorItem.MainItem.Key) &&
                   this.ColorTable.Get(colorItem.MainItem.Key).IsUsed == false;
        }

        /// <summary>
        /// Removes the active item's key from the plating-color table and then from the color
        /// table; an element without an active item still opens and closes a transaction.
        /// </summary>
        private void OnDeletePlaitingColorCommandExecute(PlatingColorElementItem colorItem)
        {
            var transMan = DependencyInjectionFactory.GetInstance<ITransactionManager>();

            transMan.StartTransaction(TransactionId.Table_PlatingColor_ItemRemoved);
            transMan.StartTask();
            if (colorItem.ActiveItem != null)
            {
                this.PlatingColorTable.Remove(colorItem.ActiveItem.Key);
                this.ColorTable.Remove(colorItem.ActiveItem.Key);
            }
            transMan.CloseTransaction();
        }

        /// <summary>
        /// True when at least one plating-type color in the color table is not flagged as used; the
        /// argument is not read.
        /// </summary>
        private bool OnDeleteUnusedPlaitingColorsCommandCanExecute(object obj)
        {
            return this.ColorTable.Any(itm => itm.IsUsed == false &&
                                              itm.Key.GetTableColorType() == TableColorTypes.PlatingColor);
        }

        private void OnDeleteUnusedPlaitingColorsCommandExecute()
        {
            // Uses the same filter as the can-execute test, so the command targets exactly the
            // colors that enabled it.
            var colorsToDelete = this.ColorTable.Where(itm => itm.IsUsed == false &&
                                                              itm.Key.GetTableColorType() == TableColorTypes.PlatingColor);
            var transMan = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transMan.StartTransaction(TransactionId.Table_PlatingColor_DeleteUnusedItem);
            transMan.StartTask();
            foreach (var item in colorsToDelete)
            {
                // When the plating-color table is absent, the removal from it is skipped, but the
                // color entry is still removed.
                this.PlatingColorTable?.Remove(item.Key);
                this.ColorTable.Remove(item.Key);
            }
            transMan.CloseTransaction();
        }

        /// <summary>
        /// Enabled when the clicked element's container has a main item whose color/ypi pairs
        /// include the slot item's key paired with a non-empty ypi key; Item2 is passed unchanged
        /// to GetSlotItem.
        /// </summary>
        private bool OnDeleteYpiAllocationCommandCanExecute(Tuple<object, int> param)
        {
            var slotItem = (param.Item1 as ColorElement)?.DataContext as PlatingColorContainerItem;
            var ypiSlot = slotItem?.GetSlotItem(param.Item2);

            var ypiAllocation = slotItem?.MainItem?.GetYcColorsAndYpiKeys.FirstOrDefault(itm => itm.Item1.Equals(ypiSlot.Key));
            return ypiAllocation != null && ypiAllocation.Item2.Equals(Key16.Empty) == false;
        }

        /// <summary>
        /// Clears the allocation by writing Key16.Empty at index Item2 - 1, so slot 1 clears index
        /// 0; clicks whose DataContext is not a container are ignored.
        /// </summary>
        private void OnDeleteYpiAllocationCommandExecute(Tuple<object, int> param)
        {
            var slotItem = (param.Item1 as ColorElement)?.DataContext as PlatingColorContainerItem;
            if (slotItem != null)
            {
                var slotIdx = param.Item2 - 1;
                slotItem.MainItem?.SetYpiKey(slotIdx, Key16.Empty);
            }
        }

        /// <summary>
        /// Maps each added or removed plating-color item to the color item with the same key and
        /// forwards it to OnItemAdded or OnItemRemoved; all other collection actions are ignored.
        /// </summary>
        private void OnPlatingColorCollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            switch (eventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var newItem in eventArgs.NewItems.OfType<IPlatingColorItemViewModel>())
                    {
                        var colorItem = this.GetColorItemViewModelByKey(newItem.Key);
                        OnItemAdded(colorItem);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var oldItem in eventArgs.OldItems.OfType<IPlatingColorItemViewModel>())
                    {
                        var colorItem = this.GetColorItemViewModelByKey(oldItem.Key);
                        OnItemRemoved(colorItem);
                    }
                    break;
            }
        }

        /// <summary>
        /// Item1 is the container and Item2 the slot: slot 0 selects the container's main color,
        /// and any other slot receives the current drawing attributes.
        /// </summary>
        private void OnSelectPlaitingColorCommandExecute(Tuple<object, int> param)
        {
            if (param.Item1 is PlatingColorContainerItem containerItem)
            {
                int colorSlot = param.Item2;
                if (colorSlot == 0)
                {
                    OnSelectColorCommandExecute(containerItem.MainColorItem);
                }
                else
                {
                    // When a color drawing attribute is set and the container accepts it, that
                    // color is assigned to the slot.
                    var drawingAttribute = GlobalStatus.DrawingAttributes.FirstOrDefault(att => att.Key == DrawingAttributeKind.Color);

                    if ((drawingAttribute.Value != null) && (containerItem.CanAssign((ITableItemColor)drawingAttribute.Value)))
                    {
                        AssignColor(containerItem, colorSlot, (ITableItemColor)drawingAttribute.Value);
                    }
                    // A ypi drawing attribute replaces the slot's ypi key only when the slot item
                    // already has a non-empty key; for slot 2 the new key goes to index 1.
                    drawingAttribute = GlobalStatus.DrawingAttributes.FirstOrDefault(att => att.Key == DrawingAttributeKind.Ypi);
                    if (drawingAttribute.Value != null)
                    {
                        var ypiKey = containerItem.GetSlotItem(colorSlot).Key;
                        if (!ypiKey.Equals(Key16.Empty))
                        {
                            var newYpi = (ITableItemRefYpi)drawingAttribute.Value;
                            containerItem.MainItem?.SetYpiKey(colorSlot - 1, newYpi.Key);
                        }
                    }
                }
            }
        }

    }
}
