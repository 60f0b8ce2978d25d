using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// IShapeElement interface.
/// </summary>
public interface IShapeElement : IDataContractRef, ILanvemexCloneable<IShapeElement>, IModifyEnqueue
{
    /// <summary>
    /// This is null when the element is not attached to a single shape.
    /// </summary>
    [CanBeNull]
    ISingleShape SingleShape { get; }

    /// <summary>
    /// SaveFile writes the element to a file, and LoadFile reads one back, returning whether the
    /// load succeeded.
    /// </summary>
    void SaveFile(string fileName);

    /// <summary>
    /// LoadFile reports whether the load succeeded.
    /// </summary>
    bool LoadFile(string fileName);
    #region Properties needed for single shape

    /// <summary>
    /// This anchors the element to a base and is never null.
    /// </summary>
    [NotNull]
    IShapeElementAnchorRef ElementAnchorRef { get; }

    /// <summary>
    /// CopyForDuplicate returns the copied element together with the shape line references it
    /// needs, and the result is never null.
    /// </summary>
    [NotNull]
    Tuple<IShapeElement, ITableItemRefShapeLine[]> CopyForDuplicate();

    /// <summary>
    /// These are the stepping text positions, never null.
    /// </summary>
    [NotNull]
    ISteppingTextPositionsRef SteppingTextPositionsRef { get; }

    /// <summary>
    /// Gets the segments that follow the element's outline; their offset is where the printed
    /// outline of the element starts.
    /// </summary>
    ShapeElementSegments FollowingSegments { get; }
    #endregion

    /// <summary>
    /// Gets or sets the external defined key.
    /// </summary>
    Key16 Key { get; set; }

    /// <summary>
    /// Gets or sets the name of the shape element.
    /// </summary>
    [NotNull]
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the shape element type.
    /// </summary>
    ShapeElementType ShapeElementType { get; set; }

    /// <summary>
    /// Gets or sets the z index.
    /// </summary>
    int ZIndex { get; set; }

    /// <summary>
    /// Gets or sets the z index for the fade out.
    /// ZIndex of the first fade out line to fadeout.
    /// </summary>
    int ZIndexFadeOut { get; set; }

    /// <summary>
    /// Defines if this shape line is rasteringEdges. This is can only be done by '.4' lines
    /// The props should be: - 315 xLenth 2 rasterElement and '.4' yLength 6 -> 3
    /// </summary>
    bool IsRasteringEnabled { get; set; }

    /// <summary>
    /// How the drawing the element was imported from is mirrored (an SHP file's); kept as set.
    /// </summary>
    IllustratorMirror IllustratorMirror { get; set; }

    /// <summary>
    /// Gets a value whether the shape element is initial visible.
    /// </summary>     
    bool IsVisible { get; set; }

    /// <summary>
    /// Gets a value whether the shape element is initial locked.
    /// </summary>
    bool IsLocked { get; set; }

    /// <summary>
    /// Gets an indicating which turning direction is used for left lines.
    /// </summary>
    bool IsIncreasing { get; }

    /// <summary>
    /// Gets or sets the flag clockwise turning for left lines
    /// </summary>
    bool IsClockwiseTurningForLeftLines { get; set; }

    /// <summary>
    /// Gets or sets the flag clockwise turning for right lines
    /// </summary>
    bool IsClockwiseTurningForRightLines { get; set; }

    /// <summary>
    /// Gets or sets the type of the direction mirroring.
    /// </summary>
    /// <value>The type of the direction mirrored.</value>
    ShapeMirrorType MirrorType { get; set; }

    /// <summary>
    /// Gets the element's points, to which a template (setter 53) connects its attachments.
    /// </summary>
    IEnumerable<ShapePoint> ShapePoints { get; }

    /// <summary>
    /// Gets or sets a value to identify if the shape contains a decrease neck.
    /// </summary>
    bool IsImitatedNeckProcessing { get; set; }

    /// <summary>
    /// This value gives more information about the use of rasteringEdges.
    /// e.g. rasteringStitch, rasteringRow etc.
    /// </summary>
    ShapeElementRaster ShapeRasterType { get; }

    /// <summary>
    /// Gets a value indicating to steppingElements to be mirrored on X or Y Direction
    /// </summary>
    ShapeSteppingDirection LineMirrorDirection { get; set; }

    /// <summary>
    /// This holds the keys of the element's shape lines and must not be null; use an empty array
    /// when the element has none.
    /// </summary>
    [NotNull]
    Key16[] ShapeLineKeys { get; set; }

    /// <summary>
    /// These are the shape line table references, never null.
    /// </summary>
    [NotNull]
    IEnumerable<ITableItemRefShapeLine> ShapeLinesRef { get; }

    /// <summary>
    /// These are the defaults applied to new shape lines, never null.
    /// </summary>
    [NotNull]
    IDefaultShapeLineValues DefaultShapeLineValues { get; }
    #region STEPPING PROPERTIES

    /// <summary>
    /// This is the stepping preset, never null.
    /// </summary>
    [NotNull]
    ISteppingPresetRef SteppingPreset { get; }

    /// <summary>
    /// Gets or sets an indicating to which reference position the stepping starts its calculation.
    /// </summary>
    ShapeElementReferencePosition StartHeightSteppingCalculation { get; set; }

    /// <summary>
    /// Used Offset for depthRows e.g. 10 for every 10th row run an additional calculation
    /// </summary>
    ushort StartRowHeightFactor { get; set; }

    /// <summary>
    /// Used Offset for depthRows e.g. 10 for every 10th row run an additional calculation
    /// </summary>
    ushort StartRowHeightFactorOffset { get; set; }

