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
	[global::System.Runtime.InteropServices.GuidAttribute("e41ebfe6-b72b-40dd-90d8-366def4919cc")]
	public sealed class TelrozoTemplateSetter68 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter68()
		{
		}
		
		/// <summary>
		/// Fills this shape's measurement table and formula table with one hidden entry each,
		/// measurement first.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// The size table comes from the shape's body component, so every size-specific value
			// below belongs to that table.
			var sizeTableGuid = shapeData.GetBodyComponent().SizeTableNewData.SizeTableGuid;
			// The table is made active before any entry is built, so the entries are created while
			// this table is active.
			shapeData.GetTables().SetActiveSizeTable(sizeTableGuid);
			
			var centralBackTable = shapeData.GetTables().GetMeasurementTable();
			var measurementItem = centralBackTable.StandardItem;
			
			// The entry is hidden, so it serves as data for the formula rather than as a visible
			// row.
			measurementItem.IsHidden = true;
			measurementItem.MeasurementType = Guid.Parse("");
			measurementItem.Key = Key16.Parse("");
			measurementItem.Name =  "";
			
			// The custom size value is bound to the same size table that was just made active and
			// starts at zero.
			var sizeSpecificMeasurement = measurementItem.CreateSizeSpecificItem();
			sizeSpecificMeasurement.SizeTableGuid = sizeTableGuid;
			sizeSpecificMeasurement.Value = 0d;
			measurementItem.CustomSizeItem = sizeSpecificMeasurement;
			
			centralBackTable.AddTableItem(measurementItem);
			
			var formulaTable = shapeData.GetTables().GetFormulaTable();
			var formulaItem = formulaTable.StandardItem;
			
			formulaItem.Formula = "";
			// References keep their array order: the first points to key 15335 and the three after
			// it are empty keys, four slots in all.
			formulaItem.UsedReferences = new UsedMeasurementOrFormulaReference[]
			{
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort)15335)),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty)
			};
			formulaItem.MeasurementType = Guid.Parse("");
			formulaItem.Key = Key16.Parse("");
			formulaItem.Name =  "";
			
			var sizeSpecificFormula = formulaItem.CreateSizeSpecificItem();
			sizeSpecificFormula.SizeTableGuid = sizeTableGuid;
			sizeSpecificFormula.Value = 0d;
			formulaItem.CustomSizeItem = sizeSpecificFormula;
			
			formulaTable.AddTableItem(formulaItem);
		}
	}
}
