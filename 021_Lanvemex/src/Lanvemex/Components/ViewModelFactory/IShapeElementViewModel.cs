namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.Collections.Generic;
  using System.Windows.Media.Imaging;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData.Shape;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// One element of a single shape.
  /// A shape element contains all attributes and object attached to it. 
  /// </summary>
  public interface IShapeElementViewModel : IRepositoryItem {
    /// <summary>
    /// Gets or sets the key.
    /// </summary>
    Key16 Key { get; set; }

    /// <summary>
    /// Gets or sets the shape element type.
    /// </summary>
    ShapeElementType ShapeElementType { get; set; }

    /// <summary>
    /// Gets or sets the zIndex. The higher zIndex elements will appear in front of low zIndex elements.
    /// </summary>
    int ZIndex { get; set; }

    /// <summary>
    /// Gets or sets the zIndex. The higher zIndex elements will appear in front of low zIndex elements.
    /// </summary>
    int ZIndexFadeOut { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is rastering enabled.
    /// </summary>
    bool IsRasteringEnabled { get; set; }

    /// <summary>
    /// Gets a value indicating whether the shape element is increasing.
    /// </summary>
    bool IsIncreasing { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is locked.
    /// </summary>
    bool IsLocked { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is visible.
    /// </summary>
    bool IsVisible { get; set; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the mirroring
    /// </summary>
    ShapeMirrorType MirrorType { get; set; }

    /// <summary>
    /// Gets the rastering type.
    /// </summary>
    ShapeElementRaster ShapeRasterType { get; }

    /// <summary>
    /// Gets or sets the mirror parameters.
    /// </summary>
    ShapeSteppingDirection LineMirrorDirection { get; set; }

    /// <summary>
    /// Gets or sets the shape lines.
    /// </summary>
    Key16[] ShapeLineKeys { get; set; }

    /// <summary>
    /// Gets the shape lines.
    /// </summary>
    IEnumerable<ITableItemRefShapeLine> ShapeLinesRef { get; }

    /// <summary>
    /// Gets the line line values.
    /// </summary>
    IDefaultShapeLineValues DefaultShapeLineValues { get; }

    /// <summary>
    /// Gets or sets the start until which height line calculation.
    /// </summary>
    ShapeElementReferencePosition StartHeightSteppingCalculation { get; set; }

    /// <summary>
    /// Gets or sets the start row height factor.
    /// </summary>
    ushort StartRowHeightFactor { get; set; }

    /// <summary>
    /// Gets or sets the start row height factor offset added to the start start row height factor of the start row.
    /// </summary>
    ushort StartRowHeightFactorOffset { get; set; }

    /// <summary>
    /// Gets or sets step width narrowing for this element.
    /// </summary>
    int StepWidthNarrowing { get; set; }

    /// <summary>
    /// Gets or sets step width widening for this element.
    /// </summary>
    int StepWidthWidening { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is step height equal narrowing.
    /// </summary>
    bool IsStepHeightEvenNarrowing { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is step height equal widening.
    /// </summary>
    bool IsStepHeightEvenWidening { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether curve bind off is allowed.
    /// </summary>
    bool IsCurveBindOffAllowed { get; set; }

    /// <summary>
    /// Gets or sets the min step height narrowing.
    /// </summary>
    int MinStepHeightNarrowing { get; set; }

    /// <summary>
    /// Gets or sets the min step height widening.
    /// </summary>
    int MinStepHeightWidening { get; set; }

    /// <summary>
    /// Gets the thumbnail image.
    /// </summary>
    BitmapSource ThumbnailImage { get; }

    /// <summary>
    /// Gets a value indicating whether the thumbnail is fixed.
    /// </summary>
    bool IsThumbnailFixed { get; }

    /// <summary>
    /// Rib width as int; this contract sets no range for it.
    /// </summary>
    int RibWidth { get; set; }

    /// <summary>
    /// Gets the collection of bindable table shape lines.
    /// </summary>
    System.Collections.ObjectModel.ReadOnlyObservableCollection<ITableItemShapeLineViewModel> TableItemShapeLineCollection { get; }

    /// <summary>
    /// Gets the defaultShapeLineValues view model.
    /// </summary>
    IDefaultShapeLineValuesViewModel DefaultShapeLineValuesViewModel { get; }

    /// <summary>
    /// Gets the anchor view model.
    /// </summary>
    IShapeElementAnchorViewModel ShapeElementAnchorViewModel { get; }

    /// <summary>
    /// Gets the options for fill operation settings.
    /// </summary>
    IShapeElementFillOptionsViewModel ShapeElementFillOptionsViewModel { get; }
    
    /// <summary>
    /// Gets the shape element.
    /// </summary>
    /// <value>The shape element.</value>
    IShapeElement ShapeElement { get; }

    /// <summary>
    /// Selected type item from ShapeElementTypeItems; read only here, while ShapeElementType can be
    /// set.
    /// </summary>
    IShapeElementTypeItemViewModel SelectedShapeElementTypeViewModel { get; }

    IShapeElementTypeViewModel ShapeElementTypeViewModel { get; }

    IEnumerable<IShapeElementTypeItemViewModel> ShapeElementTypeItems { get; }

    /// <summary>
    /// Tells whether the fill options can be edited for this element.
    /// </summary>
    bool IsFillOptionsEnable { get; }

    bool IsImitatedNeckProcessing { get; set; }

    /// <summary>
    /// Stepping preset view model for this element.
    /// </summary>
    ISteppingPresetRefViewModel SteppingPresetViewModel { get; }

    /// <summary>
    /// Reports which ShapeElementProperties member changed, so listeners can filter by property.
    /// </summary>
    event EventHandler<EventArgs<ShapeElementProperties>> ItemChanged;

    /// <summary>
    /// Gets the single shape view model.
    /// </summary>
    ISingleShapeViewModel SingleShapeViewModel { get; }

    /// <summary>
    /// Read-only reference to the stepping text positions.
    /// </summary>
    ISteppingTextPositionsRef SteppingTextPositionsRef { get; }

    /// <summary>
    /// Turning direction is set separately for left and right lines; false means not clockwise.
    /// </summary>
    bool IsClockwiseTurningForLeftLines { get; set; }
    bool IsClockwiseTurningForRightLines { get; set; }
    /// <summary>
    /// Gets whether the element runs against its line direction (the control dimensioning then
    /// counts its length backwards).
    /// </summary>
    bool IsInverted { get; }
    /// <summary>
    /// Gets the length of the element, as processed and as drawn.
    /// </summary>
    ShapeElementLength Length { get; }
    /// <summary>
    /// Gets or sets whether the element's selvage lies inside (the DXF export's; kept as set).
    /// </summary>
    bool SelvageInner { get; set; }

    /// <summary> The position formula references the used-flag check reads: kept as set. </summary>
    Key16 FormulaOrIReferenceX { get; set; }

    /// <summary> Kept as set. </summary>
    Key16 FormulaOrIReferenceY { get; set; }
  }
}
