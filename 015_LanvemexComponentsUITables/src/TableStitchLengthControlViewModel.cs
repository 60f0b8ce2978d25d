/*
 * Drives a stitch length table grid. It wraps the table's items in row wrappers, shows them
 * through one ListCollectionView filtered to either Direct or Index items, and describes every
 * grid column as a property wrapper in ColumnsSource. The constructor builds the view, hooks the
 * machine and Np/mm usage events, passes the existing items to the base collection handler, and
 * then creates the columns before computing their visibility. Changing SelectedItemType saves the
 * position for the old type, swaps the filter, restores the position saved for the new type and
 * recomputes the visible columns. The copy, paste, add and remove overrides keep Direct and Index
 * items apart by item type and by clipboard format name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources.Converter;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
  /// <summary>
  /// Each table item can appear as a main row and as further rows for other nodes (region rows),
  /// all held as TableItemStitchLengthsWrapperViewModel in InternalItems. The view then shows only
  /// the rows whose item type matches SelectedItemType.
  /// </summary>
  [HelpTopic(HelpTopicId.TableControl_StitchLength)]
  public class TableStitchLengthControlViewModel : TableBaseControlViewModel<ITableRefStitchLength, ITableItemRefStitchLength, ITableItemStitchLengthViewModel, ITableItemRefNodeStitchLength, ITableItemNodeStitchLengthViewModel, TableItemStitchLengthsWrapperViewModel>
  {
    #region EnumTypes

    /// <summary>
    /// These values are stored as ColumnIdentification on the column wrappers.
    /// UpdateColumnVisibililty casts them back to find specific columns. The per-gauge Np and mm
    /// columns have no value here and are found by their wrapper type instead.
    /// </summary>
    private enum StitchLengthColumns
    {
      SortIndex,
      IsShownSubItems,
      IsInGlobalStatusFront,
      IsInGlobalStatusRear,
      NpIndex,
      Key,
      DesignRegion,
      ColorPicker,
      PowerTensionSettings,
      CorrectionRightCarriage,
      Description,
      IsFavorite,
      IsOverwritable,
      IsSintral
    }

    #endregion

    #region Fields

    /// <summary>
    /// This is the grid bound to this view model. It is used to scroll to the restored row and to
    /// reformat gauge columns after a machine change, and both steps are skipped while it is null.
    /// </summary>
    private TableDataGridBase dataGridControl;
    /// <summary>
    /// These hold the last current position in the view for the Direct list and the Index list, so
    /// each list gets its own selection back after a switch. Both start at 0.
    /// </summary>
    private int selectedIndexDirectValues;
    private int selectedIndexIndexValues;

    #endregion

    #region Constructors

    public TableStitchLengthControlViewModel(ITableStitchLengthViewModel tableBaseViewModel)
      : base(tableBaseViewModel)
    {
      // The view sits over InternalItems, so every filter, sort and current-position operation in
      // this class works on the same wrappers the base class maintains.
      ListCollectionView = new ListCollectionView(InternalItems);
      // This matches the field default of selectedItemType (Index), so the first display shows
      // only Index rows without going through the SelectedItemType setter.
      ListCollectionView.Filter = ItemsFilterIndex;

      // Default sorting is innitiated in this step
      ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
      // This is the second sort key. Rows with equal SortIndex, such as a main row and its region
      // rows, are ordered by their design region's Index. For example, SortIndex 2 with regions 0
      // and 3 lists region 0 first.
      ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));
      // With live sorting on, editing SortIndex or a region Index moves the row at once, without
      // calling Refresh.
      if (ListCollectionView.CanChangeLiveSorting)
      {
        ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
        ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
        ListCollectionView.IsLiveSorting = true;
      }

      // Live filtering on IsVisible lets a wrapper disappear or reappear as soon as its IsVisible
      // changes, for example when sub-items are collapsed. The type filter is still applied
      // through the Filter delegate.
      if (ListCollectionView.CanChangeLiveFiltering)
      {
        ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
        ListCollectionView.IsLiveFiltering = true;
      }

      // PatternDataViewModel is assigned only here and only for the pattern-data presenter. In
      // every other presenter it stays null, so DesignRegionItems is empty, IsTemplateEditor is
      // false and the gauge and NPR visibility logic is skipped.
      if (TableBaseViewModel.ParentViewModel.TableDataPresenterType == TableDataPresenterType.PatternData)
      {
        PatternDataViewModel = (IPatternDataViewModel)TableBaseViewModel.ParentViewModel;
        PatternDataViewModel.MachineViewModel.MachineChanged += OnMachineChanged;
      }

      // Np/mm usage changes only affect column visibility, so the handler simply reruns
      // UpdateColumnVisibililty.
      tableBaseViewModel.NpMmUsageChanged += OnNpMmUsageChanged;

      // This replays all current table items as a single Add notification through the same handler
      // used for later additions. Rows then exist before any column or visibility work runs.
      OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, TableBaseViewModel.Items));

      // CreateColumns must run before UpdateColumnVisibililty, because the visibility pass uses
      // First on ColumnsSource. First throws if the NpIndex, DesignRegion, IsShownSubItems or
      // CorrectionRightCarriage column is missing.
      CreateColumns();
      UpdateColumnVisibililty();
    }

    #endregion

    #region Properties

    public TableDataGridBase DataGridControl
    {
      get
      {
        return dataGridControl;
      }

      set
      {
        // Assigning the grid that is already set does nothing. A new grid gets PreviewDeleteItems
        // attached so that deletions go through the base class check.
        if (!ReferenceEquals(DataGridControl, value))
        {
          dataGridControl = value;
          dataGridControl.PreviewDeleteItems = PreviewDeleteItems;
        }
      }
    }

    public IEnumerable<IDesignRegionViewModel> DesignRegionItems
    {
      get
      {
        if (PatternDataViewModel != null)
        {
          // OrderBy is deferred, so every read enumerates the current region collection again,
          // sorted ascending by Index.
          return PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index);
        }

        // Without pattern data an empty list is returned rather than null, so bindings to the
        // region picker simply show nothing.
        return new List<IDesignRegionViewModel>();
      }
    }

    public bool IsTemplateEditor
    {
      get
      {
        // The flag is read from the pattern's custom metadata under the key "IsTemplateEditor" on
        // every access. Nothing here caches it.
        CustomMetaData cmd = PatternDataViewModel?.PatternData.MetaData.GetCustomMetaData(nameof(IsTemplateEditor));

        if (cmd != null)
        {
          return (bool)cmd.Value;
        }

        // There is no pattern data or no such metadata entry, so the table is treated as a normal
        // editor.
        return false;
      }
    }

    public ListCollectionView ListCollectionView { get; }

    [CanBeNull]
    public IPatternDataViewModel PatternDataViewModel { get; }

    /// <summary>
    /// Index is the starting list. This must agree with the ItemsFilterIndex filter set in the
    /// constructor.
    /// </summary>
    private TableItemStitchLengthType selectedItemType = TableItemStitchLengthType.Index;

    public TableItemStitchLengthType SelectedItemType
    {
      get
      {
        return selectedItemType;
      }

      set
      {
        if (SelectedItemType != value)
        {
          // The position is saved while selectedItemType still holds the old type, so it goes into
          // that type's slot. For example, with Index current at position 3, switching to Direct
          // stores 3 in selectedIndexIndexValues.
          SaveLastSelectedIndex();
          selectedItemType = value;

          // Replacing Filter makes the view re-filter, so after this switch it contains only rows
          // of the new type.
          switch (SelectedItemType)
          {
            case TableItemStitchLengthType.Direct:
              ListCollectionView.Filter = ItemsFilterDirect;
              break;

            case TableItemStitchLengthType.Index:
              ListCollectionView.Filter = ItemsFilterIndex;
              break;
          }

          // The restore runs after the filter swap so the saved position refers to the new type's
          // rows. The column update then hides or shows the columns that only Index rows use.
          RestoreSelectedIndex();
          UpdateColumnVisibililty();
          OnAutoPropertyChanged();
        }
      }
    }

    #endregion

    #region Methods

    public override void Cleanup()
    {
      ((ITableStitchLengthViewModel)TableBaseViewModel).NpMmUsageChanged -= OnNpMmUsageChanged;
      base.Cleanup();
    }

    internal sealed override void CreateColumns()
    {
      // The sort position is a whole number from 1 up to the row's own MaxSortIndex, stepped by 1
      // and never null. It is shown only on main rows, so region rows inherit their place from the
      // main item.
      ColumnsSource.Add(new NumberColumnPropertyWrapper(StitchLengthColumns.SortIndex)
      {
        Binding = Property.NameOf(() => DummyItem.SortIndex),
        DecimalPlaces = 0,
        CanBeNull = false,
        MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxSortIndex),
        MinValue = 1,
        StepSize = 1,
        CellProperties =
        {
          HorizontalAlignment = HorizontalAlignment.Right,
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
        },
        ColumnProperties =
        {
          IsAvailableInHeaderContextMenu = false,
          HeaderIconResource = "Dummy16",
          TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip"
        }
      });

      // The expand toggle is enabled only when the row has sub-items it can show. It cannot be
      // resized or sorted and is missing from the header menu.
      ColumnsSource.Add(new ShowSubItemsColumnPropertyWrapper(StitchLengthColumns.IsShownSubItems)
      {
        Binding = Property.NameOf(() => DummyItem.IsShownSubItems),
        CellProperties =
        {
          IsEnabledBindingPath = Property.NameOf(() => DummyItem.HasShowAbleSubItems)
        },
        ColumnProperties =
        {
          IsAvailableInHeaderContextMenu = false,
          CanUserResize = false,
          CanUserSort = false,
          TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip"
        }
      });

      // The front and rear global status check boxes appear and are editable only on main rows.
      ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(StitchLengthColumns.IsInGlobalStatusFront)
      {
        Binding = Property.NameOf(() => DummyItem.IsInGlobalStatusFront),
        IconResource = "GsAttributeFront16",
        CellProperties =
        {
          IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
        },
        ColumnProperties =
        {
          IsAvailableInHeaderContextMenu = false,
          CanUserResize = false,
          CanUserSort = false,
          HeaderIconResource = "GsAttributeFront16",
          TranslationToolTipKey = "GlobalStateFrontTooltipTables"
        }
      });

      ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(StitchLengthColumns.IsInGlobalStatusRear)
      {
        Binding = Property.NameOf(() => DummyItem.IsInGlobalStatusRear),
        IconResource = "GsAttributeRear16",
        CellProperties =
        {
          IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
        },
        ColumnProperties =
        {
          IsAvailableInHeaderContextMenu = false,
          CanUserResize = false,
          CanUserSort = false,
          HeaderIconResource = "GsAttributeRear16",
          TranslationToolTipKey = "GlobalStateRearTooltipTables"
        }
      });

      // The Key column reads IsKeyColumnShown once, here at creation. Later visibility passes do
      // not touch it, and the cell is never editable.
      ColumnsSource.Add(new TextColumnPropertyWrapper(StitchLengthColumns.Key)
      {
        Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
        CellProperties =
        {
          CanUserEdit = false,
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
        },
        ColumnProperties =
        {
          IsAvailableInHeaderContextMenu = false,
          IsVisible = IsKeyColumnShown,
          LocalizedName = "KEY",
          TranslationToolTipKey = "Key"
        }
      });

      // The index accepts whole numbers 1 to 100. Whether it may be empty is bound to
      // IsNotUsedInSintralFunction, and the cell is enabled only while IsUsedInSintralFunction is
      // true. UpdateColumnVisibililty hides this column for Direct rows.
      ColumnsSource.Add(new NumberColumnPropertyWrapper(StitchLengthColumns.NpIndex)
      {
        Binding = Property.NameOf(() => DummyItem.ItemViewModel.NpIndex),
        DecimalPlaces = 0,
        CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsNotUsedInSintralFunction)),
        MaxValue = 100,
        MinValue = 1,
        StepSize = 1,
        CellProperties =
        {
          HorizontalAlignment = HorizontalAlignment.Right,
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
          IsEnabledBinding = new Binding() { Path = new PropertyPath(Property.NameOf(() => DummyItem.ItemViewModel.IsUsedInSintralFunction)) }
        },
        ColumnProperties =
        {
          IsAvailableInHeaderContextMenu = false,
          TranslationKey = "NPIndexHeaderTables",
          TranslationToolTipKey = "NPIndexTooltipTables"
        }
      });

      // The region picker is a custom template shown and enabled only on region rows, with a fixed
      // width of 22.
      ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(StitchLengthColumns.DesignRegion)
      {
        CustomDataTemplate = "DesignRegionDataTemplate",
        CellProperties =
        {
          IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
          ToolTipDataTemplate = "DesignRegionToolTipTemplate"
        },
        ColumnProperties =
        {
          IsAvailableInHeaderContextMenu = false,
          HeaderIconResource = "RegionManagerRibbonCommand16",
          TranslationToolTipKey = "TableBaseControlViewModel_RegionColumn_ToolTip",
          Width = new DataGridLength(22)
        }
      });

      // The colour picker opens from a popup button and exists only on main rows, with a fixed
      // width of 34 and no resizing.
      ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(StitchLengthColumns.ColorPicker)
      {
        CustomDataTemplateRef = PopupButtonResource.ColorPickerParameterDataTemplate,
        PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
        CellProperties =
        {
          IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
        },
        ColumnProperties =
        {
          IsAvailableInHeaderContextMenu = false,
          CanUserResize = false,
          TranslationToolTipKey = "ColorTooltipTables",
          Width = new DataGridLength(34)
        }
      });

      // The null local only supplies a typed target for the property-name lambda below, so
      // SelectedValuePath becomes the name of its Value property.
      IPowerTensionSettingsModeItemViewModel dummyItemPowerTensionSettings = null;

      // Each row supplies its own PowerTensionSettingsItems list. The combo box writes the chosen
      // item's Value into the current node's PowerTensionSettings.
      ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(StitchLengthColumns.PowerTensionSettings)
      {
        Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.PowerTensionSettings),
        ItemsSourceBindingPath = Property.NameOf(() => DummyItem.PowerTensionSettingsItems),
        SelectedValuePath = Property.NameOf(() => dummyItemPowerTensionSettings.Value),
        ComboBoxItemTemplateSelectorRef = Lanvemex.Components.UI.Tables.Resources.ComboBoxSelectorResource.PowerTensionSettingsComboBoxDataTemplateSelector,
        ColumnProperties =
        {
          TranslationKey = "PTSHeaderTables",
          TranslationToolTipKey = "PTSTooltipTables"
        }
      });

      // This is a three-section .NET number format (positive;negative;zero). For example, 1.234
      // shows as "1.23", any negative value shows as "-", and zero shows as "0.00". S-type
      // machines use one decimal instead.
      string stringFormat = "0.00;-;0.00";
      if (PatternDataViewModel != null && PatternDataViewModel.MachineViewModel.IsMachineSType())
      {
        stringFormat = "0.0;-;0.0";
      }

      // Each gauge element gets an Np column and an mm column, identified by wrapper type and
      // GaugeElement rather than by a StitchLengthColumns value.
      foreach (GaugeElement gaugeElement in GaugeDefinition.GaugeElements)
      {
        ITableItemNodeStitchLengthGaugeNpMmValueViewModel dummyGaugeItem = null;

        // Paths index the row by gauge id. For gauge Id 5 this gives
        // "[5].NpValueWithRegionConfiguration" for the shown value and "[5].NpValue" as the
        // default, offered only while editing.
        string npPrope = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.NpValueWithRegionConfiguration);
        string npDefaultPrope = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.NpValue);
        string mmProp = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.MmValueWithRegionConfiguration);
        string mmDefaultProp = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.MmValue);
        // The Np column is read-only when the row is a region item and the region's
        // IsStitchLengthInMM is true, as IsEnabledBinding sets the cell's read-only flag. Both
        // bindings are combined with AND.
        GaugeNumberColumnPropertyWrapper npWrapper = new GaugeNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
        {
          GaugeElement = gaugeElement,
          IsNpValue = true,
          Binding = npPrope,
          DefaultValueBindingPath = npDefaultPrope,
          StringFormat = stringFormat,
          MaxValueBindingPath = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.ValidationMaxNpValue),
          MinValueBindingPath = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.ValidationMinNpValue),
          OnlyUseDefaultValueInEditMode = true,
          CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
          DecimalPlacesBindingPath = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.ValidationDecimalPlaces),
          StepSizeBindingPath = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.ValidationStepSize),
          CellProperties =
          {
            HorizontalAlignment = HorizontalAlignment.Right,
            IsEnabledBinding = new MultiBinding() { Bindings = {
                 new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                 new Binding(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.ConfigurationViewModel.IsStitchLengthInMM)),
              },
                        Converter = new AndConverter()
            }
          },
          ColumnProperties =
          {
            LocalizedName = $"E {gaugeElement.Gauge}",
            TranslationToolTipKey = "NpGaugeTooltipTables"
          }
        };

        // The mm column is read-only when the row is a region item and the region's
        // IsStitchLengthInMM is false, because that binding is inverted before the AND.
        GaugeNumberColumnPropertyWrapper mmWrapper = new GaugeNumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
        {
          GaugeElement = gaugeElement,
          IsNpValue = false,
          Binding = mmProp,
          DefaultValueBindingPath = mmDefaultProp,
          StringFormat = stringFormat,
          MaxValueBindingPath = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.ValidationMaxMmValue),
          MinValueBindingPath = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.ValidationMinMmValue),
          CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
          DecimalPlacesBindingPath = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.ValidationDecimalPlaces),
          StepSizeBindingPath = $"[{gaugeElement.Id}]." + Property.NameOf(() => dummyGaugeItem.ValidationStepSize),
          CellProperties =
          {
            HorizontalAlignment = HorizontalAlignment.Right,
            IsEnabledBinding = new MultiBinding() { Bindings = {
              new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
              new Binding(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.ConfigurationViewModel.IsStitchLengthInMM)) { Converter = new BooleanInvertConverter()},
              },
              Converter = new AndConverter()
            }
          },
          ColumnProperties =
          {
            LocalizedName = $"E {gaugeElement.Gauge} mm",
            TranslationToolTipKey = "NpGaugeTooltipTables"
          }
        };

        // The Np column is added before its mm partner, so each gauge's two columns sit next to
        // each other.
        ColumnsSource.Add(npWrapper);
        ColumnsSource.Add(mmWrapper);
      }

      // The correction ranges from -2.0 to 2.0 in steps of 0.05 with two decimals. It may be empty
      // only on region rows, and its default path is the same property.
      ColumnsSource.Add(new NumberColumnPropertyWrapper(StitchLengthColumns.CorrectionRightCarriage)
      {
        Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.CorrectionRightCarriage),
        DefaultValueBindingPath = Property.NameOf(() => DummyItem.CurrentNodeViewModel.CorrectionRightCarriage),
        MaxValue = 2.0,
        MinValue = -2.0,
        StringFormat = "0.00",
        OnlyUseDefaultValueInEditMode = true,
        CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
        DecimalPlaces = 2,
        StepSize = 0.05,
        CellProperties =
        {
          HorizontalAlignment = HorizontalAlignment.Right
        },
        ColumnProperties =
        {
          LocalizedName = "NPR",
          TranslationToolTipKey = "NprTooltipTables"
        }
      });

      ColumnsSource.Add(new TextColumnPropertyWrapper(StitchLengthColumns.Description)
      {
        Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Description),
        ColumnProperties =
        {
          TranslationKey = "DescriptionHeaderTables",
          TranslationToolTipKey = "DescriptionTooltipTables"
        }
      });

      // The three flag columns (favourite, overwritable, and the IsSintral column bound to
      // IsInSetup) are editable, sortable, and shown only on main rows.
      ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(StitchLengthColumns.IsFavorite)
      {
        Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
        CellProperties =
        {
          CanUserEdit = true,
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
        },
        ColumnProperties =
        {
          CanUserResize = false,
          CanUserSort = true,
          TranslationKey = "FColHeaderTables",
          TranslationToolTipKey = "FColTooltipTables"
        }
      });

      ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(StitchLengthColumns.IsOverwritable)
      {
        Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsOverwritable),
        CellProperties =
        {
          CanUserEdit = true,
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
        },
        ColumnProperties =
        {
          CanUserResize = false,
          CanUserSort = true,
          TranslationKey = "OColHeaderTables",
          TranslationToolTipKey = "OColTooltipTables"
        }
      });

      ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(StitchLengthColumns.IsSintral)
      {
        Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsInSetup),
        CellProperties =
        {
          CanUserEdit = true,
          IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
        },
        ColumnProperties =
        {
          CanUserResize = false,
          CanUserSort = true,
          TranslationKey = "SColHeaderTables",
          TranslationToolTipKey = "SColTooltipTables"
        }
      });
    }

    /// <summary>
    /// This copies a clipboard item onto an existing main row: colour, description, gauge Np/mm
    /// values and the three flags.
    /// </summary>
    protected override void CopyItemToMainItem(ITableItemRefStitchLength clipboardItem, TableItemStitchLengthsWrapperViewModel wrapperItem)
    {
      // NpIndex is copied only when both source and target are Index items, so a Direct item
      // pasted onto an Index row keeps the row's own index.
      if (clipboardItem.ItemType == wrapperItem.ItemViewModel.ItemType && wrapperItem.ItemViewModel.ItemType == TableItemStitchLengthType.Index)
      {
        wrapperItem.ItemViewModel.NpIndex = clipboardItem.NpIndex;
      }

      wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;
      wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;

      // Gauge values are matched by GaugeId. A clipboard gauge that the target node lacks is
      // skipped, and target gauges absent from the clipboard keep their values.
      foreach (IStitchLengthGaugeNpMmValue gaugeNpMmValue in clipboardItem.MainNode.GaugeNpMmValues)
      {
        ITableItemNodeStitchLengthGaugeNpMmValueViewModel stitchLengthGaugeNpMmValue =
          wrapperItem.CurrentNodeViewModel.GaugeNpMmValueViewModelCollection.FirstOrDefault(itm => itm.GaugeId == gaugeNpMmValue.GaugeId);
        if (stitchLengthGaugeNpMmValue != null)
        {
          stitchLengthGaugeNpMmValue.StitchLengthGaugeNpMmValue.NpValue = gaugeNpMmValue.NpValue;
          stitchLengthGaugeNpMmValue.StitchLengthGaugeNpMmValue.MmValue = gaugeNpMmValue.MmValue;
        }
      }

      wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
      wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
      wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
    }

    /// <summary>
    /// This pastes onto a region row, copying only the description and gauge values from the
    /// clipboard node that has the same region key. The clipboard item must contain that node,
    /// otherwise First throws.
    /// </summary>
    protected override void CopyItemToRegionItem(ITableItemRefStitchLength clipboardItem, TableItemStitchLengthsWrapperViewModel wrapperItem, ushort regionKey)
    {
      ITableItemRefNodeStitchLength node = clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);
      wrapperItem.CurrentNodeViewModel.Description = node.Description;
      foreach (IStitchLengthGaugeNpMmValue gaugeNpMmValue in node.GaugeNpMmValues)
      {
        ITableItemNodeStitchLengthGaugeNpMmValueViewModel stitchLengthGaugeNpMmValue =
          wrapperItem.CurrentNodeViewModel.GaugeNpMmValueViewModelCollection.FirstOrDefault(itm => itm.GaugeId == gaugeNpMmValue.GaugeId);
        if (stitchLengthGaugeNpMmValue != null)
        {
          stitchLengthGaugeNpMmValue.StitchLengthGaugeNpMmValue.NpValue = gaugeNpMmValue.NpValue;
          stitchLengthGaugeNpMmValue.StitchLengthGaugeNpMmValue.MmValue = gaugeNpMmValue.MmValue;
        }
      }
    }

    /// <summary>
    /// Direct and Index items, and main and region rows, each get their own format name. A copy
    /// taken from one list or row kind is therefore stored under a different name than from the
    /// other.
    /// </summary>
    protected override string GetCopyPasteFormat(WrapperType wrapperType)
    {
      switch (SelectedItemType)
      {
        case TableItemStitchLengthType.Direct:
          switch (wrapperType)
          {
            case WrapperType.MainItem:
              return "TableStitchLengthDirect";
            case WrapperType.RegionItem:
              return "TableStitchLengthDirectRegionNode";
          }

          break;
        case TableItemStitchLengthType.Index:
          switch (wrapperType)
          {
            case WrapperType.MainItem:
              return "TableStitchLengthIndex";
            case WrapperType.RegionItem:
              return "TableStitchLengthIndexRegionNode";
          }

          break;
      }

      // This is reached only for item types or wrapper types not listed above.
      return null;
    }

    protected override IList<TableItemStitchLengthsWrapperViewModel> GetVisibleItems()
    {
      // This uses the same condition as the active filter but reads InternalItems directly, so the
      // result follows collection order rather than the view's sort.
      return InternalItems.Where(itm => itm.IsVisible && itm.ItemViewModel.ItemType == SelectedItemType).ToList();
    }

    protected override void OnAddItemCommandExecute()
    {
      // The new item takes the currently shown type, so it appears in the visible list once added.
      ITableItemRefStitchLength newItem = TableBaseViewModel.CreateItem();
      newItem.ItemType = SelectedItemType;
      TableBaseViewModel.AddItem(newItem);
    }

    protected override TableItemStitchLengthsWrapperViewModel OnItemAdded(ITableItemStitchLengthViewModel newItem, ITableItemNodeStitchLengthViewModel currentNode)
    {
      // A node that is the item's main node gets a main-row wrapper. Any other node gets a wrapper
      // tied to that node, which is how region rows are created.
      if (newItem.MainNodeViewModel == currentNode)
      {
        return new TableItemStitchLengthsWrapperViewModel(this, newItem);
      }

      return new TableItemStitchLengthsWrapperViewModel(this, newItem, currentNode);
    }

    protected override bool OnRemoveItemCommandCanExecute(IList items)
    {
      // Because && binds before ||, the test is (unused main row of type Direct or Index) OR (any
      // region row). Region rows therefore count even when their item is used. The result is true
      // if at least one selected item qualifies, and false for an empty list.
      return items
       .OfType<TableItemStitchLengthsWrapperViewModel>()
       .Any(itm => !itm.ItemViewModel.IsUsed &&
         itm.IsMainItem &&
         (itm.ItemViewModel.ItemType == TableItemStitchLengthType.Direct || itm.ItemViewModel.ItemType == TableItemStitchLengthType.Index) || itm.IsRegionItem);
    }

    protected override void SetParentToItem(TableItemStitchLengthsWrapperViewModel newWrapper)
    {
      newWrapper.SetParent(this);
    }

    /// <summary>
    /// Both filters reject objects that are not row wrappers, and rows whose IsVisible is false.
    /// </summary>
    private bool ItemsFilterDirect(object o)
    {
      TableItemStitchLengthsWrapperViewModel vm = o as TableItemStitchLengthsWrapperViewModel;
      return vm != null && vm.IsVisible && vm.ItemViewModel.ItemType == TableItemStitchLengthType.Direct;
    }

    private bool ItemsFilterIndex(object o)
    {
      TableItemStitchLengthsWrapperViewModel vm = o as TableItemStitchLengthsWrapperViewModel;
      return vm != null && vm.IsVisible && vm.ItemViewModel.ItemType == TableItemStitchLengthType.Index;
    }

    private void OnMachineChanged(object sender, EventArgs<MachineChangedMessage> e)
    {
      // A different machine can change the current gauge id, the tandem flag and the S-type
      // decimal format, so visibility is recomputed first.
      UpdateColumnVisibililty();

      if (PatternDataViewModel != null)
      {
        string stringFormat = "0.00;-;0.00";
        if (PatternDataViewModel.MachineViewModel.IsMachineSType())
        {
          stringFormat = "0.0;-;0.0";
        }

        // Formats were fixed when the columns were created, so each generated grid column for a
        // gauge wrapper is found and its StringFormat is replaced. Nothing happens while no grid
        // is attached.
        foreach (GaugeNumberColumnPropertyWrapper gaugeWrapper in ColumnsSource.OfType<GaugeNumberColumnPropertyWrapper>())
        {
          if (DataGridControl?.Columns.FirstOrDefault(itm => DataGridHelper.GetColumnPropertyWrapper(itm) == gaugeWrapper) is DataGridNumberControlColumn column)
          {
            column.StringFormat = stringFormat;
          }
        }
      }
    }

    private void OnNpMmUsageChanged(object sender, EventArgs e)
    {
      UpdateColumnVisibililty();
    }

    private void RestoreSelectedIndex()
    {
      // Refresh makes the view's positions reflect the new filter before a stored position is
      // applied.
      if (ListCollectionView != null)
      {
        ListCollectionView.Refresh();
        var idx = 0;
        switch (SelectedItemType)
        {
          case TableItemStitchLengthType.Direct:
            idx = selectedIndexDirectValues;
            break;
          case TableItemStitchLengthType.Index:
            idx = selectedIndexIndexValues;
            break;
          default:
            break;
        }
        // The stored position comes from IndexOf on the current item, so it is -1 if nothing was
        // current, which leaves the view before the first row. For example, switching back to
        // Index with 3 stored makes the fourth row current again.
        ListCollectionView.MoveCurrentToPosition(idx);
        // Scrolling happens only when there is a grid and the move landed on an actual row.
        if (DataGridControl != null && ListCollectionView.CurrentItem != null )
        {
          DataGridControl.ScrollIntoView(ListCollectionView.CurrentItem);
        }
      }
    }

    private void SaveLastSelectedIndex()
    {
      if (ListCollectionView != null)
      {
        switch (SelectedItemType)
        {
          case TableItemStitchLengthType.Direct:
            // The position is stored in the slot of the type being left.
            selectedIndexDirectValues = ListCollectionView.IndexOf(ListCollectionView.CurrentItem);
            break;
          case TableItemStitchLengthType.Index:
            selectedIndexIndexValues = ListCollectionView.IndexOf(ListCollectionView.CurrentItem);
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Visibility for gauge columns and NPR depends on the editor mode and machine data. Visibility
    /// for NpIndex, region and expand columns depends only on the selected item type.
    /// </summary>
    private void UpdateColumnVisibililty()
    {
      NewColumnPropertyWrapper colNpIndex = ColumnsSource.First(itm => (StitchLengthColumns)itm.ColumnIdentification == StitchLengthColumns.NpIndex);
      NewColumnPropertyWrapper colTemplateRegion = ColumnsSource.First(itm => (StitchLengthColumns)itm.ColumnIdentification == StitchLengthColumns.DesignRegion);
      NewColumnPropertyWrapper colShowSubItems = ColumnsSource.First(itm => (StitchLengthColumns)itm.ColumnIdentification == StitchLengthColumns.IsShownSubItems);
      NewColumnPropertyWrapper colCorrectionRightCarriage = ColumnsSource.First(itm => (StitchLengthColumns)itm.ColumnIdentification == StitchLengthColumns.CorrectionRightCarriage);

      // IsTemplateEditor can only be true with pattern data. In this mode every gauge's Np column
      // is shown, every mm column is hidden, and NPR is shown regardless of machine.
      if (IsTemplateEditor)
      {
        foreach (GaugeNumberColumnPropertyWrapper gaugeValue in ColumnsSource.OfType<GaugeNumberColumnPropertyWrapper>())
        {
          gaugeValue.ColumnProperties.IsVisible = gaugeValue.IsNpValue;
        }

        colCorrectionRightCarriage.ColumnProperties.IsVisible = true;
      }
      else if (PatternDataViewModel != null)
      {
        // Only display the current gauge value columns for the pattern is on
        // Only display mm values when stitch lengths are used in mm in any region
        byte gid = PatternDataViewModel.MachineViewModel.MachineData.Attrib.Gauges.GaugeId;
        ITableStitchLengthViewModel stitchLengthViewModel = (ITableStitchLengthViewModel)TableBaseViewModel;

        foreach (GaugeNumberColumnPropertyWrapper gaugeWrapper in ColumnsSource.OfType<GaugeNumberColumnPropertyWrapper>())
        {
          // Outside the template editor only the current machine's gauge is shown. For example,
          // with gauge id 7, AnyRegionUseStitchLengthMm false and AnyRegionUseStitchLengthNp true,
          // only the "[7]" Np column is visible.
          bool visible = gaugeWrapper.GaugeElement.Id == gid;

          if (visible)
          {
            if (!stitchLengthViewModel.AnyRegionUseStitchLengthMm && !gaugeWrapper.IsNpValue)
            {
              visible = false;
            }

            if (!stitchLengthViewModel.AnyRegionUseStitchLengthNp && gaugeWrapper.IsNpValue)
            {
              visible = false;
            }
          }

          gaugeWrapper.ColumnProperties.IsVisible = visible;
        }

        // NPR is shown only when the machine's tandem attribute is enabled. Without pattern data,
        // the gauge and NPR columns keep their current visibility.
        bool isTandemVisible = PatternDataViewModel.MachineViewModel.MachineData.Attrib.Tandem.IsEnabled;
        colCorrectionRightCarriage.ColumnProperties.IsVisible = isTandemVisible;
      }

      // Direct items have no NpIndex, region or sub-item columns, so these columns show only for
      // Index.
      switch (SelectedItemType)
      {
        case TableItemStitchLengthType.Direct:
          colNpIndex.ColumnProperties.IsVisible = false;
          colTemplateRegion.ColumnProperties.IsVisible = false;
          colShowSubItems.ColumnProperties.IsVisible = false;
          break;
        case TableItemStitchLengthType.Index:
          colNpIndex.ColumnProperties.IsVisible = true;
          colTemplateRegion.ColumnProperties.IsVisible = true;
          colShowSubItems.ColumnProperties.IsVisible = true;
          break;
        default:
          break;
      }
    }
    #endregion
  }
}
