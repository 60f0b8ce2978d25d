/*
 * Keeps Key16 values in a NeedleData<Key16> base behind the INeedleDataShapeLineKeyTop interfaces.
 * FromBuffer converts bytes with ZA and feeds the result to the array constructor. GetWriteable
 * returns YBB.J(this) when IsWriteable is true and this instance otherwise.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataShapeLineKeyTop :
        NeedleData<Key16>,
        INeedleDataShapeLineKeyTop,
        INeedleDataShapeLineKeyTopRw
    {
        public NeedleDataShapeLineKeyTop(int count, Key16 add, Key16 init)
            : base(count, add, init)
        {
        }

        public NeedleDataShapeLineKeyTop(Key16[] buffer, Key16 init)
            : base(buffer, init)
        {
        }

        public static NeedleDataShapeLineKeyTop FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            Key16 init)
        {
            // init is not converted; only the bytes and the flag reach ZA.
            return new NeedleDataShapeLineKeyTop(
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

        new public INeedleDataShapeLineKeyTopRw GetWriteable()
        {
            if (IsWriteable)
            {
                // The as cast yields null for a result that does not implement
                // INeedleDataShapeLineKeyTopRw.
                return
                    YBB.J(this)
                    as INeedleDataShapeLineKeyTopRw;
            }
            return this;
        }
    }
}
