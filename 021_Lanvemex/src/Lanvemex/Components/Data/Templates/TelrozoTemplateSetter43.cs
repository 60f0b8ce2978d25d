using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Primitives;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Matches template 42, except the formula is named "Berechnung Sterne 1", drops reference 9,
    /// starts at 86, and uses NmbSize 50298.
    /// </summary>
    [Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc")]
    public sealed class TelrozoTemplateSetter43 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter43()
        {
        }

        /// <summary>
        /// Adds to the tables without clearing them, so repeated calls duplicate the items.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.SetShapeName("Loopcraft");
            var dimensioningTable = shapeData.GetDimensioningTableRef();
            var dimensioningTableItem = dimensioningTable.NewTableItemRef();
            dimensioningTableItem.IsOrzSensitive = true;
            dimensioningTableItem.SetName("Grundmaß");
            dimensioningTableItem.UnitName = "NmbTot";
            dimensioningTableItem.NmbSize = 13384;
            var seundheitsSensitiveValueData = dimensioningTableItem.NewSizeSpecificMeasurementOrFormulaData();
            seundheitsSensitiveValueData.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.Value = 128;
            dimensioningTableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            dimensioningTable.AddTableItem(dimensioningTableItem);
            var packageDataTable = shapeData.GetFormulaTableRef();
            var packageDataTableItem = packageDataTable.NewTableItemRef();
            packageDataTableItem.SetName("Berechnung Sterne 1");
            // Five references in this order: 12, 15, 13384, 13416, 10. Of these, 13384 is the
            // NmbSize of the base measure set above.
            packageDataTableItem.SetUsedMeasurementOrFormulaReferences(
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)12)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)15)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)13384)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)13416)), 
                new UsedMeasurementOrFormulaReference(true, new Key16((ushort)10)));
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            // The same NmbSize 50298 is used by the "Endabnahme andere Stulpe" formula in template
            // 40.
            packageDataTableItem.NmbSize = 50298;
            var sizeSensitiveValue = packageDataTableItem.NewSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            sizeSensitiveValue.Value = 86;
            packageDataTableItem.AddSizeSpecificDimensioningData(sizeSensitiveValue);
            packageDataTable.AddTableItem(packageDataTableItem);
        }
    }
}
