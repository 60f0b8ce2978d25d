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

        public int XBeginning { get; set; }

        public int YBeginning { get; set; }

        public int XCenter { get; set; }

        public int YCenter { get; set; }

        public long XLength { get; set; }

        public long YLength { get; set; }

        public int StartAngle { get; set; }

        public string KeywordKey { get; set; }

        public int Radius
        {
            get => this.Radius_UM;
            set => this.Radius_UM = value;
        }

        public string Name
        {
            get => this.LineName;
            set => this.LineName = value;
        }
    }
}
