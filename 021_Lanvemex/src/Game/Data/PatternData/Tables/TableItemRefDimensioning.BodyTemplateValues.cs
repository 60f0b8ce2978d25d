/*
 * Adds the body template's dimensioning values to the item. Most are plain stored properties. The
 * rest hold nothing of their own and pass reads and writes to members declared with the template
 * values, so one stored value can appear under several names.
 */
#pragma warning disable 1591
namespace Game.Data.PatternData.Tables
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The dimensioning item's values that the body feature template (setter 80) gives it and it
    /// holds nowhere else (ITableItemRefDimensioning): each keeps what is set.
    /// </summary>
    internal sealed partial class TableItemRefDimensioning
    {
        public bool ConsiderMeasures { get; set; }

        public DoubleValue MeasureOffset { get; set; }

        public bool AngleSpecification { get; set; }

        public DoubleValue OffsetAngle { get; set; }

        public int TopFigureId { get; set; }

        public string Bounds { get; set; }

        public string ReferencedDimensionKeySuffix { get; set; }

        public string DimensionForCellGroupKeySuffix { get; set; }

        public string DimensionKeySuffix { get; set; }

        /// <summary>
        /// KeywordKey, Name and MeasurementName all read and write Identifier, so after Name = "A"
        /// the other two and Identifier also read "A".
        /// </summary>
        public string KeywordKey
        {
            get => this.Identifier;
            set => this.Identifier = value;
        }

        /// <summary>
        /// Reads and writes DontAllowModifications, so locking through either name is seen through
        /// both.
        /// </summary>
        public bool LockedValue
        {
            get => this.DontAllowModifications;
            set => this.DontAllowModifications = value;
        }

        public ISizeSpecificDimensioningData SizeSpecificDimensioningData
        {
            // Nothing is stored here: each read calls CreateSizeSpecificDimensioningData and each
            // write goes to AddSizeSpecificDimensioningData, so a read reflects those methods, not
            // simply the last value set.
            get => this.CreateSizeSpecificDimensioningData();
            set => this.AddSizeSpecificDimensioningData(value);
        }

        public IConcreteDimensioningData ConcreteDimensioningData
        {
            // Works like the size-specific property: reads go to CreateConcreteDimensioningData
            // and writes to AddConcreteDimensioningData.
            get => this.CreateConcreteDimensioningData();
            set => this.AddConcreteDimensioningData(value);
        }

        public bool ShowOnlyFirstValidDimension { get; set; }

        public Key16? SignificanceValue { get; set; }

        public Key16? SecondarySignificanceValue { get; set; }

        public System.Guid ManualPointId
        {
            // Maps to BaseShapeSizeGuid, so both names share one Guid.
            get => this.BaseShapeSizeGuid;
            set => this.BaseShapeSizeGuid = value;
        }

        public string Name
        {
            get => this.Identifier;
            set => this.Identifier = value;
        }

        public bool DisplayError { get; set; }

        public MeasurementType MeasurementType { get; set; }

        public double BaseValue { get; set; }

        public int DefaultDisplay { get; set; }

        public int Code { get; set; }

        public string MeasurementName
        {
            get => this.Identifier;
            set => this.Identifier = value;
        }

        public bool IsVariable { get; set; }

        public string ShapeLabel { get; set; }

        public string DimensioningMeasureOffsetX { get; set; }

        public string DimensioningMeasureOffsetY { get; set; }

        public System.Guid RuleGuid { get; set; }

        public string SegId { get; set; }

        public string RefSegId { get; set; }

        public string ParentKey { get; set; }
    }
}
