/*
 * Builds a template with only dimensioning and formula data. Six dimensioning items with fixed
 * keys go into TableDimensioning, then one formula, "Abnahme", goes into TableFormula and
 * references the first of them. Compared with template 44, it has no measurement items and adds an
 * "Increment Decrement" item with key 30528. It also names the start block "Increment Decrement
 * Block" and gives both block items more concrete entries. Each dimensioning item is created,
 * given one size-specific stitch correction, given zero to three concrete entries, and added
 * before the next is created, because the same locals are reused throughout.
 */
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// A fixed type GUID for this setter, different from every other one shown.
    /// </summary>
    [Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9")]
    public sealed class TelrozoTemplateSetter45 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter45()
        {
        }

        /// <summary>
        /// All item data is literal. No key is taken from a table, unlike the measurement items in
        /// template 44.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.MetaData.Name = "Loopcraft";
            // table is bound to TableDimensioning here, not to TableMeasurement as in template 44,
            // so tableItem is a dimensioning item throughout.
            var table = shapeData.Grading.TableDimensioning;
            var tableItem = table.CreateItem();
            tableItem.IsOrzSensitive = false;
            tableItem.Description = "Number of Stitches";
            // Every item in this file, the formula included, uses the unit name NmbTot.
            tableItem.UnitName = "NmbTot";
            // key 30142 is the key that the "Abnahme" formula below references with the flag
            // true.
            tableItem.Key = new Key16(30142);
            var seundheitsSensitiveValueData = tableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // 64 stitches, the same correction that templates 40 and 44 give their first
            // dimensioning item.
            seundheitsSensitiveValueData.CorrectionInStitches = 64;
            tableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            // This item gets two concrete entries: (X 0, Y 0) at relative position 4, then (X 0, Y
            // 1) at relative position 0. It is the only entry in the file with Y 0.
            var concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 0;
            concreteDimensioningData.RelativePosition = 4;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 0;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            table.Add(tableItem);
            // From here on, every concrete entry uses X 0, Y 1 and IsOutline true; only the
            // relative position changes.
            tableItem = table.CreateItem();
            tableItem.IsOrzSensitive = false;
            tableItem.Description = "Neckline End";
            tableItem.UnitName = "NmbTot";
            // Neckline End uses key 30496 and one position, (0,1) at relative position 2.
            tableItem.Key = new Key16(30496);
            // Neckline End's correction of 9 is shared with Increment Decrement and Increment
            // Decrement Block.
            seundheitsSensitiveValueData = tableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 9;
            tableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 2;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            table.Add(tableItem);
            tableItem = table.CreateItem();
            tableItem.IsOrzSensitive = false;
            // Increment Decrement (key 30528) has a correction of 9 and two entries, at relative
            // positions 2 and 3.
            tableItem.Description = "Increment Decrement";
            tableItem.UnitName = "NmbTot";
            tableItem.Key = new Key16(30528);
            seundheitsSensitiveValueData = tableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 9;
            tableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            // Relative positions 2 and 3 here match the first two entries of the next item.
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 2;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 3;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            table.Add(tableItem);
            tableItem = table.CreateItem();
            tableItem.IsOrzSensitive = false;
            // The correction of 9 and positions 2 and 3 are the same as Increment Decrement's. A
            // third entry at relative position 8 is what sets this item's positions apart.
            tableItem.Description = "Increment Decrement Block";
            tableItem.UnitName = "NmbTot";
            // "Increment Decrement Block" and "End Increment Decrement Block" share key 30504,
            // so a lookup by this key cannot tell them apart.
            tableItem.Key = new Key16(30504);
            seundheitsSensitiveValueData = tableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 9;
            tableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 2;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 3;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 8;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            table.Add(tableItem);
            tableItem = table.CreateItem();
            tableItem.IsOrzSensitive = false;
            // The end block has a correction of 0 and positions 9 and 10, coming after the start
            // block's 2, 3 and 8.
            tableItem.Description = "End Increment Decrement Block";
            tableItem.UnitName = "NmbTot";
            tableItem.Key = new Key16(30504);
            seundheitsSensitiveValueData = tableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 0;
            tableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            // Positions 9 and 10 are the highest relative positions set in this file.
            concreteDimensioningData.RelativePosition = 9;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItem.CreateConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 10;
            concreteDimensioningData.IsOutline = true;
            tableItem.AddConcreteDimensioningData(concreteDimensioningData);
            table.Add(tableItem);
            // Body start is the last dimensioning item and the only one with no concrete entries;
            // its correction is 0.
            tableItem = table.CreateItem();
            tableItem.IsOrzSensitive = false;
            tableItem.Description = "Body start";
            tableItem.UnitName = "NmbTot";
            tableItem.Key = new Key16(30576);
            seundheitsSensitiveValueData = tableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 0;
            tableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            table.Add(tableItem);
            // The formula is built only after all six dimensioning items are in TableDimensioning,
            // including the one with key 30142 that it references.
            var packageDataTable = shapeData.Grading.TableFormula;
            var packageDataTableItem = packageDataTable.CreateItem();
            // Abnahme has key 55670 and a single size value of -8.
            packageDataTableItem.Description = "Abnahme";
            // The formula references key 30142 (the stitch count, flag true) and key 9 (flag
            // false). No item in this template has 9 as its key.
            packageDataTableItem.UsedMeasurementOrFormula = new[] { new UsedMeasurementOrFormulaReference(true, new Key16((ushort)30142)), 
                new UsedMeasurementOrFormulaReference(false, new Key16((ushort)9)) };
            // Not OrzSensitive, like every dimensioning item in this file.
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            packageDataTableItem.Key = new Key16(55670);
            var sizeSensitiveValue = packageDataTableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // The default is negative, -8 cm, as is template 40's formula at -32.
            sizeSensitiveValue.LengthInCm = -8;
            packageDataTableItem.AddSizeSpecificMeasurementOrFormulaData(sizeSensitiveValue);
            packageDataTable.Add(packageDataTableItem);
        }
    }
}
