/*
 * Gives each flat colour preset its value through one static method per preset. Each method builds
 * a new DataColor from three fixed numbers on every call, and nothing is cached. Changing one
 * method's numbers changes only that preset, and callers that compare presets should compare their
 * values, not the objects they receive. The methods are numbered from 2 to 26 with no Color1, so
 * the preset number and the method name match.
 */
namespace Vision.Tables
{
    using Lanvemex.Components.Data;

    /// <summary>
    /// The colours of the colour table's flat colour presets 2 to 26 (InitializeFlatColors; preset 1 is
    /// white, given there). Plain distinct colours.
    /// </summary>
    internal static class FlatColorPresets
    {
        public static DataColor Color2()
        {
            // The constructor runs again on every call, so two calls give two separately built
            // colours.
            return new DataColor(26, 188, 156);
        }

        public static DataColor Color3()
        {
            return new DataColor(46, 204, 113);
        }

        public static DataColor Color4()
        {
            return new DataColor(52, 152, 219);
        }

        public static DataColor Color5()
        {
            return new DataColor(155, 89, 182);
        }

        public static DataColor Color6()
        {
            return new DataColor(52, 73, 94);
        }

        public static DataColor Color7()
        {
            return new DataColor(22, 160, 133);
        }

        public static DataColor Color8()
        {
            return new DataColor(39, 174, 96);
        }

        public static DataColor Color9()
        {
            return new DataColor(41, 128, 185);
        }

        public static DataColor Color10()
        {
            return new DataColor(142, 68, 173);
        }

        public static DataColor Color11()
        {
            return new DataColor(44, 62, 80);
        }

        public static DataColor Color12()
        {
            return new DataColor(241, 196, 15);
        }

        public static DataColor Color13()
        {
            return new DataColor(230, 126, 34);
        }

        public static DataColor Color14()
        {
            return new DataColor(231, 76, 60);
        }

        /// <summary>
        /// Color15 and Color20 also give light values, so the table holds more than one pale preset
        /// besides white.
        /// </summary>
        public static DataColor Color15()
        {
            return new DataColor(236, 240, 241);
        }

        public static DataColor Color16()
        {
            return new DataColor(149, 165, 166);
        }

        public static DataColor Color17()
        {
            return new DataColor(243, 156, 18);
        }

        public static DataColor Color18()
        {
            return new DataColor(211, 84, 0);
        }

        public static DataColor Color19()
        {
            return new DataColor(192, 57, 43);
        }

        public static DataColor Color20()
        {
            return new DataColor(189, 195, 199);
        }

        public static DataColor Color21()
        {
            return new DataColor(127, 140, 141);
        }

        /// <summary>
        /// Presets 22 to 26 use only the values 0, 160 and 255 in their arguments. Color22 passes
        /// all zeros.
        /// </summary>
        public static DataColor Color22()
        {
            return new DataColor(0, 0, 0);
        }

        public static DataColor Color23()
        {
            return new DataColor(255, 0, 0);
        }

        public static DataColor Color24()
        {
            return new DataColor(0, 160, 0);
        }

        public static DataColor Color25()
        {
            return new DataColor(0, 0, 255);
        }

        public static DataColor Color26()
        {
            // This is the last preset, and a preset added after it needs a new method here as well
            // as wherever the presets are called.
            return new DataColor(255, 255, 0);
        }
    }
}
