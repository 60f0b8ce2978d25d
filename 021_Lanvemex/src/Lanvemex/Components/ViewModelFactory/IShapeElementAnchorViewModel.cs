namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using JetBrains.Annotations;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData;
  using Lanvemex.Components.Data.PatternData.Shape;

  /// <summary>
  /// A bindable line anchor.
  /// </summary>
  public interface IShapeElementAnchorViewModel : IRepositoryItem {
    /// <summary>
    /// Gets or sets the stitch x position element if <see cref="LineKeyElement"/> is 0.
    /// </summary>
    int PositionElementAbsoluteStitchesX { get; set; }

    /// <summary>
    /// Gets or sets the stitch y position element if <see cref="LineKeyElement"/> is 0.
    /// </summary>
    int PositionElementAbsoluteStitchesY { get; set; }

    /// <summary>
    /// Gets the line base view model.
    /// </summary>
    [CanBeNull]
    ITableItemShapeLineViewModel LineBaseViewModel { get; }

    /// <summary>
    /// Gets the line element view model.
    /// </summary>
    [CanBeNull]
    ITableItemShapeLineViewModel LineElementViewModel { get; }

    /// <summary>
    /// Gets or sets the relative x position of the element in cm if <see cref="LineKeyElement" /> is 0.
    /// </summary>
    double PositionElementX { get; set; }

    /// <summary>
    /// Gets or sets the relative y position of the element in cm if <see cref="LineKeyElement" /> is 0.
    /// </summary>
    double PositionElementY { get; set; }

    /// <summary>
    /// Reports which anchor property changed, so listeners can filter by property.
    /// </summary>
    event EventHandler<EventArgs<ShapeElementAnchorRefProperties>> ItemChanged;

    /// <summary>
    /// Gets the shape element anchor.
    /// </summary>
    IShapeElementAnchorRef ShapeElementAnchor { get; }

    /// <summary>
    /// Line key on the base side; LineKeyElement is the element-side counterpart.
    /// </summary>
    UnionKeyOrId LineKeyBase { get; set; }

    /// <summary>
    /// When this is 0, the element position is given by the PositionElement properties, as the
    /// property comments above state.
    /// </summary>
    UnionKeyOrId LineKeyElement { get; set; }

    ShapeDocking DockingTypeBase { get; set; }

    ShapeDocking DockingTypeElement { get; set; }

    /// <summary>
    /// Position as a double pair, alongside the separate X and Y double properties.
    /// </summary>
    Position<double> PositionElement { get; set; }

    Position<int> PositionElementAbsoluteStitches { get; set; }

  }
}
