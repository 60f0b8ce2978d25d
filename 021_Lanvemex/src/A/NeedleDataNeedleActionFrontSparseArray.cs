/*
 * Holds one NeedleActionId per needle position for the front action row, built on
 * NeedleData<NeedleActionId>. Besides its front-specific interfaces, it implements the general
 * needle-action interfaces, so code written against either the front or the shared action view can
 * use it. FromBytes decodes raw bytes with the base's ZA and builds an instance from the array and
 * defaultValue. GetWriteable returns this object, or YBB.J's object when IsWriteable is set.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed partial class NeedleDataNeedleActionFrontSparseArray : NeedleData<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFront, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAction, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.NeedleActionId>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFrontRw, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.NeedleActionId>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        // flag controls only ZA's decoding. The decoded NeedleActionId array and defaultValue go
        // to a constructor taking an array and a default.
        public static NeedleDataNeedleActionFrontSparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.PatternData.State.NeedleActionId defaultValue)
        {
            // The instance's length follows the decoded array, because no count is passed.
            return new NeedleDataNeedleActionFrontSparseArray(NeedleData<Lanvemex.Components.Data.PatternData.State.NeedleActionId>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // FOJ.J is given NeedleActionId's type handle, the base's element type.
                return FOJ.J(typeof(Lanvemex.Components.Data.PatternData.State.NeedleActionId).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, callers get YBB's object, or null if it lacks the front action
        /// read/write interface. Otherwise they get this shared instance.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFrontRw GetWriteable()
        {
            // A true IsWriteable sends the caller to YBB.J's object instead of this one.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFrontRw;
            }
            // This class implements the front action read/write interface, so this return needs no
            // cast and cannot be null.
            return this;
        }
    }
}
