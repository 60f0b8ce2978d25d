using System;

namespace Lanvemex
{
    /// <summary>
    /// Comparison of lengths that the single shape business's grouping move makes
    /// (BasicShapeGraduationModuleLogic.cs): a mouse distance against a grade difference, and
    /// against zero.
    /// </summary>
    public static class GeometricalOperationsHelper
    {
        private const double Tolerance = 1e-6;

        /// <summary>
        /// Whether two lengths differ by less than the tolerance.
        /// </summary>
        public static bool AreAlmostEqual(double a, double b)
        {
            return Math.Abs(a - b) < Tolerance;
        }
    }
}
