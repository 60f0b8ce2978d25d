/*
 * Mirrors the ShapeFlags store without the L1 suffix, holding ShapeFlags values in a
 * NeedleData<ShapeFlags> base behind the INeedleDataShapeFlagsL1 interfaces. FromBuffer converts
 * bytes with ZA before construction. DataType reports ShapeFlags via FOJ.J just as the other store
 * does, so only the interface type separates the two.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class NeedleDataShapeFlagsL1 :
        NeedleData<ShapeFlags>,
        INeedleDataShapeFlagsL1,
        INeedleDataShapeFlagsL1Rw
    {
        public NeedleDataShapeFlagsL1(int count, ShapeFlags add, ShapeFlags init)
            : base(count, add, init)
        {
        }

        /// <summary>
        /// The array and init go straight to the base, and no ZA step happens on this path.
        /// </summary>
        public NeedleDataShapeFlagsL1(ShapeFlags[] buffer, ShapeFlags init)
            : base(buffer, init)
        {
        }

        public static NeedleDataShapeFlagsL1 FromBuffer(
            byte[] buffer,
            bool file_v12_7_fixup,
            ShapeFlags init)
        {
            return new NeedleDataShapeFlagsL1(
                NeedleData<ShapeFlags>.ZA(buffer, file_v12_7_fixup),
                init);
        }

        public override Type DataType
        {
            get
            {
                return FOJ.J(typeof(ShapeFlags).TypeHandle);
            }
        }

        /// <summary>
        /// Returns this instance when IsWriteable is false, so the caller may be writing straight into this
        /// store.
        /// </summary>
        new public INeedleDataShapeFlagsL1Rw GetWriteable()
        {
            if (IsWriteable)
            {
                // A YBB.J result that does not implement INeedleDataShapeFlagsL1Rw becomes null
                // through the as cast.
                return
                    YBB.J(this)
                    as INeedleDataShapeFlagsL1Rw;
            }
            return this;
        }
    }
}
