/*
 * Stores one byte per needle position for a changed-flag row on top of NeedleData<byte>. The class
 * lists both the read-only and the read/write flag interfaces, so one object can serve either
 * view. Values arrive through either constructor, which forwards to the base, or through
 * FromBytes, which first turns raw bytes into an array with the base's ZA. GetWriteable then
 * decides, from IsWriteable, whether callers get this same object or the one YBB.J builds from it.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed class NeedleDataChangedFlagSparseArray : NeedleData<byte>, Lanvemex.Components.Data.PatternData.State.INeedleDataChangedFlag, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<byte>, System.Collections.Generic.IEnumerable<byte>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<byte>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<byte>, Lanvemex.Components.Data.PatternData.State.INeedleDataChangedFlagRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<byte>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<byte>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// count, initialValue and defaultValue go to the base unchanged, and this constructor adds
        /// no checks of its own.
        /// </summary>
        public NeedleDataChangedFlagSparseArray(int count, byte initialValue, byte defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        public NeedleDataChangedFlagSparseArray(byte[] values, byte defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// flag is passed only to ZA and is not stored. defaultValue bypasses ZA and goes straight
        /// to the array constructor.
        /// </summary>
        public static NeedleDataChangedFlagSparseArray FromBytes(byte[] data, bool flag, byte defaultValue)
        {
            return new NeedleDataChangedFlagSparseArray(NeedleData<byte>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // The result is whatever FOJ.J returns for byte's type handle, which matches the
                // base's element type.
                return FOJ.J(typeof(byte).TypeHandle);
            }
        }

        /// <summary>
        /// With IsWriteable set, the caller may get a different object, or null if the "as" cast fails.
        /// Otherwise writes go to this array.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataChangedFlagRw GetWriteable()
        {
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataChangedFlagRw;
            }
            // No cast is needed here because this class itself implements the read/write flag
            // interface, so this branch cannot return null.
            return this;
        }
    }
}
