/*
 * Holds one Key16 per needle position for a colour-assignment key row, built on NeedleData<Key16>.
 * Both the read-only and the read/write assignment-key interfaces are implemented by this one
 * class. Data comes in through the count-based or array-based constructor, both forwarding to the
 * base, or through FromBytes, which decodes raw bytes with ZA first. GetWriteable gives callers
 * this object when IsWriteable is false, and the object YBB.J derives from it when it is true.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed class NeedleDataColorAssignmentKeySparseArray : NeedleData<Lanvemex.Components.Data.Key16>, Lanvemex.Components.Data.PatternData.State.INeedleDataColorAssignmentKey, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.Key16>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.Key16>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.Key16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.Key16>, Lanvemex.Components.Data.PatternData.State.INeedleDataColorAssignmentKeyRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.Key16>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.Key16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// Every slot starts as initialValue. defaultValue is forwarded separately, so the two may
        /// differ and the base keeps both.
        /// </summary>
        public NeedleDataColorAssignmentKeySparseArray(int count, Lanvemex.Components.Data.Key16 initialValue, Lanvemex.Components.Data.Key16 defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        public NeedleDataColorAssignmentKeySparseArray(Lanvemex.Components.Data.Key16[] values, Lanvemex.Components.Data.Key16 defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// ZA turns the bytes into a Key16 array under control of flag. That array, not the raw
        /// bytes, is what the new instance is built from.
        /// </summary>
        public static NeedleDataColorAssignmentKeySparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.Key16 defaultValue)
        {
            return new NeedleDataColorAssignmentKeySparseArray(NeedleData<Lanvemex.Components.Data.Key16>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // FOJ.J is given Key16's type handle, keeping DataType in step with the generic
                // argument of the base class.
                return FOJ.J(typeof(Lanvemex.Components.Data.Key16).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, the result comes from YBB and can be null if it lacks the assignment-key
        /// read/write interface. Otherwise the result is this instance.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataColorAssignmentKeyRw GetWriteable()
        {
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataColorAssignmentKeyRw;
            }
            // Returning this always succeeds without a cast, since the class already implements
            // the assignment-key read/write interface.
            return this;
        }
    }
}
