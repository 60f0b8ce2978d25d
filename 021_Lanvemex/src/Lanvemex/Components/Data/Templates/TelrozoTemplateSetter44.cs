/*
 * Builds a fuller template across all three grading tables, adding in this order: three
 * measurement items to TableMeasurement, five dimensioning items to TableDimensioning and one
 * formula to TableFormula. Measurement items get their keys from the table when they are created,
 * while dimensioning and formula items get fixed Key16 values. Most dimensioning items also carry
 * concrete dimensioning entries, each giving an X, a Y, a relative position and an outline flag.
 * The closing formula points back at the "Number of Stitches" item by its key, 30142. The locals
 * for items, size values and concrete entries are reused for each item in turn.
 */
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// A fixed type GUID, different from those of the other setters shown.
    /// </summary>
    [Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc")]
    public sealed class TelrozoTemplateSetter44 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter44()
        {
        }

        /// <summary>
        /// Every value here is a literal. The only values worked out at run time are the
        /// measurement keys from GetNextFreeMainKey.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.MetaData.Name = "Loopcraft";
            var table = shapeData.Grading.TableMeasurement;
            // Here CreateItem takes the key as an argument. The dimensioning and formula tables
            // call CreateItem with no argument and set Key on the item afterwards.
            var tableItem = table.CreateItem(table.GetNextFreeMainKey());
            tableItem.IsOrzSensitive = false;
            tableItem.Description = "Umfang A";
            // Measurement items take their default as a size value made by the item from the size
            // key and the value, as the dimensioning items below do.
            var sizeValue = tableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // Umfang A and Umfang B both default to 8 cm.
            sizeValue.LengthInCm = 8;
            tableItem.AddSizeSpecificMeasurementOrFormulaData(sizeValue);
            table.Add(tableItem);
            // The tableItem variable is reused for each new item. It is safe to reassign only
            // because Add has already been called on the previous one.
            tableItem = table.CreateItem(table.GetNextFreeMainKey());
            tableItem.IsOrzSensitive = false;
            tableItem.Description = "Umfang B";
            sizeValue = tableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            sizeValue.LengthInCm = 8;
            tableItem.AddSizeSpecificMeasurementOrFormulaData(sizeValue);
            table.Add(tableItem);
            tableItem = table.CreateItem(table.GetNextFreeMainKey());
            tableItem.IsOrzSensitive = false;
            tableItem.Description = "Pattern height";
            sizeValue = tableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // Pattern height defaults to 25 cm, the last of the three measurement values.
            sizeValue.LengthInCm = 25;
            tableItem.AddSizeSpecificMeasurementOrFormulaData(sizeValue);
            table.Add(tableItem);
            // table2 and tableItem2 hold the dimensioning table and its items; these items take
            // stitch corrections rather than lengths in cm.
            var table2 = shapeData.Grading.TableDimensioning;
            var tableItem2 = table2.CreateItem();
            tableItem2.IsOrzSensitive = false;
            tableItem2.Description = "Number of Stitches";
            tableItem2.UnitName = "NmbTot";
            // The formula at the end of this method references key 30142 with the flag false.
            tableItem2.Key = new Key16(30142);
            var seundheitsSensitiveValueData = tableItem2.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 64;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            // Number of Stitches gets two concrete entries: (X 0, Y 0) at relative position 4, and
            // (X 0, Y 1) at relative position 0. Each entry is created by the item, filled, and
            // attached with AddConcreteDimensioningData before the reused local is pointed at the
            // next one.
            var concreteDimensioningData = tableItem2.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 0;
            concreteDimensioningData.RelativePosition = 4;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItem2.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 0;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            table2.Add(tableItem2);
            tableItem2 = table2.CreateItem();
            tableItem2.IsOrzSensitive = false;
            tableItem2.Description = "Neckline End";
            tableItem2.UnitName = "NmbTot";
            // Neckline End has key 30496, a correction of 9 and one concrete entry at Y 1,
            // relative position 2.
            tableItem2.Key = new Key16(30496);
            seundheitsSensitiveValueData = tableItem2.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 9;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem2.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 2;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            table2.Add(tableItem2);
            tableItem2 = table2.CreateItem();
            tableItem2.IsOrzSensitive = false;
            tableItem2.Description = "Start Increment Decrement  Block";
            tableItem2.UnitName = "NmbTot";
            // This item and "End Increment Decrement Block" share key 30504, so a lookup by
            // this key cannot tell them apart.
            tableItem2.Key = new Key16(30504);
            seundheitsSensitiveValueData = tableItem2.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 9;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem2.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            // The position (Y 1, relative position 2) and the correction of 9 are the same as
            // Neckline End's; only the key and the description differ.
            concreteDimensioningData.RelativePosition = 2;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            table2.Add(tableItem2);
            tableItem2 = table2.CreateItem();
            tableItem2.IsOrzSensitive = false;
            tableItem2.Description = "End Increment Decrement Block";
            tableItem2.UnitName = "NmbTot";
            tableItem2.Key = new Key16(30504);
            seundheitsSensitiveValueData = tableItem2.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // The end block's correction is 0, against 9 for the start block.
            seundheitsSensitiveValueData.CorrectionInStitches = 0;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem2.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            // Relative position 9 sets the end block apart from the start block, which uses 2.
            concreteDimensioningData.RelativePosition = 9;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            table2.Add(tableItem2);
            tableItem2 = table2.CreateItem();
            tableItem2.IsOrzSensitive = false;
            // Body start has a size value of 0 and no concrete dimensioning entries, so it is
            // added straight after its size value.
            tableItem2.Description = "Body start";
            tableItem2.UnitName = "NmbTot";
            tableItem2.Key = new Key16(30576);
            seundheitsSensitiveValueData = tableItem2.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 0;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            table2.Add(tableItem2);
            // The formula is added last, after key 30142 already exists in TableDimensioning.
            var packageDataTable = shapeData.Grading.TableFormula;
            var packageDataTableItem = packageDataTable.CreateItem();
            // This formula shares its description, Umfang A, with the first measurement item, but
            // it has its own key, 25128, and sits in TableFormula.
            packageDataTableItem.Description = "Umfang A";
            // The single reference carries the flag false, while template 45 references the same
            // key 30142 with true.
            packageDataTableItem.UsedMeasurementOrFormula = new[] { new UsedMeasurementOrFormulaReference(false, new Key16((ushort)30142)) };
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            packageDataTableItem.Key = new Key16(25128);
            var sizeSensitiveValue = packageDataTableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // The formula's default length is 0.
            sizeSensitiveValue.LengthInCm = 0;
            packageDataTableItem.AddSizeSpecificMeasurementOrFormulaData(sizeSensitiveValue);
            packageDataTable.Add(packageDataTableItem);
        }
    }
}
