#pragma warning disable 1591
namespace Lanvemex.Vision.DataManagers.V12.TableData
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The size-specific dimensioning entry's values that the body feature template (setter 80)
    /// gives it and it holds nowhere else (ISizeSpecificDimensioningData): each keeps what is set.
    /// </summary>
    internal sealed partial class GDD
    {
        public DoubleValue MeasureValue { get; set; }

        public BodyCircle Circle { get; set; }

        public int MeasureMin { get; set; }

        public int MeasureNorm { get; set; }

        public double Length { get; set; }

        public int Decimals
        {
            get => this.NumberOfDecimalPlaces;
            set => this.NumberOfDecimalPlaces = value;
        }

        public System.Guid GradingPointId { get; set; }

        public int GradingFactor { get; set; }

        public int GradingDirection { get; set; }

        public uint SurroundingOffset { get; set; }

        public int SurroundingNumber { get; set; }
    }
}
