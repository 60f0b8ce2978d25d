/*
 * Stores one byte per needle position for a modification-flag row, built on NeedleData<byte>. The
 * class implements both the read-only and the read/write modification-flag interfaces, so either
 * view reaches the same data. Instances come from a count and an initial value, from an existing
 * byte array, or from FromBytes, which decodes raw bytes with ZA first. GetWriteable returns this
 * object unless IsWriteable is set, when it returns YBB.J's object instead.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed class NeedleDataModificationFlagSparseArray : NeedleData<byte>, Lanvemex.Components.Data.PatternData.State.INeedleDataModificationFlag, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<byte>, System.Collections.Generic.IEnumerable<byte>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<byte>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<byte>, Lanvemex.Components.Data.PatternData.State.INeedleDataModificationFlagRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<byte>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<byte>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// initialValue fills every slot, while defaultValue is forwarded separately. The base
        /// receives both unchanged.
        /// </summary>
        public NeedleDataModificationFlagSparseArray(int count, byte initialValue, byte defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        /// <summary>
        /// The byte array goes to the base as given, together with defaultValue.
        /// </summary>
        public NeedleDataModificationFlagSparseArray(byte[] values, byte defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// flag is used only by ZA when decoding data. It is not stored on the instance.
        /// </summary>
        public static NeedleDataModificationFlagSparseArray FromBytes(byte[] data, bool flag, byte defaultValue)
        {
            return new NeedleDataModificationFlagSparseArray(NeedleData<byte>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // DataType is whatever FOJ.J returns for byte's type handle.
                return FOJ.J(typeof(byte).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, returns YBB's object cast with "as", which is null if it lacks the
        /// modification-flag read/write interface. Otherwise returns this.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataModificationFlagRw GetWriteable()
        {
            // IsWriteable is the only input to this choice.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataModificationFlagRw;
            }
            // The class implements the modification-flag read/write interface itself, so no cast
            // is needed and null is impossible here.
            return this;
        }
    }
}
