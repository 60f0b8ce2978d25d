#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// The shape line item's keys that the body feature template (setter 80) gives a double line
    /// and the item holds nowhere else: each keeps what is set; its main line part is the line's
    /// main line type.
    /// </summary>
    internal sealed partial class UYD
    {
        public int MainLineTableLocalKey { get; set; }

        public int DistLineTableLocalKey { get; set; }

        public int IndLocalKey { get; set; }

        public int WidthMeasurementId { get; set; }

        public int MeasurementCorrectionId { get; set; }

        public ShapeMainLineType MainLinePart
        {
            get => this.ShapeMainLineType;
            set => this.ShapeMainLineType = value;
        }
    }
}
