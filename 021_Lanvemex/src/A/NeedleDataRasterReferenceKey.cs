/*
 * Holds Key16 values in a NeedleData<Key16> base. Several other stores in this document also use
 * Key16, and only the INeedleDataRasterReferenceKey interface pair sets this one apart. FromBuffer
 * converts bytes with ZA, and GetWriteable chooses its result according to IsWriteable.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataRasterReferenceKey :
        NeedleData<Key16>,
        INeedleDataRasterReferenceKey,
        INeedleDataRasterReferenceKeyRw
    {
        /// <summary>
        /// count, add and init pass to the base unchanged, with no checks made here.
        /// </summary>
        public NeedleDataRasterReferenceKey(int count, Key16 add, Key16 init)
            : base(count, add, init)
        {
        }

        public NeedleDataRasterReferenceKey(Key16[] buffer, Key16 init)
            : base(buffer, init)
        {
        }

        public static NeedleDataRasterReferenceKey FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            Key16 init)
        {
            return new NeedleDataRasterReferenceKey(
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
        /// Returns this instance when IsWriteable is false, so the caller and this store then share the same
        /// data.
        /// </summary>
        new public INeedleDataRasterReferenceKeyRw GetWriteable()
        {
            if (IsWriteable)
            {
                // The as cast returns null when YBB.J yields an object that does not implement
                // INeedleDataRasterReferenceKeyRw.
                return
                    YBB.J(this)
                    as INeedleDataRasterReferenceKeyRw;
            }
            return this;
        }
    }
}
