namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using Lanvemex.Components.Data.PatternData.Pattern;
  using Lanvemex.Components.Data.PatternData.Start;

  /// <summary>
  /// The pattern data view model interface.
  /// </summary>
  public interface IPatternDataViewModel : IRepositoryBindingBase, INotifyPropertyChanged, ITablePresenterViewModel {
    /// <summary>
    /// Gets the design region view model collection.
    /// </summary>
    ReadOnlyObservableCollection<IDesignRegionViewModel> DesignRegionViewModelCollection { get; }

    /// <summary>
    /// Gets the knitting element view model.
    /// </summary>
    IKnittingElementViewModel KnittingElementViewModel { get; }

    /// <summary>
    /// Gets the machine view model.
    /// </summary>
    IMachineViewModel MachineViewModel { get; }

    /// <summary>
    /// Gets the main pattern data.
    /// </summary>
    IPatternData PatternData { get; }

    /// <summary>
    /// Gets the pattern element view model.
    /// </summary>
    IPatternElementContainerViewModel PatternElementViewModel { get; }

    /// <summary>
    /// Gets the shape data view model.
    /// </summary>
    IShapeDataViewModel ShapeDataViewModel { get; }

    /// <summary>
    /// Gets the color view model.
    /// </summary>
    IColorViewModel TableColorViewModel { get; }

    /// <summary>
    /// Gets the multi system color view model.
    /// </summary>
    IMultiSystemColorViewModel TableMultiSystemColorViewModel { get; }

    /// <summary>
    /// Gets the plating color view model.
    /// </summary>
    IPlatingColorViewModel TablePlatingColorViewModel { get; }

    /// <summary>
    /// Gets the machine's yarn carrier view model.
    /// </summary>
    IYarnCarrierViewModel TableYarnCarrierViewModel { get; }

    /// <summary>
    /// Gets the yarn to color assignment view model.
    /// </summary>
    IYarnToColorAssignmentViewModel TableYarnToColorAssignmentViewModel { get; }

    /// <summary>
    /// Occurs when the current design region changed.
    /// </summary>
    event EventHandler<EventArgs<IDesignRegionViewModel>> CurrentRegionChanged;

    /// <summary>
    /// Carries the region together with the start data property that changed, so a handler can
    /// react to that one property instead of reloading the whole region.
    /// </summary>
    event EventHandler<EventArgs<IDesignRegionViewModel, StartDataRefProperties>> DesignRegionStartDataChanged;

  }
}
