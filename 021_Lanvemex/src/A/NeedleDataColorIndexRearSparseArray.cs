/*
 * Holds one Key16 per needle position for the rear colour-index row, built on NeedleData<Key16>.
 * Besides storage, it overrides IsEmptyAt so that emptiness depends on the key value and two
 * colour-key definitions, not only on a match with the empty key. It also carries an
 * EnabledColorIndex switch that this class only stores. As in the sibling arrays, FromBytes
 * decodes raw bytes through ZA, and GetWriteable picks this instance or YBB.J's product according
 * to IsWriteable.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    internal sealed class NeedleDataColorIndexRearSparseArray : NeedleData<Lanvemex.Components.Data.Key16>, Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexRear, Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndex, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.Key16>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.Key16>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.Key16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.Key16>, Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexRearRw, Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.Key16>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.Key16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// All three arguments are forwarded unchanged. emptyValue, which IsEmptyAt compares
        /// against, is kept by the base, not here.
        /// </summary>
        public NeedleDataColorIndexRearSparseArray(int count, Lanvemex.Components.Data.Key16 initialValue, Lanvemex.Components.Data.Key16 defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        /// <summary>
        /// The values array goes to the base together with defaultValue. This class does not copy
        /// or inspect it.
        /// </summary>
        public NeedleDataColorIndexRearSparseArray(Lanvemex.Components.Data.Key16[] values, Lanvemex.Components.Data.Key16 defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// The empty key and key 0 skip the colour-definition tests and go straight to the common
        /// result.
        /// </summary>
        public override bool IsEmptyAt(int position)
        {
            // This first read is used only for the empty-key comparison. Later steps read the slot
            // again through EFB.J instead of reusing key.
            Lanvemex.Components.Data.Key16 key = EFB.J(this, position);
            if (key.Key != emptyValue.Key)
            {
                // Key 0 is screened out separately from the empty key, so both reach the final
                // return even when emptyValue is not 0. Example: if emptyValue.Key is 5 and the
                // slot holds 0, the first test passes, this test fails, and the result comes from
                // the final return.
                Lanvemex.Components.Data.Key16 keyAtPosition = EFB.J(this, position);
                if (keyAtPosition.Key != 0)
                {
                    // A key that BHS.J matches against the first definition skips the second test
                    // and falls through to the shared final return.
                    if (!BHS.J(EFB.J(this, position), (Lanvemex.Components.Data.PatternData.Tables.ColorKeyDefinitions)(ushort)CUJ.J(423052)))
                    {
                        // Only keys that are non-empty, non-zero and not matched by the first
                        // definition get here, and the result is exactly BHS.J's answer for the
                        // second definition.
                        return BHS.J(EFB.J(this, position), (Lanvemex.Components.Data.PatternData.Tables.ColorKeyDefinitions)(ushort)CUJ.J(423056));
                    }
                }
            }
            // This one value, taken from a CUJ.J lookup compared with 0, is shared by the empty
            // key, key 0 and first-definition matches. It does not depend on the slot.
            return CUJ.J(423060) != 0;
        }

        /// <summary>
        /// flag affects only how ZA decodes the bytes, and defaultValue is passed to the array
        /// constructor untouched.
        /// </summary>
        public static NeedleDataColorIndexRearSparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.Key16 defaultValue)
        {
            return new NeedleDataColorIndexRearSparseArray(NeedleData<Lanvemex.Components.Data.Key16>.ZA(data, flag), defaultValue);
        }

        public override System.Type DataType
        {
            get
            {
                // FOJ.J is given Key16's type handle, matching the element type of the base.
                return FOJ.J(typeof(Lanvemex.Components.Data.Key16).TypeHandle);
            }
        }

        /// <summary>
        /// Whether the colour indexes are switched on for the row (kept as set).
        /// </summary>
        public bool EnabledColorIndex { get; set; }

        /// <summary>
        /// If IsWriteable is set, returns YBB's product cast with "as", which is null when it lacks the rear
        /// read/write interface. Otherwise returns this.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexRearRw GetWriteable()
        {
            // When IsWriteable is true, the object from YBB.J replaces this instance for the
            // caller.
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexRearRw;
            }
            // This class implements the rear read/write interface itself, so this path never
            // yields null.
            return this;
        }
    }
}
