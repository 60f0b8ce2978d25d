/*
 * Packs and unpacks color-table keys in a Key16. CreateColorKey shifts the sub number into the
 * high byte and ORs the main number into the low bits, and bits 15 and 14 carry the force and
 * suppress knit-out flags. GetTableColorType classifies a key from its low byte alone, and many
 * other members branch on that type. Fixed and multi-system keys get no knit-out flags and decode
 * as one whole number, while other types split into main, sub and flags. The free-key searches
 * probe a color table over fixed main and sub ranges.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class ColorTableKeyExtension
    {
        private const ushort SUB_NUMBERS_MAX = 255;

        /// <summary>
        /// Bit 15. It is set by the five-argument CreateColorKey when forceEndColor is true and by
        /// SetForceKnitOut, and it is read by IsForceKnitOut.
        /// </summary>
        private const ushort END_COLOR_FLAG = 0x8000;
        /// <summary>
        /// Bit 14, the suppress counterpart: it is set through suppressEndColor or
        /// SetSuppressKnitOut and read by IsSuppressKnitOut.
        /// </summary>
        private const ushort SUPPRESS_FLAG = 0x4000;

        /// <summary>
        /// Validation depends on the main number's range. Mains 101 to 200 accept a sub number up
        /// to 255, and every other main up to 700 needs sub 0. Example: main 150 with sub 3 gives
        /// (3 &lt;&lt; 8) | 150 = 918 (0x0396), while main 42 with sub 1 throws.
        /// </summary>
        public static Key16 CreateColorKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            // throws
            if (mainNumber > 700)
            {
                throw new ArgumentOutOfRangeException(String.Format("mainNumber > 700"));
            }

            if (mainNumber >= 101 && mainNumber <= 200)
            {
                // ok
                if (subNumber > 255)
                {
                    throw new ArgumentOutOfRangeException(String.Format("subNumber > 255"));
                }
            }
            else  // 1..100 and 201..700
            {
                if (subNumber > 0)      // subNumber ignored --> must be 0
                {
                    throw new ArgumentOutOfRangeException(String.Format("subNumber > 0"));
                }
            }

            key.Key = (UInt16)((subNumber << 8) | mainNumber);

            return key;
        }

        /// <summary>
        /// Packs the same way as the overload above, but mains 101 to 200 are rejected outright and
        /// every accepted main needs sub 0. The two flags are ORed in independently. Example: main
        /// 42 with forceEndColor gives 42 | 0x8000 = 0x802A, and adding suppressEndColor as well
        /// gives 0xC02A.
        /// </summary>
        public static Key16 CreateColorKey(this Key16 key, ushort mainNumber, ushort subNumber, Boolean forceEndColor, Boolean suppressEndColor)
        {
            // throws
            if (mainNumber > 700)
            {
                throw new ArgumentOutOfRangeException(String.Format("Thowing Exception from CreateColorKey: Table kind is {0}", TableKind.Color));
            }

            if (mainNumber >= 101 && mainNumber <= 200)
            {
                throw new ArgumentOutOfRangeException(String.Format("Thowing Exception from CreateColorKey: mainNumber = {0}, must be >= 500, Table kind is {0}", mainNumber, TableKind.Color));
            }
            else  // 1..100 and 201..700
            {
                if (subNumber > 0)      // subNumber ignored --> must be 0
                {
                    throw new ArgumentOutOfRangeException(String.Format("Thowing Exception from CreateColorKey: subNumber must be string 0x00, Table kind is {0}", TableKind.Color));
                }
            }
            key.Key = (UInt16)((subNumber << 8) | mainNumber);

            if (forceEndColor)
            {
                key.Key |= END_COLOR_FLAG;
            }
            if (suppressEndColor)
            {
                key.Key |= SUPPRESS_FLAG;
            }
            return key;
        }


        /// <summary>
        /// The receiving key's value is discarded. The search starts from Key16.Empty and walks
        /// mains 101 to 200, trying subs 1 to 64 under each, and returns the first key the table
        /// lacks. Sub 0 is never offered, and Key16.Empty comes back when every candidate is taken.
        /// </summary>
        public static Key16 GetNextFreePlatingColorKey(this Key16 key, ITableColor colorTable)
        {
            key = Key16.Empty;

            for (ushort mainNumber = 101; mainNumber <= 200; mainNumber++)
            {
                for (ushort subNumber = 1; subNumber <= 64; subNumber++)
                {
                    if (colorTable.ContainsKey(key = key.SetTableMainNumber(mainNumber).SetTableSubNumber(subNumber)) == false)
                    {
                        return key;
                    }
                }
            }
            return Key16.Empty;
        }

        /// <summary>
        /// Same walk as the plating search, over mains 501 to 700 with subs 1 to 64 each.
        /// </summary>
        public static Key16 GetNextFreeMultiSystemColorKey(this Key16 key, ITableColor colorTable)
        {
            key = Key16.Empty;

            for (ushort mainNumber = 501; mainNumber <= 700; mainNumber++)
            {
                for (ushort subNumber = 1; subNumber <= 64; subNumber++)
                {
                    if (colorTable.ContainsKey(key = key.SetTableMainNumber(mainNumber).SetTableSubNumber(subNumber)) == false)
                    {
                        return key;
                    }
                }
            }
            return Key16.Empty;
        }

        /// <summary>
        /// Always returns true. Fixed and multi-system keys give their whole 16-bit value as the
        /// main number, with sub 0. Other keys split: the main number is the low byte, and the sub
        /// number is the high byte with its top bit masked off, so END_COLOR_FLAG stays out of it.
        /// Example: 0x8396 gives main 0x96 = 150 and sub 0x83 &amp; 0x7F = 3.
        /// </summary>
        public static Boolean GetColorKeyMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            var colorType = key.GetTableColorType();

            subNumber = 0;

            if ((colorType == TableColorTypes.FixedColor) || (colorType == TableColorTypes.MultiSystemColor))
            {
                mainNumber = key.Key;
                return true;
            }

            mainNumber = (byte)(key.Key);
            var s = (byte)(key.Key >> 8);

            s = (byte)(0x7F & s);

            subNumber = s;
            return true;
        }

        /// <summary>
        /// Discards the sub number and the boolean result.
        /// </summary>
        public static ushort GetColorKeyMainNumber(this Key16 key)
        {
            ushort mainNumber = 0;
            ushort subNumber = 0;
            key.GetColorKeyMainAndSubNumber(out mainNumber, out subNumber);
            return mainNumber;
        }
        
        /// <summary>
        /// Turns a plating key into a running number with 64 numbers per main: (low byte − 101) ×
        /// 64 + high byte + 1. Example: main 102 with sub 5 gives 1 × 64 + 5 + 1 = 70. Any key not
        /// classed as plating throws FormatException.
        /// </summary>
        public static ushort GetPlatingColorNumber(this Key16 key)
        {
            UInt16 number = 0;

            UInt16 A = (byte)(key.Key);
            UInt16 B = (byte)(key.Key >> 8);

            if (key.GetTableColorType() == TableColorTypes.PlatingColor)
            {
                number = (UInt16)( ((A - 101) * 64) + B + 1);
            }
            else
            {
                throw new FormatException("TableMainNumber Invalid for this type of color");
            }

            return number;
        }

        /// <summary>
        /// Example output is Color[70]; non-plating keys throw as in GetPlatingColorNumber.
        /// </summary>
        public static String GetPlatingColorName(this Key16 key)
        {
            return String.Format("Color[{0}]", key.GetPlatingColorNumber());
        }

        /// <summary>
        /// Uses the same 64-per-main numbering as GetPlatingColorNumber, with 501 as the base main.
        /// Any key not classed as multi-system throws FormatException.
        /// </summary>
        public static ushort GetMultiSystemColorNumber(this Key16 key)
        {
            UInt16 number = 0;

            UInt16 A = (byte)(key.Key);
            UInt16 B = (byte)(key.Key >> 8);

            if (key.GetTableColorType() == TableColorTypes.MultiSystemColor)
            {
                number = (UInt16)(((A - 501) * 64) + B + 1);
            }
            else
            {
                throw new FormatException("TableMainNumber Invalid for this type of color");
            }
            return number;
        }

        public static String GetMultiSystemColorName(this Key16 key)
        {
            return String.Format("MultiSystem[{0}]", key.GetMultiSystemColorNumber());
        }

        /// <summary>
        /// Reads only the low byte, so the flag bits and sub number in the high byte never change
        /// the result. Example: 0x8396 has low byte 150 and gives PlatingColor, low byte 42 gives
        /// FixedColor, and low byte 0 gives AutomaticColor.
        /// </summary>
        public static TableColorTypes GetTableColorType(this Key16 key)
        {
            var colorType = TableColorTypes.None;
            ushort mainNumber = (byte)key.Key;

            if (mainNumber >= 1 && mainNumber <= 100)
            {
                colorType = TableColorTypes.FixedColor;
            }
            else if (mainNumber >= 101 && mainNumber <= 200)
            {
                colorType = TableColorTypes.PlatingColor;
            }
            else if (mainNumber >= 201 && mainNumber <= 300)
            {
                colorType = TableColorTypes.AccessoryPlating;
            }
            else if (mainNumber >= 301 && mainNumber <= 400)
            {
                colorType = TableColorTypes.AccessoryColor;
            }
            else if (mainNumber >= 401 && mainNumber <= 500)
            {
                colorType = TableColorTypes.ThreadColor;
            }
            else if (mainNumber >= 501 && mainNumber <= 700)
            {
                colorType = TableColorTypes.MultiSystemColor;
            }
            else if (mainNumber == 0)
            {
                colorType = TableColorTypes.AutomaticColor;
            }

            return colorType;
        }

        /// <summary>
        /// Fixed and multi-system keys report false whatever their bits hold. Every other type
        /// reports whether bit 15 is set.
        /// </summary>
        public static Boolean IsForceKnitOut(this Key16 key)
        {
            var colorType = key.GetTableColorType();

            if ((colorType == TableColorTypes.FixedColor) || (colorType == TableColorTypes.MultiSystemColor))
            {
                return false;
            }

            return ((key.Key & END_COLOR_FLAG) > 0);
        }

        public static Boolean IsSpecialColor(this Key16 key)
        {
            var mainNumber = key.GetTableMainNumber();

            if ((mainNumber == 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rule as IsForceKnitOut, testing bit 14.
        /// </summary>
        public static Boolean IsSuppressKnitOut(this Key16 key)
        {
            var colorType = key.GetTableColorType();

            if ((colorType == TableColorTypes.FixedColor) || (colorType == TableColorTypes.MultiSystemColor))
            {
                return false;
            }

            return ((key.Key & SUPPRESS_FLAG) > 0);
        }

        /// <summary>
        /// Fixed and multi-system keys come back unchanged. Otherwise bit 15 is ORed in, which
        /// leaves the low byte, and with it the color type, intact.
        /// </summary>
        public static Key16 SetForceKnitOut(this Key16 key)
        {
            var colorType = key.GetTableColorType();

            if ((colorType == TableColorTypes.FixedColor) || (colorType == TableColorTypes.MultiSystemColor))
            {
                return key;
            }

            Key16 keyCopy = key;
            keyCopy.Key |= END_COLOR_FLAG;

            return keyCopy;
        }

        /// <summary>
        /// Same rule as SetForceKnitOut, setting bit 14.
        /// </summary>
        public static Key16 SetSuppressKnitOut(this Key16 key)
        {
            var colorTtype = key.GetTableColorType();

            if ((colorTtype == TableColorTypes.FixedColor) || (colorTtype == TableColorTypes.MultiSystemColor))
            {
                return key;
            }

            Key16 keyCopy = key;
            keyCopy.Key |= SUPPRESS_FLAG;

            return keyCopy;
        }

        public static Boolean IsKnittingColor(this Key16 key)
        {
            UInt16 mainNumber = (byte)key.Key;

            return (mainNumber >= 1 && mainNumber <= 101);
        }

        /// <summary>
        /// A plating colour key: where it stands in a row's colours a plating border starts (the
        /// plating colour table's item of the key holds the colours it is plated from).
        /// </summary>
        public static Boolean IsStart(this Key16 key)
        {
            return key.GetTableColorType() == TableColorTypes.PlatingColor;
        }

    }
}
