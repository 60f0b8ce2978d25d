/*
 * Holds Key16 values in a NeedleData<Key16> base under the INeedleDataShapeLineKeyLeft interfaces.
 * It is built from a count with add and init, from a Key16 array, or from bytes that FromBuffer
 * converts with ZA. GetWriteable picks YBB.J(this) or this instance according to IsWriteable.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataShapeLineKeyLeft :
        NeedleData<Key16>,
        INeedleDataShapeLineKeyLeft,
        INeedleDataShapeLineKeyLeftRw
    {
        public NeedleDataShapeLineKeyLeft(int count, Key16 add, Key16 init)
            : base(count, add, init)
        {
        }

        public NeedleDataShapeLineKeyLeft(Key16[] buffer, Key16 init)
            : base(buffer, init)
        {
        }

        public static NeedleDataShapeLineKeyLeft FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            Key16 init)
        {
            return new NeedleDataShapeLineKeyLeft(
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

        new public INeedleDataShapeLineKeyLeftRw GetWriteable()
        {
            if (IsWriteable)
            {
                // The as cast yields null if YBB.J returns an object that does not implement
                // INeedleDataShapeLineKeyLeftRw.
                return
                    YBB.J(this)
                    as INeedleDataShapeLineKeyLeftRw;
            }
            // Returning this means writes through the result change this store directly.
            return this;
        }
    }
}
