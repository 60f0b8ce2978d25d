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
	[global::System.Runtime.InteropServices.GuidAttribute("578113d9-f756-493b-b246-6e97a0bd3cc6")]
	public sealed class TelrozoTemplateSetter65 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter65()
		{
		}
		
		/// <summary>
		/// Writes one hidden measurement entry and then one formula entry into this shape's tables.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// The size table is taken from the body component, and both custom size items below
			// refer to it.
			var sizeTableGuid = shapeData.GetBodyComponent().SizeTableNewData.SizeTableGuid;
			// The table is made active before any entry is built.
			shapeData.GetTables().SetActiveSizeTable(sizeTableGuid);
			
			var backLengthTable = shapeData.GetTables().GetMeasurementTable();
			var measurementItem = backLengthTable.StandardItem;
			
			measurementItem.IsHidden = true;
			measurementItem.MeasurementType = Guid.Parse("");
			measurementItem.Key = Key16.Parse("");
			measurementItem.Name =  "";
			
			// The measurement's size-specific value begins at zero.
			var sizeSpecificMeasurement = measurementItem.CreateSizeSpecificItem();
			sizeSpecificMeasurement.SizeTableGuid = sizeTableGuid;
			sizeSpecificMeasurement.Value = 0d;
			measurementItem.CustomSizeItem = sizeSpecificMeasurement;
			
			backLengthTable.AddTableItem(measurementItem);
			
			var formulaTable = shapeData.GetTables().GetFormulaTable();
			var formulaItem = formulaTable.StandardItem;
			
			formulaItem.Formula = "";
			// This formula has exactly one reference, to key 15335.
			formulaItem.UsedReferences = new UsedMeasurementOrFormulaReference[]
			{
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort)15335))
			};
			formulaItem.MeasurementType = Guid.Parse("");
			formulaItem.Key = Key16.Parse("");
			formulaItem.Name =  "";
			
			// The formula's size-specific value also begins at zero for the same size table.
			var sizeSpecificFormula = formulaItem.CreateSizeSpecificItem();
			sizeSpecificFormula.SizeTableGuid = sizeTableGuid;
			sizeSpecificFormula.Value = 0d;
			formulaItem.CustomSizeItem = sizeSpecificFormula;
			
			formulaTable.AddTableItem(formulaItem);
		}
	}
}
