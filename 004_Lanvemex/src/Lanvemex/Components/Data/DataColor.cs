/*
 * Holds one ARGB colour as four mutable bytes and converts it to and from WPF colours and brushes,
 * hex strings, packed 32-bit integers and GUIDs. Equality and hashing compare all four channels,
 * so two separate instances with the same bytes are equal. It also derives shades from a base
 * colour. SubColorBrushCreator darkens it through a round trip into hue, saturation and value.
 * GetRgbColorForSubColor blends it toward white or black by an index. The channel setters change
 * an instance in place, so LanvemexClone is the way to get an independent copy.
 */
using System;
using System.Globalization;
using System.Linq;
using M = System.Windows.Media;

namespace Lanvemex.Components.Data
{
    #region Begin version 3.34.4-10004, Add version 3.34.4-10003
    public sealed class DataColor : ILanvemexCloneable<DataColor>
    {
        #region Begin version 3.34.4-10004
        #region Field alpha
        byte alpha;
        #endregion
        #region Field red
        byte red;
        #endregion
        #region Field green
        byte green;
        #endregion
        #region Field blue
        byte blue;
        #endregion
        #endregion

        #region Field random
        /// <summary>
        /// One generator serves every read of the Random property, so successive colours come from
        /// one sequence.
        /// </summary>
        static readonly Random random = new Random();
        #endregion

        #region Begin version 3.34.8-10001, Add version 3.34.8-10001
        #region Field empty
        /// <summary>
        /// Empty is this one shared instance, built from WPF's transparent colour (alpha 0). The
        /// channels have public setters, so changing Empty's bytes changes it for every later
        /// reader. LightGray and Black are different: they build a new instance on each access.
        /// </summary>
        static readonly DataColor empty = new DataColor(M.Colors.Transparent);

        #region Property Empty
        public static DataColor Empty => empty;

        /// <summary>Light grey (#D3D3D3), the shape line's default line colour.</summary>
        public static DataColor LightGray => new DataColor(211, 211, 211);

        /// <summary>Black, the colour a measurement or formula row leaves unset.</summary>
        public static DataColor Black => new DataColor(0, 0, 0);
        #endregion
        #endregion
        #endregion

        #region Begin version 3.34.4-10004
        /// <summary>
        /// Defaults to opaque white, with all four bytes at 255.
        /// </summary>
        public DataColor()
        {
            M.Color color = M.Colors.White;
            alpha = color.A;
            red = color.R;
            green = color.G;
            blue = color.B;
        }

        public DataColor(M.Color color)
        {
            alpha = color.A;
            red = color.R;
            green = color.G;
            blue = color.B;
        }

        /// <summary>
        /// Accepts only the '#RRGGBB' and '#AARRGGBB' forms; FromHex describes what is thrown
        /// otherwise.
        /// </summary>
        public DataColor(string hex)
        {
            FromHex(hex);
        }

