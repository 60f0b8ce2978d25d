/*
 * Holds one NeedleAllocationId per needle position for the auxiliary front allocation row, built
 * on NeedleData<NeedleAllocationId>. The class implements both the read-only and the read/write
 * auxiliary-front interfaces, so either view uses the same storage. Instances are made from a
 * count with an initial value, from an existing array, or from raw bytes via FromBytes, which
 * decodes through the base's ZA first. GetWriteable then returns this object, or the object YBB.J
 * produces from it when IsWriteable is set.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;

namespace A
{
    internal sealed class NeedleDataNeedleAllocationAuxFrontSparseArray : NeedleData<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAllocationAuxFront, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAllocationAuxFrontRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// initialValue fills every position and defaultValue is forwarded separately. The base
        /// gets both unchanged, and this constructor adds no checks of its own.
        /// </summary>
        public NeedleDataNeedleAllocationAuxFrontSparseArray(int count, Lanvemex.Components.Data.PatternData.State.NeedleAllocationId initialValue, Lanvemex.Components.Data.PatternData.State.NeedleAllocationId defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        /// <summary>
        /// The NeedleAllocationId array goes to the base as given, together with defaultValue. This
        /// constructor does not inspect the values.
        /// </summary>
        public NeedleDataNeedleAllocationAuxFrontSparseArray(Lanvemex.Components.Data.PatternData.State.NeedleAllocationId[] values, Lanvemex.Components.Data.PatternData.State.NeedleAllocationId defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// flag is consumed only by ZA, which turns data into a NeedleAllocationId array. It is not
        /// kept on the instance.
        /// </summary>
        public static NeedleDataNeedleAllocationAuxFrontSparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.PatternData.State.NeedleAllocationId defaultValue)
        {
            // The decoded array goes through the array constructor, so the length is set by ZA's
            // output, not by a count.
            return new NeedleDataNeedleAllocationAuxFrontSparseArray(NeedleData<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // DataType is whatever FOJ.J returns for NeedleAllocationId's type handle,
                // matching the base's element type.
                return FOJ.J(typeof(Lanvemex.Components.Data.PatternData.State.NeedleAllocationId).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, returns YBB's object cast with "as", null if it lacks the auxiliary
        /// front read/write interface. Otherwise returns this instance itself.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAllocationAuxFrontRw GetWriteable()
        {
            // IsWriteable alone decides whether the caller receives an object other than this one.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAllocationAuxFrontRw;
            }
            // This class implements the auxiliary-front read/write interface itself, so this
            // return needs no cast and cannot produce null.
            return this;
        }
    }
}