    /// <summary>
    /// The step width for narrowing unit.
    /// </summary>
    int StepWidthNarrowing { get; set; }

    /// <summary>
    /// The step width for widening unit.
    /// </summary>
    int StepWidthWidening { get; set; }

    /// <summary>
    /// fits the steppingHeight also on an even row height (m synchron; other asynchron)
    /// </summary>
    bool IsStepHeightEvenNarrowing { get; set; }

    /// <summary>
    /// fits the steppingHeight also on an even row height (m synchron; other asynchron)
    /// </summary>
    bool IsStepHeightEvenWidening { get; set; }

    /// <summary>
    /// True if bindoff has an elegant form. Then for every 3 row bindoff it bind another row off
    /// </summary>
    bool IsCurveBindOffAllowed { get; set; }

    /// <summary>
    /// Gives a minimum space for bindoff in width count behind after narrowing.
    /// </summary>
    int MinStepHeightNarrowing { get; set; }

    /// <summary>
    /// Gives a minimum space for bindoff in width count behind after widening.
    /// </summary>
    int MinStepHeightWidening { get; set; }
    #endregion

    /// <summary>
    /// Gets or sets a value for placing the row and the height.
    /// </summary>
    int RibWidth { get; set; }

    /// <summary>
    /// The distance of a gore's centre line cells (A's shape rasterizer fills a gore's cells up to
    /// it, 0 counting as 1); kept as set, 0 until set.
    /// </summary>
    int CenterLineDistance { get; set; }

    /// <summary>
    /// These are the fill and border options, never null.
    /// </summary>
    [NotNull]
    IShapeElementFillOptionsRef FillOptionsRef {
        // This is read-only; edit the object that it returns.
        get;
    }

    /// <summary>
    /// This is null when no thumbnail is set.
    /// </summary>
    [CanBeNull]
    System.Windows.Media.Imaging.BitmapSource ThumbnailImage { get; }

    /// <summary>
    /// When this is true, the thumbnail was set as fixed (custom).
    /// </summary>
    bool IsThumbnailFixed { get; }

    /// <summary>
    /// The bytes must not be null. Set isFixed to true to mark the thumbnail as custom.
    /// </summary>
    void SetThumbnail([NotNull] byte[] newThumbnail, bool isFixed);
    event EventHandler<EventArgs<ShapeElementProperties>> Changed;

    /// <summary>
    /// Sets the base element's uniform value.
    /// </summary>
    void SetBaseUniform(int uniform);

    /// <summary>
    /// The tension ratio of the element.
    /// </summary>
    double UTensionRatio { get; set; }

    /// <summary>
    /// The positions at which the element is placed, in stitches.
    /// </summary>
    System.Collections.Generic.IList<Position<int>> Positions { get; }

    /// <summary>
    /// The outline the element's free marks are placed on (the stepping info's); null where the
    /// element holds none.
    /// </summary>
    IShapeOutline Outline { get; }

    /// <summary>
    /// Whether the user made the element (the stepping info adds no location text to it); kept as set.
    /// </summary>
    bool IsUserMade { get; set; }

    /// <summary>
    /// The rotation in degrees the element was created or copied with (the single shape business
    /// sets it); kept as set, 0 until set.
    /// </summary>
    int RotationAngle { get; set; }

    /// <summary>
    /// The rotation in degrees of an additional or copied element against the line it is anchored
    /// at (the single shape business sets it before it anchors the element); kept as set, 0 until set.
    /// </summary>
    int AnchorRotationAngle { get; set; }

    /// <summary>
    /// Whether the element runs horizontally or vertically (the grading point business's mirror
    /// and removal checks read it); kept as set, none until set.
    /// </summary>
    OrientationType OrientationType { get; set; }

    // The members the shape line business (ShapeLines) uses: the element's style, structure and
    // own line, kept as set; its line keys inserted beside a neighbour; its lines by function.
    ShapeElementStyleType ShapeElementStyleType { get; set; }

    ModeOfStructure ModeOfStructure { get; set; }

    bool IsInverted { get; set; }

    Key16 Line { get; set; }

    byte[] PrnData { get; set; }

    void AddShapeLines(IList<Key16> lines, Key16 neighbour, bool before);

    void AddNeighbour(Key16 line, Key16 neighbour);

    void SetLeftLines(IList<Key16> lines);

    void SetRightLines(IList<Key16> lines, Key16 neighbour, bool before);

    IEnumerable<Key16> GetLinesWithLineFunction();

    IEnumerable<ITableItemRefShapeLine> GetAllShapeLinesWithoutMainLine();

    /// <summary>
    /// The template 22's values; kept as set.
    /// </summary>
    bool Enabled { get; set; }

    bool IsAdditionalPriority { get; set; }

    /// <summary>
    /// The points an element runs from, to and through its middle (a template's, setter 139); each
    /// keeps what is set.
    /// </summary>
    Key16 From { get; set; }

    Key16 To { get; set; }

    Key16 Middle { get; set; }
    /// The element's line keys in their order, as a basic-data template (setter 91) adds to them.
    IList<Key16> Nodes { get; }

    /// <summary>
    /// The line table the element's lines are created in (its single shape's), as a template
    /// (setter 27) reads it.
    Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine LineReference { get; }
    /// <summary>How the element's border is laid (the vision service's result element); kept as set.</summary>
    BorderBehaviour BorderBehaviour { get; set; }
    /// The element's thickness, by which the size line correction offsets a point on an offset
    /// curve; kept as set.
    double Thickness { get; set; }
    /// Whether the element is knitted crossed, so that the shape rasterizer's shadow pass does not stop
    /// at a half action (RasterizeShape); kept as set, false until set.
    bool IsCrossTest { get; set; }
}
