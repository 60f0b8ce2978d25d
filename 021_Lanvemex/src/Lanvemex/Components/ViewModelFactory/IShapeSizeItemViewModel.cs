namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using JetBrains.Annotations;
  using Lanvemex.Components.Business;
  using Lanvemex.Components.Data.PatternData.PrintData;
  using Lanvemex.Components.Data.PatternData.Shape;

  /// <summary>
  /// The bindable shapeSize item.
  /// </summary>
  public interface IShapeSizeItemViewModel : IRepositoryItem {
    string Description { get; set; }

    /// <summary>
    /// Id of the size; the size-specific view models refer to a size through ShapeSizeId.
    /// </summary>
    Guid Id { get; set; }

    int Index { get; set; }

    /// <summary>
    /// Marks the base size; IsCurrent is read only.
    /// </summary>
    bool IsBase { get; set; }

    bool IsCurrent { get; }

    /// <summary>
    /// Whether the size was just added by the size business (a new size); kept as set.
    /// </summary>
    bool IsNew { get; set; }

    string Name { get; set; }

    IValidation NameValidation { get; }

    IEnumerable<IShapeSizeLayout> PrintLayouts { get; }

    IShapeDataViewModel ShapeDataViewModel { get; }

    IShapeSize ShapeSize { get; }

    ReadOnlyObservableCollection<ISingleShapeViewModel> SingleShapeCollection { get; }

    ITableBackgroundImageViewModel TableBackgroundImageViewModel { get; }

    /// <summary>
    /// Gets the yarn comsumption.
    /// </summary>
    /// <value>The yarn comsumption.</value>
    [NotNull]
    IYarnConsumption YarnConsumption { get; }

    /// <summary>
    /// Reports which shape size property changed.
    /// </summary>
    event EventHandler<EventArgs<ShapeSizeProperties>> ItemChanged;
  }
}
