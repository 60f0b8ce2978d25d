namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SteppingInfos
{
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;

  using Extensions;
  using Lanvemex.Extensions;

  using ViewModelFactory;

  /// <summary>
  /// The ViewModel class for the Shape Marks stepping Info
  /// </summary>
  public sealed class SteppingInfoShapeMarksViewModel : SteppingInfoItemsPositionBaseViewModel
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SteppingInfoShapeMarksViewModel"/> class.
    /// </summary>
    /// <param name="telrozoSingleShapeViewModel">An instance of the <see cref="TelrozoSingleShapeViewModel"/> class.</param>
    public SteppingInfoShapeMarksViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
      : base(telrozoSingleShapeViewModel, new System.Windows.Point(20, 60))
    {
      // Loads any stored ShapeMarkPosition before the handler below is attached.
      TransformDataToUiPositionRequest();

      // Subscribes to the shape's free-mark collection. Cleanup must remove the handler so this
      // view model is not kept alive by the collection and updated after disposal.
      TelrozoSingleShapeViewModel.SingleShapeViewModel.FreeTableItemShapeMarkCollection.AddCollectionChanged(FreeTableItemShapeMarkCollection_Changed);
    }

    #endregion

    #region Collections for XAML

    /// <summary>
    /// Gets a <see cref="ReadOnlyObservableCollection{T}"/> of <see cref="ITableItemShapeMarkViewModel"/>.
    /// </summary>
    public ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> Items
    {
      // Returns the shape's live collection instead of a copy, so the view shows additions and
      // removals directly.
      get
      {
        return TelrozoSingleShapeViewModel.SingleShapeViewModel.FreeTableItemShapeMarkCollection;
      }
    }

    #endregion

    #region Event methods

    /// <summary>
    /// Called whenever the collection for the <see cref="ReadOnlyObservableCollection{T}"/> named <see cref="Items"/> changed. Will forward this to the UI.
    /// </summary>
    /// <param name="sender">The sender instance.</param>
    /// <param name="notifyCollectionChangedEventArgs">The <see cref="NotifyCollectionChangedEventArgs"/> for the event.</param>
    private void FreeTableItemShapeMarkCollection_Changed(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
    {
      // Items is raised again on every change to the collection.
      OnPropertyChanged(() => Items);
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    public override void Cleanup()
    {
      base.Cleanup();

      // Detaches the handler attached in the constructor. Cleanup has to run once for each
      // constructed instance.
      TelrozoSingleShapeViewModel.SingleShapeViewModel.FreeTableItemShapeMarkCollection.RemoveCollectionChanged(FreeTableItemShapeMarkCollection_Changed);
    }

    /// <summary>
    /// This method will be call, when the user move the ui position
    /// </summary>
    public override void UiPositionHasChanged()
    {
      // Writes the dragged position back to ShapeMarkPosition in the pattern data.
      TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.ShapeMarkPosition = ConvertUiPositionToDataPosition(UiPosition);
      UpdateDebugOutput();
    }

    /// <summary>
    /// Updates the debug output.
    /// </summary>
    internal override void UpdateDebugOutput()
    {
      DataPosition4DebugOutput = TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.ShapeMarkPosition.ToPoint();
    }

    /// <summary>
    /// Sets the current <see cref="UiPosition"/> from data. 
    /// </summary>
    public override void TransformDataToUiPositionRequest()
    {
      TransformDataToUiPosition(TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.ShapeMarkPosition);
    }

    #endregion
  }
}
