/*
 * Holds one ExpandFlags value per needle position, built on NeedleData<ExpandFlags>. The class
 * carries both the read-only and the read/write expand-flag interfaces, so callers holding either
 * view share the same storage. Instances are made with a count and an initial value, from an
 * existing array, or from raw bytes through FromBytes, which decodes with the base's ZA first.
 * GetWriteable chooses, by IsWriteable, between this object and the object YBB.J produces from it.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed class NeedleDataExpandFlagSparseArray : NeedleData<Lanvemex.Components.Data.PatternData.State.ExpandFlags>, Lanvemex.Components.Data.PatternData.State.INeedleDataExpandFlag, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.ExpandFlags>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.State.ExpandFlags>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.PatternData.State.ExpandFlags>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.PatternData.State.ExpandFlags>, Lanvemex.Components.Data.PatternData.State.INeedleDataExpandFlagRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.ExpandFlags>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.PatternData.State.ExpandFlags>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// initialValue fills every position and defaultValue is passed on separately. Both go to
        /// the base unchanged, with no checks added here.
        /// </summary>
        public NeedleDataExpandFlagSparseArray(int count, Lanvemex.Components.Data.PatternData.State.ExpandFlags initialValue, Lanvemex.Components.Data.PatternData.State.ExpandFlags defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        /// <summary>
        /// The values array and defaultValue go straight to the base. This constructor does not
        /// examine the flag values.
        /// </summary>
        public NeedleDataExpandFlagSparseArray(Lanvemex.Components.Data.PatternData.State.ExpandFlags[] values, Lanvemex.Components.Data.PatternData.State.ExpandFlags defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// ZA converts data into an ExpandFlags array, guided by flag. flag is not kept after this
        /// call.
        /// </summary>
        public static NeedleDataExpandFlagSparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.PatternData.State.ExpandFlags defaultValue)
        {
            // The decoded array uses the array constructor, so the instance's length comes from
            // ZA's output, not from a count argument.
            return new NeedleDataExpandFlagSparseArray(NeedleData<Lanvemex.Components.Data.PatternData.State.ExpandFlags>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // DataType is whatever FOJ.J returns for ExpandFlags' type handle.
                return FOJ.J(typeof(Lanvemex.Components.Data.PatternData.State.ExpandFlags).TypeHandle);
            }
        }

        /// <summary>
        /// With IsWriteable set, returns YBB's object cast with "as", which is null if it lacks the
        /// expand-flag read/write interface. Otherwise returns this, so edits affect the shared
        /// array.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataExpandFlagRw GetWriteable()
        {
            // The IsWriteable flag alone decides the branch. No other state is consulted.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataExpandFlagRw;
            }
            // A cast is unnecessary here because the class implements the expand-flag read/write
            // interface directly.
            return this;
        }
    }
}
