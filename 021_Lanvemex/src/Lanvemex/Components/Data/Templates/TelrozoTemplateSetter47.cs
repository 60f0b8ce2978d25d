/*
 * Adds nine lettered reference dimensioning rows to a shape's grading table when the metadata name
 * is exactly TELROZO_47, and leaves the shape untouched for any other name. For each row the code
 * gets a blank row from the table and fills its header. It attaches one size-specific record
 * carrying a fixed ShapeSizeId, adds a t1 and a t2 concrete record, and passes the row back with
 * AddItem. The class keeps no fields, and every row value matches the literal the TELROZO_46
 * setter writes for the same row.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The class GUID is fixed and differs from the TELROZO_46 setter's. The GUID written into each
    /// row's Designation below is a separate value from this attribute.
    /// </summary>
    [System.Runtime.InteropServices.Guid("ecba72d1-4cab-45d6-92f7-ee859b8a89f4")]
    public sealed class TelrozoTemplateSetter47 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Adds the same nine-row layout as the TELROZO_46 setter, but only for template TELROZO_47. Rows
        /// are appended and never cleared, so repeated calls duplicate them. The two setters share
        /// no code, so a change to one row layout must be made in both files to keep them alike.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // The name must equal TELROZO_47 exactly, case included. This test and the TELROZO_46
            // setter's test compare against different literals, so running both setters on one
            // shape adds rows from at most one of them. A null MetaData throws here; a null Name
            // just returns.
            if (!(shapeData.MetaData.Name == "TELROZO_47"))
                return;
            // Grading and TableDimensioning are dereferenced before the first row exists, so a
            // null in either throws while the table is still unchanged. Every row below goes into
            // this one table instance.
            ITableRefDimensioning tableRef1 = shapeData.Grading.TableDimensioning;
            ITableItemRefDimensioning tableItemRef1 = tableRef1.NewItem();
            // Comparing 0 with 0 gives false, so each of the nine rows is created with IsEnabled
            // set to false.
            tableItemRef1.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef1.CoordinationPoint = "a";
            tableItemRef1.Description = "ROHR";
            // Enum.Parse turns the digit string into the DimensioningType value with underlying
            // number 2, and it takes numeric strings without checking for a named member. Only
            // rows a and e use 2; rows b, c, d, f, g, h and i use 3.
            tableItemRef1.BigDiameterType = (DimensioningType)Enum.Parse(typeof(DimensioningType), "2");
            // Key16.Parse turns the two-letter code into a Key16, which is stored as a nullable
            // holding a value. KU appears only in row a, and all later rows use SU.
            tableItemRef1.BigDiameterTolerance = new Key16?(Key16.Parse("KU"));
            ISizeSpecificDimensioningData specificDimensioningData1 = tableItemRef1.NewItem();
            // This GUID literal is the same for all nine rows. It is also the same literal the
            // TELROZO_46 setter writes, so rows from both templates carry one ShapeSizeId.
            specificDimensioningData1.ShapeSizeId = new Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192");
            // SetItem attaches the row's single size-specific record once its ShapeSizeId is set;
            // the concrete records are created after it.
            tableItemRef1.SetItem(specificDimensioningData1);
            IConcreteDimensioningData concreteDimensioningData1 = tableItemRef1.CreateConcreteDimensioningData();
            concreteDimensioningData1.Thickness = "t1";
            concreteDimensioningData1.HoleValue = "AD-1";
            concreteDimensioningData1.Diameter = Convert.ToDouble("0");
            concreteDimensioningData1.Length = Convert.ToDouble("90");
            // Add hands the t1 record to the row. The t2 record is built the same way and added
            // next, which gives each row exactly two concrete records.
            tableItemRef1.Add(concreteDimensioningData1);
            IConcreteDimensioningData concreteDimensioningData2 = tableItemRef1.CreateConcreteDimensioningData();
            concreteDimensioningData2.Thickness = "t2";
            concreteDimensioningData2.HoleValue = "AD-1";
            concreteDimensioningData2.Diameter = Convert.ToDouble("0");
            concreteDimensioningData2.Length = Convert.ToDouble("90");
            tableItemRef1.Add(concreteDimensioningData2);
            // Row a's t1 and t2 records are identical apart from Thickness, and AddItem is called
            // only after both records are on the row.
            tableRef1.AddItem(tableItemRef1);
            // If a later call throws, rows already given to AddItem remain, since the method has
            // no step that takes them back out.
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
            // This t2 record of row b is the one place a Length of 110 appears, paired with hole
            // AD-2; every other concrete record here has Length 90.
            concreteDimensioningData4.Length = Convert.ToDouble("110");
            tableItemRef2.Add(concreteDimensioningData4);
            tableRef1.AddItem(tableItemRef2);
            ITableItemRefDimensioning tableItemRef3 = tableRef1.NewItem();
            tableItemRef3.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef3.CoordinationPoint = "c";
            // Row c and row d below match in every value except CoordinationPoint, and both are
            // described as U-PROFIL 450.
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
            // Row e is the second and last row with type 2; unlike row a, it takes tolerance SU.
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
            // Row f's t2 record uses hole AD-2 with the usual Length of 90, so hole value and
            // length are chosen separately in each record.
            concreteDimensioningData12.HoleValue = "AD-2";
            concreteDimensioningData12.Diameter = Convert.ToDouble("0");
            concreteDimensioningData12.Length = Convert.ToDouble("90");
            tableItemRef6.Add(concreteDimensioningData12);
            tableRef1.AddItem(tableItemRef6);
            ITableItemRefDimensioning tableItemRef7 = tableRef1.NewItem();
            tableItemRef7.IsEnabled = Convert.ToInt32("0") != 0;
            tableItemRef7.CoordinationPoint = "g";
            // Row g uses the same type, tolerance and lengths as row f, but its t2 hole is AD-1.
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
            // Row i closes the list; rows reach AddItem in letter order, a through i.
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
            // After this final AddItem, all nine rows built in this call have been passed to the
            // table. The method returns nothing else.
            tableRef1.AddItem(tableItemRef9);
        }
    }
}
