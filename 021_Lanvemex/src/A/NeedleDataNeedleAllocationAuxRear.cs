/*
 * Keeps NeedleAllocationId values in a NeedleData<NeedleAllocationId> base. FromBuffer converts
 * raw bytes through ZA before construction, and DataType reports the element type via FOJ.J.
 * GetWriteable returns a view typed as INeedleDataNeedleAllocationAuxRearRw.
 */
using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataNeedleAllocationAuxRear :
        NeedleData<NeedleAllocationId>,
        INeedleDataNeedleAllocationAuxRear,
        INeedleDataNeedleAllocationAuxRearRw
    {
        public NeedleDataNeedleAllocationAuxRear(int count, NeedleAllocationId add, NeedleAllocationId init)
            : base(count, add, init)
        {
        }

        public NeedleDataNeedleAllocationAuxRear(NeedleAllocationId[] buffer, NeedleAllocationId init)
            : base(buffer, init)
        {
        }

        public static NeedleDataNeedleAllocationAuxRear FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            NeedleAllocationId init)
        {
            return new NeedleDataNeedleAllocationAuxRear(
                NeedleData<NeedleAllocationId>.ZA(buffer, file_v12_7_fixup),
                init);
        }

        public override Type DataType
        {
            get
            {
                return FOJ.J(typeof(NeedleAllocationId).TypeHandle);
            }
        }

        new public INeedleDataNeedleAllocationAuxRearRw GetWriteable()
        {
            if (IsWriteable)
            {
                // With IsWriteable true, the result is YBB.J(this) cast with as, so an object that
                // does not match comes back as null.
                return
                    YBB.J(this)
                    as INeedleDataNeedleAllocationAuxRearRw;
            }
            // Otherwise this instance itself is returned, so writes made through it change this
            // store.
            return this;
        }
    }
}
