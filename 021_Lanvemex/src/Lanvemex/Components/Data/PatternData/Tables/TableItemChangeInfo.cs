/*
 * Holds the change flags of one table item in a single byte and lets each be read and written as a
 * boolean. An info counts as empty when the whole byte equals NOINFO_C, and Empty, SetEmpty and a
 * failed TryParse all produce that value. Parse and ToString use the byte's decimal text, so a
 * value round-trips through a string.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public struct TableItemChangeInfo
    {
        private byte _change;

        /// <summary>
        /// Built once by parsing NOINFO_C's own text, so it holds exactly that byte and reports
        /// IsEmpty.
        /// </summary>
        private static readonly TableItemChangeInfo _empty = Parse(TableItemInfoDefine.NOINFO_C.ToString());

        /// <summary>
        /// byte.Parse throws on text that is not a whole number from 0 to 255, such as 256.
        /// </summary>
        public static TableItemChangeInfo Parse(string source)
        {
            return new TableItemChangeInfo()
            {
                _change = byte.Parse(source)
            };
        }

        public static TableItemChangeInfo Empty { get { return _empty; } }

        /// <summary>
        /// Never throws. On bad text the result is set to NOINFO_C and false is returned, so the
        /// out value is still usable.
        /// </summary>
        public static Boolean TryParse(string source, out TableItemChangeInfo key)
        {
            Byte change;
            if (Byte.TryParse(source, out change))
            {
                key._change = change;
                return true;
            }

            key._change = TableItemInfoDefine.NOINFO_C;
            return false;
        }

        public static Boolean operator ==(TableItemChangeInfo first, TableItemChangeInfo second)
        {
            return first.Equals(second);
        }

        public static Boolean operator !=(TableItemChangeInfo first, TableItemChangeInfo second)
        {
            return first.Equals(second) != true;
        }

        public Boolean IsEmpty { get { return _change == TableItemInfoDefine.NOINFO_C; } }

        public void SetEmpty()
        {
            _change = TableItemInfoDefine.NOINFO_C;
        }

        public override String ToString()
        {
            return _change.ToString();
        }

        /// <summary>
        /// For a struct, base.Equals compares the fields, so two infos are equal exactly when their
        /// bytes match. The == and != operators rely on this and box the operand passed to Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Each flag property reads true only when all bits of its constant are set. Setting true
        /// ORs them in, and setting false ANDs with the constant XOR 0xFF, which clears just those
        /// bits: for a flag of 0x04 the mask is 0xFB. The flag properties below follow the same
        /// pattern.
        /// </summary>
        public Boolean IsColor
        {
            get { return (_change & TableItemInfoDefine.COLOR_C) == TableItemInfoDefine.COLOR_C; }

            // Setters change this value in place, so calling one on a copy, such as a value
            // returned by a property, leaves the original untouched.
            set
            {
                if (value == true)
                {
                    _change |= TableItemInfoDefine.COLOR_C;
                }
                else
                {
                    _change &= (TableItemInfoDefine.COLOR_C ^ 0xFF);
                }
            }
        }

        public Boolean IsDescription
        {
            get { return (_change & TableItemInfoDefine.DESCRIPTION_C) == TableItemInfoDefine.DESCRIPTION_C; }

            set
            {
                if (value == true)
                {
                    _change |= TableItemInfoDefine.DESCRIPTION_C;
                }
                else
                {
                    _change &= (TableItemInfoDefine.DESCRIPTION_C ^ 0xFF);
                }
            }
        }

        public Boolean IsFlag
        {
            get { return (_change & TableItemInfoDefine.FLAG_C) == TableItemInfoDefine.FLAG_C; }

            set
            {
                if (value == true)
                {
                    _change |= TableItemInfoDefine.FLAG_C;
                }
                else
                {
                    _change &= (TableItemInfoDefine.FLAG_C ^ 0xFF);
                }
            }
        }

        public Boolean IsValue
        {
            get { return (_change & TableItemInfoDefine.VALUE_C) == TableItemInfoDefine.VALUE_C; }

            set
            {
                if (value == true)
                {
                    _change |= TableItemInfoDefine.VALUE_C;
                }
                else
                {
                    _change &= (TableItemInfoDefine.VALUE_C ^ 0xFF);
                }
            }
        }

        public Boolean IsUsed
        {
            get { return (_change & TableItemInfoDefine.USED_C) == TableItemInfoDefine.USED_C; }

            set
            {
                if (value == true)
                {
                    _change |= TableItemInfoDefine.USED_C;
                }
                else
                {
                    _change &= (TableItemInfoDefine.USED_C ^ 0xFF);
                }
            }
        }
    }
}
