namespace Lanvemex.Components.Data.PatternData.Tables
{
    using System;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Data access layer for the shapes of pattern. Provides methods for reading and writing properties of shapes.
    /// The update of the shape will be synchronized automatically with all other user and the server.
    /// </summary>
    public interface ITableItemRefShapeLine : ITableItemRefPositionInfoLineBase, IComparable
    {
        /// <summary>
        /// Key of ITableItemRefRangeAttribute - CODE.RangeAttribute
        /// </summary>
        Key16? RangeAttributeKey { get; }

        /// <summary>
        /// Gets or sets the stitch density key.
        /// </summary>
        Key16 StitchDensityKey { get; set; }

        /// <summary>
        /// Shape MainLine Detail - Color.
        /// </summary>
        DataColor MainLineColor { get; set; }

        /// <summary>
        /// Shape MainLine Detail - LineThickness.
        /// </summary>
        Int32 MainLineThickness { get; set; }
        
        /// <summary>
        /// Gets or sets the stepping factor.
        /// </summary>
        UInt16 SteppingFactor { get; set; }

        /// <summary>
        /// Determines wether the stepping factor is fixed for a edited sub line or not.
        /// </summary>
        bool IsSteppingFactorFixedForSubLine { get; set; }

        /// <summary>
        /// Gets or sets the stepping factor of the hand knitted row.
        /// </summary>
        UInt16 SteppingFactorHandKnitting { get; set; }

        /// <summary>
        /// Gets or sets the group factor.
        /// </summary>
        UInt16 GroupFactor { get; set; }

        /// <summary>
        /// Gets or sets the group factor identifier.
        /// </summary>
        UInt16 GroupFactorId { get; set; }

        /// <summary>
        /// Goredata defined by the horizontal line floor. Only availabe for HORIZONTAL LINE
        /// </summary>
        IGoreDataRef GoreDataForMainLine { get; }

        /// <summary>
        /// Is gore knitting.
        /// </summary>
        bool IsGoreKnitting { get; set; }

        /// <summary>
        /// Determines whether this line belongs to a compensation row at the end of a gore floor or not.
        /// </summary>
        bool IsEndRowCompensationRow { get; set; }

        /// <summary>
        /// Marks the sub line for editing as inserted row for bind off (i.e. when in a bindoff this row is knitted only once not only twice).
        /// </summary>
        bool IsInsertedByBindOffForSubLine { get; set; }

        /// <summary>
        /// Is line function defined by user.
        /// </summary>
        bool IsLineFunctionDefinedByUser { get; set; }

        /// <summary>
        /// Marks the sub line for editing as inserted for hand knitting.
        /// </summary>
        bool IsHandKnittingSubstitutionRowForSubLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is horizontal always to origin for main line.
        /// </summary>
        bool IsHorizontalAlwaysToOriginForMainLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is imitated neck processing.
        /// Used to indicate that an always straight front neck is required (for flat knitted pieces)
        /// </summary>
        bool IsImitatedNeckProcessing { get; set; }

        /// <summary>
        /// The first rows knitted at the start of the ribbing should always be ga (=no x-offset stepping)
        /// This is indicated by setting this flag to true.
        /// </summary>
        bool IsHandKnittingSuppressFirstYForSubLine { get; set; }

        /// <summary>
        /// IsStart wird am Anfang einer Kette von Kurven gesetzt.		false : IsStart wird vor jeder Kurve gesetzt
        /// </summary>
        bool IsStartForMainLine { get; set; }

        /// <summary>
        /// Do shrinking at remaining line length at stitch density transitions.
        /// </summary>
        bool IsStitchDensityTransitionForSubLine { get; set; }

        /// <summary>
        /// Marks the main line for editing as vertical line always to orgin.
        /// </summary>
        bool IsVerticalAlwaysToOriginForMainLine { get; set; }

        /// <summary>
        /// Legt die relative Lage der Linie im Bezug auf den Hauptlinenpunkt fest.
        /// </summary>
        /// <value>the line location for main line.</value>
        LineLocation LineLocationForMainLine { get; set; }

        /// <summary>
        /// Gets or sets the shape main line data.
        /// </summary>
        ShapeMainLineType ShapeMainLineType { get; set; }

        /// <summary>
        /// Gets the IsCurveStart property.
        /// </summary>
        bool IsCurveStart { get; }

        /// <summary>
        /// Gets or sets the line stepping remaining x in stitches.
        /// </summary>
        Int32 LineSteppingRemainingXInStitches { get; set; }

        /// <summary>
        /// Gets or sets the line stepping remaining y in stitches.
        /// </summary>
        Int32 LineSteppingRemainingYInStitches { get; set; }

        /// <summary>
        /// Gets or sets the shape line mirrored key.
        /// </summary>
        Key16 ShapeLineMirroredKey { get; set; }

        /// <summary>
        /// Gets or sets the stitch length border width front.
        /// </summary>
        UInt16 StitchLengthBorderWidthFront { get; set; }

        /// <summary>
        /// Gets or sets the stitch length border width rear.
        /// </summary>
        UInt16 StitchLengthBorderWidthRear { get; set; }

        /// <summary>
        /// Gets or sets the stitch length border key front.
        /// </summary>
        Key16 StitchLengthBorderKeyFront { get; set; }

        /// <summary>
        /// Gets or sets the stitch length border key rear.
        /// </summary>
        Key16 StitchLengthBorderKeyRear { get; set; }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        void SetDefaultValues();

        /// <summary>
        /// Gets the rasterize information.
        /// </summary>
        IRasterizeInformation RasterizeInformation { get; }

        /// <summary>
        /// Copies the behaviour to the specified target item.
        /// </summary>
        /// <param name="targetItem">
        /// The target item.
        /// </param>
        void CopyBehaviourTo(ITableItemRefShapeLine targetItem);

        /// <summary>
        /// Gets a value indicating whether this instance is behaviour defined.
        /// </summary>
        bool IsBehaviourDefined
        {
            // True when any of the behaviour flags is set: IsStartForMainLine,
            // IsVerticalAlwaysToOriginForMainLine, IsHorizontalAlwaysToOriginForMainLine or
            // IsImitatedNeckProcessing. These are exactly the values CopyBehaviourTo writes to its
            // target, so a line for which this is false carries no behaviour worth copying. If a
            // flag is added to one of the two members, it must be added to the other as well.
            get;
        }

        /// <summary>
        /// Copies the steppings to the specified target item.
        /// </summary>
        /// <param name="targetItem">
        /// The target item.
        /// </param>
        void CopySteppingsTo(ITableItemRefShapeLine targetItem);

        /// <summary>
        /// Copies the coordinates to the specified target item.
        /// </summary>
        /// <param name="targetItem">
        /// The target item.
        /// </param>
        void CopyCoordinatesTo(ITableItemRefShapeLine targetItem);

        /// <summary>
        /// Copies the attributes to the specified target item.
        /// </summary>
        /// <param name="targetItem">
        /// The target item.
        /// </param>
        void CopyAttributesTo(ITableItemRefShapeLine targetItem);
    }
}
