using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// These settings fill a shape element with a color, a pattern element or an image, and describe
/// its border.
/// </summary>
public interface IShapeElementFillOptionsRef : IDataContractRef
{
    /// <summary>
    /// CopyTo requires a non-null target.
    /// </summary>
    void CopyTo([NotNull] IShapeElementFillOptionsRef target);

    /// <summary>
    /// This is the reference position that the fill distances start from.
    /// </summary>
    ShapeElementReferencePosition FillReferenceStartPosition { get; set; }

    /// <summary>
    /// This is the horizontal fill distance in stitches.
    /// </summary>
    short FillDistanceStitchesX { get; set; }

    /// <summary>
    /// This is the vertical fill distance in stitches.
    /// </summary>
    short FillDistanceStitchesY { get; set; }

    /// <summary>
    /// This chooses between a plane fill and an image fill.
    /// </summary>
    FillKind FillKind { get; set; }

    /// <summary>
    /// The fill element holds either a key or an id.
    /// </summary>
    UnionKeyOrId FillElement { get; set; }

    /// <summary>
    /// This is the key of the fill color.
    /// </summary>
    Key16 FillColorKey { get; set; }

    /// <summary>
    /// The fill pattern element holds either a key or an id.
    /// </summary>
    UnionKeyOrId FillPatternElement { get; set; }

    /// <summary>
    /// This is the edging type used for the fill.
    /// </summary>
    EdgingType FillEdgingType { get; set; }

    /// <summary>
    /// When this is true, the fill is knitted as jacquard.
    /// </summary>
    bool IsJacquard { get; set; }

    /// <summary>
    /// This decides whether the border is inside or outside the shape.
    /// </summary>
    BorderBehaviour BorderBehaviour { get; set; }

    /// <summary>
    /// The border element holds either a key or an id.
    /// </summary>
    UnionKeyOrId BorderElement { get; set; }

    /// <summary>
    /// This is the key of the border color.
    /// </summary>
    Key16 BorderColorKey { get; set; }

    /// <summary>
    /// This is the border width on the left side.
    /// </summary>
    short BorderWidthLeft { get; set; }

    /// <summary>
    /// This is the border width on the right side.
    /// </summary>
    short BorderWidthRight { get; set; }

    /// <summary>
    /// This is the border height at the top.
    /// </summary>
    short BorderHeightTop { get; set; }

    /// <summary>
    /// This is the border height at the bottom.
    /// </summary>
    short BorderHeightBottom { get; set; }
    /// <summary>
    /// How an inside element changes the symbols it fills (A's shape rasterizer gives it the inner
    /// fill unless none); kept as set, none until set.
    /// </summary>
    SymbolChangeFlagType SymbolChangeFlag { get; set; }
    /// <summary>
    /// Whether the fill's pattern element is repeated over the element or placed once (A's shape
    /// rasterizer); kept as set, repeat until set.
    /// </summary>
    FillPatternMode PatternMode { get; set; }
    /// <summary>
    /// Whether the fill's nodes keep the symbols already in the cells they fill (A's shape
    /// rasterizer, in editing); kept as set.
    /// </summary>
    bool KeepExistingSymbols { get; set; }
    event EventHandler<EventArgs<ShapeElementFillOptionsRefProperties>> Changed;
}
