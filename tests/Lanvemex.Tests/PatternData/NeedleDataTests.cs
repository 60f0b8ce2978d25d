/*
 * Checks internal needle rows of a fixed length, created through their (values, empty value)
 * constructors by a name in namespace A. The first test sets single needles, then queries first
 * and last positions and the set of values that occur. It round-trips the row through bytes with
 * the type's static FromBytes. The second test checks that ranges skip needles holding the empty
 * value, and that IsDefault and Delete follow that empty value.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    public class NeedleDataTests
    {
        // The row classes are internal and are used through their public interfaces. NeedleData<T>.Create, which the row
        // data calls, names the Key16 rows, whose type loads PresentationCore: the rows here are made through their constructors.
        private static INeedleDataBaseRw<T> Row<T>(string name, T[] values, T empty) where T : struct
        {
            // The array and the empty value go to the row's constructor unchanged. The array
            // length sets the row's needle count.
            return (INeedleDataBaseRw<T>)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("A." + name, true), values, empty);
        }

        [Fact]
        public void ARowIsCreatedSetQueriedSavedAndLoadedBack()
        {
            // Six needles, all at their default. Needles that are never set still count as Empty
            // in the queries below.
            INeedleDataBaseRw<NeedleAllocationId> row = Row("NeedleDataNeedleAllocationFrontSparseArray", new NeedleAllocationId[6], NeedleAllocationId.Empty);
            Assert.IsAssignableFrom<INeedleDataNeedleAllocationFront>(row);

            row.SetAt(2, NeedleAllocationId.Stitch);
            row.SetAt(3, NeedleAllocationId.Stitch);
            row.SetAt(5, NeedleAllocationId.Tuck);
            // Stitch is set at needles 2 and 3, so the first index found is 2. Tuck is only at 5.
            Assert.Equal(2, row.IndexOf(NeedleAllocationId.Stitch));
            Assert.Equal(5, row.LastIndexOf(NeedleAllocationId.Tuck));
            // Needles 0, 1 and 4 were never set, so Empty is listed alongside Stitch and Tuck.
            Assert.Equal(new[] { NeedleAllocationId.Empty, NeedleAllocationId.Stitch, NeedleAllocationId.Tuck }, row.Occurrences.OrderBy(id => id).ToArray());
            Assert.True(row.IsModified);

            byte[] saved = row.ToStream(true);
            // FromBytes is static, so it is found on the row's runtime type and invoked with a
            // null target. It takes the same flag that ToStream was given, plus the empty value.
            var loaded = (INeedleDataBase<NeedleAllocationId>)row.GetType().GetMethod("FromBytes").Invoke(null, new object[] { saved, true, NeedleAllocationId.Empty });
            Assert.Equal(row.CopyToArray(), loaded.CopyToArray());
            Assert.IsAssignableFrom<INeedleDataNeedleAllocationFront>(loaded);
        }

        [Fact]
        public void RangesLeaveOutTheEmptyValueAndEmptinessFollowsIt()
        {
            ShapeFlags empty = ShapeFlags.None;
            INeedleDataBaseRw<ShapeFlags> row = Row("NeedleDataShapeFlags", new ShapeFlags[6], empty);
            // All six needles hold None, the empty value, so the row counts as default.
            Assert.True(((INeedleDataBase)row).IsDefault);

            row.Fill(1, 2, (ShapeFlags)1);
            row.SetAt(4, (ShapeFlags)2);
            // Fill(1, 2, …) sets needles 1 and 2 to flag 1, and SetAt puts flag 2 on needle 4.
            // Needles 0, 3 and 5 keep None and produce no range, giving (1,2,1) and (4,1,2).
            Assert.Equal(new[] { (1, 2, (ShapeFlags)1), (4, 1, (ShapeFlags)2) },
                row.GetRanges().Select(range => (range.Span.Start, range.Span.Count, range.Value)));
            Assert.False(((INeedleDataBase)row).IsDefault);
            Assert.True(row.IsEmptyAt(3));

            // Deleting needles empties them and keeps the row's length.
            row.Delete(1, 2);
            // Deleting needles 1 and 2 still leaves the six needles counted by Length.
            Assert.Equal(6, ((INeedleDataBase)row).Length);
            Assert.True(row.IsEmptyAt(1));
        }
    }
}
