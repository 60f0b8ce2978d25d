using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ISizeSpecificDimensioningData : IDataContractRef
    {
        void CopyTo([NotNull] ISizeSpecificDimensioningData target);

        Guid ShapeSizeId {get; set; } 

        double CorrectionInCm {get; set; } 

        /// <summary>
        /// Correction is held both in centimetres and in stitches for each size.
        /// </summary>
        short CorrectionInStitches {get; set; } 

        /// <summary>
        /// Gets or sets the number of the size the entry is written for and whether the entry is
        /// active, as the grading shape templates set them.
        /// </summary>
        int Size { get; set; }

        bool IsActive { get; set; }
        /// <summary>
        /// The number of the dimensioning's information text and its rotation in degrees, as the
        /// table template 99 sets them.
        /// </summary>
        int NumberDimensioningInformation { get; set; }

        double RotationInDegree { get; set; }

        /// <summary>
        /// The horizontal size range and the order number of the entry, as the segment template 60
        /// sets them.
        /// </summary>
        string SizeRangeHorizontal { get; set; }

        int OrderNo { get; set; }

        /// <summary>
        /// The size's value in millimetres and the key of its grading point, as the segment
        /// template 38 sets them.
        /// </summary>
        int SizeValueInMM { get; set; }

        int GradingPointRefKey { get; set; }

        /// <summary>
        /// The relative amount of the size's first movement and the type of its shape movement, as
        /// the segment template 34 sets them.
        /// </summary>
        double RelativeFirstMovementAmount { get; set; }

        int ShapeMovementType { get; set; }

        /// <summary>
        /// Gets or sets the id and sub id of the entry's origin (the template 90's); each keeps what is set.
        /// </summary>
        int OriginId { get; set; }

        short OriginSubId { get; set; }

        /// <summary>
        /// Gets or sets the reference body height and the belly circumference a template (setter 82)
        /// gives the entry; each keeps what is set.
        /// </summary>
        double RefBodyHeight { get; set; }

        short BellyCircumference { get; set; }

        /// <summary>
        /// Gets or sets the value and the size factor in X a template (setter 30) gives the entry
        /// (its weight data); each keeps what is set.
        /// </summary>
        int ValueX { get; set; }

        int SizeFactorX { get; set; }

        /// <summary>
        /// Gets or sets the symbol, the automatic angle and the number of decimal places a template
        /// (setter 111) gives the entry; each keeps what is set.
        /// </summary>
        int Symbol { get; set; }

        int Autoangle { get; set; }

        int NumberOfDecimalPlaces { get; set; }

        /// <summary>
        /// Gets or sets the part location type and the relative id a template (setter 117) gives the
        /// entry; each keeps what is set.
        /// </summary>
        int PartLocationType { get; set; }

        int RelativeId { get; set; }

        /// <summary>
        /// Gets or sets the curve and the track index a template (setter 81) gives the entry; each
        /// keeps what is set.
        /// </summary>
        int CurveIndex { get; set; }

        int TrackIndex { get; set; }

        /// <summary>
        /// The measure value and body circle a body feature template (setter 80) gives a size
        /// entry; each keeps what is set.
        /// </summary>
        DoubleValue MeasureValue { get; set; }

        BodyCircle Circle { get; set; }

        /// <summary>
        /// The least and the norm measure a template (setter 6) gives a size entry; each keeps
        /// what is set.
        /// </summary>
        int MeasureMin { get; set; }

        int MeasureNorm { get; set; }

        /// <summary>
        /// The length a template (setter 4) gives a size entry, keeping what is set; its
        /// <c>Decimals</c> is another name of <see cref="NumberOfDecimalPlaces"/>.
        /// </summary>
        double Length { get; set; }

        int Decimals { get; set; }

        event EventHandler<EventArgs<SizeSpecificDimensioningDataProperties>> Changed;

        /// <summary>
        /// The grading point id, grading factor and grading direction a template (setter 33) gives
        /// a size entry; each keeps what is set.
        /// </summary>
        Guid GradingPointId { get; set; }

        int GradingFactor { get; set; }

        int GradingDirection { get; set; }

        /// <summary>
        /// The surrounding offset and number a template (setter 7) gives a size entry; each keeps
        /// what is set.
        /// </summary>
        uint SurroundingOffset { get; set; }

        int SurroundingNumber { get; set; }

        /// <summary>
        /// The lower and upper tolerance a template (setter 118) gives a size entry; each keeps
        /// what is set.
        /// </summary>
        double LowerTolerance { get; set; }

        double UpperTolerance { get; set; }

        /// <summary>
        /// The template 5's values; kept as set.
        /// </summary>
        Guid SectorSpec { get; set; }

        int NumberOfBlockElements { get; set; }

        short NumberOfBlockElementsBehindDart { get; set; }

        /// <summary>
        /// The template 39's values; kept as set.
        /// </summary>
        decimal NutType { get; set; }

        /// <summary>
        /// The template 54's values; kept as set.
        /// </summary>
        double Uebermass { get; set; }

        short Vertikalsprung { get; set; }

        /// <summary>
        /// The template 37's values; kept as set.
        /// </summary>
        double Value { get; set; }

        short Short { get; set; }

        /// <summary>
        /// The template 98's values; kept as set.
        /// </summary>
        double TextHeight { get; set; }

        int TextHeightPower { get; set; }

        /// <summary>
        /// The template 59's values; kept as set.
        /// </summary>
        decimal GradingStart_Metric { get; set; }

        int GradingStop { get; set; }

        /// <summary>
        /// The template 134's values; kept as set.
        /// </summary>
        short Precision { get; set; }

        /// <summary>
        /// The generation flags, formula id (the hash of its formula text), point kind, angle kind,
        /// angle shown, edge length, edge transform and length restriction a template (setter 139)
        /// gives a size entry; each keeps what is set.
        /// </summary>
        global::Lanvemex.Components.Data.Templates.GenerationFlags GenerationFlags { get; set; }

        int FormulaGuid { get; set; }

        global::Lanvemex.Components.Data.Templates.BetweenPointKind BetweenPointKind { get; set; }

        global::Lanvemex.Components.Data.Templates.AngleKind AngleKind { get; set; }

        int AngleForShowing { get; set; }

        int EdgeLength { get; set; }

        global::Lanvemex.Components.Data.Templates.TransformLineAction EdgeTransform { get; set; }

        global::Lanvemex.Components.Data.Templates.LengthRestriction Restrict { get; set; }
        /// The size element, change type and enlargement option a template (setter 27) gives a size
        /// entry; each keeps what is set.
        System.Guid KeyOfSizeSpecificElement { get; set; }

        int TypeOfChange { get; set; }

        global::Lanvemex.Components.Data.Templates.DimensioningTableChangeLimits EnlargementOptions { get; set; }

        /// <summary>
        /// The entity kind a template (setter 51) gives a size entry; keeps what is set.
        System.Guid EntityKindId { get; set; }

        /// <summary>
        /// The tolerance a template (setter 73) gives a size entry; keeps what is set.
        /// </summary>
        double Tolerance { get; set; }
    }
}
