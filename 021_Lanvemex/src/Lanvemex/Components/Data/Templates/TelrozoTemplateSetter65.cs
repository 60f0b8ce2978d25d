/*
 * Adds one hidden measurement row and one formula row to a shape's grading tables. Each row gets a
 * single size-specific record tied to the size that is selected when the method runs. That size id
 * is read once at the start and reused for both records, so both rows describe the same size. The
 * formula row carries one used-reference entry, built from a fixed ushort key with the flag false.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// GuidAttribute fixes the value of this type's Type.GUID, so it stays the same even if the
	/// class is renamed or moved.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("578113d9-f756-493b-b246-6e97a0bd3cc6")]
	public sealed class TelrozoTemplateSetter65 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter65()
		{
		}
		
		/// <summary>
		/// Works in a fixed order. The measurement row is built and added first, then the formula
		/// row. For each row, the size record is created from the row, filled, attached with its
		/// Add method, and only then is the row added to its table.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			var sizeTableGuid = shapeData.Grading.SelectedShapeSizeId;
			shapeData.Grading.SelectedShapeSizeId = sizeTableGuid;
			
			var backLengthTable = shapeData.Grading.TableMeasurement;
			var measurementItem = backLengthTable.CreateItem();
			
			measurementItem.IsHidden = true;
			measurementItem.MeasurementType = Guid.Parse("");
			measurementItem.Key = Key16.Parse("");
			measurementItem.Description =  "";
			
			var sizeSpecificMeasurement = measurementItem.CreateSizeSpecificMeasurementOrFormulaData();
			sizeSpecificMeasurement.ShapeSizeId = sizeTableGuid;
			sizeSpecificMeasurement.LengthInCm = 0d;
			// The size record is attached to the row before the row goes into the table, so the
			// row carries its record when Add runs.
			measurementItem.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement);
			
			backLengthTable.Add(measurementItem);
			
			var formulaTable = shapeData.Grading.TableFormula;
			var formulaItem = formulaTable.CreateItem();
			
			formulaItem.FormulaExpression = "";
			// The array length sets how many used references the formula holds; here that is
			// exactly one.
			formulaItem.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
			{
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort)15335))
			};
			formulaItem.MeasurementType = Guid.Parse("");
			formulaItem.Key = Key16.Parse("");
			formulaItem.Description =  "";
			
			var sizeSpecificFormula = formulaItem.CreateSizeSpecificMeasurementOrFormulaData();
			sizeSpecificFormula.ShapeSizeId = sizeTableGuid;
			sizeSpecificFormula.LengthInCm = 0d;
			formulaItem.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificFormula);
			
			formulaTable.Add(formulaItem);
		}
	}
}
