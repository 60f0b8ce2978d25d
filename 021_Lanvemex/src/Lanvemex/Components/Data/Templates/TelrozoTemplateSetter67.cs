using System;
using Lanvemex.Components.Data.Common;
using Lanvemex.Components.Data.GraphicData;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Patterns;
using Lanvemex.Components.Data.PatternTemplates;

using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.Data.Templates
{
	[global::System.Runtime.InteropServices.GuidAttribute("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093")]
	public sealed class TelrozoTemplateSetter67 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter67()
		{
		}
		
		/// <summary>
		/// Fills one hidden measurement entry and one formula entry, in that order.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// Both size-specific items below are bound to this body component's size table.
			var sizeTableGuid = shapeData.GetBodyComponent().SizeTableNewData.SizeTableGuid;
			// The table is made active before the entries are created from it.
			shapeData.GetTables().SetActiveSizeTable(sizeTableGuid);
			
			var centralFrontTable = shapeData.GetTables().GetMeasurementTable();
			var measurementItem = centralFrontTable.StandardItem;
			
			measurementItem.IsHidden = true;
			measurementItem.MeasurementType = Guid.Parse("");
			measurementItem.Key = Key16.Parse("");
			measurementItem.Name =  "";
			
			// The measurement's custom size value starts at zero for the active size table.
			var sizeSpecificMeasurement = measurementItem.CreateSizeSpecificItem();
			sizeSpecificMeasurement.SizeTableGuid = sizeTableGuid;
			sizeSpecificMeasurement.Value = 0d;
			measurementItem.CustomSizeItem = sizeSpecificMeasurement;
			
			centralFrontTable.AddTableItem(measurementItem);
			
			var formulaTable = shapeData.GetTables().GetFormulaTable();
			var formulaItem = formulaTable.StandardItem;
			
			formulaItem.Formula = "";
			// There are seven reference slots: key 15335 comes first, followed by six empty keys,
			// and their order is kept.
			formulaItem.UsedReferences = new UsedMeasurementOrFormulaReference[]
			{
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort)15335)),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty)
			};
			formulaItem.MeasurementType = Guid.Parse("");
			formulaItem.Key = Key16.Parse("");
			formulaItem.Name =  "";
			
			// The formula's own custom size value also starts at zero for the same size table.
			var sizeSpecificFormula = formulaItem.CreateSizeSpecificItem();
			sizeSpecificFormula.SizeTableGuid = sizeTableGuid;
			sizeSpecificFormula.Value = 0d;
			formulaItem.CustomSizeItem = sizeSpecificFormula;
			
			// The formula entry is added after the measurement entry.
			formulaTable.AddTableItem(formulaItem);
		}
	}
}
