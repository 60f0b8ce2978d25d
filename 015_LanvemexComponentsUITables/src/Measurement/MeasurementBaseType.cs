/*
 * Lists three measurement base kinds: measurement, formula, and dimensioning.
 */
namespace Lanvemex.Components.UI.Tables.Measurement
{
    public enum MeasurementBaseType
    {
        Measurement,

        Formula,

        Dimensioning
    }
}
