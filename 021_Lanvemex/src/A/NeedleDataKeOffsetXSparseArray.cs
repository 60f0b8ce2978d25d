/*
 * Holds one ushort per needle position for an X-offset row, built on NeedleData<ushort>. The class
 * implements both the read-only and the read/write X-offset interfaces. FromBytes decodes raw
 * bytes with the base's ZA and builds an instance from the resulting array and defaultValue.
 * GetWriteable hands back this object or YBB.J's product depending on IsWriteable.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed partial class NeedleDataKeOffsetXSparseArray : NeedleData<ushort>, Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetX, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<ushort>, System.Collections.Generic.IEnumerable<ushort>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<ushort>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<ushort>, Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetXRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<ushort>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<ushort>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// flag only steers ZA's decoding. The decoded ushort array and defaultValue then go to a
        /// constructor taking an array and a default.
        /// </summary>
        public static NeedleDataKeOffsetXSparseArray FromBytes(byte[] data, bool flag, ushort defaultValue)
        {
            return new NeedleDataKeOffsetXSparseArray(NeedleData<ushort>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // FOJ.J is given ushort's type handle, matching the base's element type.
                return FOJ.J(typeof(ushort).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, the caller gets YBB's object, or null without the X-offset read/write
        /// interface. Otherwise writes land on this array.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetXRw GetWriteable()
        {
            // Only a true IsWriteable diverts the caller to YBB.J's object.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetXRw;
            }
            // This class implements the X-offset read/write interface directly, so this path needs
            // no cast and never returns null.
            return this;
        }
    }
}
