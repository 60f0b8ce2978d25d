/*
 * Fills a shape with the same base measure as templates 41 and 42 (key 13384, OrzSensitive, stitch
 * correction 128), followed by one formula that references it. SetTemplateData sets the name,
 * fills and adds the dimensioning item, then fills and adds the formula item to TableFormula. Each
 * of the two items gets exactly one size value, which the item creates and which is attached
 * before the table's Add.
 */
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Matches template 42, except the formula is named "Berechnung Sterne 1", drops reference 9,
    /// starts at 86, and uses key 50298.
    /// </summary>
    [Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc")]
    public sealed class TelrozoTemplateSetter43 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter43()
        {
        }

        /// <summary>
        /// Returns nothing. After the call, all results sit in shapeData's MetaData and in its
        /// Grading tables.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.MetaData.Name = "Loopcraft";
            var dimensioningTable = shapeData.Grading.TableDimensioning;
            var dimensioningTableItem = dimensioningTable.CreateItem();
            dimensioningTableItem.IsOrzSensitive = true;
            dimensioningTableItem.Description = "Grundmaß";
            dimensioningTableItem.UnitName = "NmbTot";
            dimensioningTableItem.Key = new Key16(13384);
            var seundheitsSensitiveValueData = dimensioningTableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // A base-measure correction of 128 stitches, the same value templates 41 and 42 use.
            seundheitsSensitiveValueData.CorrectionInStitches = 128;
            dimensioningTableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            dimensioningTable.Add(dimensioningTableItem);
            var packageDataTable = shapeData.Grading.TableFormula;
            var packageDataTableItem = packageDataTable.CreateItem();
            packageDataTableItem.Description = "Berechnung Sterne 1";
            // Five references in this order: 12, 15, 13384, 13416, 10. Of these, 13384 is the
            // key of the base measure set above.
            packageDataTableItem.UsedMeasurementOrFormula = new[] { new UsedMeasurementOrFormulaReference(true, new Key16((ushort)12)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)15)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)13384)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)13416)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)10)) };
            // As in every formula of these templates, IsOrzSensitive is false and the unit is
            // NmbTot.
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            // The same key 50298 is used by the "Endabnahme andere Stulpe" formula in template
            // 40.
            packageDataTableItem.Key = new Key16(50298);
            var sizeSensitiveValue = packageDataTableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // 86 is the largest formula length set in these templates; the others are -32, 12, 12,
            // 0 and -8.
            sizeSensitiveValue.LengthInCm = 86;
            packageDataTableItem.AddSizeSpecificMeasurementOrFormulaData(sizeSensitiveValue);
            packageDataTable.Add(packageDataTableItem);
        }
    }
}
