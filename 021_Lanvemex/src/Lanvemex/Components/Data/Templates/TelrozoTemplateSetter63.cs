/*
 * Writes one fixed template into a shape's property data and keeps no state between calls. It sets
 * the "TELROZO" value to "13894-F5-63", then appends one row to the measurement table, one to the
 * formula table and two to the dimensioning table. Each row is created from its table, filled with
 * keyed values, given a size-specific record under the class's own Guid, and only then passed to
 * that table's Add.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// TELROZO template setter for GTM 13894-F5-63.
	/// </summary>
	[Guid("89363914-5582-45e2-a170-0534c9687521")]
    public sealed class TelrozoTemplateSetter63 : ITelrozoTemplateSetter
    {
		/// <summary>
		/// Constructor.
		/// </summary>
		public TelrozoTemplateSetter63()
        {
        }

		/// <summary>
		/// Sets a template to a <see cref="IShapeData"/> instance.
		/// </summary>
		/// <param name="shapeData">The shape data the template is bound to.</param>
		public void SetTemplateData(IShapeData shapeData)
        {
			// The measurement, formula and dimensioning tables below are all read from this
			// converted view, so every row lands in data reachable from it.
			IPropertyShapeData propertyShapeData = shapeData.ToPropertyShapeData();
			propertyShapeData.SetS("TELROZO", "13894-F5-63");

			ITableRefMeasurement tableRefMeasurement = propertyShapeData.TableRefMeasurementData;
			ITableItemRefMeasurement tableItemRefMeasurement = tableRefMeasurement.CreateItem();
			tableItemRefMeasurement.SetS("PRI", true);
			tableItemRefMeasurement.SetS("STE", "1");
			tableItemRefMeasurement.SetS("LEX", "furnished as per Check Sheet");
			tableItemRefMeasurement.SetS("MAD", "Triangle");
			// The Guid literal matches the class's Guid attribute and is repeated in each AddSize
			// call below, so all of them must change together with the attribute.
			ISizeSpecificMeasurementOrFormulaData uos1 = tableItemRefMeasurement.AddSize(new Guid("89363914-5582-45e2-a170-0534c9687521"));
			uos1.SetS("GUN", "");
			tableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(uos1);
			tableRefMeasurement.Add(tableItemRefMeasurement);

			ITableRefFormula tableRefFormula = propertyShapeData.TableRefFormulaData;
			ITableItemRefFormula tableItemRefFormula = tableRefFormula.CreateItem();
			// Here the "IFE" value is "Size3"; it is set before the reference array and the other
			// keyed values.
			tableItemRefFormula.SetS("IFE", "Size3");
			// This is the same item under a second name, not a copy, so the array assigned next
			// reaches the row added to the formula table.
			ITableItemRefFormula tableItemRefFormula1 = tableItemRefFormula;
			// The array has three slots and all are filled: references to keys 175, 176 and 177,
			// each flagged true.
			var v = new UsedMeasurementOrFormulaReference[3];
			v[0] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)175));
			v[1] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)176));
			v[2] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)177));
			tableItemRefFormula1.UsedMeasurementOrFormula = v;
			tableItemRefFormula.SetS("PRI", true);
			tableItemRefFormula.SetS("STE", "1");
			tableItemRefFormula.SetS("LEX", "furnished as per Check Sheet");
			tableItemRefFormula.SetS("MAD", "Rectangle");
			ISizeSpecificMeasurementOrFormulaData uos2 = tableItemRefFormula.AddSize(new Guid("89363914-5582-45e2-a170-0534c9687521"));
			uos2.SetS("GUN", "");
			tableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(uos2);
			tableRefFormula.Add(tableItemRefFormula);

			// Two dimensioning rows follow, built in sequence; each gets one size-specific record
			// and its own concrete entries before it is added.
			ITableRefDimensioning tableRefDimensioning = propertyShapeData.TableRefDimensioningData;
			ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.CreateItem();
			tableItemRefDimensioning.SetF("DFS", (UInt16)4);
			tableItemRefDimensioning.SetS("STE", "1");
			tableItemRefDimensioning.SetS("LEX", "5 x Ø35,1± 0,5");
			tableItemRefDimensioning.SetF("M1E", new Key16((UInt16)3));
			ISizeSpecificDimensioningData uos3 = tableItemRefDimensioning.AddSize(new Guid("89363914-5582-45e2-a170-0534c9687521"));
			uos3.SetS("GUN", "");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(uos3);
			// This first row carries a single concrete entry, with MEE 153, MEL 1 and TOT "EQ",
			// attached before the row is added to the table.
			IConcreteDimensioningData cod1 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod1.SetF("MEE", (UInt16)153);
			cod1.SetF("MEL", (UInt16)1);
			cod1.SetS("PMN", "");
			cod1.SetS("TOT", "EQ");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod1);
			tableRefDimensioning.Add(tableItemRefDimensioning);

			// The first row was already passed to Add above; reusing the variable only rebinds it
			// to a new item.
			tableItemRefDimensioning = tableRefDimensioning.CreateItem();
			tableItemRefDimensioning.SetF("DFS", (UInt16)13);
			tableItemRefDimensioning.SetS("STE", "1");
			tableItemRefDimensioning.SetS("LEX", "5 x Ø16 0-0,25");
			tableItemRefDimensioning.SetF("M1E", new Key16((UInt16)3));
			ISizeSpecificDimensioningData uos4 = tableItemRefDimensioning.AddSize(new Guid("89363914-5582-45e2-a170-0534c9687521"));
			uos4.SetS("GUN", "");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(uos4);
			IConcreteDimensioningData cod2 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod2.SetF("MEE", (UInt16)155);
			cod2.SetF("MEL", (UInt16)1);
			cod2.SetS("PMN", "");
			cod2.SetS("TOT", "MFC");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod2);
			// The second concrete entry repeats MEE 155 and TOT "MFC" but uses MEL 2, so this row
			// ends with two entries that differ only in MEL.
			IConcreteDimensioningData cod3 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod3.SetF("MEE", (UInt16)155);
			cod3.SetF("MEL", (UInt16)2);
			cod3.SetS("PMN", "");
			cod3.SetS("TOT", "MFC");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod3);
			// Adding this row finishes the template; the method returns nothing and its effect is
			// in the tables of the converted shape data.
			tableRefDimensioning.Add(tableItemRefDimensioning);
		}
	}
}