        public DataColor(byte alpha, byte red, byte green, byte blue)
        {
            this.alpha = alpha;
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        /// <summary>
        /// Alpha is fixed at 255, so the colour is fully opaque.
        /// </summary>
        public DataColor(byte red, byte green, byte blue)
        {
            alpha = 255;
            this.red = red;
            this.green = green;
            this.blue = blue;
        }
        #endregion

        #region Begin version 3.34.8-10001, Add version 3.34.8-10001
        /// <summary>
        /// Compares by value. The cast to object makes this first test a plain reference
        /// comparison, so the operator does not call itself; it also makes two nulls equal. After
        /// that, a null on either side means unequal.
        /// </summary>
        public static bool operator ==(DataColor first, DataColor second)
        {
            if (first == (object)second)
            {
                return true;
            }

            if (first is null || second is null)
            {
                return false;
            }

            return first.alpha == second.alpha &&
                   first.red == second.red &&
                   first.green == second.green &&
                   first.blue == second.blue;
        }

        /// <summary>
        /// Exact negation of ==, including the null cases.
        /// </summary>
        public static bool operator !=(DataColor first, DataColor second) => first == second ? false : true;

        #region Property Random
        /// <summary>
        /// Returns a new opaque colour on each read. Next(0, 256) yields 0 to 255, so every byte
        /// value can occur in each channel.
        /// </summary>
        public static DataColor Random
        {
            get
            {
                var rdc = new DataColor();
                rdc.alpha = 255;
                rdc.red = (byte)random.Next(0, 256);
                rdc.green = (byte)random.Next(0, 256);
                rdc.blue = (byte)random.Next(0, 256);

                return rdc;
            }
        }
        #endregion

        /// <summary>
        /// Darkens a colour by count steps. It converts the channels to hue, saturation and value
        /// (held in h, s and l), lowers the value, and converts back. The result starts from White
        /// and only R, G and B are set, so it is opaque whatever the input's alpha was.
        /// </summary>
        public static DataColor SubColorBrushCreator(M.Color color, byte count)
        {
            M.Color rgbColor = M.Colors.White;

            double r = color.R / 255d;
            double g = color.G / 255d;
            double b = color.B / 255d;

            double min, max, delta;
            double h, s, l;

            max = Math.Max(Math.Max(r, g), b);
            min = Math.Min(Math.Min(r, g), b);

            // l takes the largest channel, which is the HSV value, not a lightness midway between
            // the largest and smallest channels.
            l = max;
            delta = max - min;

            // A grey (delta 0) or black (max 0) has no hue. Here s and h are set to 0, so the grey
            // branch below is taken.
            if (max != 0.0d && delta != 0)
            {
                s = delta / max;

                // Before scaling, hue is measured in sixths of the circle. A red maximum gives -1
                // to 1, a green one gives 1 to 3, and a blue one gives 3 to 5.
                if (r == max)
                    h = (g - b) / delta;

                else if (g == max)
                    h = 2.0d + (b - r) / delta;

                else
                    h = 4.0d + (r - g) / delta;
            }
            else
            {
                s = 0;
                h = 0;
            }

            // Converts to degrees. A negative hue from the red branch wraps round, so -0.5 becomes
            // -30 and then 330.
            h *= 60d;

            if (h < 0.0d)
                h += 360.0d;

            // l is never negative here, since it is the largest channel. So a count of 0 always
            // returns a copy of the input, alpha included.
            if (l < 0)
                l = 0;

            else if (count == 0)
                return new DataColor(color);

            // Each count lowers the value by 8 * 0.0039216, about 0.0314. For example, count 3
            // takes pure red from value 1.0 to about 0.906.
            l -= count * 8 * 0.003921568627451d;

            // Clamped at 0, so a large count gives black instead of a negative channel.
            if (l < 0.0d) l = 0.0d;
            
            // With no saturation, all three channels equal the reduced value.
            if (s == 0.0d)
            {
                r = l;
                g = l;
                b = l;
            }
            else
            {
                // HSV to RGB: i picks the 60-degree sector, 0 to 5, and f is the position inside
                // it. p, q and t are the channel levels at the sector's floor, its falling edge
                // and its rising edge.
                double h_index = h / 60.0d;
                int i = (int)Math.Floor(h_index);
                double f = h_index - i;
                double p = l * (1 - s);
                double q = l * (1 - s * f);
                double t = l * (1 - s * (1 - f));

                switch (i)
                {
                    case 0:
                        {
                            r = l;
                            g = t;
                            b = p;
                        }
                        break;

                    case 1:
                        {
                            r = q;
                            g = l;
                            b = p;
                        }
                        break;

                    case 2:
                        {
                            r = p;
                            g = l;
                            b = t;
                        }
                        break;

                    case 3:
                        {
                            r = p;
                            g = q;
                            b = l;
                        }
                        break;

                    case 4:
                        {
                            r = t;
                            g = p;
                            b = l;
                        }
                        break;

                    case 5:
                        {
                            r = l;
                            g = p;
                            b = q;
                        }
                        break;
                }
            }

            // The channels are truncated, not rounded, when scaled back to 0–255.
            rgbColor.R = (byte)(r * 255);
            rgbColor.G = (byte)(g * 255);
            rgbColor.B = (byte)(b * 255);

            return new DataColor(rgbColor);
        }

        /// <summary>
        /// Turns the index into a signed factor, with the formula chosen by whether the base's mean
        /// channel is above or below 127.5. A negative factor moves the base toward white by its
        /// size. A positive factor scales from black (0) up to the base (1). Example: base
        /// (200,100,50) has mean 116.7; index 16 gives -0.5, and the result is (227,177,152).
        /// </summary>
        public static DataColor GetRgbColorForSubColor(M.Color baseColor, int subColorIndex)
        {
            #region Set subColorPaletteIndex
            double subColorPaletteIndex;

            double avgRgb = (baseColor.R + baseColor.G + baseColor.B) / 3.0d;

            #region If avgRgb > 127.5
            // For a light base the factor is (50 - index) / 50. For white and index 25 that gives
            // 0.5, so each channel becomes 127.
            if (avgRgb > 127.5d)
            {
                if (subColorIndex >= 18 && subColorIndex <= 64)
                {
                    subColorPaletteIndex = (50 - subColorIndex) / 50d;
                }
                else
                {
                    subColorPaletteIndex = (50 - subColorIndex) / 50d;
                }
            }
            #endregion

            #region If avgrgb < 127.5
            else if (avgRgb < 127.5d)
            {
                // For a dark base the factor is -index / 32, so positive indices lighten it toward
                // white.
                if (subColorIndex >= 1 && subColorIndex <= 32)
                    subColorPaletteIndex = -subColorIndex / 32f;
                else
                    subColorPaletteIndex = -subColorIndex / 32f;
            }
            #endregion

            #region If avgRgb == 127.5
            else
            {
                if (subColorIndex >= 1 && subColorIndex <= 64)
                {
                    double f = subColorIndex / 32f - 1f;
                    subColorPaletteIndex = f;
                }
                else if (subColorIndex >= 65 && subColorIndex <= 128)
                {
                    double index = 2 - (subColorIndex - 64d) / 64d;
                    subColorPaletteIndex = index;
                }
                else
                    subColorPaletteIndex = (50 - subColorIndex) / 50d;
            }
            #endregion
            #endregion

            var newColor = M.Colors.White;
            var sourceColor = M.Colors.Black;

            double colorR;
            double colorG;
            double colorB;

            // Black and white are the two ends of the blend. A factor of exactly 0 gives black,
            // and a factor of 1 gives the base unchanged.
            if (subColorPaletteIndex < 0)
            {
                double multi = -subColorPaletteIndex;
                colorR = baseColor.R + (newColor.R - baseColor.R) * multi;
                colorG = baseColor.G + (newColor.G - baseColor.G) * multi;
                colorB = baseColor.B + (newColor.B - baseColor.B) * multi;
            }
            else
            {
                double multi = subColorPaletteIndex;
                colorR = sourceColor.R + (baseColor.R - sourceColor.R) * multi;
                colorG = sourceColor.G + (baseColor.G - sourceColor.G) * multi;
                colorB = sourceColor.B + (baseColor.B - sourceColor.B) * multi;
            }

            // Blended channels are truncated to bytes, and the result is opaque.
            return new DataColor((byte)colorR, (byte)colorG, (byte)colorB);

        }
        #endregion

        /// <summary>
        /// Implicit, so a DataColor can be passed wherever a WPF Color is expected, as Brush does.
        /// A null dc throws NullReferenceException on the first field read.
        /// </summary>
        public static implicit operator M.Color(DataColor dc)
        {
            var c = new M.Color();
            c.A = dc.alpha;
            c.R = dc.red;
            c.G = dc.green;
            c.B = dc.blue;
            return c;
        }

        #region Begin version 3.34.4-10004, Add version 3.34.4-10003
        /// <summary>
        /// Goes through the implicit conversion to Color and the Color constructor, so the copy has
        /// the same four bytes and no shared state.
        /// </summary>
        public DataColor LanvemexClone()
        {
            return new DataColor(this);
        }
        #endregion

        #region Property Red
        public byte Red
        {
            get => red;
            set => red = value;
        }
        #endregion

        #region Property Green
        public byte Green
        {
            get => green;
            set => green = value;
        }
        #endregion

        #region Property Blue
        public byte Blue
        {
            get => blue;
            set => blue = value;
        }
        #endregion

        #region Property Alpha
        public byte Alpha
        {
            get => alpha;
            set => alpha = value;
        }
        #endregion

        #region Property Color
        /// <summary>
        /// Color is a struct built on each read, so editing the returned value does not change this
        /// instance.
        /// </summary>
        public M.Color Color => M.Color.FromArgb(alpha,red, green, blue);

        /// <summary>The colour as one 32-bit ARGB value (alpha in the high byte), as the table items store it.</summary>
        public int Argb => (alpha << 24) | (red << 16) | (green << 8) | blue;

        /// <summary>The colour of a 32-bit ARGB value (alpha in the high byte), as <see cref="Argb"/> gives it.</summary>
        public static explicit operator DataColor(int argb) => new DataColor((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        #endregion

        #region Property Brush
        /// <summary>
        /// Builds a new brush from the current channels on each read. Later changes to this
        /// DataColor do not reach a brush already handed out.
        /// </summary>
        public M.SolidColorBrush Brush => new M.SolidColorBrush(this);
        #endregion

        #region Begin version 3.34.4-10004, Modified version 3.34.15-10001, Add version 3.34.4-10003
        /// <summary>
        /// Sets the color from a hex value
        /// </summary>
        /// <param name="hex">hexadecimal value of the color with a leading #, either 6 or 8 digits</param>
        public void FromHex(string hex)
        {
            // Null, empty and all-whitespace strings all throw ArgumentNullException.
            if (string.IsNullOrWhiteSpace(hex))
                throw new ArgumentNullException("hex");

            // Only the length is tested, and the first character is skipped whatever it is.
            // Example: '#80FF0000' gives alpha 128, red 255, green 0 and blue 0. Digits that are
            // not hex make byte.Parse throw FormatException.
            if (hex.Length == 7)
            {
                alpha = 255;
                red = byte.Parse(hex.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
                green = byte.Parse(hex.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
                blue = byte.Parse(hex.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
            }
            else if (hex.Length == 9)
            {
                alpha = byte.Parse(hex.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
                red = byte.Parse(hex.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
                green = byte.Parse(hex.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
                blue = byte.Parse(hex.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                // Any other length, for example '#FFF', throws a plain Exception.
                throw new Exception();
            }            
        }

        /// <summary>
        /// Returns a hex color string
        /// </summary>
        /// <returns>The hex string</returns>
        public string ToHex()
        {
            // Always writes the 8-digit form with alpha first, so opaque red gives '#FFFF0000'.
            // FromHex reads it back through its 9-character branch.
            return $"#{alpha:X2}{red:X2}{green:X2}{blue:X2}";
        }

        /// <summary>
        /// Reads a hex string as ToHex writes it, through FromHex.
        /// </summary>
        public static DataColor Parse(string hex) => new DataColor(hex);

        /// <summary>
        /// A colour of its own for the object of the id (a knitting element without a stored
        /// colour): red, green and blue are the id's first three bytes.
        /// </summary>
        public static DataColor FromGuid(Guid id)
        {
            // The same id always gives the same opaque colour.
            var bytes = id.ToByteArray();
            return new DataColor(bytes[0], bytes[1], bytes[2]);
        }
        #endregion

        #region Begin version 3.34.4-10004, Modified version 3.34.15-10001
        public override string ToString()
        {
            return $"DataColor {{A={alpha}, R={red}, G={green}, B={blue}}}";
        }

        /// <summary>
        /// Any object that is not a DataColor, null included, is unequal. Otherwise this defers to
        /// the == operator's channel comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            var pdc = obj as DataColor;

            if (pdc is null)
            {
                return false;
            }

            return this == pdc;
        }

        /// <summary>
        /// Hashes the WPF Color built from all four channels, which agrees with Equals. The fields
        /// are mutable, so a DataColor changed after it was put into a hash set or used as a
        /// dictionary key is no longer found there.
        /// </summary>
        public override int GetHashCode() => Color.GetHashCode();
        #endregion
    }
    #endregion
}
