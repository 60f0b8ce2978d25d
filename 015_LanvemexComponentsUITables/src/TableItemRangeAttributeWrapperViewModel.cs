/*
 * Wraps a range-attribute table item view model for data binding. It turns the item's change
 * events into property-change notifications and relays edits from a knitting-element picker and a
 * color selector back into the item. InitItemViewModel subscribes to the item's events and creates
 * both helpers through the dependency injection factory, seeding them from the item's current fill
 * element and color key. Cleanup removes those subscriptions and cleans up the helpers before the
 * base cleanup, so it pairs with InitItemViewModel. Stitch length keys are read from and written
 * to the item's control data collection. Sibling and sort-index lookups go to the parent control
 * view model.
 */
namespace Lanvemex.Components.UI.Tables
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Lanvemex;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData.KnittingElement;
  using Lanvemex.Components.Data.PatternData.State;
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.UI;
  using Lanvemex.Components.UI.UserControls;
  using Lanvemex.Components.ViewModelFactory;

  public class TableItemRangeAttributeWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefRangeAttribute, ITableItemRangeAttributeViewModel>
  {

    public TableItemRangeAttributeWrapperViewModel(TableRangeAttributeControlViewModel parentViewModel, ITableItemRangeAttributeViewModel itemViewModel)
      : base(itemViewModel)
    {
      ParentViewModel = parentViewModel;
    }

    /// <summary>
    /// Copies the picker's selection into the item's fill element only when a key or id is present,
    /// so a cleared selection leaves the previous fill element in place.
    /// </summary>
    private void OnSelectedKnittingElementChanged(object sender, System.EventArgs e)
    {
      if (KnittingElementComboBoxHelper.KeyOrId.HasValue)
      {
        ItemViewModel.FillElement = KnittingElementComboBoxHelper.KeyOrId.Value;
      }
    }

    /// <summary>
    /// Leaves ParentViewModel unset, so SetParent must run before GetInternalItems or
    /// GetMaxSortIndex, because both dereference it.
    /// </summary>
    public TableItemRangeAttributeWrapperViewModel()
    {
    }

    /// <summary>
    /// Built in InitItemViewModel as a one-element list holding SelectedColorTypes.
    /// </summary>
    public IList<IAllColorTypesColorSelectionController> ColorTypes { get; set; }

    public string Description
    {
      get
      {
        // Sub-items display an empty description, but the setter still writes through to the item
        // whatever the item kind.
        if (IsGroupItem)
        {
          return string.Empty;
        }

        return ItemViewModel.Description;
      }
      set
      {
        ItemViewModel.Description = value;
      }
    }

    public bool IsEnabledInputFirstAndLastSpecifiedRow
    {
      get
      {
        // A null SpecificRows list counts the same as an empty one. Example: a sub-item with
        // TargetRowKind SubGroup and no specific rows gives true, and the same item with one
        // specific row gives false.
        if ((ItemViewModel.SpecificRows != null) && ItemViewModel.SpecificRows.Any())
        {
          return false;
        }

        return IsGroupItem && (ItemViewModel.TargetRowKind == TargetRowKind.SubGroup);
      }
    }

    /// <summary>
    /// IsGroupHeader and IsGroupItem are always opposites, since both read IsSubItem.
    /// </summary>
    public bool IsGroupHeader => !ItemViewModel.IsSubItem;

    public bool IsGroupItem => ItemViewModel.IsSubItem;

    public override DataColor ItemColor
    {
      get
      {
        return ItemViewModel.ItemColor;
      }
      set
      {
        // The item is written only when the color actually differs from the current one.
        if (ItemColor != value)
        {
          ItemViewModel.ItemColor = value;
        }
      }
    }

    public INewKnittingElementComboBoxHelper KnittingElementComboBoxHelper { get; set; }

    public TableRangeAttributeControlViewModel ParentViewModel { get; private set; }

    public IAllColorTypesColorSelectionController SelectedColorTypes { get; set; }

    public override void Cleanup()
    {
      ItemViewModel.ItemChanged -= OnItemChanged;
      ItemViewModel.ControlDataCollectionChanged -= OnControlDataCollectionChanged;

      if (SelectedColorTypes != null)
      {
        SelectedColorTypes.SelectedColorChanged -= SelectedColorChanged;
        SelectedColorTypes.Cleanup();
      }

      if (KnittingElementComboBoxHelper != null)
      {
        KnittingElementComboBoxHelper.SelectedKnittingElementChanged -= OnSelectedKnittingElementChanged;
        KnittingElementComboBoxHelper.Cleanup();
      }

      base.Cleanup();
    }

    public void SetParent(TableRangeAttributeControlViewModel tableRangeAttributeControlViewModel)
    {
      ParentViewModel = tableRangeAttributeControlViewModel;
    }

    protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefRangeAttribute, ITableItemRangeAttributeViewModel>> GetInternalItems()
    {
      return ParentViewModel.InternalItems;
    }

    protected override int GetMaxSortIndex()
    {
      return ParentViewModel.GetMaxSortIndex();
    }

    /// <summary>
    /// The handlers are attached after KeyOrId and SelectedKey are seeded, so a change event raised
    /// during seeding would not reach this wrapper's handlers.
    /// </summary>
    internal override void InitItemViewModel()
    {
      ItemViewModel.ItemChanged += OnItemChanged;
      ItemViewModel.ControlDataCollectionChanged += OnControlDataCollectionChanged;

      this.KnittingElementComboBoxHelper = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
      this.KnittingElementComboBoxHelper.Configuration.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.Cttp, KnittingElementTypes.Sintral };
      this.KnittingElementComboBoxHelper.Configuration.ShowChangeDirectoryEntry = true;
      this.KnittingElementComboBoxHelper.FolderId = Lanvemex.Components.Data.IO.KnittingElements.IoConstants.FillingElementFolderId;
      this.KnittingElementComboBoxHelper.Configuration.ChangeDirectoryVisibleRootId = Lanvemex.Components.Data.IO.KnittingElements.IoConstants.FillingElementFolderId;
      this.KnittingElementComboBoxHelper.KeyOrId = ItemViewModel.FillElement;
      this.KnittingElementComboBoxHelper.SelectedKnittingElementChanged += this.OnSelectedKnittingElementChanged;

      SelectedColorTypes = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
      SelectedColorTypes.ShowEmptyColor = true;
      SelectedColorTypes.ShowYarnColor = true;
      SelectedColorTypes.ShowPlatingColor = true;
      // Init runs after the show flags are set and before SelectedKey is assigned.
      SelectedColorTypes.Init();
      SelectedColorTypes.SelectedKey = ItemViewModel.ColorKey;
      SelectedColorTypes.SelectedColorChanged += SelectedColorChanged;

      ColorTypes = new List<IAllColorTypesColorSelectionController> { SelectedColorTypes };
    }

    public override ushort SortIndex { get; set; }

    public Key16 StitchLengthFrontKey
    {
      get
      {
        // Takes the first StitchLengthFront entry. Key16.Empty is returned when there is no such
        // entry or when it does not implement IControlDataStitchLengthFront.
        IControlDataStitchLengthFront stitchLengthFrontControlData = ItemViewModel.ControlDataValues.FirstOrDefault(a => a.Kind == ControlDataKind.StitchLengthFront) as IControlDataStitchLengthFront;
        if (stitchLengthFrontControlData != null)
        {
          return stitchLengthFrontControlData.Key;
        }

        return Key16.Empty;
      }
      set
      {
        // Assigning Key16.Empty when no front entry exists changes nothing, because the getter
        // already returns Empty. Otherwise a writable copy of the state's default front entry gets
        // the new key.
        if (!StitchLengthFrontKey.Equals(value))
        {
          var stitchLengthControlData = DependencyInjectionFactory.GetInstance<IDefaultControlDataOfState>().Get<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront).GetWriteable();
          stitchLengthControlData.Key = value;
          ItemViewModel.RemoveControlDataValue(stitchLengthControlData);
          ItemViewModel.SetControlDataValue(stitchLengthControlData);
        }
      }
    }

    public Key16 StitchLengthRearKey
    {
      get
      {
        IControlDataStitchLengthRear stitchLengthRearControlData = ItemViewModel.ControlDataValues.FirstOrDefault(a => a.Kind == ControlDataKind.StitchLengthRear) as IControlDataStitchLengthRear;
        if (stitchLengthRearControlData != null)
        {
          return stitchLengthRearControlData.Key;
        }

        return Key16.Empty;
      }
      set
      {
        // Mirrors StitchLengthFrontKey for the rear stitch length kind.
        if (!StitchLengthRearKey.Equals(value))
        {
          IControlDataStitchLengthRearRw stitchLengthControlData = DependencyInjectionFactory.GetInstance<IDefaultControlDataOfState>().Get<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear).GetWriteable();
          stitchLengthControlData.Key = value;
          ItemViewModel.RemoveControlDataValue(stitchLengthControlData);
          ItemViewModel.SetControlDataValue(stitchLengthControlData);
        }
      }
    }

    public ITargetRowKindViewModel TargetRowKindViewModel
    {
      get
      {
        // Asks the factory again on every get.
        return Lanvemex.Components.ViewModelFactory.ViewModel.Factory.GetTargetRowKindViewModel();
      }
    }

    /// <summary>
    /// Both keys are re-raised on any collection change, because the handler does not check which
    /// kind changed.
    /// </summary>
    private void OnControlDataCollectionChanged(object sender, EventArgs<ControlDataChangeType, IControlDataBaseRw> e)
    {
      this.OnPropertyChanged(() => StitchLengthFrontKey);
      this.OnPropertyChanged(() => StitchLengthRearKey);
    }

    /// <summary>
    /// Only description, target row kind, specific rows and color key changes are forwarded, and
    /// other properties are ignored.
    /// </summary>
    private void OnItemChanged(object sender, EventArgs<TableItemRefRangeAttributeProperties> e)
    {
      switch (e.Argument)
      {
        case TableItemRefRangeAttributeProperties.Description:
          OnPropertyChanged(() => Description);
          break;
        case TableItemRefRangeAttributeProperties.TargetRowKind:
        case TableItemRefRangeAttributeProperties.SpecificRows:
          OnPropertyChanged(() => IsEnabledInputFirstAndLastSpecifiedRow);
          break;
        case TableItemRefRangeAttributeProperties.ColorKey:
          // Pushes the item's color into the selector, while SelectedColorChanged copies the
          // selector's key back into the item, which keeps both sides in sync.
          this.SelectedColorTypes.SelectedKey = ItemViewModel.ColorKey;
          break;
      }
    }

    public IEnumerable<ISintralInstructionPositionItemViewModel> SintralInstructionPositionItems
    {
      // to hide Instruction position Option "HasNoKnives" from the list
      get { return Lanvemex.Components.ViewModelFactory.ViewModel.Factory.GetSintralInstructionPositionViewModel().Items.Where(itm => itm.Value != SintralInstructionPosition.HasNoKnives); }
    }

    private void SelectedColorChanged(object sender, System.EventArgs e)
    {
      ItemViewModel.ColorKey = SelectedColorTypes.SelectedKey;
    }

  }
}
