#pragma warning disable 1591
namespace Lanvemex.Components.Data.PatternData.Tables
{
    using Lanvemex.Components.Data;

    /// <summary>
    /// The values that the template 83 gives and the grading point dependency holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class GradingPointDependencyRef
    {
        /// <summary>
        /// Nullable keys start as null, so an unset key can be told apart from default(Key16). The
        /// non-nullable ones, such as ReferenceKey, Numerator and Denominator, start at
        /// default(Key16) until they are assigned.
        /// </summary>
        public Key16? HorizontalDependencyMeasurementDefinitionKey { get; set; }

        public Key16? VerticalDependencyMeasurementDefinitionKey { get; set; }

        public Key16? Distance { get; set; }

        public Key16? DimensioningUserId { get; set; }

        public Key16? FormulaUserId { get; set; }

        public Key16 ReferenceKey { get; set; }

        public Key16? ReferencePointID { get; set; }

        public Key16? ShiftSizesID { get; set; }
        public global::Lanvemex.Components.Data.Key16 Numerator { get; set; }

        public global::Lanvemex.Components.Data.Key16 Denominator { get; set; }

        public global::Lanvemex.Components.Data.Key16? LimitPartDepth { get; set; }

        public global::Lanvemex.Components.Data.Key16 DependencyId { get; set; }

        public global::Lanvemex.Components.Data.Key16 SizeSpecificPointId { get; set; }

        public global::Lanvemex.Components.Data.Key16 FormulaKey { get; set; }

        /// <summary>
        /// RefLinePosition holds a GradingPointDependencyOrientation and starts at that type's
        /// default value until it is set.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation RefLinePosition { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceId { get; set; }

        public global::Lanvemex.Components.Data.Key16 GradingPointNameId { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceToNodeId { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceToVariantNodeId { get; set; }

        public global::Lanvemex.Components.Data.Key16 DependendOnGradingPointKey { get; set; }

        public global::Lanvemex.Components.Data.Key16 CurrentPatternPart { get; set; }
    }
}
