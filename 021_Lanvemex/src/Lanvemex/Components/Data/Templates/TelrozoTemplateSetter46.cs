/*
 * Fills the reference dimensioning table in a shape's grading with a fixed set of nine rows,
 * lettered a to i, when the shape's metadata name is exactly TELROZO_46. The single method fetches
 * the table once and then handles each row the same way. It gets a row object from the table with
 * NewItem and sets the row's header fields. It attaches one size-specific record and two
 * per-thickness records, each built from that row, and then passes the finished row back with
 * AddItem. The class has no fields and every value is a literal parsed at run time, so the output
 * depends only on the shape passed in.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The class-level Guid attribute holds the same value that every row below writes as its
    /// ShapeSizeId. The rows use their own literal, so changing one of the two does not change the
    /// other.
    /// </summary>
    [System.Runtime.InteropServices.Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192")]
    public sealed class TelrozoTemplateSetter46 : ITelrozoTemplateSetter
    {

        /// <summary>
        /// Adds nine reference dimensioning rows to the shape's table only when the template is
        /// TELROZO_46. For any other template the table is left as it was. Each row gets two thickness
        /// entries, t1 and t2. Nothing here clears the table first, so a second call with the same
        /// shape appends another nine rows.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // String equality with == is ordinal and case-sensitive, so "telrozo_46" does not match. A
            // null name simply fails the test and returns. A null shapeData or Template throws
            // NullReferenceException before any row is touched.
            if (!(shapeData.MetaData.Name == "TELROZO_46"))
                return;
            // The table is read once here and reused for all nine rows. If Grading is null this
            // line throws, and if TableDimensioning is null the first NewItem call throws; in both
            // cases nothing has been added yet.
            ITableRefDimensioning tableRef1 = shapeData.Grading.TableDimensioning;
            // Each row is obtained from the table with NewItem. It is passed back through AddItem
            // only after its header fields and child records are set, so the table receives it
            // fully built.
            ITableItemRefDimensioning tableItemRef1 = tableRef1.NewItem();
            // Convert.ToInt32("0") is 0, so the comparison yields false and all nine rows in this
            // method start disabled.
            tableItemRef1.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef1.CoordinationPoint = "a";
            tableItemRef1.Description = "ROHR";
            // Enum.Parse accepts a numeric string and returns the DimensioningType value whose
            // underlying number is 2. It does not throw for a number that has no named member.
            // Rows a and e use 2, and the other seven rows use 3.
            tableItemRef1.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "2");
            // The parsed Key16 is wrapped in a nullable, so the property holds a value rather than
            // null. Row a is the only row that uses KU; the other eight use SU.
            tableItemRef1.BigDiameterTolerance = new Key16?(Key16.Parse("KU"));
            // The size-specific record is created from the row, given its ShapeSizeId and then
            // attached with SetItem. There is one such record per row, while the thickness records
            // are added one at a time.
            ISizeSpecificDimensioningData specificDimensioningData1 = tableItemRef1.NewItem();
            // new Guid(string) parses the literal on each call, and all nine rows get this same
            // identifier.
            specificDimensioningData1.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef1.SetItem(specificDimensioningData1);
            // Each row receives two concrete records, thickness t1 and then t2. Each one is
            // created from the row, its four fields are set, and it is then handed back with Add.
            IConcreteDimensioningData concreteDimensioningData1 = tableItemRef1.CreateConcreteDimensioningData();
            concreteDimensioningData1.Thickness = "t1";
            concreteDimensioningData1.HoleValue = "AD-1";
            concreteDimensioningData1.Diameter = Convert.ToDouble("0");
            concreteDimensioningData1.Length = Convert.ToDouble("90");
            tableItemRef1.Add(concreteDimensioningData1);
            IConcreteDimensioningData concreteDimensioningData2 = tableItemRef1.CreateConcreteDimensioningData();
            concreteDimensioningData2.Thickness = "t2";
            concreteDimensioningData2.HoleValue = "AD-1";
            concreteDimensioningData2.Diameter = Convert.ToDouble("0");
            concreteDimensioningData2.Length = Convert.ToDouble("90");
            tableItemRef1.Add(concreteDimensioningData2);
            // Row a is finished with hole AD-1 and Length 90 for both thicknesses, the pattern
            // seven of the nine rows follow; rows b and f are the only ones with AD-2 on t2.
            tableRef1.AddItem(tableItemRef1);
            // From here on, a row already passed to AddItem stays in the table even if a later
            // call in this method throws, because nothing here removes it again.
            ITableItemRefDimensioning tableItemRef2 = tableRef1.NewItem();
            tableItemRef2.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef2.CoordinationPoint = "b";
            tableItemRef2.Description = "U-PROFIL";
            tableItemRef2.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "3");
            tableItemRef2.BigDiameterTolerance = new Key16?(Key16.Parse("SU"));
            ISizeSpecificDimensioningData specificDimensioningData2 = tableItemRef2.NewItem();
            specificDimensioningData2.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef2.SetItem(specificDimensioningData2);
            IConcreteDimensioningData concreteDimensioningData3 = tableItemRef2.CreateConcreteDimensioningData();
            concreteDimensioningData3.Thickness = "t1";
            concreteDimensioningData3.HoleValue = "AD-1";
            concreteDimensioningData3.Diameter = Convert.ToDouble("0");
            concreteDimensioningData3.Length = Convert.ToDouble("90");
            tableItemRef2.Add(concreteDimensioningData3);
            IConcreteDimensioningData concreteDimensioningData4 = tableItemRef2.CreateConcreteDimensioningData();
            concreteDimensioningData4.Thickness = "t2";
            concreteDimensioningData4.HoleValue = "AD-2";
            concreteDimensioningData4.Diameter = Convert.ToDouble("0");
            // This t2 record of row b is the only record with a Length other than 90: it is 110,
            // paired with hole AD-2, while row b's t1 stays at AD-1 and 90.
            concreteDimensioningData4.Length = Convert.ToDouble("110");
            tableItemRef2.Add(concreteDimensioningData4);
            tableRef1.AddItem(tableItemRef2);
            ITableItemRefDimensioning tableItemRef3 = tableRef1.NewItem();
            tableItemRef3.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef3.CoordinationPoint = "c";
            // Rows c and d carry the same description, U-PROFIL 450, and identical values
            // throughout; only CoordinationPoint tells them apart.
            tableItemRef3.Description = "U-PROFIL 450";
            tableItemRef3.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "3");
            tableItemRef3.BigDiameterTolerance = new Key16?(Key16.Parse("SU"));
            ISizeSpecificDimensioningData specificDimensioningData3 = tableItemRef3.NewItem();
            specificDimensioningData3.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef3.SetItem(specificDimensioningData3);
            IConcreteDimensioningData concreteDimensioningData5 = tableItemRef3.CreateConcreteDimensioningData();
            concreteDimensioningData5.Thickness = "t1";
            concreteDimensioningData5.HoleValue = "AD-1";
            concreteDimensioningData5.Diameter = Convert.ToDouble("0");
            concreteDimensioningData5.Length = Convert.ToDouble("90");
            tableItemRef3.Add(concreteDimensioningData5);
            IConcreteDimensioningData concreteDimensioningData6 = tableItemRef3.CreateConcreteDimensioningData();
            concreteDimensioningData6.Thickness = "t2";
            concreteDimensioningData6.HoleValue = "AD-1";
            concreteDimensioningData6.Diameter = Convert.ToDouble("0");
            concreteDimensioningData6.Length = Convert.ToDouble("90");
            tableItemRef3.Add(concreteDimensioningData6);
            tableRef1.AddItem(tableItemRef3);
            ITableItemRefDimensioning tableItemRef4 = tableRef1.NewItem();
            tableItemRef4.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef4.CoordinationPoint = "d";
            tableItemRef4.Description = "U-PROFIL 450";
            tableItemRef4.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "3");
            tableItemRef4.BigDiameterTolerance = new Key16?(Key16.Parse("SU"));
            ISizeSpecificDimensioningData specificDimensioningData4 = tableItemRef4.NewItem();
            specificDimensioningData4.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef4.SetItem(specificDimensioningData4);
            IConcreteDimensioningData concreteDimensioningData7 = tableItemRef4.CreateConcreteDimensioningData();
            concreteDimensioningData7.Thickness = "t1";
            concreteDimensioningData7.HoleValue = "AD-1";
            concreteDimensioningData7.Diameter = Convert.ToDouble("0");
            concreteDimensioningData7.Length = Convert.ToDouble("90");
            tableItemRef4.Add(concreteDimensioningData7);
            IConcreteDimensioningData concreteDimensioningData8 = tableItemRef4.CreateConcreteDimensioningData();
            concreteDimensioningData8.Thickness = "t2";
            concreteDimensioningData8.HoleValue = "AD-1";
            concreteDimensioningData8.Diameter = Convert.ToDouble("0");
            concreteDimensioningData8.Length = Convert.ToDouble("90");
            tableItemRef4.Add(concreteDimensioningData8);
            tableRef1.AddItem(tableItemRef4);
            ITableItemRefDimensioning tableItemRef5 = tableRef1.NewItem();
            tableItemRef5.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef5.CoordinationPoint = "e";
            tableItemRef5.Description = "IPE";
            // Row e goes back to type 2 like row a but keeps tolerance SU. Its pairing of type and
            // tolerance therefore differs from every other row: a has 2 with KU, and the rest have
            // 3 with SU.
            tableItemRef5.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "2");
            tableItemRef5.BigDiameterTolerance = new Key16?(Key16.Parse("SU"));
            ISizeSpecificDimensioningData specificDimensioningData5 = tableItemRef5.NewItem();
            specificDimensioningData5.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef5.SetItem(specificDimensioningData5);
            IConcreteDimensioningData concreteDimensioningData9 = tableItemRef5.CreateConcreteDimensioningData();
            concreteDimensioningData9.Thickness = "t1";
            concreteDimensioningData9.HoleValue = "AD-1";
            concreteDimensioningData9.Diameter = Convert.ToDouble("0");
            concreteDimensioningData9.Length = Convert.ToDouble("90");
            tableItemRef5.Add(concreteDimensioningData9);
            IConcreteDimensioningData concreteDimensioningData10 = tableItemRef5.CreateConcreteDimensioningData();
            concreteDimensioningData10.Thickness = "t2";
            concreteDimensioningData10.HoleValue = "AD-1";
            concreteDimensioningData10.Diameter = Convert.ToDouble("0");
            concreteDimensioningData10.Length = Convert.ToDouble("90");
            tableItemRef5.Add(concreteDimensioningData10);
            tableRef1.AddItem(tableItemRef5);
            ITableItemRefDimensioning tableItemRef6 = tableRef1.NewItem();
            tableItemRef6.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef6.CoordinationPoint = "f";
            tableItemRef6.Description = "HE-B/180";
            tableItemRef6.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "3");
            tableItemRef6.BigDiameterTolerance = new Key16?(Key16.Parse("SU"));
            ISizeSpecificDimensioningData specificDimensioningData6 = tableItemRef6.NewItem();
            specificDimensioningData6.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef6.SetItem(specificDimensioningData6);
            IConcreteDimensioningData concreteDimensioningData11 = tableItemRef6.CreateConcreteDimensioningData();
            concreteDimensioningData11.Thickness = "t1";
            concreteDimensioningData11.HoleValue = "AD-1";
            concreteDimensioningData11.Diameter = Convert.ToDouble("0");
            concreteDimensioningData11.Length = Convert.ToDouble("90");
            tableItemRef6.Add(concreteDimensioningData11);
            IConcreteDimensioningData concreteDimensioningData12 = tableItemRef6.CreateConcreteDimensioningData();
            concreteDimensioningData12.Thickness = "t2";
            // Row f has AD-2 on t2 like row b, but its Length stays 90, so hole value and length
            // are set independently in each record.
            concreteDimensioningData12.HoleValue = "AD-2";
            concreteDimensioningData12.Diameter = Convert.ToDouble("0");
            concreteDimensioningData12.Length = Convert.ToDouble("90");
            tableItemRef6.Add(concreteDimensioningData12);
            tableRef1.AddItem(tableItemRef6);
            ITableItemRefDimensioning tableItemRef7 = tableRef1.NewItem();
            tableItemRef7.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef7.CoordinationPoint = "g";
            tableItemRef7.Description = "HEB 180";
            tableItemRef7.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "3");
            tableItemRef7.BigDiameterTolerance = new Key16?(Key16.Parse("SU"));
            ISizeSpecificDimensioningData specificDimensioningData7 = tableItemRef7.NewItem();
            specificDimensioningData7.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef7.SetItem(specificDimensioningData7);
            IConcreteDimensioningData concreteDimensioningData13 = tableItemRef7.CreateConcreteDimensioningData();
            concreteDimensioningData13.Thickness = "t1";
            concreteDimensioningData13.HoleValue = "AD-1";
            concreteDimensioningData13.Diameter = Convert.ToDouble("0");
            concreteDimensioningData13.Length = Convert.ToDouble("90");
            tableItemRef7.Add(concreteDimensioningData13);
            IConcreteDimensioningData concreteDimensioningData14 = tableItemRef7.CreateConcreteDimensioningData();
            concreteDimensioningData14.Thickness = "t2";
            concreteDimensioningData14.HoleValue = "AD-1";
            concreteDimensioningData14.Diameter = Convert.ToDouble("0");
            concreteDimensioningData14.Length = Convert.ToDouble("90");
            tableItemRef7.Add(concreteDimensioningData14);
            tableRef1.AddItem(tableItemRef7);
            ITableItemRefDimensioning tableItemRef8 = tableRef1.NewItem();
            tableItemRef8.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef8.CoordinationPoint = "h";
            tableItemRef8.Description = "HEB 200";
            tableItemRef8.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "3");
            tableItemRef8.BigDiameterTolerance = new Key16?(Key16.Parse("SU"));
            ISizeSpecificDimensioningData specificDimensioningData8 = tableItemRef8.NewItem();
            specificDimensioningData8.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef8.SetItem(specificDimensioningData8);
            IConcreteDimensioningData concreteDimensioningData15 = tableItemRef8.CreateConcreteDimensioningData();
            concreteDimensioningData15.Thickness = "t1";
            concreteDimensioningData15.HoleValue = "AD-1";
            concreteDimensioningData15.Diameter = Convert.ToDouble("0");
            concreteDimensioningData15.Length = Convert.ToDouble("90");
            tableItemRef8.Add(concreteDimensioningData15);
            IConcreteDimensioningData concreteDimensioningData16 = tableItemRef8.CreateConcreteDimensioningData();
            concreteDimensioningData16.Thickness = "t2";
            concreteDimensioningData16.HoleValue = "AD-1";
            concreteDimensioningData16.Diameter = Convert.ToDouble("0");
            concreteDimensioningData16.Length = Convert.ToDouble("90");
            tableItemRef8.Add(concreteDimensioningData16);
            tableRef1.AddItem(tableItemRef8);
            // Row i is the last of the nine; rows are passed to AddItem in letter order, a through
            // i.
            ITableItemRefDimensioning tableItemRef9 = tableRef1.NewItem();
            tableItemRef9.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef9.CoordinationPoint = "i";
            tableItemRef9.Description = "IPE 180";
            tableItemRef9.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "3");
            tableItemRef9.BigDiameterTolerance = new Key16?(Key16.Parse("SU"));
            ISizeSpecificDimensioningData specificDimensioningData9 = tableItemRef9.NewItem();
            specificDimensioningData9.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            tableItemRef9.SetItem(specificDimensioningData9);
            IConcreteDimensioningData concreteDimensioningData17 = tableItemRef9.CreateConcreteDimensioningData();
            concreteDimensioningData17.Thickness = "t1";
            concreteDimensioningData17.HoleValue = "AD-1";
            concreteDimensioningData17.Diameter = Convert.ToDouble("0");
            concreteDimensioningData17.Length = Convert.ToDouble("90");
            tableItemRef9.Add(concreteDimensioningData17);
            IConcreteDimensioningData concreteDimensioningData18 = tableItemRef9.CreateConcreteDimensioningData();
            concreteDimensioningData18.Thickness = "t2";
            concreteDimensioningData18.HoleValue = "AD-1";
            concreteDimensioningData18.Diameter = Convert.ToDouble("0");
            concreteDimensioningData18.Length = Convert.ToDouble("90");
            tableItemRef9.Add(concreteDimensioningData18);
            // The method returns nothing. Its only effect is the nine rows passed to the table
            // reached through shapeData.Grading.
            tableRef1.AddItem(tableItemRef9);
        }
    }
}
