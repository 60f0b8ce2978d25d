using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using Lanvemex;

namespace A
{
    /// <summary>
    /// Per-needle front colour index storage of Key16 values. It adds an emptiness test that looks
    /// at the colour key itself, not only at the default value.
    /// </summary>
    internal sealed class NeedleDataColorIndexFrontSparseArray : NeedleData<Lanvemex.Components.Data.Key16>, Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexFront, Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndex, Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.Key16>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.Key16>, System.Collections.IEnumerable, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase<Lanvemex.Components.Data.Key16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBase, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBase>, Lanvemex.Components.Data.PatternData.State.IDangerousTryGetInternalNeedleDataBuffer<Lanvemex.Components.Data.Key16>, Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexFrontRw, Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexRw, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.Key16>, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw<Lanvemex.Components.Data.Key16>>, Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.State.INeedleDataBaseRw>
    {
        /// <summary>
        /// Creates count slots, each holding initialValue. defaultValue is passed to the base
        /// separately, so the two may differ.
        /// </summary>
        public NeedleDataColorIndexFrontSparseArray(int count, Lanvemex.Components.Data.Key16 initialValue, Lanvemex.Components.Data.Key16 defaultValue) : base(count, initialValue, defaultValue)
        {
        }

        /// <summary>
        /// Wraps an existing Key16 array with the given default. No validation happens here.
        /// </summary>
        public NeedleDataColorIndexFrontSparseArray(Lanvemex.Components.Data.Key16[] values, Lanvemex.Components.Data.Key16 defaultValue) : base(values, defaultValue)
        {
        }

        /// <summary>
        /// A position is judged empty by its key. The empty key and key 0 both skip the
        /// colour-definition tests, so only other keys reach them.
        /// </summary>
        public override bool IsEmptyAt(int position)
        {
            // This first read only screens against the empty key. Each later test reads the slot
            // again, not reusing this local.
            Lanvemex.Components.Data.Key16 key = EFB.J(this, position);
            if (key.Key != emptyValue.Key)
            {
                Lanvemex.Components.Data.Key16 keyAtPosition = EFB.J(this, position);
                // A zero key is never passed to the colour-definition tests.
                if (keyAtPosition.Key != 0)
                {
                    // If the key matches the first colour definition, this branch is skipped and
                    // the method falls through to the common result.
                    if (!BHS.J(EFB.J(this, position), (Lanvemex.Components.Data.PatternData.Tables.ColorKeyDefinitions)(ushort)CUJ.J(423032)))
                    {
                        // Otherwise emptiness is decided only by whether the key matches the
                        // second colour definition.
                        return BHS.J(EFB.J(this, position), (Lanvemex.Components.Data.PatternData.Tables.ColorKeyDefinitions)(ushort)CUJ.J(423036));
                    }
                }
            }
            // Shared result for the empty key, key 0 and keys matching the first definition. The
            // value comes from the CUJ lookup, not from the slot.
            return CUJ.J(423040) != 0;
        }

        /// <summary>
        /// Decodes raw bytes into Key16 values through the base decoder. flag is passed through
        /// unchanged, and defaultValue is not used in decoding.
        /// </summary>
        public static NeedleDataColorIndexFrontSparseArray FromBytes(byte[] data, bool flag, Lanvemex.Components.Data.Key16 defaultValue)
        {
            return new NeedleDataColorIndexFrontSparseArray(NeedleData<Lanvemex.Components.Data.Key16>.ZA(data, flag), defaultValue);
        }

        /// <summary>
        /// Reports Key16 as the element type, so callers can tell this array apart from the byte
        /// and id arrays.
        /// </summary>
        public override System.Type DataType
        {
            get
            {
                return FOJ.J(typeof(Lanvemex.Components.Data.Key16).TypeHandle);
            }
        }

        /// <summary>
        /// Whether the colour indexes are switched on for the row (kept as set).
        /// </summary>
        public bool EnabledColorIndex { get; set; }

        /// <summary>
        /// When IsWriteable is set, the caller gets the object YBB produces, not this instance. An "as" cast
        /// yields null if that object lacks the front read/write interface.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexFrontRw GetWriteable()
        {
            if (IsWriteable)
            {
                return YBB.J(this) as Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexFrontRw;
            }
            // Returns the instance itself, so writes through the result change this array
            // directly.
            return this;
        }
    }
}
