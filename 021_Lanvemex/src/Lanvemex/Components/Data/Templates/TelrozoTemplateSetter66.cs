/*
 * Adds one hidden measurement row and one formula row to a shape's grading tables. Each row holds
 * one size-specific record for the size selected at call time, and that size is read once and
 * shared by both records. The formula row lists two used-reference entries, both flagged false: a
 * fixed ushort key followed by Key16.Empty. Each row is completed before it is added to its table.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// GuidAttribute pins this type's Type.GUID, so the identifier does not depend on the class
	/// name.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7")]
	public sealed class TelrozoTemplateSetter66 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter66()
		{
		}
		
		/// <summary>
		/// Steps run in order: measurement row, then formula row. Both size records use the
		/// sizeTableGuid read on entry, so a size change made elsewhere during the call does not
		/// split them.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			var sizeTableGuid = shapeData.Grading.SelectedShapeSizeId;
			shapeData.Grading.SelectedShapeSizeId = sizeTableGuid;
			
			var backWidthTable = shapeData.Grading.TableMeasurement;
			var measurementItem = backWidthTable.CreateItem();
			
			measurementItem.IsHidden = true;
			measurementItem.MeasurementType = Guid.Parse("");
			measurementItem.Key = Key16.Parse("");
			measurementItem.Description =  "";
			
			var sizeSpecificMeasurement = measurementItem.CreateSizeSpecificMeasurementOrFormulaData();
			sizeSpecificMeasurement.ShapeSizeId = sizeTableGuid;
			// The measurement starts at zero centimetres for the selected size.
			sizeSpecificMeasurement.LengthInCm = 0d;
			measurementItem.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement);
			
			backWidthTable.Add(measurementItem);
			
			var formulaTable = shapeData.Grading.TableFormula;
			var formulaItem = formulaTable.CreateItem();
			
			formulaItem.FormulaExpression = "";
			// Two entries: the fixed key 15335 first, then Key16.Empty. Order and count are kept
			// exactly as written.
			formulaItem.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
			{
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort)15335)),
				new UsedMeasurementOrFormulaReference(false, Key16.Empty)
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
