using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Primitives;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Same layout as template 40, but the base measure is OrzSensitive, starts at 128, and the
    /// formula references the base measure by its NmbSize.
    /// </summary>
    [Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7")]
    public sealed class TelrozoTemplateSetter41 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter41()
        {
        }

        /// <summary>
        /// Adds to the existing tables rather than replacing them, so calling it again adds each
        /// item a second time.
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
            packageDataTableItem.SetName("Endabnahme andere Stulpe");
            // Key 13384 matches the NmbSize set on the dimensioning item above. If that number
            // changes, this reference stops pointing at it.
            packageDataTableItem.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference(true, new Key16((ushort)13384)));
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            // This NmbSize differs from the 50298 used for the item with the same name in template
            // 40.
            packageDataTableItem.NmbSize = 60682;
            var sizeSensitiveValue = packageDataTableItem.NewSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            sizeSensitiveValue.Value = 12;
            packageDataTableItem.AddSizeSpecificDimensioningData(sizeSensitiveValue);
            packageDataTable.AddTableItem(packageDataTableItem);
        }
    }
}
