/*
 * Adds one hidden measurement row and one formula row to the grading tables of a shape. Each row
 * gets a single size-specific record for the size that is selected on entry. That size id is read
 * once and shared, so both records refer to the same size. The formula row lists four
 * used-reference entries, each flagged false: the fixed ushort key 15335, then three Key16.Empty
 * entries. The measurement row is added before the formula row.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// GuidAttribute gives this type a fixed Type.GUID, unaffected by renaming.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("e41ebfe6-b72b-40dd-90d8-366def4919cc")]
	public sealed class TelrozoTemplateSetter68 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter68()
		{
		}
		
		/// <summary>
		/// For each row, the child size record is created from the row, set, and attached before
		/// the row itself goes into its table.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			var sizeTableGuid = shapeData.Grading.SelectedShapeSizeId;
			shapeData.Grading.SelectedShapeSizeId = sizeTableGuid;
			
			var centralBackTable = shapeData.Grading.TableMeasurement;
			var measurementItem = centralBackTable.CreateItem();
			
			measurementItem.IsHidden = true;
			measurementItem.MeasurementType = Guid.Parse("");
			measurementItem.Key = Key16.Parse("");
			measurementItem.Description =  "";
			
			var sizeSpecificMeasurement = measurementItem.CreateSizeSpecificMeasurementOrFormulaData();
			sizeSpecificMeasurement.ShapeSizeId = sizeTableGuid;
			// The measurement starts at zero centimetres for the selected size.
			sizeSpecificMeasurement.LengthInCm = 0d;
			measurementItem.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement);
			
			centralBackTable.Add(measurementItem);
			
			var formulaTable = shapeData.Grading.TableFormula;
			var formulaItem = formulaTable.CreateItem();
			
			formulaItem.FormulaExpression = "";
			// Four entries: one keyed with 15335 and three Key16.Empty. The entry count and order
			// are exactly as listed.
			formulaItem.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
			{
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort)15335)),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty)
			};
			formulaItem.MeasurementType = Guid.Parse("");
			formulaItem.Key = Key16.Parse("");
			formulaItem.Description =  "";
			
			var sizeSpecificFormula = formulaItem.CreateSizeSpecificMeasurementOrFormulaData();
			sizeSpecificFormula.ShapeSizeId = sizeTableGuid;
			sizeSpecificFormula.LengthInCm = 0d;
			// The formula's size record is attached before formulaTable.Add, so the row is added
			// already holding it.
			formulaItem.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificFormula);
			
			formulaTable.Add(formulaItem);
		}
	}
}
