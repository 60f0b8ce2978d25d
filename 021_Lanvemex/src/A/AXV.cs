namespace A {
    using System;
    using Lanvemex.Components.Data.PatternData.Shape;

    static class AXV {
        /// <summary>
        /// Sentinel; GradingPropertiesBusiness compares the shape's FadeOutWidth source against it and then stores
        /// ushort.MaxValue.
        /// </summary>
        internal const ushort ask = ushort.MaxValue;
        internal const double asl = 0.0000001;

        /// <summary>
        /// Moves position inward or outward depending on side; inverted flips the direction. For
        /// any location other than LeftHalf or RightHalf, double.MaxValue is returned.
        /// </summary>
        internal static double J(double position, double offset, bool inverted, LineLocation location) {
            var num = double.MaxValue;
            if (location == LineLocation.LeftHalf) {
                if (inverted) {
                    num = position - offset;
                } else {
                    num = position + offset;
                }
            } else if (location == LineLocation.RightHalf) {
                if (inverted) {
                    num = position + offset;
                } else {
                    num = position - offset;
                }
            }

            return num;
        }

        internal static double J(double first, double second) {
            return first + second;
        }

        /// <summary>
        /// With the default infinite tolerance, both values are rounded to 14 decimals and compared
        /// exactly. Otherwise they count as equal when they differ by no more than tolerance, e.g.
        /// 1.0 and 1.05 with 0.1.
        /// </summary>
        internal static bool J(double number1, double number2, double tolerance = double.PositiveInfinity) {
            if (double.IsPositiveInfinity(tolerance)) {
                var num = Math.Round(number1, 14);
                if (!num.Equals(Math.Round(number2, 14))) {
                    return false;
                }
            } else if (number1 < number2) {
                if (number1 + tolerance < number2) {
                    return false;
                }
            } else if (number2 + tolerance < number1) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Signed distance from the side: LeftHalf gives first minus second, RightHalf gives second minus
        /// first. Any other location gives double.MaxValue.
        /// </summary>
        internal static double J(double first, double second, LineLocation location) {
            double num = double.MaxValue;
            if (location == LineLocation.LeftHalf) {
                num = first - second;
            } else if (location == LineLocation.RightHalf) {
                num = second - first;
            }

            return num;
        }

        /// <summary>
        /// Note the operand order: the result is second minus first.
        /// </summary>
        internal static double WH(double first, double second) {
            return second - first;
        }
    }
}
