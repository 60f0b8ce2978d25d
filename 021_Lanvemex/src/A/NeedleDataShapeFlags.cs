/*
 * Keeps ShapeFlags values in a NeedleData<ShapeFlags> base. It is built from a count with add and
 * init, from a ShapeFlags array, or from raw bytes that FromBuffer converts with ZA. GetWriteable
 * returns YBB.J(this) when IsWriteable is true and this instance otherwise.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataShapeFlags :
        NeedleData<ShapeFlags>,
        INeedleDataShapeFlags,
        INeedleDataShapeFlagsRw
    {
        public NeedleDataShapeFlags(int count, ShapeFlags add, ShapeFlags init)
            : base(count, add, init)
        {
        }

        public NeedleDataShapeFlags(ShapeFlags[] buffer, ShapeFlags init)
            : base(buffer, init)
        {
        }

        public static NeedleDataShapeFlags FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            ShapeFlags init)
        {
            // ZA gets the file_v12_7_fixup flag unchanged, and init skips the conversion.
            return new NeedleDataShapeFlags(
                NeedleData<ShapeFlags>.ZA(buffer, file_v12_7_fixup),
                init);
        }

        public override Type DataType
        {
            get
            {
                return FOJ.J(typeof(ShapeFlags).TypeHandle);
            }
        }

        new public INeedleDataShapeFlagsRw GetWriteable()
        {
            if (IsWriteable)
            {
                // The as cast gives null, not an exception, when the result lacks
                // INeedleDataShapeFlagsRw.
                return
                    YBB.J(this)
                    as INeedleDataShapeFlagsRw;
            }
            return this;
        }
    }
}
