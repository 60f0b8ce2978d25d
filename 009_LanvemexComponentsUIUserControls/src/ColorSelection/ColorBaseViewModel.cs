/*
 * Abstract base view model that mirrors the color table of the current table data as a list of
 * color elements, each a main color with its sub colors, and keeps their selection in step with
 * the global drawing Color attribute. Assigning TableData binds to the color view model for that
 * table, rebuilds Items through the derived Init and OnItemAdded, and builds a view sorted by main
 * item; later adds and removes in the color view model keep Items current. Selection runs both
 * ways: commands call SelectColor, which raises ColorSelected and writes the Color drawing
 * attribute, while DrawingAttributesChanged comes back through OnGlobalStateChange to mark the
 * matching element. Table edits such as creating sub colors, deleting unused sub colors or
 * applying key changes run inside transactions. Cleanup detaches the handlers and clears the
 * items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.MainWindow;
using Lanvemex.Components.UI.MainWindow.Views;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
  public abstract class ColorBaseViewModel<TItem> : ViewModelBase where TItem : ColorElementItem
  {
    /// <summary>
    /// When true, the next color added to the color view model is selected by
    /// OnColorViewModelItemsChanged and the flag is reset; it is set by the sub color creation
    /// commands after CreateSubColor returns.
    /// </summary>
    private bool selectNextAddedColor;
    private ActionRibbonCommand showMultiSystemColorsCommand;
    private ActionRibbonCommand showPlatingColorsCommand;
    private bool showDeleteColorItem = true;
    private bool isWithGlobalStatusSynchronized;
    private bool showAdditionalColorTableButtons;
    private ITableData tableData;

    protected readonly IGlobalStatus GlobalStatus;

    /// <summary>
    /// Items must exist before TableData is assigned because the TableData setter clears and
    /// refills it. If the top level presenter is not a table data presenter, TableData,
    /// ColorViewModel and ItemsView stay null and no items are loaded.
    /// </summary>
    protected ColorBaseViewModel()
    {
      GlobalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

      // Going through the property subscribes OnGlobalStateChange to DrawingAttributesChanged,
      // since the field starts as false.
      IsWithGlobalStatusSynchronized = true;
      Items = new ObservableCollection<TItem>();

      if (GlobalStatus.TopLevelDataPresenter is ITableDataPresenter tableDataPresenter) {
        TableData = tableDataPresenter.Tables;
      }

      InitCommands();
    }

    public event EventHandler<ColorElementItem> ColorSelected;

    public ActionCommand<ColorElementItem> ChangeColorCommand { get; private set; }

    public ActionCommand<ColorElementItem> CreateAndSelectSubColorCommand { get; private set; }

    public ColorElementItem DeleteColorItem { get; private set; }

    public ActionCommand<ColorElementItem> DeleteUnusedSubColorsCommand { get; private set; }

    public ActionCommand<ColorElementItem> GetNextFreeSubColorAndSelectCommand { get; private set; }
    
    public bool IsWithGlobalStatusSynchronized
    {
      get { return isWithGlobalStatusSynchronized; }
      set
      {
        // The handler is added or removed only when the value really changes, so setting true
        // twice does not subscribe twice.
        if (IsWithGlobalStatusSynchronized != value) {
          isWithGlobalStatusSynchronized = value;
          if (IsWithGlobalStatusSynchronized) {
            GlobalStatus.DrawingAttributesChanged += OnGlobalStateChange;
          } else {
            GlobalStatus.DrawingAttributesChanged -= OnGlobalStateChange;
          }
        }
      }
    }
    public ObservableCollection<TItem> Items { get; set; }
    public bool ShowAdditionalColorTableButtons {
      get {
        return showAdditionalColorTableButtons;
      }
      set {
        // Change notification is raised only on an actual change of value.
        if (ShowAdditionalColorTableButtons != value) {
          showAdditionalColorTableButtons = value;
          OnAutoPropertyChanged(nameof (ShowAdditionalColorTableButtons));
        }
      }
    }
    public bool ShowDeleteColorItem {
      get {
        return showDeleteColorItem;
      }
      set {
        if (ShowDeleteColorItem != value) {
          showDeleteColorItem = value;
          OnAutoPropertyChanged(nameof ( ShowDeleteColorItem));
        }
      }
    }

    public ListCollectionView ItemsView { get; set; }

    internal ITableData TableData {
      get { return tableData; }
      private set {
        // Assigning the same table data again is a no-op, so the item list is not rebuilt.
        if (TableData == value)
          return;
        // dummyItem only lets the lambda below name the MainItem property for the sort
        // description.
        TItem dummyItem;
        dummyItem = default(TItem);
        tableData = value;
        // The handler is detached from the previous color view model first so notifications from
        // the old table no longer reach this instance.
        ColorViewModel?.Items.RemoveCollectionChanged(OnColorViewModelItemsChanged);
        ColorViewModel = ViewModel.Factory.GetColorViewModel(ColorTable);
        ColorViewModel.Items.AddCollectionChanged(OnColorViewModelItemsChanged);
        // Items is cleared before Init runs, so derived classes always start from an empty list.
        Items.Clear();
        DeleteColorItem = new ColorElementItem(GetColorItemViewModelByKey(new Key16(0)));

        // Init runs before the existing colors are replayed, so any setup in the derived class is
        // in place before the first OnItemAdded call.
        Init();

        // Replays every color already in the color view model as one Add notification, which runs
        // OnItemAdded for each of them exactly as for colors added later.
        OnColorViewModelItemsChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, ColorViewModel.Items));

        // A new view is created for each table data, sorted ascending by the MainItem property of
        // the elements.
        ItemsView = new ListCollectionView(Items);

        ItemsView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.MainItem), ListSortDirection.Ascending));
      }
    }

    protected ITableColor ColorTable
    {
      // Looked up from TableData on each access, so it needs TableData to be set and always
      // follows the current table data.
      get { return TableData.TableOf<ITableColor>(TableKind.Color); }
    }

    protected IColorViewModel ColorViewModel { get; set; }

    public IToolWindowManagerService ToolWindowManagerService {
      // Resolved from the application service on every access rather than cached.
      get { return DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService; }
    }

    public ActionRibbonCommand ShowMultiSystemColorsCommand {
      get {
        // Created lazily on first access and set up once from the shared
        // ShowTableMultiSystemColors command definition.
        if (showMultiSystemColorsCommand == null) {
          showMultiSystemColorsCommand = new ActionRibbonCommand(ShowMultiSystemColorsCommandExecuted, ShowMultiSystemColorsCommandCanExecute);
          LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableMultiSystemColors, showMultiSystemColorsCommand);
        }
        return showMultiSystemColorsCommand;
      }
    }

    public ActionRibbonCommand ShowPlatingColorsCommand {
      get {
        // Created lazily on first access and set up once from the shared ShowTablePlatingColors
        // command definition.
        if (showPlatingColorsCommand == null) {
          showPlatingColorsCommand = new ActionRibbonCommand(ShowPlatingColorsCommandExecuted, ShowPlatingColorsCommandCanExecute);
          LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTablePlatingColors, showPlatingColorsCommand);
        }
        return showPlatingColorsCommand;
      }
    }

    public override void Cleanup()
    {
      // Each element is cleaned up before the list is cleared, then the global status handler and
      // the color view model handler are detached.
      Items.ForEach(itm => itm.Cleanup());
      Items.Clear();
      GlobalStatus.DrawingAttributesChanged -= OnGlobalStateChange;
      DeleteColorItem?.Cleanup();
      ColorViewModel?.Items.RemoveCollectionChanged(OnColorViewModelItemsChanged);
      ColorViewModel = null;
      EventAggregator.Unsubscribe(this);
      base.Cleanup();
    }

    protected abstract void Init();

    internal void SelectColor(Key16 key, bool isSubColorSelection = false)
    {
      // ColorSelected is raised first: for a sub color selection with the element whose main item
      // has the key's main number, otherwise with the element whose key equals the key, which may
      // be null.
      if (isSubColorSelection) {
        if (Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == key.GetColorKeyMainNumber()) is ColorElementItem oldItem)
          OnColorSelected(oldItem);
      } else {
        OnColorSelected(Items.FirstOrDefault(itm => itm.Key.Equals(key)));
      }

      var colorType = key.GetTableColorType();
      // Color types ordered after GlcSimulatedFreeSubColor only raise ColorSelected and leave the
      // global state and the element selection untouched.
      if (colorType > TableColorTypes.GlcSimulatedFreeSubColor)
        return;
      // selected item in drawing is changed
      var changedItem = ColorTable.Get(key);
      // Prevents reselecting the selected color, without changing the global status
      // would trigger an state change, unselect and select action.
      // because of this it will not be able to a have a new selection 
      if (IsItemInGlobalState(changedItem) == false | isSubColorSelection) {
        // The Color attribute is removed before it is added so the Add never meets an existing
        // Color entry.
        if (IsWithGlobalStatusSynchronized) {
          GlobalStatus.DrawingAttributes.Remove(DrawingAttributeKind.Color);
          GlobalStatus.DrawingAttributes.Add(DrawingAttributeKind.Color, changedItem);
        }
        // Finds the element by main number only, so a sub color key such as main 4 sub 2 finds the
        // element of main color 4.
        var singleSelectedItem = Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == key.GetColorKeyMainNumber());
        if (singleSelectedItem != null) {
          // For a sub color selection the element switches its active item to the chosen sub color
          // and becomes selected.
          if (isSubColorSelection) {
            singleSelectedItem.UpdateActiveItem(GetColorItemViewModelByKey(key));
            singleSelectedItem.IsSelected = true;
            return;
          }
          // For a sub color the matching sub element is selected; for a main color all sub
          // elements of the element are deselected.
          if (changedItem.IsSubItem) {
            var subItem = singleSelectedItem.SubColorElementItems.FirstOrDefault(itm => itm.Key.Key == key.Key);
            if (subItem != null) {
              subItem.IsSelected = true;
              return;
            }
          } else {
            singleSelectedItem.SubColorElementItems.ForEach(itm => itm.IsSelected = false);
            return;
          }
        }
      } else if (IsWithGlobalStatusSynchronized) {
        // Choosing the color that is already in the global state, outside a sub color selection,
        // clears the Color attribute, so a repeated selection unselects it.
        GlobalStatus.DrawingAttributes.Remove(DrawingAttributeKind.Color);
      }
    }

    /// <summary>
    /// Copies the main color, takes only the sub number of the next free sub key and keeps the
    /// copy's main index, so the new sub color always belongs to that main color. It starts unused
    /// with the given color and is written in a single transaction.
    /// </summary>
    protected virtual void CreateSubColor(Key16 mainKey, Color color)
    {
      var newColor = ColorTable.GetCopy(mainKey);
      var nextFreeSubKey = ColorTable.GetNextFreeSubKey(newColor.Key);
      ushort mainIndex;
      ushort subIndex;
      nextFreeSubKey.GetColorKeyMainAndSubNumber(out mainIndex, out subIndex);
      newColor.Key = newColor.Key.CreateColorKey(newColor.MainIndex, subIndex);
      newColor.IsUsed = false;
      newColor.ItemColor = new DataColor(color);
      ITransactionManager transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
      transactionManager.StartTransaction(TransactionId.Table_Color_AddSubColor);
      transactionManager.StartTask();
      ColorTable.Set(newColor);
      transactionManager.CloseTransaction();
    }

    protected virtual void OnColorSelected(ColorElementItem e)
    {
      ColorSelected?.Invoke(this, e);
    }

    /// <summary>
    /// A removed sub color is taken out of its parent element; a removed main color has its element
    /// cleaned up and removed from Items. Colors without a matching element are ignored.
    /// </summary>
    protected virtual void OnItemRemoved(IColorItemViewModel colorItemToRemove)
    {
      if (colorItemToRemove.IsSubItem) {
        if (Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == colorItemToRemove.Key.GetColorKeyMainNumber()) is ColorElementItem item)
          item.RemoveSubItem(colorItemToRemove);
      } else {
        var itemToFind = Items.FirstOrDefault(itm => itm.Key.Equals(colorItemToRemove.Key));
        if (itemToFind != null) {
          itemToFind.Cleanup();
          Items.Remove(itemToFind);
        }
      }
    }

    /// <summary>
    /// For each element with a main item, adds the sub color view models that share its main index,
    /// ordered by sub index; sub indices 3, 1, 2 are added as 1, 2, 3.
    /// </summary>
    protected void FillColorSubItems(IEnumerable<ColorElementItem> items)
    {
      foreach (var item in items) {
        var mainColorViewModel = item.MainItem;
        if (mainColorViewModel != null) {
          foreach (var subItem in GetSubColorItemsViewModelByKey(mainColorViewModel.MainIndex).OrderBy(itm => itm.SubIndex))
            item.SubItems.Add(subItem);
        }
      }
    }


    /// <summary>
    /// Returns null when no color in the color view model has an equal key.
    /// </summary>
    protected IColorItemViewModel GetColorItemViewModelByKey(Key16 key)
    {
      return ColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(key));
    }

    /// <summary>
    /// Only main colors are returned; sub colors of the given type are skipped.
    /// </summary>
    protected IEnumerable<IColorItemViewModel> GetItems(TableColorTypes colorType)
    {
      return ColorViewModel.Items.Where(itm => itm.Key.GetTableColorType() == colorType && itm.IsSubItem == false);
    }

    /// <summary>
    /// Compares by key value only, using the table item's key.
    /// </summary>
    protected bool IsItemInList(IEnumerable<ColorElementItem> list, ITableItemBase tableItem)
    {
      return IsItemInList(list, tableItem.Key);
    }

    protected bool IsItemInList(IEnumerable<ColorElementItem> list, Key16 key)
    {
      // Matches the element's own key, any of its sub-items or its main item; a missing MainItem
      // simply does not match.
      return list.Any(item => item.Key.Key == key.Key || item.SubItems.Any(itm => itm.Key.Key == key.Key) || (item.MainItem != null && item.MainItem.Key.Key == key.Key));
    }

    /// <summary>
    /// Only senders of table kind Color are applied; any other kind or sender is ignored.
    /// </summary>
    protected void OnApplyToSource(object sender, EventArgs<Key16> eventArgs)
    {
      if (sender is ITableItemBaseRw tableItem) {
        switch (tableItem.Kind) {
        case TableKind.Color:
          OnApplyToSourceColorTable(tableItem, eventArgs);
          break;
        }
      }
    }

    protected void SelectColorItem(IEnumerable<ColorElementItem> colorElementItems, Key16 key)
    {
      // The sequence is materialized once so it is enumerated only one time although it is
      // searched twice below.
      var colorList = colorElementItems as IList<ColorElementItem> ?? colorElementItems.ToList();

      foreach (var item in colorList.Where(itm => itm.IsSelected))
        item.IsSelected = false;

      // Every element is deselected first, then the one whose main number matches the key is
      // selected.
      var selectedItem = GetColorItemByMainIndex(colorList, key);
      if (selectedItem != null) {
        selectedItem.IsSelected = true;
        if (selectedItem.ActiveItem != null) {
          // When the element shows another color than the key, it switches to the sub color for a
          // non-zero sub number or back to its main item for sub number 0; for key main 5 sub 2
          // with active main 5 sub 0, the active item becomes sub 2.
          if (selectedItem.ActiveItem.Key.Key != key.Key) {
            ushort mainIndex;
            ushort subIndex;
            key.GetColorKeyMainAndSubNumber(out mainIndex, out subIndex);
            if (subIndex != 0)
              selectedItem.UpdateActiveItem(ColorViewModel.Items.FirstOrDefault(itm => itm.Key.Key == key.Key));
            else
              selectedItem.SetMainItemToActiveItem();
          }

          // After the switch, the sub element that matches the active sub color is marked selected
          // as well.
          if (selectedItem.ActiveItem != null && selectedItem.ActiveItem.IsSubItem) {
            var subItem = selectedItem.SubColorElementItems.FirstOrDefault(itm => itm.Key.Key == selectedItem.ActiveItem.Key.Key);
            if (subItem != null)
              subItem.IsSelected = true;
          }
        }
      }
    }

    protected void UnSelectColorItems(IEnumerable<ColorElementItem> colorElementItems)
    {
      // Only the first selected element is deselected, along with its sub elements.
      var selectedItem = GetSelectedColorItem(colorElementItems);
      if (selectedItem != null) {
        selectedItem.IsSelected = false;
        selectedItem.UnSelectSubItems();
      }
    }

    private bool AnyUnUsedSubItems(Key16 key16)
    {
      return GetUnUsedSubItems(key16).Any();
    }

    private void DeleteUnusedSubColors(Key16 key)
    {
      // GetUnUsedSubItems returns a list, so removing entries from ColorTable inside the loop does
      // not change the sequence being iterated. All removals run in one transaction.
      var colorItems = GetUnUsedSubItems(key);
      if (colorItems.Any()) {
        ITransactionManager transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
        transactionManager.StartTransaction(TransactionId.Table_Color_RemovedUnusedSubcolors);
        transactionManager.StartTask();
        foreach (var subItem in colorItems) {
          ColorTable.Remove(subItem.Key);
          // If a removed sub color is the current global Color attribute, that attribute is
          // cleared as well.
          if (IsWithGlobalStatusSynchronized) {
            if (IsItemInGlobalState(subItem))
              GlobalStatus.DrawingAttributes.Remove(DrawingAttributeKind.Color);
          }
        }
        transactionManager.CloseTransaction();
      }
    }

    private ColorElementItem GetColorItemByMainIndex(IEnumerable<ColorElementItem> collection, Key16 key)
    {
      // Compares main numbers only, so any sub color key finds the element of its main color.
      return collection.FirstOrDefault(item => item.Key.GetColorKeyMainNumber() == key.GetColorKeyMainNumber());
    }

    private ColorElementItem GetSelectedColorItem(IEnumerable<ColorElementItem> colorElementItems)
    {
      return colorElementItems.FirstOrDefault(item => item.IsSelected);
    }

    private IEnumerable<IColorItemViewModel> GetSubColorItemsViewModelByKey(ushort mainIndex)
    {
      return ColorViewModel.Items.Where(itm => itm.IsSubItem && itm.MainIndex == mainIndex);
    }

    private List<ITableItemColor> GetUnUsedSubItems(Key16 key)
    {
      // Selects sub colors of the key's main color that are not marked as used.
      return ColorTable.Where(itm => itm.MainIndex == key.GetColorKeyMainNumber() 
                                     && itm.IsSubItem 
                                     && itm.IsUsed == false).ToList();
    }

    private bool IsItemInGlobalState(ITableItemColor item)
    {
      return GlobalStatus.DrawingAttributes.ContainsValue(item);
    }

    private void OnApplyToSourceColorTable(ITableItemBaseRw sender, EventArgs<Key16> eventArgs)
    {
      // Reuses an open transaction if one exists and otherwise opens its own, closing only the
      // transaction it opened.
      var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
      bool transactionRunning = transactionManager.Current != null && transactionManager.Current.IsOpened;
      if (!transactionRunning) {
        transactionManager.StartTransaction(TransactionId.Table_Color_ColorChanged);
        transactionManager.StartTask();
      }

      var newKey = eventArgs.Argument;
      var oldKey = sender.Key;
      // A key change is applied only when the old key exists in the table and the new key does
      // not; otherwise nothing is written.
      if (newKey.Key != oldKey.Key) {
        bool oldKeyExists = ColorTable.Any(itm => itm.Key.Key.Equals(oldKey.Key));
        if (ColorTable.Any(itm => itm.Key.Key.Equals(newKey.Key)) == false && oldKeyExists) {
          // A sub color has its key changed in place; a main color is copied into a fresh table
          // item that is stored under the new key.
          if (sender.IsSubItem) {
            ColorTable.ChangeKey(oldKey, newKey);
          } else {
            var copyItem = ColorTable.CreateItemFromBase();
            sender.CopyTo(copyItem);
            copyItem.Key = newKey;
            ColorTable.Set(copyItem);
          }
        }
      } else {
        // With an unchanged key the sender itself is written back to the table.
        ColorTable.Set(sender);
      }

      if (!transactionRunning)
        transactionManager.CloseTransaction();
    }

    private void OnColorViewModelItemsChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
    {
      // Only Add and Remove are handled; other collection actions do not change Items.
      switch (eventArgs.Action) {
        case NotifyCollectionChangedAction.Add: {
          foreach (var item in eventArgs.NewItems.OfType<IColorItemViewModel>()) {
            OnItemAdded(item);
            // Only the first color added after the flag was set is selected, because the flag is
            // reset right away.
            if (selectNextAddedColor) {
              SelectColor(item.Key, item.IsSubItem);
              selectNextAddedColor = false;
            }
          }
          break;
        }
        case NotifyCollectionChangedAction.Remove: {
          foreach (var item in eventArgs.OldItems.OfType<IColorItemViewModel>()) {
            OnItemRemoved(item);
          }
          break;
        }
      }
    }

    protected abstract void OnItemAdded(IColorItemViewModel newItem);

    private void OnGlobalStateChange(object sender, EventArgs<DrawingAttributeKind> e)
    {
      // Reacts only to changes of the Color attribute. An uninitialized color type selects the
      // delete item, a key found among the elements selects that element, and a missing value or
      // one that is no table item clears every selection.
      if (e.Argument == DrawingAttributeKind.Color) {
        GlobalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Color, out object globalValue);
        if (globalValue is ITableItemBase itemBase) {
          if (itemBase.Key.GetTableColorType() == TableColorTypes.NotInitialized) {
            DeleteColorItem.IsSelected = true;
          } else {
            if (IsItemInList(Items, itemBase.Key))
              SelectColorItem(Items, itemBase.Key);
          }
        } else {
          UnSelectColorItems(Items);
          DeleteColorItem.IsSelected = false;
        }
      }
    }

    private void InitCommands()
    {
      // Called from the constructor, so all commands exist before any view binds to them; only the
      // delete unused sub colors command has a can execute check.
      SelectColorCommand = new ActionCommand<ColorElementItem>(OnSelectColorCommandExecute);
      SelectMainColorCommand = new ActionCommand<ColorElementItem>(OnSelectMainColorCommandExecute);
      SelectSubColorCommand = new ActionCommand<ColorElementItem>(OnSelectSubColorCommandExecute);
      ChangeColorCommand = new ActionCommand<ColorElementItem>(OnChangeColorCommandExecute);
      GetNextFreeSubColorAndSelectCommand = new ActionCommand<ColorElementItem>(OnGetNextFreeSubColorAndSelectCommandExecute);
      CreateAndSelectSubColorCommand = new ActionCommand<ColorElementItem>(OnCreateAndSelectSubColorCommandExecute);
      DeleteUnusedSubColorsCommand = new ActionCommand<ColorElementItem>(OnDeleteUnusedSubColorsCommandExecute, OnDeleteUnusedSubColorsCommandCanExecute);
    }

    public ActionCommand<ColorElementItem> SelectColorCommand { get; private set; }

    protected virtual void OnSelectColorCommandExecute(ColorElementItem color)
    {
      // Selects the color the element currently shows, which can be its main color or a sub color.
      if (color.ActiveItem != null)
        SelectColor(color.ActiveItem.Key);
    }

    public ActionCommand<ColorElementItem> SelectMainColorCommand { get; private set; }

    private void OnSelectMainColorCommandExecute(ColorElementItem color)
    {
      if (color.MainItem != null)
        SelectColor(color.MainItem.Key);
    }

    public ActionCommand<ColorElementItem> SelectSubColorCommand { get; private set; }

    protected virtual void OnSelectSubColorCommandExecute(ColorElementItem color)
    {
      if (color.ActiveItem != null)
        SelectColor(color.ActiveItem.Key, true); 
    }

    private void OnChangeColorCommandExecute(ColorElementItem colorElementItem)
    {
      // The dialog is seeded with the active color and the result is written only on OK; the
      // dialog is cleaned up in every case, including when there is no active item.
      var colorDialog = DependencyInjectionFactory.GetInstance<IColorSelectionDialog>();
      if (colorElementItem.ActiveItem != null) {
        colorDialog.SelectedColor = colorElementItem.ActiveItem.ItemColor.Color;
        colorDialog.DoModal(Application.Current.MainWindow);
        if (colorDialog.ExitState == DialogExitState.OK)
          colorElementItem.ActiveItem.ItemColor = new DataColor(colorDialog.SelectedColor);
      }
      
      colorDialog.Cleanup();
    }

    private void OnCreateAndSelectSubColorCommandExecute(ColorElementItem colorItem)
    {
      // Creates a sub color with the main item's color and arms the flag so the new sub color is
      // selected when it is added.
      if (colorItem.MainItem != null) {
        CreateSubColor(colorItem.MainItem.Item.Key, colorItem.MainItem.Item.ItemColor.Color);
        selectNextAddedColor = true;
      }
    }

    private bool OnDeleteUnusedSubColorsCommandCanExecute(ColorElementItem colorItem)
    {
      // Enabled only for an element with a main item that has at least one unused sub color in the
      // table.
      return colorItem != null && colorItem.MainItem != null && AnyUnUsedSubItems(colorItem.MainItem.Key);
    }

    private void OnDeleteUnusedSubColorsCommandExecute(ColorElementItem colorItem)
    {
      if (colorItem.MainItem != null)
        DeleteUnusedSubColors(colorItem.MainItem.Key);
    }

    private void OnGetNextFreeSubColorAndSelectCommandExecute(ColorElementItem colorItem)
    {
      if (colorItem.MainItem != null) {
        // Takes the color of the first enabled possible sub color; if there is none, the element's
        // own color is used for the new sub color.
        var itm2 = colorItem.PossibleSubColorElementItems.FirstOrDefault(itm => itm.IsEnabled);
        if (itm2 != null) {
          if (itm2.MainItem != null)
            CreateSubColor(colorItem.MainItem.Key, itm2.MainItem.Item.ItemColor.Color); 
        } else {
          CreateSubColor(colorItem.MainItem.Key, colorItem.ItemColor.Color);
        }

        selectNextAddedColor = true;
      }
    }

    #region ToolWindow Service
    private bool ShowMultiSystemColorsCommandCanExecute(object obj)
    {
      // A checkable parameter receives the open state of the tool window and is marked handled; in
      // every case the command can execute.
      if (!(obj is ICheckableCommandParameter param))
        return true;

      param.IsChecked = false;
      if (ToolWindowManagerService.ExistToolWindowMultiSystemColors()) {
        var toolWindowMultiSystemColors = ToolWindowManagerService.GetToolWindowMultiSystemColors();
        param.IsChecked = toolWindowMultiSystemColors != null && toolWindowMultiSystemColors.IsOpen;
      }

      param.Handled = true;
      return true;
    }

    private void ShowMultiSystemColorsCommandExecuted()
    {
      // Does nothing when no multi system colors tool window is returned.
      ToolWindowManagerService.GetToolWindowMultiSystemColors()?.Toggle();
    }

    private bool ShowPlatingColorsCommandCanExecute(object obj)
    {
      // A checkable parameter receives the open state of the plating colors tool window and is
      // marked handled; the command can always execute.
      if (!(obj is ICheckableCommandParameter param))
        return true;

      param.IsChecked = false;
      if (ToolWindowManagerService.ExistToolWindowPlatingColors()) {
        var toolWindowPlatingColors = ToolWindowManagerService.GetToolWindowPlatingColors();
        param.IsChecked = toolWindowPlatingColors != null && toolWindowPlatingColors.IsOpen;
      }

      param.Handled = true;
      return true;
    }

    private void ShowPlatingColorsCommandExecuted()
    {
      // Does nothing when no plating colors tool window is returned.
      ToolWindowManagerService.GetToolWindowPlatingColors()?.Toggle();
    }
    #endregion
  }
}
