#pragma warning disable 1591
namespace Lanvemex.Vision.DataManagers.V12.TableData
{
    using System;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The size-specific dimensioning entry's values that the table templates give it and it holds nowhere else
    /// (ISizeSpecificDimensioningData): each keeps what is set.
    /// </summary>
    internal sealed partial class GDD
    {
        public int Autoangle { get; set; }

        /// <summary>
        /// A short holds -32768 to 32767, so an int from a caller needs an explicit cast, which
        /// keeps only the low 16 bits in an unchecked context.
        /// </summary>
        public short BellyCircumference { get; set; }

        public int CurveIndex { get; set; }

        public int GradingPointRefKey { get; set; }

        public bool IsActive { get; set; }

        public int NumberDimensioningInformation { get; set; }

        public int NumberOfDecimalPlaces { get; set; }

        public int OrderNo { get; set; }

        public int OriginId { get; set; }

        public short OriginSubId { get; set; }

        public int PartLocationType { get; set; }

        public double RefBodyHeight { get; set; }

        public double RelativeFirstMovementAmount { get; set; }

        public int RelativeId { get; set; }

        public double RotationInDegree { get; set; }

        public int ShapeMovementType { get; set; }

        /// <summary>
        /// Size, SizeValueInMM and SizeFactorX are set separately; none of them is computed from
        /// the others.
        /// </summary>
        public int Size { get; set; }

        public int SizeFactorX { get; set; }

        public string SizeRangeHorizontal { get; set; }

        public int SizeValueInMM { get; set; }

        public int Symbol { get; set; }

        public int TrackIndex { get; set; }

        public int ValueX { get; set; }

        /// <summary>
        /// LowerTolerance, UpperTolerance and Tolerance are independent, and nothing here keeps
        /// lower at or below upper.
        /// </summary>
        public double LowerTolerance { get; set; }

        public double UpperTolerance { get; set; }

        /// <summary>
        /// SectorSpec, KeyOfSizeSpecificElement and EntityKindId are Guid.Empty until they are set.
        /// </summary>
        public Guid SectorSpec { get; set; }

        public int NumberOfBlockElements { get; set; }

        public short NumberOfBlockElementsBehindDart { get; set; }

        /// <summary>
        /// NutType and GradingStart_Metric are decimals, so values such as 0.1 are kept exactly
        /// rather than as binary doubles.
        /// </summary>
        public decimal NutType { get; set; }

        public double Uebermass { get; set; }

        public short Vertikalsprung { get; set; }

        public double Value { get; set; }

        public short Short { get; set; }

        public double TextHeight { get; set; }

        public int TextHeightPower { get; set; }

        public decimal GradingStart_Metric { get; set; }

        public int GradingStop { get; set; }

        public short Precision { get; set; }

        /// <summary>
        /// The enum-typed values start at their zero value, which need not be a named member.
        /// </summary>
        public global::Lanvemex.Components.Data.Templates.GenerationFlags GenerationFlags { get; set; }

        public int FormulaGuid { get; set; }

        public global::Lanvemex.Components.Data.Templates.BetweenPointKind BetweenPointKind { get; set; }

        public global::Lanvemex.Components.Data.Templates.AngleKind AngleKind { get; set; }

        public int AngleForShowing { get; set; }

        public int EdgeLength { get; set; }

        public global::Lanvemex.Components.Data.Templates.TransformLineAction EdgeTransform { get; set; }

        public global::Lanvemex.Components.Data.Templates.LengthRestriction Restrict { get; set; }
        public System.Guid KeyOfSizeSpecificElement { get; set; }

        public int TypeOfChange { get; set; }

        public global::Lanvemex.Components.Data.Templates.DimensioningTableChangeLimits EnlargementOptions { get; set; }

        public System.Guid EntityKindId { get; set; }

        public double Tolerance { get; set; }
    }
}
