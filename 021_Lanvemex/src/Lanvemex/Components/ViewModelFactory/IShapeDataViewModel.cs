namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.Pattern;
  using Lanvemex.Components.Data.PatternData.Shape;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// The view model for the bindable shape data.
  /// </summary>
  public interface IShapeDataViewModel : IRepository<IShapeSizeItemViewModel>, ITablePresenterViewModel {
    /// <summary>
    /// Gets the grading data view model.
    /// </summary>
    IGradingDataViewModel GradingDataViewModel { get; }

    /// <summary>
    /// Gets the pattern element view model.
    /// </summary>
    IPatternElementContainerViewModel PatternElementViewModel { get; }

    /// <summary>
    /// Gets the shape data.
    /// </summary>
    IShapeData ShapeData { get; }

    /// <summary>
    /// Gets the shape meta data view model.
    /// </summary>
    IShapeMetaDataViewModel ShapeMetaDataViewModel { get; }

    /// <summary>
    /// Gets the color view model.
    /// </summary>
    IColorViewModel TableColorViewModel { get; }

    /// <summary>
    /// Gets the yarn to color assignment view model.
    /// </summary>
    IYarnToColorAssignmentViewModel TableYarnToColorAssignmentViewModel { get; }

    /// <summary>
    /// Gets the single shape view model.
    /// </summary>
    /// <param name="singleShape"> The single shape to get the ViewModel from.</param>
    /// <returns>The requested single shape or null if is not available.</returns>
    ISingleShapeViewModel GetSingleShapeViewModel(ISingleShape singleShape);
      void Cleanup();
      void OnLanguageChanged();

    /// <summary>
    /// Gets the shape data's tables of view settings: its layout.
    /// </summary>
    ShapeDataTables Table { get; }

    /// <summary>
    /// Gets the chain of shape data view models this one is linked in, itself first.
    /// </summary>
    System.Collections.Generic.IEnumerable<IShapeDataViewModel> ShapeDataViewModels { get; }
  }
}
