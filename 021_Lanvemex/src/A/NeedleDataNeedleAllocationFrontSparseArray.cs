/*
 * Holds one NeedleAllocationId per needle position for the front allocation row, built on
 * NeedleData<NeedleAllocationId>. The class implements both the read-only and the read/write
 * front-allocation interfaces, so code using either view shares this storage. Data arrives through
 * the count-based or array-based constructor, both forwarding to the base, or through FromBytes,
 * which first decodes raw bytes with ZA. GetWriteable returns this object unless IsWriteable is
 * set, in which case it returns the object YBB.J builds from it.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed class NeedleDataNeedleAllocationFrontSparseArray : NeedleData<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAllocationFront, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAllocationFrontRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// Every position starts at initialValue. defaultValue is passed on separately, so the
        /// starting value and the default may differ.
        /// </summary>
        public NeedleDataNeedleAllocationFrontSparseArray(int count, Lanvemex.Components.Data.PatternData.State.NeedleAllocationId initialValue, Lanvemex.Components.Data.PatternData.State.NeedleAllocationId defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        /// <summary>
        /// The values array and defaultValue are forwarded to the base as given, with no copying or
        /// checks here.
        /// </summary>
        public NeedleDataNeedleAllocationFrontSparseArray(Lanvemex.Components.Data.PatternData.State.NeedleAllocationId[] values, Lanvemex.Components.Data.PatternData.State.NeedleAllocationId defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// ZA decodes data under control of flag. flag is not stored, and defaultValue bypasses ZA
        /// entirely.
        /// </summary>
        public static NeedleDataNeedleAllocationFrontSparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.PatternData.State.NeedleAllocationId defaultValue)
        {
            // Because the array constructor is used, the new instance's length equals the length
            // of ZA's result.
            return new NeedleDataNeedleAllocationFrontSparseArray(NeedleData<Lanvemex.Components.Data.PatternData.State.NeedleAllocationId>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // FOJ.J is given NeedleAllocationId's type handle, keeping DataType in step with
                // the base's generic argument.
                return FOJ.J(typeof(Lanvemex.Components.Data.PatternData.State.NeedleAllocationId).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, returns YBB's object cast with "as", null if it lacks the front
        /// allocation read/write interface. Otherwise returns this, so writes change this array.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAllocationFrontRw GetWriteable()
        {
            // The only input to this choice is IsWriteable.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAllocationFrontRw;
            }
            // No cast is needed: the class already implements the front-allocation read/write
            // interface, so this branch never returns null.
            return this;
        }
    }
}
