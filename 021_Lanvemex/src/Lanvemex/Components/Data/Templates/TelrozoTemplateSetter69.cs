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
	[global::System.Runtime.InteropServices.GuidAttribute("8f733c3f-8d67-42e2-864b-cce25e912cbc")]
	public sealed class TelrozoTemplateSetter69 : ITelrozoTemplateSetter
	{
		public TelrozoTemplateSetter69()
		{
		}
		
		/// <summary>
		/// Adds six hidden dimensioning entries, each with its own size-specific item and one or
		/// more point-to-point distances.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// All six entries use this body component's size table.
			var sizeTableGuid = shapeData.GetBodyComponent().SizeTableNewData.SizeTableGuid;
			// Activating the table first means every dimensioning entry below is created against
			// it.
			shapeData.GetTables().SetActiveSizeTable(sizeTableGuid);
			
			// Entries are added in a fixed order and carry 1, 2, 1, 3, 1 and 4 distances, which
			// gives 12 in all.
			var dimensioningTable = shapeData.GetTables().GetDimensioningTable();
			var dimensioning = dimensioningTable.StandardItem;
			
			// Every entry here is hidden, so it carries data without being shown as a visible row.
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementReference = Key16.Parse("");
			
			// Each entry gets its own size-specific item, bound to the active size table, with no
			// value set here.
			var sizeSpecificDimensioning1 = dimensioning.CreateSizeSpecificItem();
			sizeSpecificDimensioning1.SizeTableGuid = sizeTableGuid;
			dimensioning.CustomSizeItem = sizeSpecificDimensioning1;
			
			// A distance is built from the entry itself and runs from a start point to an end
			// point.
			var concreteDimensioning1 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning1.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning1.EndMeasurementPointID = Key16.Parse("");
			// Empty shape references leave both ends without a link to another shape.
			concreteDimensioning1.StartShapeReference = Key16.Empty;
			concreteDimensioning1.EndShapeReference = Key16.Empty;
			// The distance belongs to the entry only once it is added, so all of an entry's
			// distances must be added before the entry goes into the table.
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning1);
			
			// The entry is complete at this point, so the standard item is fetched again for the
			// next entry.
			dimensioningTable.AddTableItem(dimensioning);
			// From here on, the variable holds the next entry, not the one already added to the
			// table.
			dimensioning = dimensioningTable.StandardItem;
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementReference = Key16.Parse("");
			
			var sizeSpecificDimensioning2 = dimensioning.CreateSizeSpecificItem();
			sizeSpecificDimensioning2.SizeTableGuid = sizeTableGuid;
			dimensioning.CustomSizeItem = sizeSpecificDimensioning2;
			
			var concreteDimensioning2 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning2.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning2.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning2.StartShapeReference = Key16.Empty;
			concreteDimensioning2.EndShapeReference = Key16.Empty;
			// The second entry holds two distances, and they are added in order.
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning2);
			
			var concreteDimensioning3 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning3.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning3.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning3.StartShapeReference = Key16.Empty;
			concreteDimensioning3.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning3);
			
			dimensioningTable.AddTableItem(dimensioning);
			dimensioning = dimensioningTable.StandardItem;
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementReference = Key16.Parse("");
			
			var sizeSpecificDimensioning3 = dimensioning.CreateSizeSpecificItem();
			sizeSpecificDimensioning3.SizeTableGuid = sizeTableGuid;
			dimensioning.CustomSizeItem = sizeSpecificDimensioning3;
			
			var concreteDimensioning4 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning4.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning4.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning4.StartShapeReference = Key16.Empty;
			concreteDimensioning4.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning4);
			
			dimensioningTable.AddTableItem(dimensioning);
			dimensioning = dimensioningTable.StandardItem;
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementReference = Key16.Parse("");
			
			var sizeSpecificDimensioning4 = dimensioning.CreateSizeSpecificItem();
			sizeSpecificDimensioning4.SizeTableGuid = sizeTableGuid;
			dimensioning.CustomSizeItem = sizeSpecificDimensioning4;
			
			// The fourth entry holds three distances, added in order.
			var concreteDimensioning5 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning5.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning5.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning5.StartShapeReference = Key16.Empty;
			concreteDimensioning5.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning5);
			
			var concreteDimensioning6 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning6.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning6.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning6.StartShapeReference = Key16.Empty;
			concreteDimensioning6.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning6);
			
			var concreteDimensioning7 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning7.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning7.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning7.StartShapeReference = Key16.Empty;
			concreteDimensioning7.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning7);
			
			dimensioningTable.AddTableItem(dimensioning);
			dimensioning = dimensioningTable.StandardItem;
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementReference = Key16.Parse("");
			
			var sizeSpecificDimensioning5 = dimensioning.CreateSizeSpecificItem();
			sizeSpecificDimensioning5.SizeTableGuid = sizeTableGuid;
			dimensioning.CustomSizeItem = sizeSpecificDimensioning5;
			
			var concreteDimensioning8 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning8.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning8.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning8.StartShapeReference = Key16.Empty;
			concreteDimensioning8.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning8);
			
			dimensioningTable.AddTableItem(dimensioning);
			dimensioning = dimensioningTable.StandardItem;
			
			dimensioning.IsHidden = true;
			dimensioning.PhysicalLengthUnitType = Key16.Parse("");
			dimensioning.MeasurementIndependentDecimalPlaces = Guid.Parse("");
			dimensioning.Key = Key16.Parse("");
			dimensioning.MeasurementReference = Key16.Parse("");
			
			var sizeSpecificDimensioning6 = dimensioning.CreateSizeSpecificItem();
			sizeSpecificDimensioning6.SizeTableGuid = sizeTableGuid;
			dimensioning.CustomSizeItem = sizeSpecificDimensioning6;
			
			// The last entry holds four distances, added in order, which brings the total to 12.
			var concreteDimensioning9 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning9.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning9.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning9.StartShapeReference = Key16.Empty;
			concreteDimensioning9.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning9);
			
			var concreteDimensioning10 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning10.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning10.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning10.StartShapeReference = Key16.Empty;
			concreteDimensioning10.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning10);
			
			var concreteDimensioning11 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning11.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning11.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning11.StartShapeReference = Key16.Empty;
			concreteDimensioning11.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning11);
			
			var concreteDimensioning12 = dimensioning.CreateConcreteDimensioningItemToAdd();
			concreteDimensioning12.StartMeasurementPointID = Key16.Parse("");
			concreteDimensioning12.EndMeasurementPointID = Key16.Parse("");
			concreteDimensioning12.StartShapeReference = Key16.Empty;
			concreteDimensioning12.EndShapeReference = Key16.Empty;
			dimensioning.AddConcreteDimensioningItem(concreteDimensioning12);
			
			dimensioningTable.AddTableItem(dimensioning);
		}
	}
}
