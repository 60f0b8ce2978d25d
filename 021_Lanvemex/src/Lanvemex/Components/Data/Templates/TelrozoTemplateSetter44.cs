using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Primitives;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Template with three measurements, five dimensioning items with outline positions, and one
    /// formula that reads the stitch count.
    /// </summary>
    [Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc")]
    public sealed class TelrozoTemplateSetter44 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter44()
        {
        }

        /// <summary>
        /// Fills the measurement table, then the dimensioning table, then the formula table.
        /// Nothing is cleared, so each call adds every item again.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.SetShapeName("Loopcraft");
            var table = shapeData.GetMeasurementTableRef();
            var tableItem = table.NewTableItemRef();
            tableItem.IsOrzSensitive = false;
            tableItem.SetName("Umfang A");
            // Measurement items take their default through a single
            // SizeSpecificMeasurementOrFormulaData object, built from the key and the value,
            // instead of the New/Add pair that dimensioning items use.
            tableItem.SetSizeSpecificMeasurementOrFormulaData(new SizeSpecificMeasurementOrFormulaData(new System.Guid("00000000-0000-0000-0000-000000000000"),8));
            table.AddTableItem(tableItem);
            // The tableItem variable is reused for each new item. It is safe to reassign only
            // because AddTableItem has already been called on the previous one.
            tableItem = table.NewTableItemRef();
            tableItem.IsOrzSensitive = false;
            tableItem.SetName("Umfang B");
            tableItem.SetSizeSpecificMeasurementOrFormulaData(new SizeSpecificMeasurementOrFormulaData(new System.Guid("00000000-0000-0000-0000-000000000000"),8));
            table.AddTableItem(tableItem);
            tableItem = table.NewTableItemRef();
            tableItem.IsOrzSensitive = false;
            tableItem.SetName("Pattern height");
            tableItem.SetSizeSpecificMeasurementOrFormulaData(new SizeSpecificMeasurementOrFormulaData(new System.Guid("00000000-0000-0000-0000-000000000000"),25));
            table.AddTableItem(tableItem);
            // All dimensioning items in this table use the unit "NmbTot".
            var table2 = shapeData.GetDimensioningTableRef();
            var tableItem2 = table2.NewTableItemRef();
            tableItem2.IsOrzSensitive = false;
            tableItem2.SetName("Number of Stitches");
            tableItem2.UnitName = "NmbTot";
            // The formula at the end of this method references NmbSize 30142 with the flag false.
            tableItem2.NmbSize = 30142;
            var seundheitsSensitiveValueData = tableItem2.NewSizeSpecificMeasurementOrFormulaData();
            seundheitsSensitiveValueData.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.Value = 64;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            // Outline positions are added in order. The stitch count gets two of them: (0,0) at
            // relative position 4, and (0,1) at relative position 0.
            var concreteDimensioningData = tableItem2.NewConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 0;
            concreteDimensioningData.RelativePosition = 4;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            // A new concrete data object is created for each position, so the previous one is not
            // overwritten after it has been added.
            concreteDimensioningData = tableItem2.NewConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 0;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            table2.AddTableItem(tableItem2);
            tableItem2 = table2.NewTableItemRef();
            tableItem2.IsOrzSensitive = false;
            tableItem2.SetName("Neckline End");
            tableItem2.UnitName = "NmbTot";
            tableItem2.NmbSize = 30496;
            seundheitsSensitiveValueData = tableItem2.NewSizeSpecificMeasurementOrFormulaData();
            seundheitsSensitiveValueData.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.Value = 9;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem2.NewConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 2;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            table2.AddTableItem(tableItem2);
            tableItem2 = table2.NewTableItemRef();
            tableItem2.IsOrzSensitive = false;
            // The double space in the name is part of the stored text, so renaming it changes what
            // the user sees.
            tableItem2.SetName("Start Increment Decrement  Block");
            tableItem2.UnitName = "NmbTot";
            // This item and "End Increment Decrement Block" share NmbSize 30504, so a lookup by
            // this key cannot tell them apart.
            tableItem2.NmbSize = 30504;
            seundheitsSensitiveValueData = tableItem2.NewSizeSpecificMeasurementOrFormulaData();
            seundheitsSensitiveValueData.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.Value = 9;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem2.NewConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 2;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            table2.AddTableItem(tableItem2);
            tableItem2 = table2.NewTableItemRef();
            tableItem2.IsOrzSensitive = false;
            tableItem2.SetName("End Increment Decrement Block");
            tableItem2.UnitName = "NmbTot";
            tableItem2.NmbSize = 30504;
            seundheitsSensitiveValueData = tableItem2.NewSizeSpecificMeasurementOrFormulaData();
            seundheitsSensitiveValueData.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            // The end block starts at 0 and sits at relative position 9, while the start block
            // starts at 9 and sits at position 2.
            seundheitsSensitiveValueData.Value = 0;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            concreteDimensioningData = tableItem2.NewConcreteDimensioningData();
            concreteDimensioningData.X = 0;
            concreteDimensioningData.Y = 1;
            concreteDimensioningData.RelativePosition = 9;
            concreteDimensioningData.IsOutline = true;
            tableItem2.AddConcreteDimensioningData(concreteDimensioningData);
            table2.AddTableItem(tableItem2);
            tableItem2 = table2.NewTableItemRef();
            tableItem2.IsOrzSensitive = false;
            // "Body start" has no outline position, so only its value of 0 is stored.
            tableItem2.SetName("Body start");
            tableItem2.UnitName = "NmbTot";
            tableItem2.NmbSize = 30576;
            seundheitsSensitiveValueData = tableItem2.NewSizeSpecificMeasurementOrFormulaData();
            seundheitsSensitiveValueData.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            seundheitsSensitiveValueData.Value = 0;
            tableItem2.AddSizeSpecificDimensioningData(seundheitsSensitiveValueData);
            table2.AddTableItem(tableItem2);
            var packageDataTable = shapeData.GetFormulaTableRef();
            var packageDataTableItem = packageDataTable.NewTableItemRef();
            packageDataTableItem.SetName("Umfang A");
            // The reference carries the flag false, unlike the references in templates 40 to 43,
            // which all carry true.
            packageDataTableItem.SetUsedMeasurementOrFormulaReferences(new UsedMeasurementOrFormulaReference(false, new Key16((ushort)30142)));
            packageDataTableItem.IsOrzSensitive = false;
            packageDataTableItem.UnitName = "NmbTot";
            packageDataTableItem.NmbSize = 25128;
            var sizeSensitiveValue = packageDataTableItem.NewSizeSpecificMeasurementOrFormulaData();
            sizeSensitiveValue.SizeListKey = new System.Guid("00000000-0000-0000-0000-000000000000");
            // The formula starts at 0, while the stitch count it references starts at 64.
            sizeSensitiveValue.Value = 0;
            packageDataTableItem.AddSizeSpecificDimensioningData(sizeSensitiveValue);
            packageDataTable.AddTableItem(packageDataTableItem);
        }
    }
}
