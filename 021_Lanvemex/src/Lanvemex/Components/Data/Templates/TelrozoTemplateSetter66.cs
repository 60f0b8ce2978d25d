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
	[global::System.Runtime.InteropServices.GuidAttribute("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7")]
	public sealed class TelrozoTemplateSetter66 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter66()
		{
		}
		
		/// <summary>
		/// Adds one hidden measurement entry, then one formula entry, to this shape's tables.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// Both size-specific items below are bound to the body component's size table.
			var sizeTableGuid = shapeData.GetBodyComponent().SizeTableNewData.SizeTableGuid;
			// The table is made active first, so entries are created against it.
			shapeData.GetTables().SetActiveSizeTable(sizeTableGuid);
			
			var backWidthTable = shapeData.GetTables().GetMeasurementTable();
			var measurementItem = backWidthTable.StandardItem;
			
			measurementItem.IsHidden = true;
			measurementItem.MeasurementType = Guid.Parse("");
			measurementItem.Key = Key16.Parse("");
			measurementItem.Name =  "";
			
			// The measurement value starts at zero for this size table.
			var sizeSpecificMeasurement = measurementItem.CreateSizeSpecificItem();
			sizeSpecificMeasurement.SizeTableGuid = sizeTableGuid;
			sizeSpecificMeasurement.Value = 0d;
			measurementItem.CustomSizeItem = sizeSpecificMeasurement;
			
			backWidthTable.AddTableItem(measurementItem);
			
			var formulaTable = shapeData.GetTables().GetFormulaTable();
			var formulaItem = formulaTable.StandardItem;
			
			formulaItem.Formula = "";
			// There are two reference slots in fixed order: key 15335 first, then one empty key.
			formulaItem.UsedReferences = new UsedMeasurementOrFormulaReference[]
			{
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort)15335)),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty)
			};
			formulaItem.MeasurementType = Guid.Parse("");
			formulaItem.Key = Key16.Parse("");
			formulaItem.Name =  "";
			
			// The formula value starts at zero for the same size table.
			var sizeSpecificFormula = formulaItem.CreateSizeSpecificItem();
			sizeSpecificFormula.SizeTableGuid = sizeTableGuid;
			sizeSpecificFormula.Value = 0d;
			formulaItem.CustomSizeItem = sizeSpecificFormula;
			
			formulaTable.AddTableItem(formulaItem);
		}
	}
}
