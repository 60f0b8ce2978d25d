/*
 * Wraps one take-down auxiliary table item as a grid row, either as the item's main row or as a
 * row for one of its region nodes, and lets that row take part in drag and drop. Sort index,
 * region add and remove, reordering and global status are all handed to the owning control view
 * model, which holds the list of wrappers. The open-instruction choices and the turn-back
 * validation that the row's cells use are rebuilt each time they are read.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
  public class TableItemTakeDownAuxiliarysWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefTakeDownAuxiliary, ITableItemTakeDownAuxiliaryViewModel, ITableItemRefNodeTakeDownAuxiliary, ITableItemNodeTakeDownAuxiliaryViewModel>, IDragDropItem
  {
    #region Construction
    public TableItemTakeDownAuxiliarysWrapperViewModel(TableTakeDownAuxiliaryControlViewModel parentViewModel, ITableItemTakeDownAuxiliaryViewModel itemViewModel)
      : base(itemViewModel, WrapperType.MainItem)
    {
      this.ParentViewModel = parentViewModel;
      this.CurrentNodeViewModel = this.ItemViewModel.MainNodeViewModel;
    }

    public TableItemTakeDownAuxiliarysWrapperViewModel(TableTakeDownAuxiliaryControlViewModel parentViewModel, ITableItemTakeDownAuxiliaryViewModel itemViewModel, ITableItemNodeTakeDownAuxiliaryViewModel regionNode)
      : base(itemViewModel, WrapperType.RegionItem)
    {
      this.ParentViewModel = parentViewModel;
      this.CurrentNodeViewModel = regionNode;
    }

    /// <summary>
    /// Leaves ParentViewModel and CurrentNodeViewModel unset, so SetParent must run before anything
    /// that reaches the parent, such as the IsInGlobalStatus setter or the sort and region
    /// overrides.
    /// </summary>
    public TableItemTakeDownAuxiliarysWrapperViewModel()
    {
    }
    #endregion

    #region Interface
    /// <summary>
    /// Only main rows can be dragged or dropped on; region rows return false here and below.
    /// </summary>
    public bool CanDrag
    {
      get { return this.IsMainItem; }
    }

    public bool CanDrop
    {
      get { return this.IsMainItem; }
    }

    public override bool IsInGlobalStatus
    {
      get { return base.IsInGlobalStatus; }
      set
      {
        // The parent is told only on a real change, so setting the same value twice calls
        // SetItemToGlobalStatus once.
        if (this.IsInGlobalStatus != value)
        {
          base.IsInGlobalStatus = value;
          this.ParentViewModel.SetItemToGlobalStatus(this);
        }
      }
    }

    public TableTakeDownAuxiliaryControlViewModel ParentViewModel { get; private set; }

    /// <summary>
    /// 回脱补助工具打开方式
    /// </summary>
    public IEnumerable<ITakeDownAuxiliaryOpenInstructionItemViewModel> TakeDownAuxiliaryOpenInstructionItems
    {
      get
      {
        var takeDownAuxiliaryOpenInstruction = ViewModelFactory.ViewModel.Factory.GetTakeDownAuxiliaryOpenInstructionViewModel();

        List<ITakeDownAuxiliaryOpenInstructionItemViewModel> items = new List<ITakeDownAuxiliaryOpenInstructionItemViewModel>();
        // A new list is built on every read, headed by an empty entry with a null Value and
        // followed by the factory's items.
        items.Add(new DefaultTakeDownAuxiliaryOpenInstructionItemViewModel() { DisplayText = string.Empty, IndicatorText = string.Empty, Value = null});
        items.AddRange(takeDownAuxiliaryOpenInstruction.Items);

        return items;
      }
    }

    public IValidation TurnBackValidation
    {
      get
      {
        var validation = DependencyInjectionFactory.GetInstance<IValidation>();

        // The rule holds two ranges, (0, 0) and (9, 120); a value such as 5 lies between them and
        // so falls in neither. A fresh validation object is made on each read.
        var rule = validation.CreateRule<IMultiRangeRule>();
        rule.Ranges.Add(new Business.Range(0, 0));
        rule.Ranges.Add(new Business.Range(9, 120));
        validation.AddRule(rule);

        return validation;
      }
    }
    #endregion

    #region IDragDropItem 成员

    /// <summary>
    /// Accepts any item; the limit on which rows take part comes from CanDrag and CanDrop.
    /// </summary>
    public bool CanDropItem(IDragDropItem dragDropItem)
    {
      return true;
    }

    #endregion
    /// <summary>
    /// Meant for a wrapper made with the parameterless constructor; it always points the row at the
    /// item's main node, as the main-row constructor does.
    /// </summary>
    public void SetParent(TableTakeDownAuxiliaryControlViewModel tableTakeDownAuxiliaryControlViewModel)
    {
      this.ParentViewModel = tableTakeDownAuxiliaryControlViewModel;
      this.CurrentNodeViewModel = this.ItemViewModel.MainNodeViewModel; ;
    }

    internal override void InitItemViewModel()
    {
      base.InitItemViewModel();
      // After the base setup, item changes are forwarded as property-change notices for this row
      // through OnItemChanged.
      this.ItemViewModel.ItemChanged += new System.EventHandler<System.EventArgs<TableItemRefTakeDownAuxiliaryProperties>>(this.OnItemChanged);
    }

    protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefTakeDownAuxiliary, ITableItemTakeDownAuxiliaryViewModel, ITableItemRefNodeTakeDownAuxiliary, ITableItemNodeTakeDownAuxiliaryViewModel>> GetInternalItems()
    {
      return this.ParentViewModel.InternalItems;
    }

    protected override int GetMaxSortIndex()
    {
      return this.ParentViewModel.GetMaxSortIndex();
    }

    /// <summary>
    /// The list is copied with ToList before it goes to the parent.
    /// </summary>
    protected override void OnAddRegionItems(IList<ITableItemNodeTakeDownAuxiliaryViewModel> newItems)
    {
      this.ParentViewModel.OnAddRegionItems(this, newItems.ToList());
    }

    protected override void OnRemoveRegionItems(IList<ITableItemNodeTakeDownAuxiliaryViewModel> oldItems)
    {
      this.ParentViewModel.OnRemoveRegionItems(this, oldItems.ToList());
    }

    protected override void ReorderItems(int newSortIndex)
    {
      this.ParentViewModel.ReorderItems(this, newSortIndex);
    }

    private void OnItemChanged(object sender, System.EventArgs<TableItemRefTakeDownAuxiliaryProperties> e)
    {
      // Only ItemColor and SortIndex raise notices; any other property value is ignored.
      switch (e.Argument)
      {
        case TableItemRefTakeDownAuxiliaryProperties.ItemColor:
          this.OnPropertyChanged(() => this.ItemColor);
          break;
        case TableItemRefTakeDownAuxiliaryProperties.SortIndex:
          this.OnPropertyChanged(() => this.SortIndex);
          break;
      }
    }
  }
}
