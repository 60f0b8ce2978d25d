/*
 * Wraps one carriage speed table item as a grid row, either as the item's main row or as one of
 * its region rows. Row actions go to the owning TableCarriageSpeedControlViewModel: sort index
 * lookup, reordering, global status changes, and region additions or removals. That parent also
 * supplies the internal item list and the speed value ranges. A wrapper made with the
 * parameterless constructor has no parent until SetParent is called. After InitItemViewModel, item
 * changes reach the binding as ItemColor or SortIndex notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
  public class TableItemCarriageSpeedsWrapperViewModel
    : TableItemBaseWrapperViewModel<ITableItemRefCarriageSpeed, ITableItemCarriageSpeedViewModel,
      ITableItemRefNodeCarriageSpeed, ITableItemNodeCarriageSpeedViewModel>, IDragDropItem
  {
    /// <summary>
    /// Main-row wrapper: the row shows the item's main node.
    /// </summary>
    public TableItemCarriageSpeedsWrapperViewModel(TableCarriageSpeedControlViewModel parentViewModel, ITableItemCarriageSpeedViewModel itemViewModel)
      : base(itemViewModel, WrapperType.MainItem)
    {
      ParentViewModel = parentViewModel;
      CurrentNodeViewModel = itemViewModel.MainNodeViewModel;
    }

    /// <summary>
    /// Region-row wrapper: the row shows the given region node of the same item instead of its main
    /// node.
    /// </summary>
    public TableItemCarriageSpeedsWrapperViewModel(TableCarriageSpeedControlViewModel parentViewModel, ITableItemCarriageSpeedViewModel itemViewModel,
      ITableItemNodeCarriageSpeedViewModel regionNode)
      : base(itemViewModel, WrapperType.RegionItem)
    {
      ParentViewModel = parentViewModel;
      CurrentNodeViewModel = regionNode;
    }

    /// <summary>
    /// Leaves ParentViewModel and CurrentNodeViewModel unset; SetParent fills both before the row
    /// is used.
    /// </summary>
    public TableItemCarriageSpeedsWrapperViewModel()
    {
    }

    public bool CanDrag
    {
      get
      {
        // Only main rows of type Direct or Index take part in drag and drop.
        return IsMainItem && (ItemViewModel.ItemType == TableItemCarriageSpeedType.Direct ||
                              ItemViewModel.ItemType ==
                              TableItemCarriageSpeedType.Index);
      }
    }

    public bool CanDrop
    {
      get
      {
        // Same rule as CanDrag, so only a row that could itself be dragged accepts a drop.
        return IsMainItem && (ItemViewModel.ItemType ==
                              TableItemCarriageSpeedType.Direct ||
                              ItemViewModel.ItemType ==
                              TableItemCarriageSpeedType.Index);
      }
    }

    protected override int GetMaxSortIndex()
    {
      return ParentViewModel.GetMaxSortIndex();
    }

    protected override void ReorderItems(int newSortIndex)
    {
      ParentViewModel.ReorderItems(this, newSortIndex);
    }

    public override bool IsInGlobalStatus
    {
      get { return base.IsInGlobalStatus; }
      set
      {
        // The equality check keeps the parent from being told about a set that changes nothing.
        if (IsInGlobalStatus != value)
        {
          base.IsInGlobalStatus = value;
          ParentViewModel.SetItemToGlobalStatus(this);
        }
      }
    }

    /// <summary>
    /// Upper speed limit for this row, chosen by item type. MSEC0 and MSEC1 have
    /// their own limits, and every other type uses the general limit.
    /// </summary>
    public double MaxSpeed
    {
      get
      {
        switch (ItemViewModel.ItemType)
        {
          case TableItemCarriageSpeedType.MSEC0:
            return ParentViewModel.ValueRanges.Table_CarriageSpeed_Speed0_MaxValue;

          case TableItemCarriageSpeedType.MSEC1:
            return ParentViewModel.ValueRanges.Table_CarriageSpeed_Speed1_MaxValue;

          default:
            return ParentViewModel.ValueRanges.Table_CarriageSpeed_Speed_MaxValue;
        }
      }
    }

    /// <summary>
    /// Lower speed limit, chosen the same way as MaxSpeed: an MSEC0 row reads the Speed0 minimum,
    /// an MSEC1 row the Speed1 minimum, and any other type the general minimum.
    /// </summary>
    public double MinSpeed
    {
      get
      {
        switch (ItemViewModel.ItemType)
        {
          case TableItemCarriageSpeedType.MSEC0:
            return ParentViewModel.ValueRanges.Table_CarriageSpeed_Speed0_MinValue;

          case TableItemCarriageSpeedType.MSEC1:
            return ParentViewModel.ValueRanges.Table_CarriageSpeed_Speed1_MinValue;

          default:
            return ParentViewModel.ValueRanges.Table_CarriageSpeed_Speed_MinValue;
        }
      }
    }

    /// <summary>
    /// Set by the constructors that take a parent or by SetParent, and used by every delegating
    /// member, so it must be set before those are called.
    /// </summary>
    public TableCarriageSpeedControlViewModel ParentViewModel { get; private set; }

    /// <summary>
    /// Accepts every dragged item, whatever its type or row kind.
    /// </summary>
    public bool CanDropItem(IDragDropItem dragDropItem)
    {
      return true;
    }

    public void SetParent(TableCarriageSpeedControlViewModel tableCarriageSpeedControlViewModel)
    {
      ParentViewModel = tableCarriageSpeedControlViewModel;
      // Always resets the row to the main node, so a wrapper that showed a region node shows the
      // main node after this call.
      CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
    }

    internal override void InitItemViewModel()
    {
      base.InitItemViewModel();
      ItemViewModel.ItemChanged += OnItemChanged;
    }

    protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefCarriageSpeed,
      ITableItemCarriageSpeedViewModel, ITableItemRefNodeCarriageSpeed, ITableItemNodeCarriageSpeedViewModel>>
      GetInternalItems()
    {
      return ParentViewModel.InternalItems;
    }

    protected override void OnAddRegionItems(IList<ITableItemNodeCarriageSpeedViewModel> newItems)
    {
      // ToList hands the parent its own copy of the changed nodes rather than the caller's list.
      ParentViewModel.OnAddRegionItems(this, newItems.ToList());
    }

    protected override void OnRemoveRegionItems(IList<ITableItemNodeCarriageSpeedViewModel> oldItems)
    {
      ParentViewModel.OnRemoveRegionItems(this, oldItems.ToList());
    }

    void OnItemChanged(object sender, EventArgs<TableItemRefCarriageSpeedProperties> e)
    {
      var arg = e.Argument;
      // Only ItemColor and SortIndex changes raise a property change on this row; other properties
      // are ignored.
      switch (arg)
      {
        case TableItemRefCarriageSpeedProperties.ItemColor:
          OnPropertyChanged(() => ItemColor);
          break;

        case TableItemRefCarriageSpeedProperties.SortIndex:
          OnPropertyChanged(() => SortIndex);
          break;
      }
    }
  }
}
