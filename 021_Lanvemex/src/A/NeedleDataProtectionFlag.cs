/*
 * Keeps byte flags in a NeedleData<byte> base. FromBuffer still routes its byte input through ZA,
 * even though the array constructor accepts byte[] directly. As a result, bytes from that path
 * always pass through ZA with the file_v12_7_fixup flag before they are stored.
 */
using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataProtectionFlag :
        NeedleData<byte>,
        INeedleDataProtectionFlag,
        INeedleDataProtectionFlagRw
    {
        public NeedleDataProtectionFlag(int count, byte add, byte init)
            : base(count, add, init)
        {
        }

        /// <summary>
        /// Unlike FromBuffer, this overload takes the array without passing it through ZA.
        /// </summary>
        public NeedleDataProtectionFlag(byte[] buffer, byte init)
            : base(buffer, init)
        {
        }

        public static NeedleDataProtectionFlag FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            byte init)
        {
            return new NeedleDataProtectionFlag(
                NeedleData<byte>.ZA(buffer, file_v12_7_fixup),
                init);
        }

        public override Type DataType
        {
            get
            {
                return FOJ.J(typeof(byte).TypeHandle);
            }
        }

        new public INeedleDataProtectionFlagRw GetWriteable()
        {
            if (IsWriteable)
            {
                // The as cast gives null if YBB.J returns something that does not implement
                // INeedleDataProtectionFlagRw.
                return
                    YBB.J(this)
                    as INeedleDataProtectionFlagRw;
            }
            return this;
        }
    }
}
