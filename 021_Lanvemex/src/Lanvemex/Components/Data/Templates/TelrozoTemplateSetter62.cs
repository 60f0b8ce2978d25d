/*
 * Writes one fixed template into a shape's property data and keeps no state between calls. It sets
 * the "TELROZO" value to "13894-F5-62", then appends one row to the measurement table, one row to
 * the formula table and two rows to the dimensioning table. Every row follows the same order:
 * create it from its own table, set its keyed values, attach a size-specific record keyed by the
 * class's Guid, and only then pass it to that table's Add.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// TELROZO template setter for GTM 13894-F5-62.
	/// </summary>
	[Guid("7b6c9449-6138-4461-802b-64582aaa4269")]
    public sealed class TelrozoTemplateSetter62 : ITelrozoTemplateSetter
    {
		/// <summary>
		/// Constructor.
		/// </summary>
		public TelrozoTemplateSetter62()
        {
        }

		/// <summary>
		/// Sets a template to a <see cref="IShapeData"/> instance.
		/// </summary>
		/// <param name="shapeData">The shape data the template is bound to.</param>
		public void SetTemplateData(IShapeData shapeData)
        {
			// All three tables below are read from this converted view, so every row written here
			// ends up in the data reachable from it.
			IPropertyShapeData propertyShapeData = shapeData.ToPropertyShapeData();
			propertyShapeData.SetS("TELROZO", "13894-F5-62");

			ITableRefMeasurement tableRefMeasurement = propertyShapeData.TableRefMeasurementData;
			ITableItemRefMeasurement tableItemRefMeasurement = tableRefMeasurement.CreateItem();
			tableItemRefMeasurement.SetS("PRI", true);
			tableItemRefMeasurement.SetS("STE", "1");
			tableItemRefMeasurement.SetS("LEX", "furnished as per Check Sheet");
			tableItemRefMeasurement.SetS("MAD", "Circle");
			// This Guid literal equals the class's Guid attribute, and the same literal is
			// repeated in every AddSize call below, so changing the attribute means changing each
			// of these literals too.
			ISizeSpecificMeasurementOrFormulaData uos1 = tableItemRefMeasurement.AddSize(new Guid("7b6c9449-6138-4461-802b-64582aaa4269"));
			uos1.SetS("GUN", "");
			// The record is attached only after its "GUN" value is set, and the item is passed to
			// the table only after that, on the next line.
			tableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(uos1);
			tableRefMeasurement.Add(tableItemRefMeasurement);

			ITableRefFormula tableRefFormula = propertyShapeData.TableRefFormulaData;
			ITableItemRefFormula tableItemRefFormula = tableRefFormula.CreateItem();
			tableItemRefFormula.SetS("IFE", "");
			// tableItemRefFormula1 is a second reference to the same item, not a copy, so the
			// array assigned through it lands on the item that is added to the formula table.
			ITableItemRefFormula tableItemRefFormula1 = tableItemRefFormula;
			// The array holds five references, each flagged true, with keys 151 to 154 followed by
			// 14; all five slots are filled, so none keeps its default value.
			var v = new UsedMeasurementOrFormulaReference[5];
			v[0] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)151));
			v[1] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)152));
			v[2] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)153));
			v[3] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)154));
			v[4] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)14));
			tableItemRefFormula1.UsedMeasurementOrFormula = v;
			tableItemRefFormula.SetS("PRI", true);
			tableItemRefFormula.SetS("STE", "1");
			tableItemRefFormula.SetS("LEX", "furnished as per Check Sheet");
			tableItemRefFormula.SetS("MAD", "Rectangle");
			ISizeSpecificMeasurementOrFormulaData uos2 = tableItemRefFormula.AddSize(new Guid("7b6c9449-6138-4461-802b-64582aaa4269"));
			uos2.SetS("GUN", "");
			tableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(uos2);
			tableRefFormula.Add(tableItemRefFormula);

			// Two dimensioning rows follow; each gets one size-specific record and one or more
			// concrete entries created from that same row.
			ITableRefDimensioning tableRefDimensioning = propertyShapeData.TableRefDimensioningData;
			ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.CreateItem();
			tableItemRefDimensioning.SetF("DFS", (UInt16)3);
			tableItemRefDimensioning.SetS("STE", "1");
			tableItemRefDimensioning.SetS("LEX", "9 x Ø35,1 -0,2");
			tableItemRefDimensioning.SetF("M1E", new Key16((UInt16)3));
			ISizeSpecificDimensioningData uos3 = tableItemRefDimensioning.AddSize(new Guid("7b6c9449-6138-4461-802b-64582aaa4269"));
			uos3.SetS("GUN", "");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(uos3);
			// The concrete entry is created from the row and attached to it before the row is
			// added to the table; this row has only this one entry, with MEE 153.
			IConcreteDimensioningData cod1 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod1.SetF("MEE", (UInt16)153);
			cod1.SetF("MEL", (UInt16)1);
			cod1.SetS("PMN", "");
			cod1.SetS("TOT", "EQ");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod1);
			tableRefDimensioning.Add(tableItemRefDimensioning);

			// The first row has already been passed to Add above; this assignment only rebinds the
			// local variable to a fresh item.
			tableItemRefDimensioning = tableRefDimensioning.CreateItem();
			tableItemRefDimensioning.SetF("DFS", (UInt16)12);
			tableItemRefDimensioning.SetS("STE", "1");
			tableItemRefDimensioning.SetS("LEX", "9 x ⎥Ø16⎹ 0-0,25");
			tableItemRefDimensioning.SetF("M1E", new Key16((UInt16)3));
			ISizeSpecificDimensioningData uos4 = tableItemRefDimensioning.AddSize(new Guid("7b6c9449-6138-4461-802b-64582aaa4269"));
			uos4.SetS("GUN", "");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(uos4);
			IConcreteDimensioningData cod2 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod2.SetF("MEE", (UInt16)155);
			cod2.SetF("MEL", (UInt16)1);
			cod2.SetS("PMN", "");
			cod2.SetS("TOT", "MFC");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod2);
			// A second entry on the same row repeats MEE 155 and TOT "MFC" and differs from the
			// first only in MEL, which is 2 instead of 1.
			IConcreteDimensioningData cod3 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod3.SetF("MEE", (UInt16)155);
			cod3.SetF("MEL", (UInt16)2);
			cod3.SetS("PMN", "");
			cod3.SetS("TOT", "MFC");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod3);
			// The method returns nothing; its whole effect is in the tables obtained from the
			// converted shape data.
			tableRefDimensioning.Add(tableItemRefDimensioning);
		}
	}
}
