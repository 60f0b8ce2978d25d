using System;
using System.Windows;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Key32 is to be used in placees where must satisfy immutability
    /// </summary>
    /// <remarks>
    /// <para>
    /// Key32 instances are used for indexing objects in dictionaries.  However, using 
    /// a class instance for this purpose is inefficient.
    /// </para>
    /// <para>
    /// Key32 is aimmeuble value type and synchronization of access is not required
    /// </para>
    /// </remarks>
    [System.Diagnostics.DebuggerDisplay("Key32 = {Key}")]
    public struct Key32 : IComparable<Key32>, IEquatable<Key32>
    {
        /// <summary>
        /// Gets the required comparer
        /// </summary>
        /// <returns>The comparer of this type</returns>
        public static readonly Key32Comparer Comparer = new Key32Comparer();

        /// <summary>
        /// The 32-bit uint value
        /// </summary>
        public uint Key;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">The value to store</param>
        public Key32(uint value)
        {
            // Every 32-bit value is accepted, so a key of zero built here equals Empty.
            this.Key = value;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets an empty Key32
        /// </summary>
        public static Key32 Empty { get { return _emptyKey; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Parses a string into a Key32 instance
        /// </summary>
        /// <param name="source">The string to parse</param>
        /// <returns>The parsed Key32 instance</returns>
        public static Key32 Parse(string source)
        {
            Key32 key;
            // uint.Parse throws for null, for non-numeric text, and for negative or too-large
            // values.
            key.Key = uint.Parse(source);
            return key;
        }

        /// <summary>
        /// Attempts to parse a string into a Key32 instance
        /// </summary>
        /// <param name="source">The string to try to parse</param>
        /// <param name="key">Instance of Key 32 associated with the source</param>
        /// <returns>Indicating success or failure</returns>
        public static bool TryParse(string source, out Key32 key)
        {
            // On failure the out key is zero, which equals Empty, so only the return value tells
            // the two cases apart.
            uint parsed = 0;
            if (uint.TryParse(source, out parsed))
            {
                key.Key = parsed;
                return true;
            }
            key.Key = 0;
            return false;
        }
        #endregion

        /// <summary>
        /// Implicitly converts Key32 to uint
        /// </summary>
        /// <param name="value">The Key32 to convert</param>
        /// <returns>The converted uint</returns>
        [Obsolete("Inefficient - use public Key variable to assign value")]
        public static implicit operator uint(Key32 value)
        {
            return value.Key;
        }

        /// <summary>
        /// Explicitly converts uint to Key32
        /// </summary>
        /// <param name="value">The uint to convert</param>
        /// <returns>The converted Key32</returns>
        public static explicit operator Key32(uint value)
        {
            return new Key32(value);
        }

        /// <summary>
        /// Explicitly converts int to Key32
        /// </summary>
        /// <param name="value">The int to convert</param>
        /// <returns>The converted Key32</returns>
        public static explicit operator Key32(int value)
        {
            // The bits are reinterpreted without a check, so -1 becomes 4294967295.
            return new Key32((uint)value);
        }


        /// <summary>
        /// Explicitly converts ushort to Key32
        /// </summary>
        /// <param name="value">The ushort to convert</param>
        /// <returns>The converted Key32</returns>
        public static explicit operator Key32(ushort value)
        {
            // A ushort always fits, so this widening never loses data.
            return new Key32(value);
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
        public static bool operator ==(Key32 first, Key32 second)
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
        public static bool operator ==(Key32 first, uint second)
        {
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
        public static bool operator !=(Key32 first, Key32 second)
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
        public static bool operator !=(Key32 first, uint second)
        {
            return ((first.Key == second) == false);
        }

        /// <summary>
        /// Returns the uint value as a string
        /// </summary>
        /// <returns>The string value of the uint</returns>
        public override string ToString()
        {
            return this.Key.ToString();
        }

        /// <summary>
        /// Performs a comparison against another instance
        /// </summary>
        /// <param name="other">The item to compare to this instance</param>
        /// <returns>
        /// <b>less-than-zero</b>If this instance precedes other in the sort order
        /// <b>zero</b>If this instance occurs in the same position in the sort order as other.
        /// <b>greater-than-zero</b>If this instance follows other in the sort order
        /// </returns>
        public int CompareTo(Key32 other)
        {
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
        /// <param name="obj">The item to compare to this instance</param>
        /// <returns>
        /// <c>true</c> if the value and the number match
        /// </returns>
        public override bool Equals(object obj)
        {
            // The WPF unset sentinel, null, and boxed values of other types, including a boxed
            // uint, never compare equal.
            if (obj == DependencyProperty.UnsetValue || !(obj is Key32))
            {
                return false;
            }
            return (this.Key == ((Key32)obj).Key);
        }

        /// <summary>
        /// Performs an object comparison.
        /// </summary>
        /// <param name="value">The item to compare to this instance</param>
        /// <returns>
        /// <c>true</c> if the value and the number match
        /// </returns>
        public bool Equals(uint value)
        {
            return (this.Key == value);
        }

        /// <summary>
        /// Performs an object comparison
        /// </summary>
        /// <param name="value">The item to compare to this instance</param>
        /// <returns>
        /// <c>true</c> if the value and the number match
        /// </returns>
        public bool Equals(Key32 value)
        {
            return (this.Key == value.Key);
        }

        /// <summary>
        /// Gets the hash code for this instance
        /// </summary>
        /// <returns>The hash code for this instance</returns>
        public override int GetHashCode()
        {
            // Keys above int.MaxValue wrap to negative hash codes, which is harmless because the
            // cast is consistent for equal keys.
            return (int)this.Key;
        }

        #region Private Methods

        /// <summary>
        /// The default struct value has a Key of zero.
        /// </summary>
        private static readonly Key32 _emptyKey = new Key32();

        #endregion
    }
}
