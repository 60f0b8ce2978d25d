using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    /// <summary>
    /// Per-needle SelectionKind store; each element holds one SelectionKind value.
    /// </summary>
    internal sealed class NeedleDataSelection :
        NeedleData<SelectionKind>,
        INeedleDataSelection,
        INeedleDataSelectionRw
    {
        public NeedleDataSelection(int count, SelectionKind add, SelectionKind init)
            : base(count, add, init)
        {
        }

        public NeedleDataSelection(SelectionKind[] buffer, SelectionKind init)
            : base(buffer, init)
        {
        }

        /// <summary>
        /// Bytes go through ZA as SelectionKind elements together with the fixup flag; init only
        /// seeds the store.
        /// </summary>
        public static NeedleDataSelection FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            SelectionKind init)
        {
            return new NeedleDataSelection(
                NeedleData<SelectionKind>.ZA(buffer, file_v12_7_fixup),
                init);
        }

        /// <summary>Whether the selection was the last one changed; kept as set.</summary>
        public bool LastChanged { get; set; }

        public override Type DataType
        {
            get
            {
                return FOJ.J(typeof(SelectionKind).TypeHandle);
            }
        }

        /// <summary>
        /// Hides the base GetWriteable. When IsWriteable is false the caller gets this instance, so its
        /// writes change this store directly.
        /// </summary>
        new public INeedleDataSelectionRw GetWriteable()
        {
            if (IsWriteable)
            {
                // "as" returns null if the YBB.J result does not implement INeedleDataSelectionRw.
                return
                    YBB.J(this)
                    as INeedleDataSelectionRw;
            }
            return this;
        }
    }
}
