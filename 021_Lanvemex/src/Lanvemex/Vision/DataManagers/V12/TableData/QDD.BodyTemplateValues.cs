/*
 * Gives the body feature template other names for the entry's grading point keys and tolerances.
 * ApplyToGradePointId and StartPoint both read and write StartGradingPointKey, and
 * DimensionPointId and EndPoint both use EndGradingPointKey. Plus and UpperToleranceErp reach
 * TolerancePlus, while Minus and LowerToleranceErp reach ToleranceMinus. A write through one name
 * therefore shows through every other name for the same value.
 */
#pragma warning disable 1591
namespace Lanvemex.Vision.DataManagers.V12.TableData
{
    using Lanvemex.Components.Data;

    /// <summary>
    /// The body feature template's (setter 80) forms of the concrete dimensioning entry's grading
    /// point keys and tolerances (IConcreteDimensioningData): each hands on to the entry's own.
    /// </summary>
    internal sealed partial class QDD
    {
        public int ApplyToGradePointId
        {
            get => this.StartGradingPointKey;
            // The setter wraps the int in a new Key16, and the getter relies on Key16 converting
            // back to int.
            set => this.StartGradingPointKey = new Key16(value);
        }

        public int DimensionPointId
        {
            get => this.EndGradingPointKey;
            set => this.EndGradingPointKey = new Key16(value);
        }

        public long Plus
        {
            // The cast truncates toward zero, so TolerancePlus 2.7 reads as 2 and -2.7 reads as
            // -2, while UpperToleranceErp still reads 2.7. Setting Plus to 3 stores 3.0.
            get => (long)this.TolerancePlus;
            set => this.TolerancePlus = value;
        }

        public long Minus
        {
            get => (long)this.ToleranceMinus;
            set => this.ToleranceMinus = value;
        }

        public string DimensionId { get; set; }

        public string ParentKeyInfix { get; set; }

        public int DimensionXDeviation { get; set; }

        public int MeasureDeviation { get; set; }

        public double Line1 { get; set; }

        public double Line2 { get; set; }

        public Key16 StartPoint
        {
            get => this.StartGradingPointKey;
            set => this.StartGradingPointKey = value;
        }

        public Key16 EndPoint
        {
            get => this.EndGradingPointKey;
            set => this.EndGradingPointKey = value;
        }

        /// <summary>
        /// The sample tolerances have their own storage and do not follow TolerancePlus or
        /// ToleranceMinus.
        /// </summary>
        public double UpperToleranceSample { get; set; }

        public double LowerToleranceSample { get; set; }

        public double UpperToleranceErp
        {
            get => this.TolerancePlus;
            set => this.TolerancePlus = value;
        }

        public double LowerToleranceErp
        {
            get => this.ToleranceMinus;
            set => this.ToleranceMinus = value;
        }

        public string GradingPoint1Key { get; set; }

        public string GradingPoint2Key { get; set; }

        public int Xfactor { get; set; }

        public int Yfactor { get; set; }

        public string FormulaId { get; set; }

        public string TargetFormulaId { get; set; }

        public uint OriginPointKind { get; set; }

        public uint TargetPointKind { get; set; }

        public double Angle { get; set; }
    }
}
