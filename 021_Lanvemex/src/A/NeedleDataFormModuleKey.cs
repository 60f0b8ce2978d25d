/*
 * Holds FKey16 values in a NeedleData<FKey16> base. Bytes enter through FromBuffer, which converts
 * them with NeedleData<FKey16>.ZA and feeds the result to the array constructor. GetWriteable then
 * chooses between YBB.J(this) and this instance according to IsWriteable.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataFormModuleKey :
        NeedleData<FKey16>,
        INeedleDataFormModuleKey,
        INeedleDataFormModuleKeyRw
    {
        /// <summary>
        /// All three arguments go to the base unchanged, and none is checked here.
        /// </summary>
        public NeedleDataFormModuleKey(int count, FKey16 add, FKey16 init)
            : base(count, add, init)
        {
        }

        public NeedleDataFormModuleKey(FKey16[] buffer, FKey16 init)
            : base(buffer, init)
        {
        }

        public static NeedleDataFormModuleKey FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            FKey16 init)
        {
            return new NeedleDataFormModuleKey(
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

        new public INeedleDataFormModuleKeyRw GetWriteable()
        {
            if (IsWriteable)
            {
                // The as cast yields null rather than throwing if YBB.J returns an object that
                // does not implement INeedleDataFormModuleKeyRw.
                return
                    YBB.J(this)
                    as INeedleDataFormModuleKeyRw;
            }
            return this;
        }
    }
}
