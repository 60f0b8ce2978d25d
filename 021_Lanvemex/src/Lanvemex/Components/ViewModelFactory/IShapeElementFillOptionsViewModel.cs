/*
 * Declares the bindable fill options of a shape element: how its inside is filled (reference start
 * position, stitch distances, fill kind, element, color, pattern element and edging) and how its
 * border is drawn (behaviour, element, color and per-side sizes). Several of these are given as
 * keys, next to view models for the same color and knitting element, and an event names the
 * changed property.
 */
namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData;
  using Lanvemex.Components.Data.PatternData.PatternElement;
  using Lanvemex.Components.Data.PatternData.Shape;

  /// <summary>
  /// The bindable shape element fill options.
  /// </summary>
  public interface IShapeElementFillOptionsViewModel : IRepositoryItem {
    /// <summary>
    /// Gets the pattern element item view model.
    /// </summary>
    IPatternElementItemViewModel PatternElementItemViewModel { get; }

    /// <summary>
    /// Gets the shape element fill options.
    /// </summary>
    IShapeElementFillOptionsRef ShapeElementFillOptions { get; }

    /// <summary>
    /// Assigns the given pattern element data to these fill options.
    /// </summary>
    void AssignPatternElement(IPatternElementData patternElementData);

    /// <summary>
    /// Raised with the fill options property that changed.
    /// </summary>
    event EventHandler<EventArgs<ShapeElementFillOptionsRefProperties>> ItemChanged;

    ShapeElementReferencePosition FillReferenceStartPosition { get; set; }

    short FillDistanceStitchesX { get; set; }

    short FillDistanceStitchesY { get; set; }

    FillKind FillKind { get; set; }

    /// <summary>
    /// The fill element and fill pattern element are each a key-or-id union.
    /// </summary>
    UnionKeyOrId FillElement { get; set; }

    Key16 FillColorKey { get; set; }

    UnionKeyOrId FillPatternElement { get; set; }

    EdgingType FillEdgingType { get; set; }

    bool IsJacquard { get; set; }

    BorderBehaviour BorderBehaviour { get; set; }

    UnionKeyOrId BorderElement { get; set; }

    Key16 BorderColorKey { get; set; }

    /// <summary>
    /// Border sizes are set per side: widths left and right, heights top and bottom.
    /// </summary>
    short BorderWidthLeft { get; set; }

    short BorderWidthRight { get; set; }

    short BorderHeightTop { get; set; }

    short BorderHeightBottom { get; set; }

    /// <summary>
    /// Read-only bindable counterparts of the border and fill color and knitting element values.
    /// </summary>
    IColorItemViewModel BorderColorViewModel { get; }

    IKnittingElementItemViewModel BorderKnittingElementItemViewModel { get; }

    IColorItemViewModel FillColorViewModel { get; }

    IKnittingElementItemViewModel FillKnittingElementItemViewModel { get; }
  }
}
