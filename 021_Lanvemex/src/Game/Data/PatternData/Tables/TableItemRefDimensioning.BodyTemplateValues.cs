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
    }
}
