/*
 * Holds one ushort per needle position for a Y-offset row, built on NeedleData<ushort>. It
 * implements both the read-only and the read/write Y-offset interfaces. FromBytes turns raw bytes
 * into a ushort array with ZA, then builds an instance from that array and defaultValue.
 * GetWriteable returns this instance or YBB.J's object according to IsWriteable.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed partial class NeedleDataKeOffsetYSparseArray : NeedleData<ushort>, Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetY, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<ushort>, System.Collections.Generic.IEnumerable<ushort>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<ushort>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<ushort>, Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetYRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<ushort>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<ushort>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// ZA decodes data as directed by flag. The result and defaultValue go to a constructor
        /// taking an array and a default value.
        /// </summary>
        public static NeedleDataKeOffsetYSparseArray FromBytes(byte[] data, bool flag, ushort defaultValue)
        {
            return new NeedleDataKeOffsetYSparseArray(NeedleData<ushort>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // DataType is FOJ.J applied to ushort's type handle.
                return FOJ.J(typeof(ushort).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, the result comes from YBB and is null without the Y-offset read/write
        /// interface. Otherwise the result is this instance.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetYRw GetWriteable()
        {
            // The choice rests on IsWriteable alone.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetYRw;
            }
            // Because the class implements the Y-offset read/write interface itself, this return
            // needs no cast and is never null.
            return this;
        }
    }
}
