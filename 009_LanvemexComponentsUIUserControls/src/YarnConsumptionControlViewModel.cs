/*
 * Builds a yarn consumption table for a grid: one fixed description column, then a weight and
 * percent column pair for each shape size, and rows for each distinct yarn number plus one more
 * row built without a yarn. The constructor gets the shape data and the yarn table from the global
 * top-level data presenter, creates the columns and runs a first calculation. Changes to the size
 * collection add or remove column pairs. Renames and resets re-sort the grid's size columns by
 * size Index, which only takes effect once UiTable is assigned. A calculation runs the business
 * update on a background task, then rebuilds Items from the results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.UserControls
{
  [HelpTopic(HelpTopicId.Control_YarnConsumption)]
  public class YarnConsumptionControlViewModel : ViewModelBase
  {
    /// <summary>
    /// Set before the background work and cleared after Items are rebuilt, so a second command
    /// during a run returns at once instead of clearing Items mid-rebuild.
    /// </summary>
    private bool calculationIsRunning;
    private DataGrid uiTable;

    public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; set; }

    public ObservableCollection<YarnConsumptionItemViewModel> Items { get; set; }

    public IShapeDataViewModel ShapeDataViewModel { get; set; }

    public IShaping ShapingBusiness { get; set; }

    public ActionCommand StartYarnConsumptionCalculationCommand { get; }

    public DataGrid UiTable
    {
      get
      {
        return uiTable;
      }
      set
      {
        // Null and the same grid are ignored, so column ordering is applied once for each new
        // grid; columns created before a grid existed get their positions here.
        if (!Equals(uiTable, value) && value != null)
        {
          uiTable = value;
          ReorderSizeColumns();
        }
      }
    }

    public ITableYarnViewModel TableYarnViewModel { get; set; }

    public YarnConsumptionControlViewModel()
    {
      StartYarnConsumptionCalculationCommand = new ActionCommand(OnStartYarnConsumptionCalculationCommandExecute);
      IShapeData shapeData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IShapeData;
      ShapeDataViewModel = Components.ViewModelFactory.ViewModel.Factory.GetShapeDataViewModel(shapeData);
      ShapeDataViewModel.Items.AddCollectionChanged(OnSizesCollectionChanged);

      ITableDataPresenter tableDataPresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as ITableDataPresenter;

      // When the top-level presenter is not a table presenter, TableYarnViewModel stays null and
      // every yarn row is created with a null yarn.
      if (tableDataPresenter != null)
      {
        TableYarnViewModel = Components.ViewModelFactory.ViewModel.Factory.GetTablePresenterViewModel(tableDataPresenter).TableYarnViewModel;
      }

      // Order matters: columns need ShapeDataViewModel, and Items must exist before the
      // calculation, which cleans up and clears it.
      CreateColumns();
      Items                = new ObservableCollection<YarnConsumptionItemViewModel>();
      OnStartYarnConsumptionCalculationCommandExecute();
    }

    public override void Cleanup()
    {
      // Detaches both the collection handler and the per-size ItemChanged handlers that
      // InitializeSizeColumn attached.
      ShapeDataViewModel.Items.RemoveCollectionChanged(OnSizesCollectionChanged);
      ShapeDataViewModel.Items.ForEach(size => size.ItemChanged -= OnSizeItemChanged);
      Items?.ForEach(itm => itm.Cleanup());

      Items = null;
      ColumnsSource = null;

      uiTable = null;

      base.Cleanup();
    }

    public void WeightChange()
    {
      // Lets each row recompute its weight without rerunning the whole calculation.
      Items.ForEach(itm => itm.UpdateWeight());
    }

    private void CreateColumns()
    {
      ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();
      // This column gets no BindingObject, and ReorderSizeColumns counts such columns to find
      // where the size columns start.
      ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(DataGridCellTemplate.CustomTemplate)
      {
        CustomDataTemplate = "YarnConsumptionDescriptionDataTemplate",
        CellProperties = { CanUserEdit = false },
        ColumnProperties = { TranslationKey = "Designation_HeaderTables", TranslationToolTipKey = "Designation_TooltipTables" }
      });
      foreach (IShapeSizeItemViewModel size in ShapeDataViewModel.Items)
      {
        InitializeSizeColumn(size);
      }
    }

    private static DataGridColumn GetColumn(IEnumerable<DataGridColumn> observableCollection, string bindingName)
    {
      if (observableCollection == null)
      {
        return null;
      }
      // Matches on the wrapper's binding path and returns null if nothing matches.
      return observableCollection.FirstOrDefault(col => col.GetColumnPropertyWrapper().Binding == bindingName);
    }

    private void OnSizeItemChanged(object sender, EventArgs<ShapeSizeProperties> e)
    {
      ShapeSizeProperties arg = e.Argument;
      // A rename can change the size order, so only Name changes cause a reorder.
      if (arg == ShapeSizeProperties.Name)
      {
        ReorderSizeColumns();
      }
    }

    private void InitializeSizeColumn(IShapeSizeItemViewModel size)
    {
      // Both locals stay null; they only give the NameOf lambdas a typed expression to read
      // property names from.
      YarnConsumptionItemViewModel item    = null;
      YarnConsumptionValueItemViewModel    subItem = null;
       
      size.ItemChanged += OnSizeItemChanged;
      // The binding path indexes the row by size Id, so for a size with Id 7 the weight cell binds
      // to "[7].Weight" and its default to "[7].DefaultWeight". The weight is nullable, between 0
      // and 9999999 with a 0.01 step. Its enabled state follows the row's IsSummeryItem. The
      // header follows the size Name, so renames update it.
      ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
      {
        Binding               = "[" + size.Id + "]." + Components.Infrastructure.Property.NameOf(() => subItem.Weight),
        DecimalPlaces         = 2,
        DefaultValueBindingPath = "[" + size.Id + "]." + Components.Infrastructure.Property.NameOf(() => subItem.DefaultWeight),
        CanBeNull             = true,
        MaxValue              = 9999999,
        MinValue              = 0d,
        StepSize              = 0.01,
        CellProperties =
                                {
                                  HorizontalAlignment   = HorizontalAlignment.Right,
                                  IsEnabledBindingPath  = Components.Infrastructure.Property.NameOf(() => item.IsSummeryItem),  
                                },
        ColumnProperties =
                                {
                                  LocalizedName         = "g",
                                  NameHeaderBindingPath = Components.Infrastructure.Property.NameOf(() => size.Name)
                                },
        BindingObject = size
      });

      // The percent column is read-only and shares the same size-Name header binding.
      ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
      {
        Binding             = "[" + size.Id + "]." + Components.Infrastructure.Property.NameOf(() => subItem.Percent),
        CellProperties =
                              {
                                CanUserEdit         = false,
                                HorizontalAlignment = HorizontalAlignment.Right,
                              },
        ColumnProperties =
                              {
                                LocalizedName       = "%",
                                NameHeaderBindingPath = Components.Infrastructure.Property.NameOf(() => size.Name)
                              },
        BindingObject = size
      });

      // Places the new pair next to the other sizes according to Index.
      ReorderSizeColumns();
    }

    private void OnSizesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.Action == NotifyCollectionChangedAction.Add)
      {
        foreach (IShapeSizeItemViewModel size in e.NewItems.OfType<IShapeSizeItemViewModel>())
        {
          InitializeSizeColumn(size);
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        foreach (var oldSize in e.OldItems.OfType<IShapeSizeItemViewModel>())
        {
          // The description column has a null BindingObject, so the cast succeeds and it never
          // matches a size.
          List<NewColumnPropertyWrapper> list = ColumnsSource.Where(itm => (IShapeSizeItemViewModel)itm.BindingObject == oldSize).ToList();
          for (int i = 0; i < list.Count; i++)
          {
            if (UiTable != null)
            {
              // Grid columns for the size are removed on the first pass; later passes find none
              // and only remove the remaining wrapper.
              foreach (var col in UiTable.Columns.Where(itm => itm.GetColumnPropertyWrapper().BindingObject == oldSize).ToList())
              {
                col.Visibility = Visibility.Visible;
                UiTable?.Columns.Remove(col);
              }
            }
            ColumnsSource.Remove(list[i]);
          }
          // Detaching here stops a removed size from triggering reorders.
          oldSize.ItemChanged -= OnSizeItemChanged;
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Reset)
      {
        // A reset adds and removes no columns; it only re-sorts the existing ones.
        ReorderSizeColumns();
      }
    }

    private async void OnStartYarnConsumptionCalculationCommandExecute()
    {
      if (calculationIsRunning)
      {
        return;
      }
      calculationIsRunning = true;
      Items.ForEach(itm => itm.Cleanup());
      Items.Clear();
      // The shaping service is fetched anew on each run.
      ShapingBusiness = DependencyInjectionFactory.GetInstance<IShaping>();

      // The business update runs off the UI thread; the rest of the method continues after the
      // await in the caller's context.
      await System.Threading.Tasks.Task.Factory.StartNew(() =>
      {
        ShapingBusiness.ShapeSizeBusiness.UpdateYarnConsumptionForAllSizes(ShapeDataViewModel);
      });

      // Gathers yarn numbers from all sizes and removes duplicates, so sizes using {1,2} and {2,3}
      // give rows for 1, 2 and 3.
      List<Key16> yarnNumbersList = new List<Key16>();
      foreach (IShapeSizeItemViewModel size in ShapeDataViewModel.Items)
      {
        yarnNumbersList.AddRange(size.ShapeSize.YarnConsumption.YarnNumbers);
      }

      yarnNumbersList = yarnNumbersList.Distinct().ToList();

      foreach (Key16 yarnKey in yarnNumbersList)
      {
        // A yarn is found by the inner key value and is null when there is no yarn table or no
        // match.
        ITableItemYarnViewModel yarn = TableYarnViewModel?.Items.FirstOrDefault(itm => itm.Key.Key == yarnKey.Key);
        Items.Add(new YarnConsumptionItemViewModel(this, yarn, ShapeDataViewModel));
      }
      // This row is added last and is the only one built without a yarn.
      Items.Add(new YarnConsumptionItemViewModel(this, ShapeDataViewModel));
      // One notification refreshes every binding after the rebuild.
      this.OnAllPropertiesChanged();
      calculationIsRunning = false;
    }

    private void ReorderSizeColumns()
    {
      if (UiTable != null)
      {
        // This is the index of the last fixed column. With only the description column it is 0, so
        // the first size by Index gets weight at 1 and percent at 2, and the second gets 3 and 4.
        int displayIndex = ColumnsSource.Count(col => col.BindingObject == null) - 1;
        int count        = 0;
        foreach (IShapeSizeItemViewModel size in ShapeDataViewModel.Items.OrderBy(itm => itm.Index))
        {
          string weigth   = "[" + size.Id + "]." + nameof(YarnConsumptionValueItemViewModel.Weight);
          string percent  = "[" + size.Id + "]." + nameof(YarnConsumptionValueItemViewModel.Percent);

          DataGridColumn weigthCol   = GetColumn(UiTable.Columns, weigth);
          DataGridColumn percentCol  = GetColumn(UiTable.Columns, percent);

          // Sizes whose columns are not in the grid yet are skipped and do not advance count, so
          // the remaining pairs stay contiguous.
          if (weigthCol != null)
          {
            weigthCol.DisplayIndex    = displayIndex + 1 + count * 2;
            percentCol.DisplayIndex   = weigthCol.DisplayIndex+1;
            count++;
          }            
        }
      }
    }
  }
}
