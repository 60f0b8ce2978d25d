namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.Collections.ObjectModel;
  using System.Diagnostics.CodeAnalysis;
  using JetBrains.Annotations;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData;
  using Lanvemex.Components.Data.PatternData.PatternElement;
  using Lanvemex.Components.Data.PatternData.Shape;
  using Lanvemex.Components.Data.PatternData.Tables;

  [SuppressMessage( "ReSharper", "MemberCanBeMadeStatic.Global" )]
  public interface ISingleShapeViewModel : IRepositoryBindingBase {
    /// <summary>
    /// Adds the given mark to the free marks and returns its view model; CreateTableItemShapeMark
    /// makes a new mark.
    /// </summary>
    ITableItemShapeMarkViewModel AddFreeTableItemShapeMark( ITableItemRefShapeMark newTableItemShapeMark );

    ITableItemRefShapeMark CreateTableItemShapeMark();

    ITableItemShapeLineViewModel GetShapeLineItemViewModel( ITableItemRefShapeLine tableRefShapeLineItem );

    ITableRangeAttributeViewModel TableRangeAttributeViewModel { get; }

    void RemoveAdditionalShapeElement( IShapeElement shapeElement );

    void RemoveTableItemShapeMark( ITableItemShapeMarkViewModel tableItemShapeMarkToRemove );

    /// <summary>
    /// Occurs when the item changed.
    /// </summary>
    event EventHandler<EventArgs<SingleShapeProperties>> ItemChanged;

    IShapeData ShapeData { get; }

    Key16 FabricPieceKey { get; set; }

    bool IsUsed { get; set; }

    int Width { get; }

    int Height { get; }

    bool IsUsing( IPatternElementData patternElement );

    int OffsetStitchesForStartInGradingView { get; set; }

    ShapeInputType ShapeInputType { get; set; }

    ShapeInputUnit ShapeInputUnit { get; set; }

    SteppingLogic SteppingLogic { get; set; }

    /// <summary>
    /// Gets or sets the stitch density row.
    /// </summary>
    /// <remarks>
    /// Example: 54 (Stitches per 10 cm Rows)
    /// </remarks>
    double StitchDensityX { get; set; }
    /// <summary>
    /// Density in the other direction, on the same scale as StitchDensityX; for example, 54 per 10
    /// cm is 5.4 stitches per cm.
    /// </summary>
    double StitchDensityY { get; set; }

    double StitchDensityTo { get; set; }

    short UnevenNumberedWidth { get; set; }

    ushort DistanceLeftRight { get; set; }

    /// <summary>
    /// Whether start data is used; StartDataRefViewModel exposes that data.
    /// </summary>
    bool UseStart { get; set; }
    UnionKeyOrId FillKnittingElementOrNeedleAction { get; set; }

    /// <summary>
    /// Gets the rows protection range.
    /// </summary>
    IProtectionRowsRef ProtectionRows { get; }

    /// <summary>
    /// Gets the fill color.
    /// </summary>
    /// <value>The fill color.</value>
    Key16 FillColorKey { get; set; }

    /// <summary>
    /// Gets or sets the selected shape input type item view model.
    /// </summary>
    IShapeInputTypeItemViewModel SelectedShapeInputTypeItemViewModel { get; set; }

    /// <summary>
    /// Gets or sets the selected shape input unit item view model.
    /// </summary>
    /// <value>The selected shape input unit item view model.</value>
    IShapeInputUnitItemViewModel SelectedShapeInputUnitItemViewModel { get; set; }
    
    IShapeInputTypeViewModel ShapeInputTypeViewModel { get; }

    IShapeInputUnitViewModel ShapeInputUnitViewModel { get; }

    /// <summary>
    /// Gets the single shape.
    /// </summary>
    /// <value>The single shape.</value>
    ISingleShape SingleShape { get; }

    /// <summary>Gets or sets the print layout item of the single shape.</summary>
    Lanvemex.Components.Data.PatternData.PrintData.IPrintItemSingleShape PrintItem { get; set; }

    /// <summary>
    /// Gets the start data reference view model.
    /// </summary>
    /// <value>The start data.</value>
    IStartDataRefViewModel StartDataRefViewModel { get; }

    IPatternElementData RasterrizedSingleShape { get; }


    /// <summary>
    /// Gets the collection of bindable free mark items.
    /// </summary>
    ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> FreeTableItemShapeMarkCollection { get; }

    /// <summary>
    /// Shape elements of this shape; BaseShapeElementViewModel is exposed separately.
    /// </summary>
    ReadOnlyObservableCollection<IShapeElementViewModel> ShapeElementViewModelCollection { get; }

    /// <summary>
    /// Null when the shape has no origin mark, so check before use.
    /// </summary>
    [CanBeNull]
    ITableItemShapeMarkViewModel OriginShapeMarkPointViewModel { get; }

    ISingleShapeMetaDataViewModel SingleShapeMetaDataViewModel { get; }

    IShapeSizeItemViewModel ShapeSizeItemViewModel { get; }

    IShapeDataViewModel ShapeDataViewModel { get; }

    ITableItemFabricPieceViewModel FabricPieceViewModel { get; }

    IColorItemViewModel FillColorViewModel { get; }

    IKnittingElementItemViewModel FillKnittingElementOrNeedleActionViewModel { get; }

    ITableShapeLineViewModel TableShapeLineViewModel { get; }

    ITableShapeMarkViewModel TableShapeMarkViewModel { get; }

    IShapeElementViewModel BaseShapeElementViewModel { get; }

    /// <summary>
    /// Gets or sets the thickness the shape's lines are drawn with, the layout's (kept as set).
    /// </summary>
    double StrokeThickness { get; set; }

    /// <summary>
    /// Gets or sets the view model of the pattern element being edited in the shape, null where
    /// none is (kept as set).
    /// </summary>
    IEditingPatternElementViewModel EditingPatternElementViewModel { get; set; }

    /// <summary> The single shape's reference line, whose grading point a copy of the shape takes over (kept as set). </summary>
    ITableItemShapeLineViewModel ReferenceLine { get; set; }

    /// <summary> The vision values of the shape (the vision service's, kept as set): its rows to skip, its total Y and current grading Y position, its grading size, its course size and its margins. </summary>
    int RowsToSkip { get; set; }
    double TotalYMax { get; set; }
    double CurrentGradingYPosition { get; set; }
    double GradingSize { get; set; }
    int SettingsCourseSize { get; set; }
    ShapeMargins Margins { get; }
  }
}
