namespace Lanvemex.Vision.Properties
{
    /// <summary>
    /// The labels of the two inch units that older single shape files stored as their input unit
    /// (the single shape's load reads them to convert such a file from inches).
    /// </summary>
    internal static class Labels
    {
        public static string ShapeInputUnit
        {
            get { return "Inch"; }
        }

        public static string ShapeInputUnitInsideShape
        {
            get { return "Inch (inside shape)"; }
        }
    }
}
