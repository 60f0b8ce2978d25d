/*
 * Holds one NeedleActionId per needle position for the rear action row, built on
 * NeedleData<NeedleActionId>. Like its front counterpart, it implements both the rear-specific and
 * the general needle-action interfaces in read-only and read/write form. FromBytes decodes raw
 * bytes with ZA and builds an instance from the array and defaultValue. GetWriteable chooses
 * between this instance and YBB.J's object according to IsWriteable.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed partial class NeedleDataNeedleActionRearSparseArray : NeedleData<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRear, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleAction, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.NeedleActionId>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRearRw, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.NeedleActionId>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.NeedleActionId>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        // ZA decodes data as directed by flag. The array it returns, plus defaultValue, builds the
        // new instance.
        public static NeedleDataNeedleActionRearSparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.PatternData.State.NeedleActionId defaultValue)
        {
            // No count is passed, so the length comes from ZA's output.
            return new NeedleDataNeedleActionRearSparseArray(NeedleData<Lanvemex.Components.Data.PatternData.State.NeedleActionId>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // DataType is FOJ.J applied to NeedleActionId's type handle.
                return FOJ.J(typeof(Lanvemex.Components.Data.PatternData.State.NeedleActionId).TypeHandle);
            }
        }

        /// <summary>
        /// When IsWriteable is set, the result comes from YBB and is null without the rear action read/write
        /// interface. Otherwise the result is this instance.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRearRw GetWriteable()
        {
            // The branch depends only on IsWriteable.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRearRw;
            }
            // The class implements the rear action read/write interface, so returning this never
            // needs a cast and is never null.
            return this;
        }
    }
}
