/*
 * Backs the curve proposal dialog. Init wraps each proposal in a CurveProposalItemViewModel,
 * builds the three grid columns for the chosen mode and preselects the first item. The OK command
 * stays disabled while nothing is selected. OnOk does no extra work, so the choice is read from
 * SelectedCurveProposal afterwards. Width, Height and both thumbnail sizes are 94, the same size
 * the item view models scale their previews to.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
  public class CurveProposalsDialogViewModel : DialogViewModelBase
	{
    public const int Width = 94;
    public const int Height = 94;

    #region Init
    internal void Init(IList<KeyValuePair<IList<ILineObject>, IList<Position<int>>>> curveProposals, LineLocation lineLocation, bool isHandKnittingMode)
    {
      this.CurveProposals = curveProposals;
      // A fresh collection is created on each call, so calling Init again replaces the earlier
      // items instead of appending to them.
      this.CurveProposalItems = new ObservableCollection<CurveProposalItemViewModel>();
      // The same isHandKnittingMode goes to the columns and to every item, so the grid and each
      // item's SteppingInfo show the same set of values.
      this.CreateColumns(isHandKnittingMode);
      foreach (var item in this.CurveProposals)
      {
        this.CurveProposalItems.Add(new CurveProposalItemViewModel(item, lineLocation, isHandKnittingMode));
      }
      // An empty proposal list leaves the selection null, which keeps OK disabled through
      // OnOkCommandCanExecute.
      this.SelectedCurveProposal = this.CurveProposalItems.FirstOrDefault();
    }
    #endregion

    #region On Closing
    protected override bool OnOk()
    {
      // There is no validation here, because the only OK precondition, a selection, is checked by
      // OnOkCommandCanExecute.
      return true;
    }
    #endregion

    #region On Commands
    protected override bool OnOkCommandCanExecute(object obj)
    {
      return this.SelectedCurveProposal != null;
    }

    #endregion
    #region Helper
    private void CreateColumns(bool isHandKnittingMode)
    {
      this.ColumnSource = new ObservableCollection<NewColumnPropertyWrapper>();
      // dummyItem is only the target of the expressions passed to Property.NameOf, which supplies
      // each column's binding path.
      ILineObject dummyItem = null;
      // Both branches add three columns in the order height, width, repeat, which is the same
      // order SteppingInfo uses for each line.
      if (isHandKnittingMode)
      {
        // Hand-knitting columns bind the HandKnitting values. The height and width columns share
        // one header name key and differ in icon and tooltip.
        ColumnSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
        {
          Binding = Property.NameOf(() => dummyItem.HandKnittingY),
          CellProperties =
          {
              HorizontalAlignment = HorizontalAlignment.Right
          },
          ColumnProperties =
                        {
                            HeaderIconResource     = "HandKnitStepRiser16",
                            TranslationToolTipKey  = "HeightHandKnittingTooltipTables",
                            TranslationHeaderNameKey = "StepHandKnittingHeaderTables"
                        }
        });
        ColumnSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
        {
          Binding = Property.NameOf(() => dummyItem.HandKnittingX),
          CellProperties =
          {
              HorizontalAlignment = HorizontalAlignment.Right
          },
          ColumnProperties =
                        {
                            HeaderIconResource     = "HandKnitStepTread16",
                            TranslationToolTipKey  = "WidthHandKnittingTooltipTables",
                            TranslationHeaderNameKey = "StepHandKnittingHeaderTables"
                        }
        });
        ColumnSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
        {
          Binding = Property.NameOf(() => dummyItem.HandKnittingRepeat),
          CellProperties =
          {
              HorizontalAlignment = HorizontalAlignment.Right
          },
          ColumnProperties =
                        {
                            HeaderIconResource     = "HandKnittingFactorTour16",
                            TranslationKey         = "FactorStepHeaderTables",
                            TranslationToolTipKey  = "FactorStepHandKnittingHeaderTables"
                        }
        });
      }
      else
      {
        // Machine columns bind StepY and StepX with their sign, whereas SteppingInfo prints them
        // as absolute values.
        ColumnSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
        {
          Binding = Property.NameOf(() => dummyItem.StepY),
          CellProperties =
          {
              HorizontalAlignment = HorizontalAlignment.Right
          },
          ColumnProperties =
                        {
            TranslationKey         = "HeightStepHeaderTables",
            TranslationHeaderNameKey = "StepHeaderTables"
                        }
        });
        ColumnSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
        {
          Binding = Property.NameOf(() => dummyItem.StepX),
          CellProperties =
          {
              HorizontalAlignment = HorizontalAlignment.Right
          },
          ColumnProperties =
                        {
            TranslationKey         = "WidthStepHeaderTables",
            TranslationToolTipKey  = "WidthStepTooltipTables",
            TranslationHeaderNameKey = "StepHeaderTables"
                        }
        });
        ColumnSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
        {
          Binding = Property.NameOf(() => dummyItem.StepRepeat),
          CellProperties =
          {
              HorizontalAlignment = HorizontalAlignment.Right
          },
          ColumnProperties =
                        {
                            HeaderIconResource     = "RegularFactorRow16",
                            TranslationKey         = "FactorStepHeaderTables",
                            TranslationToolTipKey  = "FactorStepTooltipTables"
                        }
        });
      }
    }

    #endregion

    #region Public Properties
    /// <summary>
    /// CreateColumns replaces this collection as a whole on each Init.
    /// </summary>
    public ObservableCollection<NewColumnPropertyWrapper> ColumnSource { get; set; }

    public ObservableCollection<CurveProposalItemViewModel> CurveProposalItems { get; set; }

    /// <summary>
    /// The caller's list is kept as given, and the items in CurveProposalItems are built from it in
    /// the same order.
    /// </summary>
    public IList<KeyValuePair<IList<ILineObject>, IList<Position<int>>>> CurveProposals { get; set; }

    private CurveProposalItemViewModel selectedCurveProposal;
    public CurveProposalItemViewModel SelectedCurveProposal
    {
      get { return selectedCurveProposal; }
      set
      {
        // The check compares through the getter and raises the change event only when a different
        // item is set, so reassigning the current item raises nothing.
        if (SelectedCurveProposal != value)
        {
          selectedCurveProposal = value;
          this.OnAutoPropertyChanged("SelectedCurveProposal");
        }
      }
    }

    public int ThumbnailHeight
    {
      get { return 94; }
    }

    public int ThumbnailWidth
    {
      get { return 94; }
    }

    #endregion
  }
}
