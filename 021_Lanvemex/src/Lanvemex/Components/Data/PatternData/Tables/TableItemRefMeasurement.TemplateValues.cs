#pragma warning disable 1591
namespace Lanvemex.Components.Data.PatternData.Tables
{
    using Lanvemex.Components.Data.Templates;

    /// <summary>
    /// The values that the template 84 gives a measurement item and it holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class TableItemRefMeasurement
    {
        public MeasurementsTableKind MeasurementsTableKind { get; set; }

        public MeasurementBaseKind BaseKind { get; set; }

        public int NoteType { get; set; }

        public bool RestrictSizeValue { get; set; }

        public ITableItemRefFormula Formula { get; set; }
    }
}
