using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;


namespace Lanvemex.Components.Business.Drawing
{
    /// <summary>
    /// Special enum for orientation model
    /// Used for FlatBed machine "Footprint" view, if the programming system wants to
    /// use the complete designer system for programming
    /// </summary>
    public enum Parity
    {
        /// <summary>
        /// Undefined is 0; the other values limit drawing to even or odd positions.
        /// </summary>
        Undefined,
        OnlyEven,
        OnlyOdd
    }

    /// <summary>
    /// Stored in an sbyte.
    /// </summary>
    public enum LineType : sbyte
    {
        Free = 0,
        Fixed = 1
    }

    /// <summary>
    /// The values 0 to 3 are explicit.
    /// </summary>
    public enum StartpointType
    {
        Corner = 0x00,
        Center = 0x01,
        CircleOutline = 0x02,
        CenterCircleOutline = 0x03
    }


    /// <summary>
    /// Type of automat laying of thick to knitelements in a rectangle
    /// </summary>
    public enum ThicknessMode
    {
        Horizontal,
        HorizontalFixWidth,
        Vertical,
        HorizontalAndVertical,
        Auto,
        Square,
        Circle,
        /// <summary>The modes the drawing options set: predefined element sizes, the two diagonal layings, and the pencil's empty and slightly thick strokes.</summary>
        PredefinedSizes,
        FromLeftUpToRightDown,
        FromLeftTopToRightBottom,
        Empty,
        SlightlyThick
    }


    /// <summary>
    /// Represents the algorithm to used to render the shape of a drawing
    /// </summary>
    public enum RasterType
    {
        /// <summary>
        /// Renders a bitmap where one pixel of the bitmap represents one needle/row
        /// in the pattern - 1:1 ratio.
        /// </summary>
        OneTimesOne,

        /// <summary>
        /// Renders a bitmap where one pixel of the bitmap (mask) represents on knitting element
        /// in the pattern - m:n ratio.
        /// </summary>
        Knittingelement,
    }


    /// <summary>
    /// Base drawing contract; changes raise Changed with the DrawingProperty that changed.
    /// </summary>
    public interface IDrawing
    {
        event EventHandler<DrawingProperty> Changed;
        event EventHandler ShowGraspersChanged;

        int MaxGraspers { get; }
        bool HasFixedNumberOfGraspers { get; }
        bool CanMoveGraspers { get; }
        Parity ParityModeX { get; set; }
        Parity ParityModeY { get; set; }
        bool IsFullWidth { get; set; }
        bool UseStartPointAsSingleHitPoint { get; set; }
        bool ShowGraspers { get; set; }

        /// <summary>
        /// The position is passed by ref and may be adjusted, for example snapped; false means it
        /// was refused, such as when MaxGraspers is reached.
        /// </summary>
        bool AddGrasper(ref Position<int> position);
        void RemoveGrasper(int index);
        /// <summary>
        /// A temporary grasper follows the pointer before it is committed.
        /// </summary>
        bool AddTemporaryGrasper(ref Position<int> position);
        bool IsTemporaryGrasper { get; }
        bool MoveGrasper(int grasperIndex, ref Position<int> position);
        bool MoveHitSpansAndGraspers(int offsetX, int offsetY);
        /// <summary>
        /// Returns the offset actually used once half gauge is taken into account.
        /// </summary>
        Position<int> MoveHitSpansAndGraspersConsideringHalfGauge(int offsetX, int offsetY);
        Position<int>[] Graspers { get; }
        bool IsGrasper(Position<int> position);
        /// <summary>
        /// Returns the grasper index; the value for no match is set by the implementation.
        /// </summary>
        int FindGrasper(Position<int> position);
        bool IsHit(Position<int> position);
        void Reset();

        /// <summary>
        /// Indexed access to the graspers; Count gives their number.
        /// </summary>
        Position<int> this[int index] { get; set; }
        int Count { get; }

        /// <summary>
        /// Spans of hit columns, keyed by row.
        /// </summary>
        Dictionary<int, List<Data.Span<int>>> HitSpans { get; }

        int OriginX { get; set; }
        int OriginY { get; set; }
        int Thickness { get; set; }
        ThicknessMode ThicknessMode { get; set; }
        Adjustment ThicknessAdjustment { get; set; }

        int Width { get; }
        int Height { get; }
        int HeightOfGraspers { get; }
        int WidthOfGraspers { get; }
        int Top { get; }
        int Bottom { get; }
        int Left { get; }
        int Right { get; }
        Position<int> CenterPoint { get; }

        HalfGaugeType HalfGaugeColumns { get; set; }
        HalfGaugeType HalfGaugeRows { get; set; }

        Dimension<int> CanvasSize { get; set; }
        Dimension<int> SizeOfDrawingElement { get; set; }
        ushort HeightOfDrawingElement { get; set; }
        ushort WidthOfDrawingElement { get; set; }
        int CountOfDrawingElements { get; }
        bool CanOverlapsDrawingElements { get; set; }

        /// <summary>
        /// Scales vertical sizes, for example where rows and needles differ in size.
        /// </summary>
        double YFactor { get; set; }

        /// <summary>
        /// Tells whether ResetSettings would change anything.
        /// </summary>
        bool CanResetDefaultSettings();
        void ResetSettings();
    }


    /// <summary>
    /// COM-visible identity; mirrors a pattern element and must be disposed.
    /// </summary>
    [Guid("4862D9B2-A799-4C44-AF05-43FE8295B370")]
    public interface IReflector : IDisposable
    {
        event EventHandler DrawingAttributeChanged;

        IPatternElementData PatternElementSource { get; set; }
        bool IsPatternElementAvailable { get; }
        IPatternElementData PatternElementMirrored { get; }

        /// <summary>
        /// mirrowKEs also mirrors the knitting elements.
        /// </summary>
        void Mirror(bool mirrorHorizontal, bool mirrorVertical, bool mirrowKEs);
        bool SetPatternElementSource();
        void SetMirroredPatternElementToGlobalStatus();
    }
}
