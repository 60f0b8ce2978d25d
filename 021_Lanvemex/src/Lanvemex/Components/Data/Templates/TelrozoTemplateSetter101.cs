/*
 * Adds one formula-type measurement and its matching formula row to a shape, going through each
 * table's TableData collection and adding size rows straight into SizeSpecificData. Both rows
 * carry the same Guid: RelatedMeasurementRef on the measurement and FormulaId on the formula. Each
 * gets one size row keyed to the size the asserts expect. The formula reads five measurement
 * references and sets its result name through ResultLanguageDependentString.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex;
using Lanvemex.Units;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.Core;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.AA;
using Lanvemex.Components.Data.PatternData.L04;
using Lanvemex.Components.Data.PatternData.Material;
using Lanvemex.Components.Data.PatternData.Measurements;
using Lanvemex.Components.Data.PatternData.MeasurementsComposer;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Translations;
using Lanvemex.Components.Data.PatternData.Vision;
using Lanvemex.Components.Data.Tasks;
using Lanvemex.Components.Data.Vision;
using Lanvemex.TranslationMemory;
using Dalranix.Cps.Data.PatternData.Shape;
using Dalranix.Cps.Infrastructure;
using Dalranix.Cps.Infrastructure.Aop;
using Dalranix.Cps.ScriptForms.Srv4;
using Dalranix.Cps.Shape;

namespace Lanvemex.Components.Data.Templates
{
	
	[Guid( "7b6c9449-6138-4461-802b-64582aaa4269" )]
	public sealed class TelrozoTemplateSetter101 : ITelrozoTemplateSetter
	{
		/// <inheritdoc />
		public void SetTemplateData(IShapeData shapeData)
		{
			// Debug-only checks that the key selects no single shape (0) and the expected size.
			// Release builds skip them, so rows are keyed to this fixed size whatever the caller
			// passes.
			System.Diagnostics.Debug.Assert(shapeData.ShapeKey.Keys.SingleShape == 0);
			System.Diagnostics.Debug.Assert(shapeData.ShapeKey.Keys.Size == (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd")));

			ITableRefMeasurement tblMeaRefsData = shapeData.Set<ITableRefMeasurement>();
			ITableItemRefMeasurement tblMeaData;

			// Table 3.515 Measurements 

			// Item 1: WaistAut [11]
			tblMeaData = tblMeaRefsData.TableData.AddNew();
			// The row from TableData.AddNew joins the table only at TableData.Add below, after its
			// size row is attached.
			tblMeaData.IsCommented = (false);
			tblMeaData.MeasurementTypeInfo = (MeasurementTypeKind.Formula);
			// Must equal FormulaId on the formula row further down so that the measurement
			// resolves to that formula.
			tblMeaData.RelatedMeasurementRef = (new Guid("c3798885-cb21-47b8-8c92-5d8ff70b6278"));
			tblMeaData.MeasurementName = (0);
			ISizeSpecificMeasurementOrFormulaData tblMeaSizeSpecificData0;
			tblMeaSizeSpecificData0 = tblMeaData.AddNew();
			// Keyed through SizeListKey with the same Guid the assert checks, so the row belongs
			// to that size.
			tblMeaSizeSpecificData0.SizeListKey = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			tblMeaSizeSpecificData0.DecimalPlaces = (0);
			tblMeaData.SizeSpecificData.Add(tblMeaSizeSpecificData0);
			tblMeaRefsData.TableData.Add(tblMeaData);

			ITableRefFormula tblForRef0RefsData = shapeData.Set<ITableRefFormula>();
			ITableItemRefFormula tblForData0;

			// Item 1: WaistAut [11] 
			tblForData0 = tblForRef0RefsData.TableData.AddNew();
			tblForData0.ResultLanguageDependentString.SetVal(161440);
			// Five slots, one per reference assigned below; the count and indices 0 to 4 must stay
			// in step.
			UsedMeasurementOrFormulaReference[] tblFor0VarsData0 = Enumerable.Repeat(
			    default(UsedMeasurementOrFormulaReference), 5).ToArray();
			// With (0) != (0) false, every entry gets false and the ternary's second Key16, giving
			// 1311, 1312, 1313, 1295 and 1296 in that order.
			tblFor0VarsData0 [0] = (new UsedMeasurementOrFormulaReference((0) != (0), (0) != 0 ? (new Key16((0))) : (new Key16(1311))));
			tblFor0VarsData0 [1] = (new UsedMeasurementOrFormulaReference((0) != (0), (0) != 0 ? (new Key16((0))) : (new Key16(1312))));
			tblFor0VarsData0 [2] = (new UsedMeasurementOrFormulaReference((0) != (0), (0) != 0 ? (new Key16((0))) : (new Key16(1313))));
			tblFor0VarsData0 [3] = (new UsedMeasurementOrFormulaReference((0) != (0), (0) != 0 ? (new Key16((0))) : (new Key16(1295))));
			tblFor0VarsData0 [4] = (new UsedMeasurementOrFormulaReference((0) != (0), (0) != 0 ? (new Key16((0))) : (new Key16(1296))));
			tblForData0.UsedMeasReferences = (tblFor0VarsData0);
			tblForData0.DecimalPlaces = (0);
			tblForData0.IsCommented = (false);
			tblForData0.FormulaId = (new Guid("c3798885-cb21-47b8-8c92-5d8ff70b6278"));
			tblForData0.Is_single_factor_fixable = (0);
			ISizeSpecificMeasurementOrFormulaData tblForSizeSpecificData0;
			tblForSizeSpecificData0 = tblForData0.AddNew();
			tblForSizeSpecificData0.SizeListKey = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			tblForSizeSpecificData0.DecimalPlaces = (0);
			tblForData0.SizeSpecificData.Add(tblForSizeSpecificData0);
			tblForRef0RefsData.TableData.Add(tblForData0);
		}
	}
}
