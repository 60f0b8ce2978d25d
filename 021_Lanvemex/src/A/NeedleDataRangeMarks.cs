/*
 * Holds NeedleRangeMark values in a NeedleData<NeedleRangeMark> base, and the class is partial.
 * FromBuffer converts bytes with ZA and passes the resulting array, along with init, to a
 * two-argument constructor. DataType reports NeedleRangeMark through FOJ.J.
 */
using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed partial class NeedleDataRangeMarks :
        NeedleData<NeedleRangeMark>,
        INeedleDataRangeMarks,
        INeedleDataRangeMarksRw
    {
        public static NeedleDataRangeMarks FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            NeedleRangeMark init)
        {
            return new NeedleDataRangeMarks(
                NeedleData<NeedleRangeMark>.ZA(buffer, file_v12_7_fixup),
                init);
        }

        public override Type DataType
        {
            get
            {
                return FOJ.J(typeof(NeedleRangeMark).TypeHandle);
            }
        }

        /// <summary>
        /// Hides the base GetWriteable with a narrower return type. When IsWriteable is false, writes go
        /// straight to this instance.
        /// </summary>
        new public INeedleDataRangeMarksRw GetWriteable()
        {
            if (IsWriteable)
            {
                // The as cast turns a YBB.J result that lacks INeedleDataRangeMarksRw into null
                // instead of an exception.
                return
                    YBB.J(this)
                    as INeedleDataRangeMarksRw;
            }
            return this;
        }
    }
}
