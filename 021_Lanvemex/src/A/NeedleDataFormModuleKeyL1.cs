/*
 * Holds FKey16 values in a NeedleData<FKey16> base, just as the FKey16 store without the L1 suffix
 * does. It is built from a count or an array, or from raw bytes via ZA. Only the interfaces differ
 * between the two, so the element type alone does not tell them apart.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataFormModuleKeyL1 :
        NeedleData<FKey16>,
        INeedleDataFormModuleKeyL1,
        INeedleDataFormModuleKeyL1Rw
    {
        public NeedleDataFormModuleKeyL1(int count, FKey16 add, FKey16 init)
            : base(count, add, init)
        {
        }

        public NeedleDataFormModuleKeyL1(FKey16[] buffer, FKey16 init)
            : base(buffer, init)
        {
        }

        public static NeedleDataFormModuleKeyL1 FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            FKey16 init)
        {
            // ZA receives the file_v12_7_fixup flag as given, and its result becomes the array
            // handed to the constructor together with init.
            return new NeedleDataFormModuleKeyL1(
                NeedleData<FKey16>.ZA(buffer, file_v12_7_fixup),
                init);
        }

        public override Type DataType
        {
            get
            {
                return FOJ.J(typeof(FKey16).TypeHandle);
            }
        }

        new public INeedleDataFormModuleKeyL1Rw GetWriteable()
        {
            if (IsWriteable)
            {
                return
                    YBB.J(this)
                    as INeedleDataFormModuleKeyL1Rw;
            }
            return this;
        }
    }
}
