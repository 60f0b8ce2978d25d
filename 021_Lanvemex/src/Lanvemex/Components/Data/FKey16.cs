/*
 * A 16-bit key value type whose equality, ordering, parsing and conversions all look only at its
 * Key field. The file also has equality comparers that use either the whole Key or only its low 12
 * bits. A key can register a form module kind in one static dictionary, shared by every FKey16 and
 * keyed by Key, so two keys with the same number share one entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace Lanvemex.Components.Data
{
    [DebuggerDisplay("FKey16 = {Key}")]
    public struct FKey16 : IComparable<FKey16> , IEquatable<FKey16>
    {
        /// <summary>
        /// The whole value of the key; Empty is 0 and Invalid is 65535.
        /// </summary>
        public UInt16 Key;

        public FKey16(UInt16 value)
        {
            this.Key = value;
        }

        public FKey16(Key16 value)
        {
            this.Key = value.Key;
        }

        /// <summary>
        /// Shared comparer for hashed collections; it compares Key directly rather than through the
        /// Obsolete operators.
        /// </summary>
        public static readonly FKey16Comparer Comparer = new FKey16Comparer();

        /// <summary>
        /// The default struct, so Empty has Key 0 and a key parsed from "0" equals it.
        /// </summary>
        private static readonly FKey16 _empty = new FKey16();
        public static FKey16 Empty
        {
            get { return _empty; }
        }

        /// <summary>
        /// A key that names no valid element: the highest value (the shape rasterizer marks a cell
        /// whose knitting element can't be placed with it).
        /// </summary>
        public static FKey16 Invalid
        {
            get { return (FKey16)ushort.MaxValue; }
        }

        public Key16 ConvertToKey16()
        {
            return new Key16(Key);
        }

        /// <summary>
        /// The form module kind each key of a pattern's form, shape, module, structure or macro
        /// element is registered under (the pattern document's adding and removing of knitting
        /// elements).
        /// </summary>
        private static readonly Dictionary<UInt16, PatternData.Shape.FormModuleKind> formModules = new Dictionary<UInt16, PatternData.Shape.FormModuleKind>();

        /// <summary>
        /// Registering again for the same Key replaces the earlier kind. The lock guards the static
        /// dictionary against concurrent callers.
        /// </summary>
        public void RegisterFormModule(PatternData.Shape.FormModuleKind kind)
        {
            lock (formModules) { formModules[Key] = kind; }
        }

        /// <summary>
        /// Removing a Key that was never registered does nothing.
        /// </summary>
        public void UnregisterFormModule()
        {
            lock (formModules) { formModules.Remove(Key); }
        }

        public static FKey16 Parse(string source)
        {
            var key = new FKey16 { Key = UInt16.Parse(source) };
            return key;
        }

        /// <summary>
        /// On failure key is set to 0, the same as Empty, so only the return value tells a parse of
        /// "0" apart from a bad string.
        /// </summary>
        public static bool TryParse(string source, out FKey16 key)
        {
            UInt16 value;
            if (UInt16.TryParse(source, out value))
            {
                key.Key = value;
                return true;
            }
            key.Key = 0;
            return false;
        }


        [Obsolete("Inefficient - use public Key variable to assign Key")]
        public static implicit operator UInt16(FKey16 value)
        {
            return value.Key;
        }

        public static explicit operator FKey16(UInt16 value)
        {
            return new FKey16(value);
        }

        /// <summary>
        /// The int is cast to ushort, so in an unchecked context only its low 16 bits remain: 65537
        /// becomes Key 1.
        /// </summary>
        public static explicit operator FKey16(Int32 value)
        {
            return new FKey16((UInt16) value);
        }

        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator ==(FKey16 first, FKey16 second)
        {
            return first.Key == second.Key;
        }

        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator ==(FKey16 first, UInt16 second)
        {
            return first.Key == second;
        }

        /// <summary>
        /// Key is widened to int before comparing, so a negative int or one above 65535 never
        /// equals any key.
        /// </summary>
        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator ==(FKey16 first, Int32 second)
        {
            return first.Key == second;
        }

        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator !=(FKey16 first, FKey16 second)
        {
            return (first.Key == second.Key) == false;
        }

        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator !=(FKey16 first, UInt16 second)
        {
            return (first.Key == second) == false;
        }

        [Obsolete("Inefficient - use public Key property to compare")]
        public static bool operator !=(FKey16 first, Int32 second)
        {
            return (first.Key == second) == false;
        }

        public override string ToString()
        {
            return Key.ToString();
        }

        /// <summary>
        /// Orders keys by their unsigned Key value, with 0 first.
        /// </summary>
        public int CompareTo(FKey16 other)
            { 
            if (Key < other.Key)
                return -1;
            else if (Key > other.Key)
                return +1;
            else
                return 0;
            }

        public override bool Equals(object obj)
        {
            // WPF's DependencyProperty.UnsetValue, and any object that is not a boxed FKey16 (a
            // boxed ushort included), compare unequal.
            if (obj == DependencyProperty.UnsetValue ||  obj is FKey16 == false)
                return false;
            return this.Key == ((FKey16)obj).Key;
            }

        public bool Equals(UInt16 value)
        {
            return this.Key == value;
        }

        public bool Equals(FKey16 value)
        {
            return this.Key == value.Key;
        }

        /// <summary>
        /// The Key itself is the hash, so distinct keys never collide.
        /// </summary>
        public override int GetHashCode()
        {
            return Key;
        }
    }

    public class FKey16Comparer : IEqualityComparer<FKey16>
    {
        public bool Equals(FKey16 b1, FKey16 b2)
        { return b1.Key == b2.Key; }

        public int GetHashCode(FKey16 bx)
        { return bx.GetHashCode(); }
    }

    public class KnittingElementKeyComparer : IEqualityComparer<FKey16>
    {
        public bool Equals(FKey16 b1, FKey16 b2)
        {
            // Only the low 12 bits count, so 0x1005 and 0x2005 both reduce to 5 and are equal.
            return ((b1.Key & 0xfff) == (b2.Key & 0xfff));
        }

        /// <summary>
        /// The hash covers only the low 12 bits, so two keys this comparer finds equal hash the same.
        /// </summary>
        public int GetHashCode(FKey16 bx)
        { return bx.Key & 0xfff; }
    }
}
