#pragma warning disable 1591
namespace Game.Data.PatternData.Tables
{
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

        public string KeywordKey
        {
            get => this.Identifier;
            set => this.Identifier = value;
        }

        public bool LockedValue
        {
            get => this.DontAllowModifications;
            set => this.DontAllowModifications = value;
        }

        public ISizeSpecificDimensioningData SizeSpecificDimensioningData
        {
            get => this.CreateSizeSpecificDimensioningData();
            set => this.AddSizeSpecificDimensioningData(value);
        }

        public IConcreteDimensioningData ConcreteDimensioningData
        {
            get => this.CreateConcreteDimensioningData();
            set => this.AddConcreteDimensioningData(value);
        }
    }
}
