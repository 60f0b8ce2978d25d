using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Same layout as template 40, but the base measure is OrzSensitive, starts at 128, and the
    /// formula references the base measure by its key.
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
            shapeData.MetaData.Name = "Loopcraft";
            var dimensioningTable = shapeData.Grading.TableDimensioning;
            var dimensioningTableItem = dimensioningTable.CreateItem();
            dimensioningTableItem.IsOrzSensitive = true;
            dimensioningTableItem.Description = "Grundmaß";
            dimensioningTableItem.UnitName = "NmbTot";
            dimensioningTableItem.Key = new Key16(13384);
            var seundheitsSensitiveValueData = dimensioningTableItem.CreateSizeSpecificDimensioningData();
            seundheitsSensitiveValueData.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.CorrectionInStitches = 128;
            dimensioningTableItem.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            dimensioningTable.Add(dimensioningTableItem);
            var packageDataTable = shapeData.Grading.TableFormula;
            var packageDataTableItem = packageDataTable.CreateItem();
            packageDataTableItem.Description = "Endabnahme andere Stulpe";
            // Key 13384 matches the key set on the dimensioning item above. If that number
            // changes, this reference stops pointing at it.
            packageDataTableItem.UsedMeasurementOrFormula = new[] { new UsedMeasurementOrFormulaReference(true, new Key16((ushort)13384)) };
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            // This key differs from the 50298 used for the item with the same name in template
            // 40.
            packageDataTableItem.Key = new Key16(60682);
            var sizeSensitiveValue = packageDataTableItem.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.ShapeSizeId = new System.Guid("00000000-0000-0000-0000-000000000000");
            sizeSensitiveValue.LengthInCm = 12;
            packageDataTableItem.AddSizeSpecificMeasurementOrFormulaData(sizeSensitiveValue);
            packageDataTable.Add(packageDataTableItem);
        }
    }
}
