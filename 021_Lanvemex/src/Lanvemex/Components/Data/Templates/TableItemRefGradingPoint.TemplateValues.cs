#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data;

    /// <summary>
    /// The values that the template 83 gives and the grading point item holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class TableItemRefGradingPoint
    {
        public int FormatKey { get; set; }

        /// <summary>
        /// NameKey and ShortNameImageKey have the same int type as on the fabric piece item, so
        /// values copy between the two without conversion.
        /// </summary>
        public int NameKey { get; set; }

        public int ShortNameImageKey { get; set; }

        public bool IsVertical { get; set; }

        public Key16 Key16Target { get; set; }

        public string SectorSpecification { get; set; }

        public Key16 DeltaMeasurePoint { get; set; }

        public System.Guid Input { get; set; }

        public string Value { get; set; }

        public string BaseShapeUserId { get; set; }

        public string UserId { get; set; }

        public bool IsInputPoint { get; set; }

        /// <summary>
        /// DependsOnHGrad is a Key16 while DependsOnHNr is a Guid. The two are stored
        /// independently, and neither is derived from the other.
        /// </summary>
        public Key16 DependsOnHGrad { get; set; }

        public System.Guid DependsOnHNr { get; set; }

        public Key16 Vergleichsgroesse { get; set; }

        public Key16 ShapeIndex { get; set; }

        public Key16 Dimensioning { get; set; }

        public System.Guid TypeId { get; set; }

        public bool Draw { get; set; }

        /// <summary>
        /// OffsetY and Z are doubles with no range check, so any value, including a negative one,
        /// is stored as given.
        /// </summary>
        public double OffsetY { get; set; }

        public double Z { get; set; }

        /// <summary>
        /// GradingPointID is an int, separate from Key16 keys such as ShapeKey, and nothing keeps
        /// it in step with them.
        /// </summary>
        public int GradingPointID { get; set; }

        public Key16 Layer { get; set; }

        public System.Guid ModelId { get; set; }

        public bool IsIndependentYAxis { get; set; }

        public Key16 ReferencePartKey { get; set; }

        public bool IsVisible { get; set; }

        public bool IsHorizontalDimensionRight { get; set; }

        public int RelevantRefInRule { get; set; }

        public bool UpperPunctuation { get; set; }
        public global::Lanvemex.Components.Data.Key16 NameGradingPoint { get; set; }

        public string Name2GradingPoint { get; set; }

        public global::Lanvemex.Components.Data.Key16 Depth { get; set; }

        public global::Lanvemex.Components.Data.Key16 Width { get; set; }

        public bool IsPartOfLimitLine { get; set; }

        public global::Lanvemex.Components.Data.Key16 ConstructionInfo { get; set; }

        public string FormulaId { get; set; }

        public global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        public bool IsOverAxis { get; set; }

        public int GradingPolicyId { get; set; }

        public string Note { get; set; }

        public global::Lanvemex.Components.Data.Key16 ShapeReferenceId { get; set; }

        public global::Lanvemex.Components.Data.Key16 ShapeKey { get; set; }

        public System.Guid SizeKey { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceToFormulaId { get; set; }

        public System.Guid TypeDescriptionId { get; set; }

        public bool WorkOnlyWithVariant { get; set; }

        public string CadSegment { get; set; }

        public bool UsedInDataExchange { get; set; }

        /// <summary>
        /// GradingPoint is a string with no tie to GradingPointID, so changing one leaves the other
        /// as it was.
        /// </summary>
        public string GradingPoint { get; set; }
    }
}
