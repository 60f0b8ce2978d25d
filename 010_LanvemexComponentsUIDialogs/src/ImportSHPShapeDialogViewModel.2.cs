/*
 * Backs a dialog that chooses how an imported SHP shape gets its stitch density. The constructor
 * copies the stitch density table into a sorted list for the view and seeds the key, needles and
 * rows. Each property raises a change notification only when its value actually changes. OnOk acts
 * on Action: only NewStitchDensity writes to the table, adding an item built from the entered
 * name, needles and rows, and every other action closes without changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.Theme;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;


namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Choices read by OnOk; only NewStitchDensity has an effect there, and it is also the initial
  /// value of Action.
  /// </summary>
  public enum ImportSHPShapeAction
  {
    None = 0,
    CurrentStitchDensity = 1,
    MuchMoreDense = 2,
    MuchLooser = 3,
    AutomaticRepetition = 4,
    NewStitchDensity = 5
  }
  
  public class ImportSHPShapeDialogViewModel : DialogViewModelBase
  {
    public ImportSHPShapeDialogViewModel(IShapeDataViewModel shapeDataViewModel, double defaultStitchDensityHeight, double defaultStitchDensityWidth)
    {
      ShapeDataViewModel = shapeDataViewModel;
      // The table is reached through the shape data's grading data, so shapeDataViewModel must not
      // be null.
      TableStitchDensity = ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.DataTable;

      GenerateStitchDensityItems();

      // Key 1 is preselected. The width default seeds Needles and the height default seeds Rows,
      // the reverse of the parameter order.
      stitchDensityKey = new Key16(1);
      needles = defaultStitchDensityWidth;
      rows = defaultStitchDensityHeight;
    }

    /// <summary>
    /// Takes the table directly; ShapeDataViewModel stays null on this path.
    /// </summary>
    public ImportSHPShapeDialogViewModel(ITableRefStitchDensity tableStitchDensity, double defaultStitchDensityHeight, double defaultStitchDensityWidth)
    {
      TableStitchDensity = tableStitchDensity;

      GenerateStitchDensityItems();

      stitchDensityKey = new Key16(1);
      needles = defaultStitchDensityWidth;
      rows = defaultStitchDensityHeight;
    }

    public ITableRefStitchDensity TableStitchDensity { get; } 

    /// <summary>
    /// Shows if stitch densities are defined for hand knitting.
    /// </summary>
    public bool IsHandKnittingMode
    {
      get { return false;}
    }

    /// <summary>
    /// Builds a snapshot: table items are sorted ascending by their key's Key value and copied into
    /// a new list. Items added to the table later, as OnOk does, do not appear in
    /// StitchDensityItems. Example: keys 3, 1, 2 are listed as 1, 2, 3.
    /// </summary>
    private void GenerateStitchDensityItems()
    {
      var items = new List<DefaultTableItemStitchDensityViewModel>();

      foreach (var itm in TableStitchDensity.OrderBy(itm => itm.Key.Key))
      {
        // Color and ItemColor both take the table item's ItemColor. The description is translated
        // from its GID, and MainIndex repeats the key's number.
        var item = new DefaultTableItemStitchDensityViewModel 
                                               {
                                                 // from ITableItemRefBase
                                                 Key = itm.Key,
                                                 Color = itm.ItemColor,

                                                 // from ITableItemRefStitchDensity
                                                 ItemColor = itm.ItemColor,
                                                 Needles = itm.Needles,
                                                 Rows = itm.Rows,
                                                 Description = TranslationManager.GetTextByGID(itm.Description),
                                                 MainIndex = itm.Key.Key,
                                                 NeedlesAfterKnitForChecking = itm.NeedlesAfterKnitForChecking,
                                                 RowsAfterKnitForChecking = itm.RowsAfterKnitForChecking
                                               };
        items.Add(item);
      }

      StitchDensityItems = new ListCollectionView(items);
    }

    public IShapeDataViewModel ShapeDataViewModel { get; }

    private string newStitchDensityName;
    public string NewStitchDensityName
    {
      get { return newStitchDensityName; }
      set
      {
        if (NewStitchDensityName != value)
        {
          newStitchDensityName = value;
          OnAutoPropertyChanged("NewStitchDensityName");
        }
      }
    }

    /// <summary>
    /// Resolved from the dependency injection factory on every read and not cached.
    /// </summary>
    public IValueRangesDistributor ValueRanges => DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

    private Key16 stitchDensityKey;
    public Key16 StitchDensityKey
    {
      get { return stitchDensityKey; }
      set
      {
        if (!StitchDensityKey.Equals(value))
        {
          stitchDensityKey = value;
          OnAutoPropertyChanged("StitchDensityKey");
        }
      }
    }

    private double needles;
    public double Needles
    {
      get { return needles; }
      set
      {
        // double.Equals treats NaN as equal to NaN, so setting NaN twice raises only one
        // notification.
        if (!Needles.Equals(value))
        {
          needles = value;
          OnAutoPropertyChanged("Needles");
        }
      }
    }

    private double rows;
    public double Rows
    {
      get { return rows; }
      set
      {
        if (!Rows.Equals(value))
        {
          rows = value;
          OnAutoPropertyChanged("Rows");
        }
      }
    }

    private ImportSHPShapeAction action = ImportSHPShapeAction.NewStitchDensity;
    public ImportSHPShapeAction Action
    {
      get { return action; }
      set
      {
        if (Action != value)
        {
          action = value;
          OnAutoPropertyChanged("Action");

        }
      }
    }

    public ListCollectionView StitchDensityItems { get; private set; }

    protected override bool OnOk()
    {
      switch (Action)
      {
        case ImportSHPShapeAction.None:
          break;
        case ImportSHPShapeAction.NewStitchDensity:
          // The new item gets the table's next free main key plus the entered name, needles and
          // rows before it is added.
          var newItem = TableStitchDensity.CreateItem();
          newItem.Key = TableStitchDensity.GetNextFreeMainKey();
          newItem.Description = NewStitchDensityName;
          newItem.Needles = Needles;
          newItem.Rows = Rows;
          TableStitchDensity.Add(newItem);
          // Stores the new key so StitchDensityKey returns it after OK. The field is written
          // directly, so no StitchDensityKey change notification is raised.
          stitchDensityKey = newItem.Key;
          break;
        case ImportSHPShapeAction.CurrentStitchDensity:
          break;
        case ImportSHPShapeAction.MuchMoreDense:
          break;
        case ImportSHPShapeAction.MuchLooser:
          break;
        case ImportSHPShapeAction.AutomaticRepetition:
          break;
        default:
          break;
      }

      // Returns true for every action, so OK always proceeds.
      return true;
    }
  }
}
