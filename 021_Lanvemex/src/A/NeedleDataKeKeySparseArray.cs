/*
 * Holds one FKey16 per needle position for the row this class names KeKey, built on
 * NeedleData<FKey16>. It declares both the read-only and the read/write KeKey interfaces, so
 * either view refers to the same storage. Data comes in through the count or array constructor, or
 * through FromBytes, which decodes raw bytes with the base's ZA. GetWriteable selects this
 * instance or YBB.J's object according to IsWriteable.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed class NeedleDataKeKeySparseArray : NeedleData<Lanvemex.Components.Data.FKey16>, Lanvemex.Components.Data.PatternData.State.INeedleDataKeKey, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.FKey16>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.FKey16>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.FKey16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.FKey16>, Lanvemex.Components.Data.PatternData.State.INeedleDataKeKeyRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.FKey16>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.FKey16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// count, initialValue and defaultValue are forwarded unchanged. Any validation belongs to
        /// the base.
        /// </summary>
        public NeedleDataKeKeySparseArray(int count, Lanvemex.Components.Data.FKey16 initialValue, Lanvemex.Components.Data.FKey16 defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        /// <summary>
        /// The array and defaultValue go to the base together.
        /// </summary>
        public NeedleDataKeKeySparseArray(Lanvemex.Components.Data.FKey16[] values, Lanvemex.Components.Data.FKey16 defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// ZA decodes data using flag, and the resulting FKey16 array, with defaultValue, builds
        /// the new instance.
        /// </summary>
        public static NeedleDataKeKeySparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.FKey16 defaultValue)
        {
            return new NeedleDataKeKeySparseArray(NeedleData<Lanvemex.Components.Data.FKey16>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // FOJ.J is given FKey16's type handle, the same element type as the base.
                return FOJ.J(typeof(Lanvemex.Components.Data.FKey16).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, the result comes from YBB and is null if the "as" cast fails. Otherwise
        /// the result is this instance.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataKeKeyRw GetWriteable()
        {
            // The branch depends solely on IsWriteable.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataKeKeyRw;
            }
            // No cast here: the class already implements the KeKey read/write interface, so the
            // result is never null on this path.
            return this;
        }
    }
}
