/*
 * Supplies fixed background colours for the groups of the control data and, for values within a
 * table, colours computed from the value itself. The group colours are named WPF colours, set once
 * when the class is first used. The value tables hold no state: the indexer turns its key into a
 * 64-bit number and ColorOf derives a hue from it. The same number therefore always gives the same
 * colour in every table, and the subclasses only fix the key type or add a named entry.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Infrastructure
{
    public static partial class ApplicationSettings
    {
        /// <summary>
        /// Display colours of the control data: one background colour for each group and one
        /// indicator colour for each value of a table: plain distinct colours.
        /// </summary>
        public static class DefaultColors
        {
            public static Color ColorGroupCarriageDirection { get; } = Colors.LightSkyBlue;

            public static Color ColorGroupCarriageSpeed { get; } = Colors.LightGreen;

            public static Color ColorGroupCollectionChamber { get; } = Colors.Wheat;

            public static Color ColorGroupCycles { get; } = Colors.Plum;

            public static Color ColorGroupHoldDown { get; } = Colors.LightSalmon;

            public static Color ColorGroupIntarsia { get; } = Colors.LightPink;

            public static Color ColorGroupKnitInRacking { get; } = Colors.Khaki;

            public static Color ColorGroupKnittingSystem { get; } = Colors.LightSteelBlue;

            public static Color ColorGroupKwLayer { get; } = Colors.PaleTurquoise;

            public static Color ColorGroupRacking { get; } = Colors.LightCoral;

            public static Color ColorGroupRearrangeRows { get; } = Colors.Thistle;

            public static Color ColorGroupSintral { get; } = Colors.LightGray;

            public static Color ColorGroupStichLength { get; } = Colors.PaleGreen;

            public static Color ColorGroupStroke { get; } = Colors.Bisque;

            public static Color ColorGroupTakeDown { get; } = Colors.Aquamarine;

            public static Color ColorGroupTransfer { get; } = Colors.LightGoldenrodYellow;

            public static Color ColorGroupYarnCarrier { get; } = Colors.LightBlue;

            /// <summary>
            /// Tables keyed by different types still share ColorOf, so value 1 of CarriageDirection
            /// and value 1 of Racking are shown in the same colour.
            /// </summary>
            public static ColorTable<IControlDataEnums.CarriageDirection> CarriageDirection { get; } = new ColorTable<IControlDataEnums.CarriageDirection>();

            public static ColorTable<IControlDataEnums.CheckAreaYcOffsetKind> CheckAreaYcOffsetKind { get; } = new ColorTable<IControlDataEnums.CheckAreaYcOffsetKind>();

            public static ColorTable<sbyte> HoldDown { get; } = new ColorTable<sbyte>();

            public static KnittingSystemColors KnittingSystem { get; } = new KnittingSystemColors();

            public static ColorTable<sbyte> Racking { get; } = new ColorTable<sbyte>();

            public static ColorTable<ushort> TransferMultiSystem { get; } = new ColorTable<ushort>();

            public static TransferSurroundingColors TransferSurrounding { get; } = new TransferSurroundingColors();

            /// <summary>
            /// Colours by value: each number gets its own hue, stepped on by the golden angle, so
            /// neighbouring values differ plainly.
            /// </summary>
            public class ColorTable<TKey>
                where TKey : IConvertible
            {
                public Color this[TKey key]
                {
                    // Enums and the integral keys used here convert to their numeric value, so
                    // negative sbyte values reach ColorOf as negative numbers.
                    get { return ColorOf(key.ToInt64(CultureInfo.InvariantCulture)); }
                }

                internal static Color ColorOf(long number)
                {
                    // Multiplying by about 137.5 degrees spreads consecutive numbers around the
                    // colour wheel. The remainder is negative for negative numbers, so 360 is
                    // added and the remainder taken again to land in [0, 360); dividing by 60 then
                    // gives a sector and a fraction. Example: 1 gives 137.508 degrees and hue
                    // 2.2918, while -1 gives -137.508, then 222.492, and hue 3.7082.
                    double hue = ((number * 137.508) % 360 + 360) % 360 / 60;
                    int sector = (int)hue;
                    double fraction = hue - sector;
                    byte high = 240;
                    byte low = 96;
                    // Both channels move between low and high by the fraction and are truncated by
                    // the cast. For number 1, fraction 0.2918 gives rising 138 and falling 197,
                    // and sector 2 returns (96, 240, 138); number 0 gives (240, 96, 96).
                    byte rising = (byte)(low + (high - low) * fraction);
                    byte falling = (byte)(high - (high - low) * fraction);
                    switch (sector)
                    {
                        case 0: return Color.FromRgb(high, rising, low);
                        case 1: return Color.FromRgb(falling, high, low);
                        case 2: return Color.FromRgb(low, high, rising);
                        case 3: return Color.FromRgb(low, falling, high);
                        case 4: return Color.FromRgb(rising, low, high);
                        // Sector 5 and anything beyond it fall here.
                        default: return Color.FromRgb(high, low, falling);
                    }
                }
            }

            public class KnittingSystemColors : ColorTable<IControlDataEnums.KnittingSystem>
            {
            }

            /// <summary>
            /// Transfer values read from index 1 on; Off has its own colour, index 0.
            /// </summary>
            public class TransferSurroundingColors : ColorTable<byte>
            {
                public Color ColorTransferSurroundingOff
                {
                    // Returns ColorOf(0), the same colour the indexer gives key 0, so Off and a
                    // value of 0 look alike.
                    get { return ColorOf(0); }
                }
            }
        }
    }
}
