/*
 * Holds Key16 values in a NeedleData<Key16> base and matches the Left and Top line-key stores in
 * every member except its interfaces. FromBuffer passes raw bytes through ZA with the
 * file_v12_7_fixup flag. DataType reports Key16 through FOJ.J.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataShapeLineKeyRight :
        NeedleData<Key16>,
        INeedleDataShapeLineKeyRight,
        INeedleDataShapeLineKeyRightRw
    {
        /// <summary>
        /// All three arguments go unchanged to the base, and this class checks none of them.
        /// </summary>
        public NeedleDataShapeLineKeyRight(int count, Key16 add, Key16 init)
            : base(count, add, init)
        {
        }

        public NeedleDataShapeLineKeyRight(Key16[] buffer, Key16 init)
            : base(buffer, init)
        {
        }

        public static NeedleDataShapeLineKeyRight FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            Key16 init)
        {
            return new NeedleDataShapeLineKeyRight(
                NeedleData<Key16>.ZA(buffer, file_v12_7_fixup),
                init);
        }

        public override Type DataType
        {
            get
            {
                return FOJ.J(typeof(Key16).TypeHandle);
            }
        }

        /// <summary>
        /// "new" hides the base method. When IsWriteable is false, this instance itself is returned, so
        /// writes land directly in this store.
        /// </summary>
        new public INeedleDataShapeLineKeyRightRw GetWriteable()
        {
            if (IsWriteable)
            {
                // YBB.J(this) is cast with as, so a result that does not implement
                // INeedleDataShapeLineKeyRightRw comes back as null.
                return
                    YBB.J(this)
                    as INeedleDataShapeLineKeyRightRw;
            }
            return this;
        }
    }
}
