/*
 * Holds NeedleAllocationId values in a NeedleData<NeedleAllocationId> base, like the AuxRear store
 * but behind its own interface pair. Instances come from a count with add and init, from a typed
 * array, or from bytes that FromBuffer runs through ZA first.
 */
using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataNeedleAllocationRear :
        NeedleData<NeedleAllocationId>,
        INeedleDataNeedleAllocationRear,
        INeedleDataNeedleAllocationRearRw
    {
        public NeedleDataNeedleAllocationRear(int count, NeedleAllocationId add, NeedleAllocationId init)
            : base(count, add, init)
        {
        }

        public NeedleDataNeedleAllocationRear(NeedleAllocationId[] buffer, NeedleAllocationId init)
            : base(buffer, init)
        {
        }

        public static NeedleDataNeedleAllocationRear FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            NeedleAllocationId init)
        {
            // The file_v12_7_fixup flag reaches only ZA, while init bypasses the conversion and
            // goes straight to the constructor.
            return new NeedleDataNeedleAllocationRear(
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

        new public INeedleDataNeedleAllocationRearRw GetWriteable()
        {
            if (IsWriteable)
            {
                // YBB.J receives this store and its result is cast with as, so anything not
                // implementing INeedleDataNeedleAllocationRearRw becomes null.
                return
                    YBB.J(this)
                    as INeedleDataNeedleAllocationRearRw;
            }
            // When IsWriteable is false the same instance comes back, so writes through the result change
            // this store directly.
            return this;
        }
    }
}
