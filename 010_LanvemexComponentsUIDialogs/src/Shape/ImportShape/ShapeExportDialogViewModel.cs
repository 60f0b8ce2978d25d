/*
 * Drives a dialog that exports chosen single shapes of a shape's sizes to a DXF file. The
 * constructor wraps each shape size in a ShapeSizeItemViewModel, which in turn wraps that size's
 * single shapes. It also builds a separate template item from the first size, whose check boxes
 * pick which single shapes to export. Size check states are derived from their children each time
 * they are read. When OK runs, checked sizes are crossed with checked template single shapes by
 * metadata Id, a save dialog asks for the target file, and the export service writes the collected
 * view models.
 */
namespace Lanvemex.Components.UI.Dialogs.Shape.ImportShape
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Data;
  using System.Windows.Data;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.Infrastructure.Properties;
  using Lanvemex.Components.UI.BasicControls;
  using static Lanvemex.Components.ViewModelFactory.ViewModel;
  using Lanvemex.Translation;
  using Microsoft.WindowsAPICodePack.Dialogs;
  using System.IO;
  using System.Linq;

  public class ShapeExportDialogViewModel : DialogViewModelBase
  {
    #region Fields

    /// <summary>
    /// Caches the last derived value; the getter recomputes it from all single shapes of every
    /// size.
    /// </summary>
    private Nullable<bool> areAllSingleShapesChecked;

    private ShapeSizeItemViewModel selectedShapeSize;

    private readonly Lanvemex.Components.Data.PatternData.Shape.IShapeData targetShapeData;

    private Nullable<bool> isChecked;
    #endregion Fields

    #region Constructors

    public ShapeExportDialogViewModel(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
      : base()
    {
      this.ShapeSizeCollection = new ObservableCollection<ShapeSizeItemViewModel>();
      this.ShapeSizeCollectionView = new ListCollectionView(this.ShapeSizeCollection);
      {
        // The null local only serves the lambda that names the Index property path, so sizes are
        // sorted ascending by index.
        ShapeSizeItemViewModel dummyItem = null;
        this.ShapeSizeCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.ShapeSize.Index), ListSortDirection.Ascending));
      }

      this.ShapingBusiness = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Business.IShaping>();

      this.targetShapeData = shapeData;
      
      foreach (var shapeSize in this.targetShapeData.ShapeSizes)
      {
        this.ShapeSizeCollection.Add(new ShapeSizeItemViewModel(this, shapeSize));
      }

      var firstSize = this.ShapeSizeCollection.FirstOrDefault();
      if (firstSize != null)
      {
        // Goes through the grading setter, which clears the flag on every other size and makes
        // this item the SelectedShapeSize.
        firstSize.IsCheckedForGrading = true;
      }

      var firstShapeSize = this.targetShapeData.ShapeSizes.FirstOrDefault();
      if (firstShapeSize != null)
      {
        // This is a separate item, not one held in ShapeSizeCollection; it stays null when the
        // shape has no sizes, which keeps OK disabled.
        this.SingleShapeSelectionShapeSize = new ShapeSizeItemViewModel(this, firstShapeSize); // Only used for single shape selection mode
      }
    }
    #endregion Constructors


    #region Properties
    public ShapeSizeItemViewModel SingleShapeSelectionShapeSize { get; }

    public Nullable<bool> IsChecked
    {
      get
      {
        // Recomputed on every read, so the result follows the size states, which are themselves
        // derived from their single shapes.
        var flattenedList = this.ShapeSizeCollection.OfType<ICheckable>().ToList();
        this.isChecked =  ImportShapeDialogHelper.CheckIfAllAreSelected(flattenedList);
        return this.isChecked;
      }

      set
      {
        this.isChecked = value;
        // Applies the value to all size items through the helper, then raises the change
        // notification.
        ImportShapeDialogHelper.CheckAllItems(this.ShapeSizeCollection, value);
        this.OnAutoPropertyChanged();
      }
    }

    public Nullable<bool> AreAllSingleShapesChecked
    {
      get
      {
        // Flattens the single shapes of every size into one list before the combined state is
        // derived.
        var flattenedList =
          this.ShapeSizeCollection.SelectMany(
            d =>
            {
              return d.SingleShapeCollection;
            }).ToList();
        this.areAllSingleShapesChecked = ImportShapeDialogHelper.CheckIfAllAreSelected(flattenedList.OfType<ICheckable>().ToList());
        return this.areAllSingleShapesChecked;
      }

      set
      {
        this.areAllSingleShapesChecked = value;
                ImportShapeDialogHelper.CheckAllItems(this.ShapeSizeCollection, value);
        this.OnAutoPropertyChanged();
      }
    }

    public ShapeSizeItemViewModel SelectedShapeSize
    {
      get
      {
        return this.selectedShapeSize;
      }
      set
      {
        // The equality guard avoids raising a notification when the same item is set again.
        if (this.SelectedShapeSize != value)
        {
          this.selectedShapeSize = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    public ObservableCollection<ShapeSizeItemViewModel> ShapeSizeCollection { get; }

    public ListCollectionView ShapeSizeCollectionView { get; }

    public Lanvemex.Components.Business.IShaping ShapingBusiness { get; }
    #endregion Properties

    protected override bool OnOkCommandCanExecute(object obj)
    {
      // A size counts only when its IsChecked is true; null and false do not. The template item
      // must also exist and have at least one checked single shape.
      var hasSelectedShapes = this.ShapeSizeCollection.Any(itm => itm.IsChecked.HasValue && itm.IsChecked.Value);
      var hasSelectedSingleShapes = this.SingleShapeSelectionShapeSize != null && this.SingleShapeSelectionShapeSize.SingleShapeCollection.Any(itm => itm.IsChecked.HasValue && itm.IsChecked.Value);

      return hasSelectedSingleShapes && hasSelectedShapes;
    }
    
    protected override bool OnOk()
    {
      // Export DXF-Files
      var HasSelectedShapes = this.ShapeSizeCollection.Where(itm => itm.IsChecked.HasValue && itm.IsChecked.Value);
      // The template item is read directly here; the can-execute check above only allows OK once
      // it exists and has a checked single shape.
      var hasSelectedSingleShapes = this.SingleShapeSelectionShapeSize.SingleShapeCollection.Where(itm => itm.IsChecked.HasValue && itm.IsChecked.Value).ToList();

      var shapeDataVM = Lanvemex.Components.ViewModelFactory.ViewModel.Factory.GetShapeDataViewModel(this.targetShapeData);

      // Filter which single shapes are to be exported
      var singleShapeList = new List<Lanvemex.Components.ViewModelFactory.ISingleShapeViewModel>();
      // Each checked size is crossed with each checked template single shape and matched by
      // MetaData.Id. For example, two checked sizes and three checked template shapes yield up to
      // six view models; ids that are missing in a size, or that get no view model, are skipped.
      foreach (var checkedShape in HasSelectedShapes)
      {
        foreach (var checkedSingleShape in hasSelectedSingleShapes)
        {
          var singleShape = checkedShape.SingleShapeCollection.FirstOrDefault(itm => itm.SingleShape.MetaData.Id == checkedSingleShape.SingleShape.MetaData.Id);
          if (singleShape != null)
          {
            var vmSingleShape = shapeDataVM.GetSingleShapeViewModel(singleShape.SingleShape);
            if (vmSingleShape != null)
            {
              singleShapeList.Add(vmSingleShape);
            }
          }
        }
      }

      CommonSaveFileDialog dlg = new CommonSaveFileDialog();

      // Set the name filter
      dlg.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Dialogs_FileOpenDialog_FileDialogFilterDxf"].ToString(), ".dxf"));
      dlg.DefaultExtension = ".dxf";
      // Starts from the last used directory, which the shape's own file directory replaces below
      // when a file path is known.
      dlg.DefaultDirectory = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Data.IInterProcessData>().GetLastDirectory();
      dlg.EnsureValidNames = true;

      // Make sure the default file name is valid (this should make it possible to select only the directory by just hitting 'save')
      if (!string.IsNullOrEmpty(this.targetShapeData.MetaData.FilePath))
      {
        dlg.DefaultDirectory = Path.GetDirectoryName(this.targetShapeData.MetaData.FilePath);
        dlg.DefaultFileName = Path.GetFileNameWithoutExtension(this.targetShapeData.MetaData.FilePath);
      }
      else
      {
        dlg.DefaultFileName = this.targetShapeData.MetaData.Name;
      }
      
      CommonFileDialogResult dialogResult = dlg.ShowDialog();
      if (dialogResult == CommonFileDialogResult.Cancel)
      {
        // Cancel also returns true, the same as after an export, and nothing is written.
        return true;
      }

      // Save the file
      Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Business.IExportDxf>().ExportDxfAama(singleShapeList, dlg.FileName);

      return true;
    }
  }
}
