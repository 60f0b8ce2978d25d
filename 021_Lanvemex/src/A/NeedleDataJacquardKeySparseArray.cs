/*
 * Holds one FKey16 per needle position for a jacquard-key row, built on NeedleData<FKey16>. One
 * class implements both the read-only and the read/write jacquard-key interfaces. Construction
 * goes either directly to the base, by count or by array, or through FromBytes, which decodes raw
 * bytes with ZA and then uses the array constructor. GetWriteable returns this object unless
 * IsWriteable is set, in which case it returns the object YBB.J makes from it.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed class NeedleDataJacquardKeySparseArray : NeedleData<Lanvemex.Components.Data.FKey16>, Lanvemex.Components.Data.PatternData.State.INeedleDataJacquardKey, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.FKey16>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.FKey16>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.FKey16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.FKey16>, Lanvemex.Components.Data.PatternData.State.INeedleDataJacquardKeyRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.FKey16>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.FKey16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// Every position starts at initialValue, and defaultValue is kept by the base alongside
        /// it.
        /// </summary>
        public NeedleDataJacquardKeySparseArray(int count, Lanvemex.Components.Data.FKey16 initialValue, Lanvemex.Components.Data.FKey16 defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        /// <summary>
        /// The array and defaultValue pass to the base as given.
        /// </summary>
        public NeedleDataJacquardKeySparseArray(Lanvemex.Components.Data.FKey16[] values, Lanvemex.Components.Data.FKey16 defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// flag is consumed only by ZA's decoding of data. defaultValue goes to the constructor
        /// untouched.
        /// </summary>
        public static NeedleDataJacquardKeySparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.FKey16 defaultValue)
        {
            return new NeedleDataJacquardKeySparseArray(NeedleData<Lanvemex.Components.Data.FKey16>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // The result is FOJ.J applied to FKey16's type handle, tying DataType to the
                // base's generic argument.
                return FOJ.J(typeof(Lanvemex.Components.Data.FKey16).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, the caller gets YBB's object, which is null if it lacks the jacquard
        /// read/write interface. Otherwise the caller gets this instance.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataJacquardKeyRw GetWriteable()
        {
            // Only when IsWriteable is true does the caller receive an object other than this one.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataJacquardKeyRw;
            }
            // The class implements the jacquard read/write interface itself, so no cast is needed
            // and this branch cannot return null.
            return this;
        }
    }
}
