/*
 * Writes one fixed template into a shape's property data and keeps no state between calls. It sets
 * the "TELROZO" value to "13894-F5-64", adds one measurement row, one formula row with a single
 * reference, and two dimensioning rows with two concrete entries each. Each row is created from
 * its table, filled with keyed values, given a size-specific record under the class's own Guid,
 * and only then passed to the table's Add.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// TELROZO template setter for GTM 13894-F5-64.
	/// </summary>
	[Guid("eee045f4-37b7-48dd-9a25-3ed016680287")]
    public sealed class TelrozoTemplateSetter64 : ITelrozoTemplateSetter
    {
		/// <summary>
		/// Constructor.
		/// </summary>
		public TelrozoTemplateSetter64()
        {
        }

		/// <summary>
		/// Sets a template to a <see cref="IShapeData"/> instance.
		/// </summary>
		/// <param name="shapeData">The shape data the template is bound to.</param>
		public void SetTemplateData(IShapeData shapeData)
        {
			// All three tables used below come from this converted view, so the rows added end up
			// in the data reachable from it.
			IPropertyShapeData propertyShapeData = shapeData.ToPropertyShapeData();
			propertyShapeData.SetS("TELROZO", "13894-F5-64");

			ITableRefMeasurement tableRefMeasurement = propertyShapeData.TableRefMeasurementData;
			ITableItemRefMeasurement tableItemRefMeasurement = tableRefMeasurement.CreateItem();
			tableItemRefMeasurement.SetS("PRI", true);
			tableItemRefMeasurement.SetS("STE", "1");
			tableItemRefMeasurement.SetS("LEX", "furnished as per Check Sheet");
			tableItemRefMeasurement.SetS("MAD", "Diamond");
			// This literal equals the class's Guid attribute and is repeated in every AddSize call
			// below; changing the attribute means updating each of them.
			ISizeSpecificMeasurementOrFormulaData uos1 = tableItemRefMeasurement.AddSize(new Guid("eee045f4-37b7-48dd-9a25-3ed016680287"));
			uos1.SetS("GUN", "");
			tableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(uos1);
			tableRefMeasurement.Add(tableItemRefMeasurement);

			ITableRefFormula tableRefFormula = propertyShapeData.TableRefFormulaData;
			ITableItemRefFormula tableItemRefFormula = tableRefFormula.CreateItem();
			// Here the "IFE" value is "Size4".
			tableItemRefFormula.SetS("IFE", "Size4");
			// A second name for the same item, not a copy, so the array assigned through it
			// reaches the row added to the formula table.
			ITableItemRefFormula tableItemRefFormula1 = tableItemRefFormula;
			// A one-slot array: the single reference to key 184 is flagged true, and the slot is
			// filled before the array is assigned.
			var v = new UsedMeasurementOrFormulaReference[1];
			v[0] = new UsedMeasurementOrFormulaReference(true, new Key16((UInt16)184));
			tableItemRefFormula1.UsedMeasurementOrFormula = v;
			tableItemRefFormula.SetS("PRI", true);
			tableItemRefFormula.SetS("STE", "1");
			tableItemRefFormula.SetS("LEX", "furnished as per Check Sheet");
			tableItemRefFormula.SetS("MAD", "Rectangle");
			ISizeSpecificMeasurementOrFormulaData uos2 = tableItemRefFormula.AddSize(new Guid("eee045f4-37b7-48dd-9a25-3ed016680287"));
			uos2.SetS("GUN", "");
			tableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(uos2);
			tableRefFormula.Add(tableItemRefFormula);

			ITableRefDimensioning tableRefDimensioning = propertyShapeData.TableRefDimensioningData;
			ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.CreateItem();
			// The first dimensioning row gets DFS 3 and, unlike the second row, two concrete
			// entries that both use MEE 153 and TOT "EQ".
			tableItemRefDimensioning.SetF("DFS", (UInt16)3);
			tableItemRefDimensioning.SetS("STE", "1");
			tableItemRefDimensioning.SetS("LEX", "Grid system Ø35,2± 0,05");
			tableItemRefDimensioning.SetF("M1E", new Key16((UInt16)3));
			ISizeSpecificDimensioningData uos3 = tableItemRefDimensioning.AddSize(new Guid("eee045f4-37b7-48dd-9a25-3ed016680287"));
			uos3.SetS("GUN", "");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(uos3);
			IConcreteDimensioningData cod1 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod1.SetF("MEE", (UInt16)153);
			cod1.SetF("MEL", (UInt16)1);
			cod1.SetS("PMN", "");
			cod1.SetS("TOT", "EQ");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod1);
			// This entry differs from the previous one only in MEL, which is 404 instead of 1;
			// both are attached before the row is added.
			IConcreteDimensioningData cod2 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod2.SetF("MEE", (UInt16)153);
			cod2.SetF("MEL", (UInt16)404);
			cod2.SetS("PMN", "");
			cod2.SetS("TOT", "EQ");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod2);
			tableRefDimensioning.Add(tableItemRefDimensioning);

			// The first row was already passed to Add above; this only rebinds the local variable
			// to a fresh item.
			tableItemRefDimensioning = tableRefDimensioning.CreateItem();
			tableItemRefDimensioning.SetF("DFS", (UInt16)12);
			tableItemRefDimensioning.SetS("STE", "1");
			tableItemRefDimensioning.SetS("LEX", "<= Ø16 0-0,25");
			tableItemRefDimensioning.SetF("M1E", new Key16((UInt16)3));
			ISizeSpecificDimensioningData uos4 = tableItemRefDimensioning.AddSize(new Guid("eee045f4-37b7-48dd-9a25-3ed016680287"));
			uos4.SetS("GUN", "");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(uos4);
			// The names cod3 and cod4 continue the count from the first row, but both entries are
			// created from and attached to this second row.
			IConcreteDimensioningData cod3 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod3.SetF("MEE", (UInt16)155);
			cod3.SetF("MEL", (UInt16)1);
			cod3.SetS("PMN", "");
			// This entry's TOT is "<=", while the next entry on the same row, with MEL 2, uses
			// "MFC".
			cod3.SetS("TOT", "<=");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod3);
			IConcreteDimensioningData cod4 = tableItemRefDimensioning.CreateConcreteDimensioningData();
			cod4.SetF("MEE", (UInt16)155);
			cod4.SetF("MEL", (UInt16)2);
			cod4.SetS("PMN", "");
			cod4.SetS("TOT", "MFC");
			tableItemRefDimensioning.AddConcreteDimensioningData(cod4);
			// The method returns nothing; its whole effect is in the tables obtained from the
			// converted shape data.
			tableRefDimensioning.Add(tableItemRefDimensioning);
		}
	}
}
