using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components
{
    /// <summary>
    /// The default colour that a measurement or formula row (TableItemRefMeasurementOrFormulaBase)
    /// takes when its colour is unset; the table kinds have no colours of their own, so
    /// every kind gets a plain light grey, the shape line's default.
    /// </summary>
    internal static class Enums
    {
        public static DataColor SetDefaultColor(TableKind kind)
        {
            return DataColor.LightGray;
        }

        /// <summary>
        /// The pattern's layer types (the template 29's): the one it names.
        /// </summary>
        public static class Pattern
        {
            public enum LayerTypeLibrary : ushort
            {
                InsureContourGradingPonit
            }
        }
    }
}
