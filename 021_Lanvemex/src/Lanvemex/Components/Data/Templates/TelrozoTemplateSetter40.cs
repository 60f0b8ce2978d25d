/*
 * Writes a fixed starting set of grading data into a shape the caller passes in. It sets the
 * metadata name, adds one dimensioning item with key 13384 and a stitch correction of 64, then
 * adds one formula item with key 50298 and a length of -32. Each item is made by its own table's
 * CreateItem and filled in. It is then given a size value that the item itself creates, and only
 * after that is it handed to the table's Add.
 */
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// GuidAttribute fixes the type's GUID, so the GUID stays the same when the assembly is
    /// rebuilt.
    /// </summary>
    [Guid("578113d9-f756-493b-b246-6e97a0bd3cc6")]
    public sealed class TelrozoTemplateSetter40 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter40()
        {
        }

        /// <summary>
        /// Changes shapeData in place and returns nothing. A null shapeData or MetaData makes the
        /// first statement throw NullReferenceException before any table is touched.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.MetaData.Name = "Loopcraft";
            var dimensioningTable = shapeData.Grading.TableDimensioning;
            var dimensioningTableItem = dimensioningTable.CreateItem();
            dimensioningTableItem.IsOrzSensitive = false;
            dimensioningTableItem.Description = "Grundmaß";
            dimensioningTableItem.UnitName = "NmbTot";
            // key 13384 is the key that formula items in the other templates pass to Key16
            // when they reference this item.
            dimensioningTableItem.Key = new Key16(13384);
            var seundheitsSensitiveValueData = dimensioningTableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 64;
            dimensioningTableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            dimensioningTable.Add(dimensioningTableItem);
            var packageDataTable = shapeData.Grading.TableFormula;
            var packageDataTableItem = packageDataTable.CreateItem();
            packageDataTableItem.Description = "Endabnahme andere Stulpe";
            packageDataTableItem.UsedMeasurementOrFormula = new[] { new UsedMeasurementOrFormulaReference(true, new Key16((ushort)64)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)64)) };
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            packageDataTableItem.Key = new Key16(50298);
            var sizeSensitiveValue = packageDataTableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // The formula's only size value is negative, -32, while templates 41 to 43 give their
            // formulas 12 or 86.
            sizeSensitiveValue.LengthInCm = -32;
            packageDataTableItem.AddSizeSpecificMeasurementOrFormulaData(sizeSensitiveValue);
            packageDataTable.Add(packageDataTableItem);
        }
    }
}
