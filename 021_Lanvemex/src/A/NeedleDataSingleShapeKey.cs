/*
 * Holds Key16 values in a NeedleData<Key16> base under the INeedleDataSingleShapeKey interfaces.
 * Bytes enter through FromBuffer and ZA, and DataType reports Key16 via FOJ.J. GetWriteable hands
 * back either YBB.J(this) or this instance.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataSingleShapeKey :
        NeedleData<Key16>,
        INeedleDataSingleShapeKey,
        INeedleDataSingleShapeKeyRw
    {
        public NeedleDataSingleShapeKey(int count, Key16 add, Key16 init)
            : base(count, add, init)
        {
        }

        public NeedleDataSingleShapeKey(Key16[] buffer, Key16 init)
            : base(buffer, init)
        {
        }

        public static NeedleDataSingleShapeKey FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            Key16 init)
        {
            return new NeedleDataSingleShapeKey(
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

        new public INeedleDataSingleShapeKeyRw GetWriteable()
        {
            if (IsWriteable)
            {
                // The as cast makes a YBB.J result that lacks INeedleDataSingleShapeKeyRw null
                // rather than throwing.
                return
                    YBB.J(this)
                    as INeedleDataSingleShapeKeyRw;
            }
            // When IsWriteable is false, writes through the returned object change this store.
            return this;
        }
    }
}
