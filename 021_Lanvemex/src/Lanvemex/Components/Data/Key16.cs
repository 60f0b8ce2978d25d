using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Key16 is to be used in placees where immutability not required
    /// </summary>
    /// <remarks>
    /// <para>
    /// Key16 instances are used for indexing objects in dictionaries.  However, using 
    /// a class instance for this purpose is inefficient.
    /// </para>
    /// <para>
    /// Key16 implements a new Key type... could be converted to class when Key16 is 
    /// required to be immuteable which is not required now
    /// </para>
    /// </remarks>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Key16 = {Key}")]
    public struct Key16 : IComparable<Key16>, IEquatable<Key16>
    {
        /// <summary>
        /// Gets the required comparer
        /// </summary>
        /// <returns>The comparer of this type</returns>
        public static readonly Key16Comparer Comparer = new Key16Comparer();

        /// <summary>
        /// 16-bit Key value
        /// </summary>
        public ushort Key;

        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="value">The 16-bit key</param>
        public Key16(ushort value)
        {
            // Every 16-bit value is accepted, so a key of zero built here is indistinguishable
            // from Empty.
            this.Key = value;
        }

        /// <summary>
        /// Creates the key of an int, as the int conversion does (it keeps the lower 16 bits).
        /// </summary>
        /// <param name="value">The key as int</param>
        public Key16(int value)
        {
            this = (Key16)value;
        }

        /// <summary>
        /// Creates the key written as text, as <see cref="Parse"/> does.
        /// </summary>
        /// <param name="source">The key as text</param>
        public Key16(string source)
        {
            this = Parse(source);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets an empty key
        /// </summary>
        public static Key16 Empty { get { return _emptyKey; } }

        /// <summary>
        /// Whether the colour item is an undefined or null colour, one that stands in for another
        /// colour's key (<see cref="NullColor.ColorItemKeyReference"/>).
        /// </summary>
        internal static bool IsUndefinedOrNull(ITableItemColor color)
        {
            return color is NullColor;
        }

        /// <summary>
        /// The key that the tables hand back when they have no free key left: the highest value,
        /// which their key schemes don't give an item.
        /// </summary>
        public static readonly Key16 Invalid = new Key16(ushort.MaxValue);

        /// <summary>
        /// The type of a parameter dimensioning row that joins its texts, as the reference dimension
        /// templates set it: key 0.
        /// </summary>
        public static readonly Key16 TEXT_CONC = new Key16(0);

        /// <summary>
        /// No key, as the yarn carrier item names its unset colours: the empty key.
        /// </summary>
        public static Key16 None { get { return Empty; } }

        /// <summary>
        /// The keys a technic colour of a yarn carrier may take (every key
        /// but the empty and the invalid one), and the highest key a yarn colour counts as assigned
        /// with (all but the invalid one).
        /// </summary>
        public static readonly Key16 CpRangeBegin = new Key16(1);
        public static readonly Key16 CpRangeEnd = new Key16(ushort.MaxValue - 1);
        public static readonly Key16 UnassignedYarnKey = new Key16(ushort.MaxValue - 1);

        /// <summary>
        /// The colour key as the yarn carrier item stores it; the keys carry no mock
        /// sub colour, so it is the key itself.
        /// </summary>
        public Key16 GetNormalizedMockSubColor()
        {
            return this;
        }

        /// <summary>
        /// The main number of a table key (<see cref="TableKeyExtension.GetTableMainNumber"/>).
        /// </summary>
        public ushort MainKey
        {
            get { return this.GetTableMainNumber(); }
        }

        /// <summary>
        /// The key of the given main number with no sub number
        /// (<see cref="TableKeyExtension.CreateKey16FromMainKey"/>).
        /// </summary>
        public static Key16 CreateMainKey(ushort mainNumber)
        {
            return Empty.CreateKey16FromMainKey(mainNumber);
        }

        /// <summary>
        /// The key of the main line a table key stands under: its main number, no sub number.
        /// </summary>
        public Key16 Parent()
        {
            return CreateMainKey(MainKey);
        }

        /// <summary>
        /// Whether this is the empty key.
        /// </summary>
        public bool IsNull
        {
            get { return this.Key == Empty.Key; }
        }

        /// <summary>
        /// The key of the given sub number under the main number of <paramref name="parent"/>.
        /// </summary>
        public Key16 CreateKey(Key16 parent, ushort index)
        {
            return Empty.CreateKey16FromMainAndSubKey(parent.MainKey, index);
        }

        /// <summary>
        /// converts Key16 to FKey16
        /// </summary>
        /// <returns></returns>
        public FKey16 ConvertToFKey16()
        {
            return new FKey16(this.Key);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Parses a string into a Key16 instance
        /// </summary>
        /// <param name="source">The string to parse</param>
        /// <returns>The valued key16</returns>
        public static Key16 Parse(string source)
        {
            Key16 key;
            // ushort.Parse throws for null, for text that is not a number, and for values outside
            // 0 to 65535, so callers reading untrusted text should use TryParse.
            key.Key = ushort.Parse(source);
            return key;
        }

        /// <summary>
        /// Attempt to parse a string into a Key16 instance
        /// </summary>
        /// <param name="source">The string to attempt to parse</param>
        /// <param name="key">Parsed instance of source</param>
        /// <returns>Indicating success or failure</returns>
        public static bool TryParse(string source, out Key16 key)
        {
            // On failure the out key is set to zero, which equals Empty, so callers must check the
            // return value rather than the key.
            ushort parsed = 0;
            if (ushort.TryParse(source, out parsed))
            {
                key.Key = parsed;
                return true;
            }
            // The out key is always assigned, because the compiler requires it on every path.
            key.Key = 0;
            return false;
        }

        /// <summary>
        /// Parses the stored form of a knitting element reference, a key or a GUID id
        /// (<see cref="UnionKeyOrId.TryParse"/>), as the colour parameter item reads its element keys.
        /// </summary>
        public static bool TryParseGuidString(string source, out UnionKeyOrId keyOrId)
        {
            return UnionKeyOrId.TryParse(source, out keyOrId);
        }

        /// <summary>
        /// Parses a key stored beside the element references (<see cref="TryParse"/>), as the colour
        /// parameter item reads its ypi index.
        /// </summary>
        public static bool TryParseGuidString(string source, out Key16 key)
        {
            return TryParse(source, out key);
        }

        #endregion

        #region Comparison Support

        /// <summary>
        /// Implicitly converts Key16 to ushort
        /// </summary>
        /// <param name="value">The Key16 to convert</param>
        /// <returns>The converted ushort</returns>
        [Obsolete("Inefficient - use public Key variable to assign Key")]
        public static implicit operator ushort(Key16 value)
        {
            // Code should read the Key field directly instead of relying on this conversion.
            return value.Key;
        }

        /// <summary>
        /// Explicitly converts ushort to Key16
        /// </summary>
        /// <param name="value">The ushort to convert</param>
        /// <returns>The converted Key16</returns>
        public static explicit operator Key16(ushort value)
        {
            return new Key16(value);
        }

        /// <summary>
        /// Explicitly converts int to Key16
        /// </summary>
        /// <param name="value">The int to convert</param>
        /// <returns>The converted Key16</returns>
        public static explicit operator Key16(int value)
        {
            // The cast drops the upper bits without a check, so 65536 becomes 0 and -1 becomes
            // 65535.
            return new Key16((ushort)value);
        }


        /// <summary>
        /// Implicitly converts ColorKeyDefinitions to Key16
        /// </summary>
        /// <param name="colorDef">The ColorKeyDefinitions to convert</param>
        /// <returns>The converted Key16</returns>
        public static implicit operator Key16(ColorKeyDefinitions colorDef)
        {
            // The enum value is cast straight to ushort, so the colour definition's numeric value
            // is used as the key.
            return new Key16((ushort)colorDef);
        }

        /// <summary>
        /// Executes an equality comparison
        /// </summary>
        /// <param name="first">The left side key</param>
        /// <param name="second">The right side key</param>
        /// <returns>
        /// <c>true</c> if the keys match, otherwise 
        /// <c>false</c>
        /// </returns>
        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator ==(Key16 first, Key16 second)
        {
            return (first.Key == second.Key);
        }

        /// <summary>
        /// Executes an equality comparison
        /// </summary>
        /// <param name="first">The left side key</param>
        /// <param name="second">The right side key</param>
        /// <returns>
        /// <c>true</c> if the keys match, otherwise 
        /// <c>false</c>
        /// </returns>
        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator ==(Key16 first, ushort second)
        {
            return (first.Key == second);
        }

        /// <summary>
        /// Executes an equality comparison, this operator is for implicit operators.
        /// </summary>
        /// <param name="first">The left side key</param>
        /// <param name="second">The right side key</param>
        /// <returns>
        /// <c>true</c> if the keys match, otherwise 
        /// <c>false</c>
        /// </returns>
        public static bool operator ==(Key16 first, ColorKeyDefinitions second)
        {
            // This overload carries no Obsolete mark, so comparisons against ColorKeyDefinitions
            // raise no warnings.
            return (first.Key == (ushort)second);
        }
        
        /// <summary>
        /// Executes an equality comparison
        /// </summary>
        /// <param name="first">The left side key</param>
        /// <param name="second">The right side key</param>
        /// <returns>
        /// <c>true</c> if the keys match, otherwise 
        /// <c>false</c>
        /// </returns>
        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator ==(Key16 first, int second)
        {
            // The ushort is widened to int before comparing, so a negative or oversized int never
            // matches any key.
            return (first.Key == second);
        }

        /// <summary>
        /// Executes an inequality comparison
        /// </summary>
        /// <param name="first">The left side key</param>
        /// <param name="second">The right side key</param>
        /// <returns>
        /// <c>true</c> if the keys do not match, otherwise 
        /// <c>false</c>
        /// </returns>
        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator !=(Key16 first, Key16 second)
        {
            return ((first.Key == second.Key) == false);
        }
        
        /// <summary>
        /// Executes an inequality comparison
        /// </summary>
        /// <param name="first">The left side key</param>
        /// <param name="second">The right side key</param>
        /// <returns>
        /// <c>true</c> if the keys do not match, otherwise 
        /// <c>false</c>
        /// </returns>
        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator !=(Key16 first, ushort second)
        {
            return ((first.Key == second) == false);
        }

        /// <summary>
        /// Executes an inequality comparison
        /// </summary>
        /// <param name="first">The left side key</param>
        /// <param name="second">The right side key</param>
        /// <returns>
        /// <c>true</c> if the keys do not match, otherwise 
        /// <c>false</c>
        /// </returns>
        public static bool operator !=(Key16 first, ColorKeyDefinitions second)
        {
            return ((first.Key == (ushort)second) == false);
        }

        /// <summary>
        /// Executes an inequality comparison
        /// </summary>
        /// <param name="first">The left side key</param>
        /// <param name="second">The right side key</param>
        /// <returns>
        /// <c>true</c> if the keys do not match, otherwise 
        /// <c>false</c>
        /// </returns>
        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator !=(Key16 first, int second)
        {
            // Like the int equality overload, any int outside 0 to 65535 always counts as unequal.
            return ((first.Key == second) == false);
        }

        /// <summary>
        /// Returns the ushort value as a string
        /// </summary>
        /// <returns>The string value of the ushort</returns>
        public override string ToString()
        {
            return this.Key.ToString(); ;
        }

        /// <summary>
        /// This method helps the color selector dialog to display the correct 
        /// color corresponding to the requested key
        /// </summary>
        /// <returns></returns>
        public DataColor ToColor()
        {
            // The key wraps around the table, so any key maps to a colour; with 77 entries, key 77
            // gets the same colour as key 0 and key 80 the same as key 3.
            return StandardColors[this.Key % StandardColors.Length].ToDataColor();
        }

        #region Colors

        /// <summary>
        /// Standard colors indexed by key
        /// </summary>
        private static readonly Color[] StandardColors = 
            { 
                System.Windows.Media.Color.FromArgb(255, 255, 235, 205), 
                System.Windows.Media.Color.FromArgb(255, 222, 184, 135), 
                System.Windows.Media.Color.FromArgb(255, 122, 150, 223), 
                System.Windows.Media.Color.FromArgb(255, 128, 0, 0), 
                System.Windows.Media.Color.FromArgb(255, 106, 90, 205), 
                System.Windows.Media.Color.FromArgb(255, 127, 255, 212), 
                System.Windows.Media.Color.FromArgb(255, 0, 128, 0), 
                System.Windows.Media.Color.FromArgb(255, 128, 0, 128), 
                System.Windows.Media.Color.FromArgb(255, 205, 133, 63), 
                System.Windows.Media.Color.FromArgb(255, 250, 250, 210), 
                System.Windows.Media.Color.FromArgb(255, 216, 191, 216), 
                System.Windows.Media.Color.FromArgb(255, 148, 0, 211), 
                System.Windows.Media.Color.FromArgb(255, 135, 206, 235), 
                System.Windows.Media.Color.FromArgb(255, 127, 255, 0), 
                System.Windows.Media.Color.FromArgb(255, 222, 184, 135), 
                System.Windows.Media.Color.FromArgb(255, 176, 224, 230), 
                System.Windows.Media.Color.FromArgb(255, 221, 160, 221), 
                System.Windows.Media.Color.FromArgb(255, 199, 21, 133), 
                System.Windows.Media.Color.FromArgb(255, 144, 238, 144), 
                System.Windows.Media.Color.FromArgb(255, 210, 105, 30), 
                System.Windows.Media.Color.FromArgb(255, 218, 112, 214), 
                System.Windows.Media.Color.FromArgb(255, 173, 255, 47), 
                System.Windows.Media.Color.FromArgb(255, 240, 255, 255), 
                System.Windows.Media.Color.FromArgb(255, 250, 128, 114), 
                System.Windows.Media.Color.FromArgb(255, 255, 255, 224), 
                System.Windows.Media.Color.FromArgb(255, 169, 169, 169), 
                System.Windows.Media.Color.FromArgb(255, 178, 34, 34), 
                System.Windows.Media.Color.FromArgb(255, 255, 255, 255), 
                System.Windows.Media.Color.FromArgb(255, 47, 79, 79), 
                System.Windows.Media.Color.FromArgb(255, 0, 0, 139), 
                System.Windows.Media.Color.FromArgb(255, 0, 0, 205), 
                System.Windows.Media.Color.FromArgb(255, 0, 255, 0), 
                System.Windows.Media.Color.FromArgb(255, 0, 255, 255), 
                System.Windows.Media.Color.FromArgb(255, 0, 255, 0), 
                System.Windows.Media.Color.FromArgb(255, 0, 255, 255), 
                System.Windows.Media.Color.FromArgb(255, 238, 232, 170), 
                System.Windows.Media.Color.FromArgb(255, 255, 255, 0), 
                System.Windows.Media.Color.FromArgb(255, 154, 205, 50), 
                System.Windows.Media.Color.FromArgb(255, 176, 224, 230), 
                System.Windows.Media.Color.FromArgb(255, 221, 160, 221), 
                System.Windows.Media.Color.FromArgb(255, 0, 100, 0), 
                System.Windows.Media.Color.FromArgb(255, 128, 0, 0), 
                System.Windows.Media.Color.FromArgb(255, 50, 50, 50), 
                System.Windows.Media.Color.FromArgb(255, 139, 0, 0), 
                System.Windows.Media.Color.FromArgb(255, 255, 199, 206), 
                System.Windows.Media.Color.FromArgb(255, 188, 143, 143), 
                System.Windows.Media.Color.FromArgb(255, 127, 255, 212), 
                System.Windows.Media.Color.FromArgb(255, 64, 224, 208), 
                System.Windows.Media.Color.FromArgb(255, 244, 164, 96), 
                System.Windows.Media.Color.FromArgb(255, 65, 105, 225), 
                System.Windows.Media.Color.FromArgb(255, 75, 0, 130), 
                System.Windows.Media.Color.FromArgb(255, 211, 211, 211), 
                System.Windows.Media.Color.FromArgb(255, 216, 191, 216), 
                System.Windows.Media.Color.FromArgb(255, 255, 222, 173), 
                System.Windows.Media.Color.FromArgb(255, 85, 107, 47), 
                System.Windows.Media.Color.FromArgb(255, 100, 149, 237), 
                System.Windows.Media.Color.FromArgb(255, 72, 61, 139), 
                System.Windows.Media.Color.FromArgb(255, 255, 228, 181), 
                System.Windows.Media.Color.FromArgb(255, 143, 188, 143), 
                System.Windows.Media.Color.FromArgb(255, 46, 139, 87), 
                System.Windows.Media.Color.FromArgb(255, 255, 228, 196), 
                System.Windows.Media.Color.FromArgb(255, 255, 255, 255), 
                System.Windows.Media.Color.FromArgb(255, 32, 178, 170), 
                System.Windows.Media.Color.FromArgb(255, 255, 235, 205), 
                System.Windows.Media.Color.FromArgb(255, 216, 191, 216), 
                System.Windows.Media.Color.FromArgb(255, 220, 20, 60), 
                System.Windows.Media.Color.FromArgb(255, 210, 180, 140), 
                System.Windows.Media.Color.FromArgb(255, 255, 255, 255), 
                System.Windows.Media.Color.FromArgb(255, 255, 255, 255), 
                System.Windows.Media.Color.FromArgb(255, 255, 127, 80), 
                System.Windows.Media.Color.FromArgb(255, 255, 218, 185), 
                System.Windows.Media.Color.FromArgb(255, 139, 0, 139), 
                System.Windows.Media.Color.FromArgb(255, 128, 128, 0), 
                System.Windows.Media.Color.FromArgb(255, 85, 107, 47), 
                System.Windows.Media.Color.FromArgb(255, 255, 140, 0), 
                System.Windows.Media.Color.FromArgb(255, 153, 50, 204)
            };

        #endregion

        /// <summary>
        /// Performs a comparison against another instance
        /// </summary>
        /// <param name="other">The item to compare to this instance</param>
        /// <returns>
        /// <b>less-than-zero</b>If this instance precedes other in the sort order
        /// <b>zero</b>If this instance occurs in the same position in the sort order as other.
        /// <b>greater-than-zero</b>If this instance follows other in the sort order
        /// </returns>
        public int CompareTo(Key16 other)
        {
            // The result is always -1, 0 or 1, never the raw difference of the two keys.
            if (this.Key < other.Key)
            {
                return -1;
            }
            else if (this.Key <= other.Key)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Performs an object comparison
        /// </summary>
        /// <param name="value">The item to compare to this instance</param>
        /// <returns>
        /// <c>true</c> if the value and the number match
        /// </returns>
        public bool Equals(Key16 value)
        {
            return (this.Key == value.Key);
        }

        /// <summary>
        /// Performs an object comparison
        /// </summary>
        /// <param name="obj">The item to compare to this instance</param>
        /// <returns>
        /// <c>true</c> if the value and the number match
        /// </returns>
        public override bool Equals(object obj)
        {
            // The WPF unset sentinel is rejected explicitly, and so are null and boxed values of
            // any other type, including a boxed ushort.
            if (obj == DependencyProperty.UnsetValue || !(obj is Key16))
            {
                return false;
            }
            return (Key == ((Key16)obj).Key);
        }

        /// <summary>
        /// Performs an object comparison.
        /// </summary>
        /// <param name="value">The item to compare to this instance</param>
        /// <returns>
        /// <c>true</c> if the value and the number match
        /// </returns>
        public bool Equals(ushort value)
        {
            return (this.Key == value);
        }

        /// <summary>
        /// Gets the hash code for this instance
        /// </summary>
        /// <returns>The hash code for this instance</returns>
        public override int GetHashCode()
        {
            // Each key is its own hash code, so distinct keys never collide and equal keys always
            // hash alike.
            return this.Key;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The default struct value has a Key of zero.
        /// </summary>
        private static readonly Key16 _emptyKey = new Key16();

        #endregion
    }
}
