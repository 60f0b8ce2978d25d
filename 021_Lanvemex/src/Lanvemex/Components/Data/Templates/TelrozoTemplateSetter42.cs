/*
 * Sets up a template whose dimensioning table holds one base measure, key 13384 with a stitch
 * correction of 128 and OrzSensitive true. Its formula table holds one formula, "Berechnung
 * Herzchen", with key 60746 and a length of 12. The base measure is filled and added first, then
 * the formula, which lists the base measure's key among its six references. Apart from the
 * formula's name, references and key, the data matches template 41.
 */
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Every setter shown carries a different fixed GUID.
    /// </summary>
    [Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093")]
    public sealed class TelrozoTemplateSetter42 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter42()
        {
        }

        /// <summary>
        /// Makes no check of what the tables already hold before calling Add on them.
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
            // 128 is twice the 64 that template 40 gives its base measure.
            seundheitsSensitiveValueData.CorrectionInStitches = 128;
            dimensioningTableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            dimensioningTable.Add(dimensioningTableItem);
            var packageDataTable = shapeData.Grading.TableFormula;
            var packageDataTableItem = packageDataTable.CreateItem();
            packageDataTableItem.Description = "Berechnung Herzchen";
            // The references are passed in this order: 12, 15, 13384, 9, 13416, 10. Only 13384
            // matches a key set in this template, and all six carry the flag true.
            packageDataTableItem.UsedMeasurementOrFormula = new[] { new UsedMeasurementOrFormulaReference(true, new Key16((ushort)12)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)15)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)13384)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)9)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)13416)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)10)) };
            // The formula itself is not OrzSensitive, although the base measure it references is.
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            // key 60746 is not used by any other item shown here.
            packageDataTableItem.Key = new Key16(60746);
            var sizeSensitiveValue = packageDataTableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            // A single size value of 12 is the formula's only size-specific entry.
            sizeSensitiveValue.LengthInCm = 12;
            packageDataTableItem.AddSizeSpecificMeasurementOrFormulaData(sizeSensitiveValue);
            packageDataTable.Add(packageDataTableItem);
        }
    }
}
