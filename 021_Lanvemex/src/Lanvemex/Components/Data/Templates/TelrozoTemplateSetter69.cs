/*
 * Adds six hidden rows to a shape's dimensioning table. Each row holds one size-specific record
 * for the size selected on entry, plus one or more concrete dimensioning records that set start
 * and end grading-point keys. The rows carry 1, 2, 1, 3, 1 and 4 concrete records, 12 in all.
 * Every concrete record leaves both its start and end shape references at Key16.Empty. One local
 * variable is reused for all six rows: each row is filled, then added, and then replaced by a
 * fresh item from the table.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// GuidAttribute sets a fixed Type.GUID for this class, independent of its name.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("8f733c3f-8d67-42e2-864b-cce25e912cbc")]
	public sealed class TelrozoTemplateSetter69 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter69()
		{
		}
		
		/// <summary>
		/// The selected size id is captured once here and written into all six size-specific
		/// records, so every row describes the same size.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			var sizeTableGuid = shapeData.Grading.SelectedShapeSizeId;
			shapeData.Grading.SelectedShapeSizeId = sizeTableGuid;
			
			// All six rows are created from this one table and added back to it with Add, in the
			// order they are built.
			var dimensioningTable = shapeData.Grading.TableDimensioning;
			var dimensioning = dimensioningTable.CreateItem();
			
			// Each row is marked hidden before its other fields are set; all six rows follow the
			// same pattern.
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementKey = Key16.Parse("");
			
			// A row's size record is created from that row and attached with
			// AddSizeSpecificDimensioningData. Each row gets exactly one.
			var sizeSpecificDimensioning1 = dimensioning.CreateSizeSpecificDimensioningData();
			sizeSpecificDimensioning1.ShapeSizeId = sizeTableGuid;
			dimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioning1);
			
			// Concrete records are created from the row they belong to and attached in order. This
			// first row gets one.
			var concreteDimensioning1 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning1.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning1.EndGradingPointKey = Key16.Parse("");
			// Both shape references are Key16.Empty, so only the grading-point keys locate this
			// record.
			concreteDimensioning1.StartShapeReference = Key16.Empty;
			concreteDimensioning1.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning1);
			
			// The row is added only after its size record and its concrete record are attached.
			dimensioningTable.Add(dimensioning);
			// The variable now points to a new item. Any edit after this line changes the second
			// row, not the row just added.
			dimensioning = dimensioningTable.CreateItem();
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementKey = Key16.Parse("");
			
			var sizeSpecificDimensioning2 = dimensioning.CreateSizeSpecificDimensioningData();
			sizeSpecificDimensioning2.ShapeSizeId = sizeTableGuid;
			dimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioning2);
			
			// The second row carries two concrete records, attached in creation order:
			// concreteDimensioning2, then concreteDimensioning3.
			var concreteDimensioning2 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning2.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning2.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning2.StartShapeReference = Key16.Empty;
			concreteDimensioning2.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning2);
			
			// A second record on the same row is attached after the first, with the same empty
			// shape references.
			var concreteDimensioning3 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning3.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning3.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning3.StartShapeReference = Key16.Empty;
			concreteDimensioning3.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning3);
			
			dimensioningTable.Add(dimensioning);
			// The variable is rebound to the third row. That row gets one size record and one
			// concrete record.
			dimensioning = dimensioningTable.CreateItem();
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementKey = Key16.Parse("");
			
			var sizeSpecificDimensioning3 = dimensioning.CreateSizeSpecificDimensioningData();
			sizeSpecificDimensioning3.ShapeSizeId = sizeTableGuid;
			dimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioning3);
			
			// The third row's single concrete record is numbered 4 because numbering runs across
			// all rows, not per row.
			var concreteDimensioning4 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning4.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning4.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning4.StartShapeReference = Key16.Empty;
			concreteDimensioning4.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning4);
			
			dimensioningTable.Add(dimensioning);
			// The variable moves on to the fourth row, which carries three concrete records.
			dimensioning = dimensioningTable.CreateItem();
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementKey = Key16.Parse("");
			
			var sizeSpecificDimensioning4 = dimensioning.CreateSizeSpecificDimensioningData();
			sizeSpecificDimensioning4.ShapeSizeId = sizeTableGuid;
			dimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioning4);
			
			// The fourth row's concrete records 5, 6 and 7 are attached in that order before the
			// row is added.
			var concreteDimensioning5 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning5.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning5.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning5.StartShapeReference = Key16.Empty;
			concreteDimensioning5.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning5);
			
			var concreteDimensioning6 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning6.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning6.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning6.StartShapeReference = Key16.Empty;
			concreteDimensioning6.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning6);
			
			// This is the last of the fourth row's three records; the row is added right after it.
			var concreteDimensioning7 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning7.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning7.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning7.StartShapeReference = Key16.Empty;
			concreteDimensioning7.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning7);
			
			dimensioningTable.Add(dimensioning);
			// The variable is rebound to the fifth row, which has one concrete record.
			dimensioning = dimensioningTable.CreateItem();
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementKey = Key16.Parse("");
			
			var sizeSpecificDimensioning5 = dimensioning.CreateSizeSpecificDimensioningData();
			sizeSpecificDimensioning5.ShapeSizeId = sizeTableGuid;
			dimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioning5);
			
			// The fifth row's only concrete record is numbered 8 in the running count.
			var concreteDimensioning8 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning8.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning8.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning8.StartShapeReference = Key16.Empty;
			concreteDimensioning8.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning8);
			
			dimensioningTable.Add(dimensioning);
			// The sixth and final row starts here and carries four concrete records.
			dimensioning = dimensioningTable.CreateItem();
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementKey = Key16.Parse("");
			
			var sizeSpecificDimensioning6 = dimensioning.CreateSizeSpecificDimensioningData();
			sizeSpecificDimensioning6.ShapeSizeId = sizeTableGuid;
			dimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioning6);
			
			// Records 9 through 12 all belong to this sixth row and are attached in numeric order.
			var concreteDimensioning9 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning9.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning9.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning9.StartShapeReference = Key16.Empty;
			concreteDimensioning9.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning9);
			
			var concreteDimensioning10 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning10.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning10.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning10.StartShapeReference = Key16.Empty;
			concreteDimensioning10.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning10);
			
			var concreteDimensioning11 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning11.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning11.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning11.StartShapeReference = Key16.Empty;
			concreteDimensioning11.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning11);
			
			// Record 12 brings the total across all six rows to twelve concrete records.
			var concreteDimensioning12 = dimensioning.CreateConcreteDimensioningData();
			concreteDimensioning12.StartGradingPointKey = Key16.Parse("");
			concreteDimensioning12.EndGradingPointKey = Key16.Parse("");
			concreteDimensioning12.StartShapeReference = Key16.Empty;
			concreteDimensioning12.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningData(concreteDimensioning12);
			
			// Adding the sixth row ends the method; no row is left built but not added.
			dimensioningTable.Add(dimensioning);
		}
	}
}
