/*
 * Adds one hidden measurement row and one formula row to the grading tables of a shape. Each row
 * gets one size-specific record for the size selected when the method is called. The size id is
 * captured once and given to both records. The formula row lists seven used-reference entries, all
 * flagged false: the fixed ushort key 15335 first, then six Key16.Empty entries. Each row is
 * filled and given its size record before it is added to its table.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// The fixed GuidAttribute value becomes this type's Type.GUID, independent of its name.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093")]
	public sealed class TelrozoTemplateSetter67 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter67()
		{
		}
		
		/// <summary>
		/// Builds the measurement row completely, adds it, and only then starts on the formula row,
		/// each through the same create, fill, attach, add sequence.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			var sizeTableGuid = shapeData.Grading.SelectedShapeSizeId;
			shapeData.Grading.SelectedShapeSizeId = sizeTableGuid;
			
			var centralFrontTable = shapeData.Grading.TableMeasurement;
			var measurementItem = centralFrontTable.CreateItem();
			
			measurementItem.IsHidden = true;
			measurementItem.MeasurementType = Guid.Parse("");
			measurementItem.Key = Key16.Parse("");
			measurementItem.Description =  "";
			
			var sizeSpecificMeasurement = measurementItem.CreateSizeSpecificMeasurementOrFormulaData();
			sizeSpecificMeasurement.ShapeSizeId = sizeTableGuid;
			// A length of 0d is stored for the selected size on the hidden measurement.
			sizeSpecificMeasurement.LengthInCm = 0d;
			measurementItem.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement);
			
			centralFrontTable.Add(measurementItem);
			
			var formulaTable = shapeData.Grading.TableFormula;
			var formulaItem = formulaTable.CreateItem();
			
			formulaItem.FormulaExpression = "";
			// Seven entries in total. Only the first holds a non-empty key, and the six
			// Key16.Empty entries follow it in this order.
			formulaItem.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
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
			formulaItem.Description =  "";
			
			var sizeSpecificFormula = formulaItem.CreateSizeSpecificMeasurementOrFormulaData();
			sizeSpecificFormula.ShapeSizeId = sizeTableGuid;
			// The formula's size record also starts at 0d for the same selected size.
			sizeSpecificFormula.LengthInCm = 0d;
			formulaItem.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificFormula);
			
			formulaTable.Add(formulaItem);
		}
	}
}
