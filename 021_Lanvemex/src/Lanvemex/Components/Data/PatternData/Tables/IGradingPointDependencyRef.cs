using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IGradingPointDependencyRef : IDataContractRef
    {
        void CopyTo([NotNull] IGradingPointDependencyRef target);

        bool IsBare { get; }

        /// <summary>
        /// Read only: the kind follows from which grading point keys are set.
        /// </summary>
        GradingPointDependendyKind Kind { get; }

        GradingPointDependencyOrientation Orientation { get; set; }

        /// <summary>
        /// Each key is null when it does not belong to the current kind.
        /// </summary>
        Key16? KindMirrorGradingPointMirrored { get; set; }

        Key16? KindMirrorGradingPointAxis { get; set; }

        Key16? KindAxisGradingPoint1 { get; set; }

        Key16? KindAxisGradingPoint2 { get; set; }

        Key16? KindPositionGradingPoint { get; set; }

        /// <summary>
        /// The dependent and the main point of a fabric piece contour dependency (the first and
        /// second of the shared keys).
        /// </summary>
        Key16 DependentGradingPointKey { get; set; }

        Key16 MainGradingPointKey { get; set; }

        /// <summary>
        /// Gets or sets the id of the grading point the dependency refers to (a point's
        /// <see cref="ITableItemRefGradingPoint.PointId"/>).
        /// </summary>
        Guid ReferencedPointId { get; set; }

        /// <summary>
        /// Gets or sets the row of the point the dependency couples to (the table template 97's).
        /// </summary>
        int SetDependentRowIdx { get; set; }

        /// <summary>
        /// Gets or sets the key of the shape the dependency is relevant for (the segment template 34's).
        /// </summary>
        Key16 RelevantShapeKey { get; set; }

        /// <summary>
        /// Gets or sets the id of the dependency a template (setter 90) allows; keeps what is set.
        /// </summary>
        int VarAllowedDependendyId { get; set; }

        /// <summary>
        /// Gets or sets the name of the point a template (setter 117) makes the dependency relative
        /// to; keeps what is set.
        /// </summary>
        string RelativeId { get; set; }

        /// <summary>
        /// Another name (setter 80) of <see cref="Orientation"/> and of
        /// <see cref="KindPositionGradingPoint"/>, the key of the point depended on.
        /// </summary>
        GradingPointDependencyOrientation DependencyOrientation { get; set; }

        int DependencyPointTableLocalKey { get; set; }

        /// <summary>
        /// The text key of the point a template's (setter 6) dependency refers to; keeps what is set.
        /// </summary>
        string ReferencedKeywordKey { get; set; }

        event EventHandler<EventArgs<GradingPointDependencyRefProperties>> Changed;

        /// <summary>
        /// The template 83's values; kept as set.
        /// </summary>
        Key16? HorizontalDependencyMeasurementDefinitionKey { get; set; }

        Key16? VerticalDependencyMeasurementDefinitionKey { get; set; }

        /// <summary>
        /// The template 39's values; kept as set.
        /// </summary>
        Key16? Distance { get; set; }

        /// <summary>
        /// The template 84's values; kept as set.
        /// </summary>
        Key16? DimensioningUserId { get; set; }

        Key16? FormulaUserId { get; set; }

        /// <summary>
        /// The template 22's values; kept as set.
        /// </summary>
        Key16 ReferenceKey { get; set; }

        /// <summary>
        /// The template 134's values; kept as set.
        /// </summary>
        Key16? ReferencePointID { get; set; }

        Key16? ShiftSizesID { get; set; }
        /// The numerator and denominator keys a template (setter 27) gives a dependency; each keeps what
        /// is set.
        global::Lanvemex.Components.Data.Key16 Numerator { get; set; }

        global::Lanvemex.Components.Data.Key16 Denominator { get; set; }

        /// <summary>
        /// The limit part depth a basic-data template (setter 56) gives a dependency; keeps what is set.
        global::Lanvemex.Components.Data.Key16? LimitPartDepth { get; set; }

        /// <summary>
        /// The dependency and size specific point ids a template (setter 75) gives a dependency; each
        /// keeps what is set.
        global::Lanvemex.Components.Data.Key16 DependencyId { get; set; }

        global::Lanvemex.Components.Data.Key16 SizeSpecificPointId { get; set; }

        /// <summary>
        /// The formula, reference line position and reference a basic-data template (setter 113) gives
        /// a dependency; each keeps what is set.
        global::Lanvemex.Components.Data.Key16 FormulaKey { get; set; }

        global::Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation RefLinePosition { get; set; }

        global::Lanvemex.Components.Data.Key16 ReferenceId { get; set; }

        /// <summary>
        /// The grading point name a template (setter 73) gives a dependency; keeps what is set.
        /// </summary>
        global::Lanvemex.Components.Data.Key16 GradingPointNameId { get; set; }

        /// <summary>
        /// The node and variant node references a basic-data template (setter 3.1) gives a dependency;
        /// each keeps what is set.
        /// </summary>
        global::Lanvemex.Components.Data.Key16 ReferenceToNodeId { get; set; }

        global::Lanvemex.Components.Data.Key16 ReferenceToVariantNodeId { get; set; }

        /// <summary>
        /// The grading point and pattern part a template (setter 50) gives a dependency; each keeps what
        /// is set.
        /// </summary>
        global::Lanvemex.Components.Data.Key16 DependendOnGradingPointKey { get; set; }

        global::Lanvemex.Components.Data.Key16 CurrentPatternPart { get; set; }
    }
}
