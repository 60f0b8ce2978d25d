/*
 * Represents one shape size in the export dialog, holding its single shapes as child rows sorted
 * by index. Its check state is derived from the children when read and pushed to them when
 * written. The grading flag acts like a radio button across the parent's sizes and keeps the
 * parent's SelectedShapeSize in step.
 */
namespace Lanvemex.Components.UI.Dialogs.Shape.ImportShape
{
  using System;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Controls;
  using System.Windows.Data;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.UI.BasicControls;
  using Microsoft.WindowsAPICodePack.Dialogs;
  using Lanvemex.Translation;

  public class ShapeSizeItemViewModel : Lanvemex.Components.UI.BindingBase, ICheckable
  {
    #region Fields
    private Nullable<bool> isChecked;

    private bool isCheckedForGrading;
    #endregion Fields

    #region Constructors
    public ShapeSizeItemViewModel(ShapeExportDialogViewModel parentViewModel, Lanvemex.Components.Data.PatternData.Shape.IShapeSize shapeSize)
      : base()
    {
      this.ParentViewModel = parentViewModel;
      this.ShapeSize = shapeSize;

      // Single Shapes
      this.SingleShapeCollection = new ObservableCollection<SingleShapeItemViewModel>();
      this.SingleShapeCollectionView = new ListCollectionView(this.SingleShapeCollection);
      {
        SingleShapeItemViewModel dummyItem = null;
        this.SingleShapeCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.SingleShape.Index), ListSortDirection.Ascending));
      }


      foreach (var singleShape in this.ShapeSize.SingleShapes)
      {
        this.SingleShapeCollection.Add(new SingleShapeItemViewModel(singleShape));
      }
    }
    #endregion Constructors

    #region Properties

    public Nullable<bool> IsChecked
    {
      get
      {
        // Derived from the single shapes on each read; the field keeps only the last result.
        var flattenedList = this.SingleShapeCollection.OfType<ICheckable>().ToList();
        this.isChecked = ImportShapeDialogHelper.CheckIfAllAreSelected(flattenedList);
        return this.isChecked;
      }

      set
      {
        this.isChecked = value;
        ImportShapeDialogHelper.CheckAllItems(this.SingleShapeCollection, value);
        this.OnAutoPropertyChanged();
      }
    }

    public bool IsCheckedForGrading
    {
      get
      {
        return this.isCheckedForGrading;
      }
      set
      {
        // Calls from the loop below that clear other sizes never reach the true branch, so the
        // cascade stays one level deep. For example, with sizes A, B and C and A flagged, setting
        // B true clears A, leaves C as it is and makes B the parent's SelectedShapeSize. Clearing
        // B later leaves SelectedShapeSize pointing at B.
        if (this.IsCheckedForGrading != value)
        {
          this.isCheckedForGrading = value;
          if (value)
          {
            // make this the only selected shape, deselect all other shapes
            foreach (var shape in this.ParentViewModel.ShapeSizeCollection)
            {
              if (this != shape)
              {
                shape.IsCheckedForGrading = false;
              }
            }

            this.ParentViewModel.SelectedShapeSize = this;
          }

          this.OnAutoPropertyChanged();
        }
      }
    }

    public string Name
    {
      get
      {
        // The stored name is passed to TranslationManager.GetTextByGID on each read.
        return TranslationManager.GetTextByGID(this.ShapeSize.Name);
      }
    }

    public ShapeExportDialogViewModel ParentViewModel { get; }

    public Lanvemex.Components.Data.PatternData.Shape.IShapeSize ShapeSize { get; }

    public ObservableCollection<SingleShapeItemViewModel> SingleShapeCollection { get; }
    public ListCollectionView SingleShapeCollectionView { get; }
    #endregion Properties
  }
}
