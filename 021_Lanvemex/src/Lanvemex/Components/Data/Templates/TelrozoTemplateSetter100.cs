/*
 * Adds one formula-type measurement row and the formula row it points to, each with a single size
 * row for the selected size. The two rows are linked by one shared Guid: RelatedMeasurementRef on
 * the measurement and FormulaId on the formula. Each row comes from NewItem, is filled, gets its
 * size row attached, and only then is passed to Add.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.Data.Templates
{
	
	[Guid( "4b7a4df5-5712-45aa-ae3e-c081199bf123" )]
	public sealed class TelrozoTemplateSetter100 : ITelrozoTemplateSetter
	{
		/// <inheritdoc />
		public void SetTemplateData(IShapeData shapeData)
		{
			// Checked only in debug builds, so release builds still write these rows when another
			// size is selected.
			System.Diagnostics.Debug.Assert(shapeData.Grading.SelectedShapeSizeId == (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd")));

			ITableRefMeasurement tblMeaRefsData = shapeData.Set<ITableRefMeasurement>();
			ITableItemRefMeasurement tblMeaData;

			// Table 3.513 Measurements 

			// Item 1: Waist [11]
			tblMeaData = tblMeaRefsData.NewItem();
			tblMeaData.IsCommented = (false);
			tblMeaData.MeasurementTypeInfo = (MeasurementTypeKind.Formula);
			// Same Guid as FormulaId on the formula row below; changing one without the other
			// breaks the link between the two rows.
			tblMeaData.RelatedMeasurementRef = (new Guid("f83d1cab-d053-45df-9043-147d7a39873d"));
			tblMeaData.MeasurementName = (0);
			ISizeSpecificMeasurementOrFormulaData tblMeaSizeSpecificData0;
			tblMeaSizeSpecificData0 = tblMeaData.AddNew();
			tblMeaSizeSpecificData0.ShapeSizeId = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			tblMeaSizeSpecificData0.DecimalPlaces = (0);
			tblMeaData.AddSizeSpecificMeasurementOrFormulaData(tblMeaSizeSpecificData0);
			tblMeaRefsData.Add(tblMeaData);

			ITableRefFormula tblForRef0RefsData = shapeData.Set<ITableRefFormula>();
			ITableItemRefFormula tblForData0;

			// Item 1: Waist [11] 
			tblForData0 = tblForRef0RefsData.NewItem();
			tblForData0.SetNameID(161383);
			// Length 2 must match the slots filled next; a slot left unset stays default.
			UsedMeasurementOrFormulaReference[] tblFor0VarsData0 = Enumerable.Repeat(
			    default(UsedMeasurementOrFormulaReference), 2).ToArray();
			// (0) != (0) is false, so each reference gets false as its first argument and the
			// ternary always picks its second Key16: 1311 here, then 1295.
			tblFor0VarsData0 [0] = (new UsedMeasurementOrFormulaReference((0) != (0), (0) != 0 ? (new Key16((0))) : (new Key16(1311))));
			tblFor0VarsData0 [1] = (new UsedMeasurementOrFormulaReference((0) != (0), (0) != 0 ? (new Key16((0))) : (new Key16(1295))));
			tblForData0.UsedMeasurementOrFormula = (tblFor0VarsData0);
			tblForData0.DecimalPlaces = (0);
			tblForData0.IsCommented = (false);
			tblForData0.FormulaId = (new Guid("f83d1cab-d053-45df-9043-147d7a39873d"));
			tblForData0.Is_single_factor_fixable = (0);
			ISizeSpecificMeasurementOrFormulaData tblForSizeSpecificData0;
			tblForSizeSpecificData0 = tblForData0.AddNew();
			tblForSizeSpecificData0.ShapeSizeId = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			tblForSizeSpecificData0.DecimalPlaces = (0);
			tblForData0.AddSizeSpecificMeasurementOrFormulaData(tblForSizeSpecificData0);
			tblForRef0RefsData.Add(tblForData0);
		}
	}
}
