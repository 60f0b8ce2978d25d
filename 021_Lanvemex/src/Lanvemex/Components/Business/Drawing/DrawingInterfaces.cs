/*
 * Option contracts for each drawing tool: circle, filling, search-and-replace filling, needle and
 * row insert, line, multi-copy, pencil, polygon, rectangle and text. Each extends IDrawing, either
 * directly or through IDrawingRasterer. IDrawingRasterer adds hit-span and overlay dictionaries
 * and raster, edging and knitting element spacing settings. The filling interfaces add search
 * flags and direction. Most interfaces carry a Guid attribute, which gives each a fixed identity
 * for COM interop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Infrastructure;
using ContentAlignment = System.Drawing.ContentAlignment;
using Point = System.Windows.Point;
using TextAlignment = System.Windows.TextAlignment;


namespace Lanvemex.Components.Business.Drawing
{
    /// <summary>
    /// Notification of text changes
    /// </summary>
    public delegate void NotifyDrawingText();

    #region IBaseDrawing

    /// <summary>
    /// StartOn picks the reference point from StartpointType: Corner 0, Center 1, CircleOutline 2
    /// or CenterCircleOutline 3.
    /// </summary>
    [Guid("CE83381F-7AE4-4F24-A30A-D94C1861475E")]
    public interface IDrawingCircle : IDrawingRasterer
    {
        bool IsFilled { get; set; }
        bool IsCircle { get; set; }
        bool IsShowCenter { get; set; }
        StartpointType StartOn { get; set; }
    }


    [Guid("6C78F2AC-40D0-433E-B82C-013FDE4B5DCE")]
    public interface IDrawingFilling : IDrawingFillingBase
    {
        bool IsGrowDiagonal { get; set; }
    }


    /// <summary>
    /// Shared base of the filling tools; unlike the interfaces derived from it, it has no Guid
    /// attribute.
    /// </summary>
    public interface IDrawingFillingBase : IDrawingRasterer
    {
        /// <summary>
        /// One BitArray per entry; the contract does not fix the array length or the bit count.
        /// </summary>
        BitArray[] FillingArea { get; set; }
        bool IsSearchBackgroundColor { get; set; }
        bool IsSearchNeedleactionKe { get; set; }
        bool IsSearchSelection { get; set; }
        bool IsRegardRegionBorder { get; set; }
        /// <summary>
        /// SearchDirectionType is a flags byte, so directions combine, e.g. Left | Right = 0x0C.
        /// </summary>
        SearchDirectionType SearchDirection { get; set; }

        /// <summary>
        /// Read-only here; only an implementation decides when line mode is on.
        /// </summary>
        bool IsFillingLineMode { get; }
    }


    [Guid("2BA54C10-D92D-43D6-880D-BEB193EA117F")]
    public interface IDrawingFillingSearchAndReplace : IDrawingFilling
    {
        /// <summary>
        /// Manual hit points go in only through SetManualHitPoints; the interface gives no getter
        /// for them.
        /// </summary>
        bool UseManualHitPoints { get; set; }
        void SetManualHitPoints(Position<int>[] hitPoints);

        /// <summary>
        /// The size of the element the replacement repeats (a pattern element's needles and rows,
        /// a knitting element's region): kept as set.
        /// </summary>
        Dimension<int> TableState { get; set; }
    }


    [Guid("4ED014B6-EAAD-4538-9829-FC016FFA9481")]
    public interface IDrawingInsertNeedle : IDrawing
    {
        /// <summary>
        /// ushort, so the count ranges from 0 to 65535. CopyMode can combine NeedleData and
        /// ControlData.
        /// </summary>
        ushort InsertCount { get; set; }
        InsertDirection InsertDirection { get; set; }
        CopyMode CopyMode { get; set; }
    }


    [Guid("1130E8D1-1239-4BF9-BFF8-77F58E13ED2E")]
    public interface IDrawingInsertRow : IDrawing
    {
        /// <summary>
        /// Same three members as IDrawingInsertNeedle, but neither interface derives from the
        /// other, so code typed to one cannot use the other.
        /// </summary>
        ushort InsertCount { get; set; }
        InsertDirection InsertDirection { get; set; }
        CopyMode CopyMode { get; set; }
    }


    public enum InsertNeedleBedType
    {
        FrontAndRear,
        Front,
        Rear
    }


    /// <summary>
    /// None is the first member, so an unset InsertDirection (value 0) reads as None.
    /// </summary>
    public enum InsertDirection
    {
        None,
        Above,
        Below,
        Left,
        Right,
    }


    [Guid("CB1129E7-434E-4B6C-B771-513A3A483C72")]
    public interface IDrawingLine : IDrawing
    {
        int SnappingAngle { get; set; }
        int Dots { get; set; }
        int Spaces { get; set; }
        LineType LineType { get; set; }
        /// <summary>
        /// Read-only, unlike the settable line options around it.
        /// </summary>
        bool IsMultiLine { get; }
        RasterType RenderAlgorithm { get; set; }
    }


    [Guid("993F2BBD-3130-41EE-A950-729047D2737B")]
    public interface IDrawingMultiCopy : IDrawing
    {
        /// <summary>
        /// A separate set from IDrawing.HitSpans, and read-only, so callers fill or read the
        /// existing dictionary.
        /// </summary>
        Dictionary<int, List<Data.Span<int>>> HitSpansOutsideShape { get; } // Hitspans of the Shape outside the region / the right border

        Position<int> Startpoint { get; set; }
        Dimension<int> Direction { get; set; }
        int NumberOfCopies { get; set; }

        bool IsManualGrasperMoving { get; set; }
        bool IsOutsideShapeLeft { get; set; }
        bool IsOutsideShapeRight { get; set; }
    }


    [Guid("FC014C0E-273F-489A-A5AB-DA6A8F47295A")]
    public interface IDrawingPencil : IDrawing
    {
        /// <summary>
        /// Redeclares IDrawing's get-only CanMoveGraspers with a setter. The setter is reachable
        /// only through an IDrawingPencil reference.
        /// </summary>
        bool CanMoveGraspers { get; set; }
        bool IsLineRendering { get; set; }
    }


    [Guid("9F73F5B8-60ED-46A9-B5F6-ECBB412B7F0E")]
    public interface IDrawingPolygon : IDrawingRasterer
    {
        bool IsFilled { get; set; }
        bool IsClosed { get; set; }
        int SnappingAngle { get; set; }
        int Dots { get; set; }
        int Spaces { get; set; }
        LineType LineType { get; set; }
    }


    /// <summary>
    /// Common base of the circle, filling, polygon, rectangle and text tools.
    /// HitOverlaidPositionsWithMask nests two int-keyed dictionaries down to a bool[,] mask.
    /// </summary>
    [Guid("15F5C106-C78D-4119-9526-2887D2079785")]
    public interface IDrawingRasterer : IDrawing
    {
        Dictionary<int, List<Data.Span<int>>> HitSpansDrawingElements { get; }
        Dictionary<int, List<Position<int>>> HitOverlaidPositions { get; }
        Dictionary<int, Dictionary<int, bool[,]>> HitOverlaidPositionsWithMask { get; }


        /// <summary>
        /// RasterType picks 1:1 needle/row pixels or one pixel per knitting element. KeOffset and
        /// KeGap are width/height pairs.
        /// </summary>
        RasterType RasterMode { get; set; }
        EdgingType EdgingMode { get; set; }
        Dimension<int> KeOffset { get; set; }
        Dimension<int> KeGap { get; set; }

        Position<int> AbsolutFillingStartPoint { get; set; }
        bool IsHoldDrawingDirection { get; set; }

        /// <summary>
        /// System.Drawing's nine-position ContentAlignment, taken through the alias because
        /// System.Windows is also imported.
        /// </summary>
        ContentAlignment DrawingDirection { get; }
    }


    [Guid("79D94E12-F34A-4834-86B5-AAFD1DDA4F11")]
    public interface IDrawingRectangle : IDrawingRasterer
    {
        bool IsFilled { get; set; }
        bool IsSquare { get; set; }
        bool IsShowCenter { get; set; }
        StartpointType StartOn { get; set; }
        /// <summary>
        /// ThicknessElementX and ThicknessElementY sit beside the IsThicknessElementUsed switch.
        /// </summary>
        bool IsThicknessElementUsed { get; set; }
        int ThicknessElementX { get; set; }
        int ThicknessElementY { get; set; }
    }


    /// <summary>
    /// TextAlignment, Typeface and Geometry here are the WPF types; TextAlignment comes through the
    /// alias.
    /// </summary>
    [Guid("E4C95E3E-EAE4-4568-B5E7-0A41EC85C13B")]
    public interface IDrawingText : IDrawingRasterer
    {
        string Text { get; set; }
        bool IsKeepAspectRatio { get; set; }
        bool IsDoublingWidth { get; set; }
        TextAlignment HorizontalTextAlignment { get; set; }
        Typeface FontTypeFace { get; set; }
        FontSpecification FontSpecification { get; set; }
        StartpointType StartOn { get; set; }
        Geometry TextGeometry { get; set; }
        Geometry TransformedGeometry { get; set; }
        double ScaleX { get; set; }
        double ScaleY { get; set; }
        double ScaleCentreX { get; set; }
        double ScaleCentreY { get; set; }

        /// <summary>
        /// Both graspers are get-only, so callers cannot set them through this interface.
        /// </summary>
        Position<int> StartGrasper { get; }
        Position<int> EndGrasper { get; }
    }

    #endregion
}
