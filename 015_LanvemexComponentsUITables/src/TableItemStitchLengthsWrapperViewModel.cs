/*
 * Wraps one stitch length table item as a grid row, either as the item's main row or as one of its
 * region rows. Reordering, global status, region changes and the internal item list are handed to
 * the owning TableStitchLengthControlViewModel. Besides the plain global status, each row has
 * front and rear flags that cancel each other unless Control alone is held, and every real change
 * is reported to the parent. An indexer finds the current node's value for a gauge id. The power
 * tension settings list is built on first access and then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
  public class TableItemStitchLengthsWrapperViewModel : TableItemBaseWrapperViewModel<Data.PatternData.Tables.ITableItemRefStitchLength, ITableItemStitchLengthViewModel, Data.PatternData.Tables.ITableItemRefNodeStitchLength, ITableItemNodeStitchLengthViewModel>, IDragDropItem
  {
    /// <summary>
    /// Null until PowerTensionSettingsItems is first read; after that the same list is returned
    /// every time.
    /// </summary>
    private List<IPowerTensionSettingsModeItemViewModel> powerTensionSettingsItems;

    public TableItemStitchLengthsWrapperViewModel(TableStitchLengthControlViewModel parentViewModel, ITableItemStitchLengthViewModel itemViewModel)
      : base(itemViewModel, WrapperType.MainItem)
    {
      ParentViewModel = parentViewModel;
      CurrentNodeViewModel = itemViewModel.MainNodeViewModel;
    }

    /// <summary>
    /// Region-row wrapper: the row shows regionNode instead of the item's main node.
    /// </summary>
    public TableItemStitchLengthsWrapperViewModel(TableStitchLengthControlViewModel parentViewModel, ITableItemStitchLengthViewModel itemViewModel, ITableItemNodeStitchLengthViewModel regionNode)
      : base(itemViewModel, WrapperType.RegionItem)
    {
      ParentViewModel = parentViewModel;
      CurrentNodeViewModel = regionNode;
    }

    /// <summary>
    /// Leaves ParentViewModel unset until SetParent is called.
    /// </summary>
    public TableItemStitchLengthsWrapperViewModel()
    {
    }

    public bool CanDrag
    {
      get
      {
        // Only main rows of type Direct or Index take part in drag and drop. Region rows
        // and other types stay in place.
        return IsMainItem &&
               (ItemViewModel.ItemType == Data.PatternData.Tables.TableItemStitchLengthType.Direct ||
                ItemViewModel.ItemType == Data.PatternData.Tables.TableItemStitchLengthType.Index);
      }
    }

    public bool CanDrop
    {
      get
      {
        return IsMainItem && (ItemViewModel.ItemType == Data.PatternData.Tables.TableItemStitchLengthType.Direct ||
                              ItemViewModel.ItemType == Data.PatternData.Tables.TableItemStitchLengthType.Index);
      }
    }

    public override bool IsInGlobalStatus
    {
      get { return base.IsInGlobalStatus; }
      set
      {
        if (IsInGlobalStatus != value)
        {
          base.IsInGlobalStatus = value;
          ParentViewModel.SetItemToGlobalStatus(this);
        }
      }
    }

    public override bool IsInGlobalStatusFront
    {
      get { return base.IsInGlobalStatusFront; }
      set
      {
        if (IsInGlobalStatusFront != value)
        {
          base.IsInGlobalStatusFront = value;
          // Only Control held alone keeps the other flag; with no modifier, or Control plus Shift
          // or Alt, the rear flag is cleared. For example, with rear on and front set true without
          // Control, front becomes true, rear becomes false, and the parent is told once. Clearing
          // goes through the base setter, so this class's rear override does not notify a second
          // time.
          if (System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.Control)
          {
            base.IsInGlobalStatusRear = false;
          }
          ParentViewModel.SetItemToGlobalStatus(this);
        }
      }
    }

    public override bool IsInGlobalStatusRear
    {
      get { return base.IsInGlobalStatusRear; }
      set
      {
        if (IsInGlobalStatusRear != value)
        {
          base.IsInGlobalStatusRear = value;
          // Mirror of the front setter: without Control alone, front is cleared through the base
          // property, and the parent is notified once.
          if (System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.Control)
          {
            base.IsInGlobalStatusFront = false;
          }
          ParentViewModel.SetItemToGlobalStatus(this);
        }
      }
    }

    /// <summary>
    /// Returns null when the current node has no entry for gaugeId; if several entries share an id,
    /// the first one wins.
    /// </summary>
    public ITableItemNodeStitchLengthGaugeNpMmValueViewModel this[byte gaugeId] =>
      CurrentNodeViewModel.GaugeNpMmValueViewModelCollection.FirstOrDefault(itm => itm.GaugeId == gaugeId);

    public TableStitchLengthControlViewModel ParentViewModel { get; private set; }

    public IEnumerable<IPowerTensionSettingsModeItemViewModel> PowerTensionSettingsItems
    {
      get
      {
        if (powerTensionSettingsItems == null)
        {
          powerTensionSettingsItems = new List<IPowerTensionSettingsModeItemViewModel>();
          // The factory's settings mode items are copied into the private list, so later reads do
          // not call the factory again.
          var viewModel = ViewModel.Factory.GetPowerTensionSettingsModeViewModel();
          powerTensionSettingsItems.AddRange(viewModel.Items);
        }
        return powerTensionSettingsItems;
      }
    }

    /// <summary>
    /// Accepts every dragged item, whatever its type or row kind.
    /// </summary>
    public bool CanDropItem(IDragDropItem dragDropItem)
    {
      return true;
    }

    public void SetParent(TableStitchLengthControlViewModel tableStitchLengthControlViewModel)
    {
      ParentViewModel = tableStitchLengthControlViewModel;
      // Always resets the row to the main node, even for a wrapper that was built as a region row.
      CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
    }

    internal override void InitItemViewModel()
    {
      base.InitItemViewModel();
      // Only ItemColor changes are forwarded, as an ItemColor refresh.
      ItemViewModel.ItemChanged += OnItemChanged;
    }

    protected override IEnumerable<TableItemBaseWrapperViewModel<Data.PatternData.Tables.ITableItemRefStitchLength, ITableItemStitchLengthViewModel, Data.PatternData.Tables.ITableItemRefNodeStitchLength, ITableItemNodeStitchLengthViewModel>> GetInternalItems()
    {
      return ParentViewModel.InternalItems;
    }

    protected override int GetMaxSortIndex()
    {
      return ParentViewModel.GetMaxSortIndex();
    }

    protected override void OnAddRegionItems(IList<ITableItemNodeStitchLengthViewModel> newItems)
    {
      // ToList gives the parent its own copy of the added nodes rather than the caller's list.
      ParentViewModel.OnAddRegionItems(this, newItems.ToList());
    }

    protected override void OnRemoveRegionItems(IList<ITableItemNodeStitchLengthViewModel> oldItems)
    {
      // ToList gives the parent its own copy of the removed nodes.
      ParentViewModel.OnRemoveRegionItems(this, oldItems.ToList());
    }

    protected override void ReorderItems(int newSortIndex)
    {
      ParentViewModel.ReorderItems(this, newSortIndex);
    }

    void OnItemChanged(object sender, EventArgs<Data.PatternData.Tables.TableItemRefStitchLengthProperties> e)
    {
      var arg = e.Argument;
      if (arg == Data.PatternData.Tables.TableItemRefStitchLengthProperties.ItemColor)
      {
        OnPropertyChanged(() => ItemColor);
      }
    }
  }
}
