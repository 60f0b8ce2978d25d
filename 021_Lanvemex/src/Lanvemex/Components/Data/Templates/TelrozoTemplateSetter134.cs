/*
 * Fills one IShapeData object with a fixed template. It selects a shape size by Guid, appends rows
 * to the grading tables for measurements, formulas, dimensions, grading points and fabric pieces,
 * merges a custom metadata entry, and then creates or extends three single shapes with their
 * outline lines and marks. All data flows through the single argument, and the class keeps no
 * state between calls. Rows refer to each other by Key16 values parsed from matching strings, so a
 * key written in one table reappears as a reference in another: grading point keys show up as
 * dimension span ends and line FormulaCandidateIDs, and shape keys show up as SingleShapeKey.
 * Table rows are appended without any presence check, while each single shape is first searched
 * for and only built when absent; otherwise the existing shape gets its used points and lines
 * added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// Sealed implementation of ITelrozoTemplateSetter with no fields. GuidAttribute fixes the Guid
	/// that Type.GUID reports for this class instead of one the runtime derives, so anything that
	/// identifies the class by that Guid depends on the attribute text staying as it is.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("021fa0a2-34b0-4735-a01f-0255ead87d86")]
	public sealed class TelrozoTemplateSetter134 : ITelrozoTemplateSetter
	{
		/// <summary>
		/// Parameterless and empty, so no setup is needed before SetTemplateData. All work happens
		/// on the argument passed to that method.
		/// </summary>
		public TelrozoTemplateSetter134()
		{
		}

		/// <summary>
		/// Writes into shapeData and returns nothing. shapeData, its Grading and its MetaData are
		/// dereferenced at once, so they must be non-null. The grading-table rows are appended on
		/// every call with nothing guarding against an earlier call. The shape section further down
		/// first looks for existing shapes and size before adding them.
		/// </summary>
		public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
		{
			// The unchecked block lets the constant casts below compile although the constants
			// exceed the target range, such as (ushort)281384 and (short)281408. Such a cast keeps
			// the low 16 bits: 281384 − 4·65536 = 19240 and 281408 − 4·65536 = 19264. Without this
			// block those conversions would be rejected at compile time. Casting an integer to an
			// enum type checks no named member either, so the enum values below are stored exactly
			// as cast.
			unchecked
			{
				// The same Guid text is used here, for every ShapeSizeId below and for the size
				// lookup near the end. Because Guid equality compares values, all of them denote
				// one size, and changing one occurrence without the others splits them apart.
				shapeData.Grading.SelectedShapeSizeId = new System.Guid("135272");
				// Measurement table. Each row comes from the table's CreateItem, gets its flag,
				// control id, key and description, and receives one size-specific length through
				// CreateSizeSpecificData and AddSizeData. Only then is it passed to Add, so the
				// row is fully built when it enters the table.
				Lanvemex.Components.Data.PatternData.Tables.ITableRefMeasurement tableRefMeasurement267 = shapeData.Grading.TableMeasurement;
				Lanvemex.Components.Data.PatternData.Tables.ITableItemRefMeasurement tableItemRefMeasurement269 = tableRefMeasurement267.CreateItem();
				// Comparing an integer literal with zero produces the bool: any nonzero constant
				// gives true and zero gives false. Every boolean flag in this method is set this
				// way.
				tableItemRefMeasurement269.RestrictSizeValue = 281348 != 0;
				tableItemRefMeasurement269.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefMeasurement269.Key = Key16.Parse("138233");
				tableItemRefMeasurement269.Description = "138242";
				// The size-specific entry is created by the row it belongs to, tagged with the
				// shared size Guid, and given a length before AddSizeData attaches it to that row.
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificMeasurementOrFormulaData data270 = tableItemRefMeasurement269.CreateSizeSpecificData();
				data270.ShapeSizeId = new System.Guid("135272");
				data270.LengthInCm = 281352;
				tableItemRefMeasurement269.AddSizeData(data270);
				tableRefMeasurement267.Add(tableItemRefMeasurement269);
				// The variable is reused for the next row. The previous row was already passed to
				// Add, so reassigning the local does not change what the table holds.
				tableItemRefMeasurement269 = tableRefMeasurement267.CreateItem();
				tableItemRefMeasurement269.RestrictSizeValue = 281360 != 0;
				tableItemRefMeasurement269.ShapeTypeControlId = new System.Guid("143297");
				// This key, 143370, is used again below as the ParentDimensionID of the last
				// dimensioning row, so the two strings have to stay the same.
				tableItemRefMeasurement269.Key = Key16.Parse("143370");
				tableItemRefMeasurement269.Description = "143379";
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificMeasurementOrFormulaData data271 = tableItemRefMeasurement269.CreateSizeSpecificData();
				data271.ShapeSizeId = new System.Guid("135272");
				data271.LengthInCm = 281364;
				tableItemRefMeasurement269.AddSizeData(data271);
				tableRefMeasurement267.Add(tableItemRefMeasurement269);
				// Formula table with a single row. Its key 143483 reappears below as the
				// ReferenceDimensionID of the fifth dimensioning row.
				Lanvemex.Components.Data.PatternData.Tables.ITableRefFormula tableRefFormula286 = shapeData.Grading.TableFormula;
				Lanvemex.Components.Data.PatternData.Tables.ITableItemRefFormula tableItemRefFormula287 = tableRefFormula286.CreateItem();
				// The expression is stored as text. The array built next lists the measurements or
				// formulas it uses, each as a flag plus a Key16 built from a wrapped ushort
				// constant.
				tableItemRefFormula287.FormulaExpression = "143464";
				// The array is allocated with the literal length and exactly one slot is assigned.
				// Any slot left unassigned keeps the element type's default value, and the whole
				// array is handed to the row afterwards.
				Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[] references = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[281372];
				references[281376] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(281380 != 0, new Key16(((ushort)281384)));
				tableItemRefFormula287.UsedMeasurementOrFormula = references;
				tableItemRefFormula287.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefFormula287.Key = Key16.Parse("143483");
				tableItemRefFormula287.Description = "143494";
				// Size-specific length for the formula row, tagged with the shared size Guid like
				// the measurement rows.
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificMeasurementOrFormulaData data288 = tableItemRefFormula287.CreateSizeSpecificData();
				data288.ShapeSizeId = new System.Guid("135272");
				data288.LengthInCm = 281388;
				tableItemRefFormula287.AddSizeData(data288);
				tableRefFormula286.Add(tableItemRefFormula287);
				// Dimensioning table, six rows. Each row names the single shape it belongs to
				// through SingleShapeKey and sits under a parent dimension or, in the fifth row,
				// refers to a reference dimension. It carries one size-specific entry and two
				// concrete spans, each between a start and an end grading point with a minimum and
				// a maximum.
				Lanvemex.Components.Data.PatternData.Tables.ITableRefDimensioning tableRefDimensioning289 = shapeData.Grading.TableDimensioning;
				Lanvemex.Components.Data.PatternData.Tables.ITableItemRefDimensioning tableItemRefDimensioning290 = tableRefDimensioning289.CreateItem();
				// Only the first, second and fifth rows set IsAlternativeDim. The others keep
				// whatever value CreateItem gave them.
				tableItemRefDimensioning290.IsAlternativeDim = 281396 != 0;
				tableItemRefDimensioning290.SingleShapeKey = Key16.Parse("135345");
				tableItemRefDimensioning290.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefDimensioning290.Key = Key16.Parse("143606");
				// Wrapping the parsed key in Nullable<Key16> marks a parent as present. The first
				// two rows share parent 137458, the third and fourth share 138685, and the sixth
				// uses 143370.
				tableItemRefDimensioning290.ParentDimensionID = new System.Nullable<Key16>(Key16.Parse("137458"));
				// The first two rows give their size entry a Value and a Precision. The later rows
				// attach an entry with only its ShapeSizeId.
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData data291 = tableItemRefDimensioning290.CreateSizeSpecificData();
				data291.ShapeSizeId = new System.Guid("135272");
				data291.Value = 281400;
				data291.Precision = ((short)281408);
				tableItemRefDimensioning290.AddSizeData(data291);
				// Concrete entries are created by the row and added in order, two per row here.
				// Each span runs from StartGradingPointKey to EndGradingPointKey and has its own
				// minimum and maximum.
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data292 = tableItemRefDimensioning290.CreateConcreteData();
				data292.StartGradingPointKey = Key16.Parse("141456");
				data292.EndGradingPointKey = Key16.Parse("145043");
				data292.ValueMin = 281412;
				data292.ValueMax = 281420;
				tableItemRefDimensioning290.AddConcreteData(data292);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data293 = tableItemRefDimensioning290.CreateConcreteData();
				// 165505 and 165514 are keys of grading point rows for shape 135345 that are only
				// added further down. The link is by key value, not by an object already present
				// in a table.
				data293.StartGradingPointKey = Key16.Parse("165505");
				data293.EndGradingPointKey = Key16.Parse("165514");
				data293.ValueMin = 281428;
				data293.ValueMax = 281436;
				tableItemRefDimensioning290.AddConcreteData(data293);
				tableRefDimensioning289.Add(tableItemRefDimensioning290);
				// The second row belongs to shape 74527 and shares parent 137458 with the first
				// row, which belongs to shape 135345.
				tableItemRefDimensioning290 = tableRefDimensioning289.CreateItem();
				tableItemRefDimensioning290.IsAlternativeDim = 281444 != 0;
				tableItemRefDimensioning290.SingleShapeKey = Key16.Parse("74527");
				tableItemRefDimensioning290.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefDimensioning290.Key = Key16.Parse("137449");
				tableItemRefDimensioning290.ParentDimensionID = new System.Nullable<Key16>(Key16.Parse("137458"));
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData data294 = tableItemRefDimensioning290.CreateSizeSpecificData();
				data294.ShapeSizeId = new System.Guid("135272");
				data294.Value = 281448;
				data294.Precision = ((short)281456);
				tableItemRefDimensioning290.AddSizeData(data294);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data295 = tableItemRefDimensioning290.CreateConcreteData();
				data295.StartGradingPointKey = Key16.Parse("143744");
				data295.EndGradingPointKey = Key16.Parse("143597");
				data295.ValueMin = 281460;
				data295.ValueMax = 281468;
				tableItemRefDimensioning290.AddConcreteData(data295);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data296 = tableItemRefDimensioning290.CreateConcreteData();
				data296.StartGradingPointKey = Key16.Parse("164318");
				data296.EndGradingPointKey = Key16.Parse("164327");
				data296.ValueMin = 281476;
				data296.ValueMax = 281484;
				tableItemRefDimensioning290.AddConcreteData(data296);
				tableRefDimensioning289.Add(tableItemRefDimensioning290);
				// The third row leaves IsAlternativeDim unset. Its size entry gets only the size
				// Guid, so Value and Precision stay at what CreateSizeSpecificData provides.
				tableItemRefDimensioning290 = tableRefDimensioning289.CreateItem();
				tableItemRefDimensioning290.SingleShapeKey = Key16.Parse("135345");
				tableItemRefDimensioning290.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefDimensioning290.Key = Key16.Parse("143633");
				tableItemRefDimensioning290.ParentDimensionID = new System.Nullable<Key16>(Key16.Parse("138685"));
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData data297 = tableItemRefDimensioning290.CreateSizeSpecificData();
				data297.ShapeSizeId = new System.Guid("135272");
				tableItemRefDimensioning290.AddSizeData(data297);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data298 = tableItemRefDimensioning290.CreateConcreteData();
				// Both spans start at 145043, the end point of the first row's first span. They
				// end at 165514 and 165523, two grading points of shape 135345.
				data298.StartGradingPointKey = Key16.Parse("145043");
				data298.EndGradingPointKey = Key16.Parse("165514");
				data298.ValueMin = 281492;
				data298.ValueMax = 281500;
				tableItemRefDimensioning290.AddConcreteData(data298);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data299 = tableItemRefDimensioning290.CreateConcreteData();
				data299.StartGradingPointKey = Key16.Parse("145043");
				data299.EndGradingPointKey = Key16.Parse("165523");
				data299.ValueMin = 281508;
				data299.ValueMax = 281516;
				tableItemRefDimensioning290.AddConcreteData(data299);
				tableRefDimensioning289.Add(tableItemRefDimensioning290);
				// The fourth row mirrors the third for shape 74527. Both of its spans start at
				// 143597 and end at the grading points 164327 and 164356.
				tableItemRefDimensioning290 = tableRefDimensioning289.CreateItem();
				tableItemRefDimensioning290.SingleShapeKey = Key16.Parse("74527");
				tableItemRefDimensioning290.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefDimensioning290.Key = Key16.Parse("143579");
				tableItemRefDimensioning290.ParentDimensionID = new System.Nullable<Key16>(Key16.Parse("138685"));
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData data300 = tableItemRefDimensioning290.CreateSizeSpecificData();
				data300.ShapeSizeId = new System.Guid("135272");
				tableItemRefDimensioning290.AddSizeData(data300);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data301 = tableItemRefDimensioning290.CreateConcreteData();
				data301.StartGradingPointKey = Key16.Parse("143597");
				data301.EndGradingPointKey = Key16.Parse("164327");
				data301.ValueMin = 281524;
				data301.ValueMax = 281532;
				tableItemRefDimensioning290.AddConcreteData(data301);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data302 = tableItemRefDimensioning290.CreateConcreteData();
				data302.StartGradingPointKey = Key16.Parse("143597");
				data302.EndGradingPointKey = Key16.Parse("164356");
				data302.ValueMin = 281540;
				data302.ValueMax = 281548;
				tableItemRefDimensioning290.AddConcreteData(data302);
				tableRefDimensioning289.Add(tableItemRefDimensioning290);
				// The fifth row, for shape 74354, sets ReferenceDimensionID to 143483, the formula
				// row's key, instead of a parent. Its spans use grading points 143671 to 143704 of
				// that shape.
				tableItemRefDimensioning290 = tableRefDimensioning289.CreateItem();
				tableItemRefDimensioning290.IsAlternativeDim = 281556 != 0;
				tableItemRefDimensioning290.SingleShapeKey = Key16.Parse("74354");
				tableItemRefDimensioning290.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefDimensioning290.Key = Key16.Parse("143660");
				tableItemRefDimensioning290.ReferenceDimensionID = new System.Nullable<Key16>(Key16.Parse("143483"));
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData data303 = tableItemRefDimensioning290.CreateSizeSpecificData();
				data303.ShapeSizeId = new System.Guid("135272");
				tableItemRefDimensioning290.AddSizeData(data303);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data304 = tableItemRefDimensioning290.CreateConcreteData();
				data304.StartGradingPointKey = Key16.Parse("143671");
				data304.EndGradingPointKey = Key16.Parse("143682");
				data304.ValueMin = 281560;
				data304.ValueMax = 281568;
				tableItemRefDimensioning290.AddConcreteData(data304);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data305 = tableItemRefDimensioning290.CreateConcreteData();
				data305.StartGradingPointKey = Key16.Parse("143693");
				data305.EndGradingPointKey = Key16.Parse("143704");
				data305.ValueMin = 281576;
				data305.ValueMax = 281584;
				tableItemRefDimensioning290.AddConcreteData(data305);
				tableRefDimensioning289.Add(tableItemRefDimensioning290);
				// The sixth row sits under 143370, the second measurement row's key. Both of its
				// spans start at grading point 143671.
				tableItemRefDimensioning290 = tableRefDimensioning289.CreateItem();
				tableItemRefDimensioning290.SingleShapeKey = Key16.Parse("74354");
				tableItemRefDimensioning290.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefDimensioning290.Key = Key16.Parse("143715");
				tableItemRefDimensioning290.ParentDimensionID = new System.Nullable<Key16>(Key16.Parse("143370"));
				Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData data306 = tableItemRefDimensioning290.CreateSizeSpecificData();
				data306.ShapeSizeId = new System.Guid("135272");
				tableItemRefDimensioning290.AddSizeData(data306);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data307 = tableItemRefDimensioning290.CreateConcreteData();
				data307.StartGradingPointKey = Key16.Parse("143671");
				data307.EndGradingPointKey = Key16.Parse("143693");
				data307.ValueMin = 281592;
				data307.ValueMax = 281600;
				tableItemRefDimensioning290.AddConcreteData(data307);
				Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData data308 = tableItemRefDimensioning290.CreateConcreteData();
				data308.StartGradingPointKey = Key16.Parse("143671");
				data308.EndGradingPointKey = Key16.Parse("143724");
				data308.ValueMin = 281608;
				data308.ValueMax = 281616;
				tableItemRefDimensioning290.AddConcreteData(data308);
				tableRefDimensioning289.Add(tableItemRefDimensioning290);
				// Grading point table. Each row names its shape and its own key and gets one or
				// more dependencies created with a kind. Most dependencies also get an orientation
				// and a ReferencePointID naming another point. The keys set here are the ones the
				// dimension spans above and the shape lines and mark below refer to.
				Lanvemex.Components.Data.PatternData.Tables.ITableRefGradingPoint tableRefGradingPoint304 = shapeData.Grading.TableGradingPoint;
				Lanvemex.Components.Data.PatternData.Tables.ITableItemRefGradingPoint tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("135345");
				// CreateDependency takes the kind up front. The dependency is then configured and
				// attached with AddDependency, and the row only enters the table at Add, after its
				// key is set.
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef306 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281624)));
				gradingPointDependencyRef306.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281628));
				// This first point refers to 165523, which is the key of the very next row.
				// References resolve by key value and do not depend on the order of Add calls
				// here.
				gradingPointDependencyRef306.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("165523"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef306);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("166164");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("135345");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef307 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281632)));
				gradingPointDependencyRef307.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281636));
				// This point, 165523, refers back to 166164, so the two rows name each other. The
				// next two rows, 165505 and 165514, form the same kind of pair.
				gradingPointDependencyRef307.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("166164"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef307);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("165523");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("135345");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef308 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281640)));
				gradingPointDependencyRef308.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281644));
				gradingPointDependencyRef308.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("165514"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef308);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("165505");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("135345");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef309 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281648)));
				gradingPointDependencyRef309.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281652));
				gradingPointDependencyRef309.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("165505"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef309);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("165514");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				// The four points of shape 74527 pair up the same way: 164336 with 164356, and
				// 164318 with 164327.
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74527");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef310 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281656)));
				gradingPointDependencyRef310.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281660));
				gradingPointDependencyRef310.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("164356"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef310);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("164336");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74527");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef311 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281664)));
				gradingPointDependencyRef311.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281668));
				gradingPointDependencyRef311.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("164327"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef311);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("164318");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74527");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef312 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281672)));
				gradingPointDependencyRef312.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281676));
				gradingPointDependencyRef312.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("164336"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef312);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("164356");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74527");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef313 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281680)));
				gradingPointDependencyRef313.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281684));
				gradingPointDependencyRef313.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("164318"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef313);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("164327");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				// The first point of shape 74354 is the only row that sets IsVisible. Its single
				// dependency sets ShiftSizesID instead of an orientation and a reference point.
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74354");
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.IsVisible = 281688 != 0;
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef314 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281692)));
				// ShiftSizesID names 143671. That row, added next, names this point, 143753, back
				// through its own ShiftSizesID dependency.
				gradingPointDependencyRef314.ShiftSizesID = new System.Nullable<Key16>(Key16.Parse("143671"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef314);
				tableItemRefGradingPoint305.Key = Key16.Parse("143753");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74354");
				// This row gets two dependencies. One is oriented and refers to 143682, and the
				// other shifts sizes with 143753; both are attached before Add.
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef315 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281696)));
				gradingPointDependencyRef315.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281700));
				gradingPointDependencyRef315.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("143682"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef315);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef316 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281704)));
				gradingPointDependencyRef316.ShiftSizesID = new System.Nullable<Key16>(Key16.Parse("143753"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef316);
				tableItemRefGradingPoint305.Key = Key16.Parse("143671");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74354");
				// 143693 and 143704 refer to each other, just as 143671 and 143682 do across the
				// rows around this one.
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef317 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281708)));
				gradingPointDependencyRef317.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281712));
				gradingPointDependencyRef317.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("143704"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef317);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("143693");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74354");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef318 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281716)));
				gradingPointDependencyRef318.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281720));
				gradingPointDependencyRef318.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("143671"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef318);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("143682");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74354");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef319 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281724)));
				gradingPointDependencyRef319.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281728));
				gradingPointDependencyRef319.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("143693"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef319);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("143704");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74354");
				// 143724 refers to 143764, and the last row, 143764, refers back to 143724.
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef320 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281732)));
				gradingPointDependencyRef320.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281736));
				gradingPointDependencyRef320.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("143764"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef320);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("143724");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				tableItemRefGradingPoint305 = tableRefGradingPoint304.CreateItem();
				tableItemRefGradingPoint305.SingleShapeKey = Key16.Parse("74354");
				Lanvemex.Components.Data.PatternData.Tables.IGradingPointDependencyRef gradingPointDependencyRef321 = tableItemRefGradingPoint305.CreateDependency(((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)(281740)));
				gradingPointDependencyRef321.Orientation = ((Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)(281744));
				gradingPointDependencyRef321.ReferencePointID = new System.Nullable<Key16>(Key16.Parse("143724"));
				tableItemRefGradingPoint305.AddDependency(gradingPointDependencyRef321);
				tableItemRefGradingPoint305.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefGradingPoint305.Key = Key16.Parse("143764");
				tableRefGradingPoint304.Add(tableItemRefGradingPoint305);
				// Fabric piece table with a single row. Its key 74354 is the same text as the
				// third shape's key, and its SizeGradeID 143671 is one of that shape's grading
				// points.
				Lanvemex.Components.Data.PatternData.Tables.ITableRefFabricPiece tableRefFabricPiece323 = shapeData.Grading.TableFabricPiece;
				Lanvemex.Components.Data.PatternData.Tables.ITableItemRefFabricPiece tableItemRefFabricPiece324 = tableRefFabricPiece323.CreateItem();
				tableItemRefFabricPiece324.SingleShapeKind = ((Lanvemex.Components.Data.PatternData.Tables.SingleShapeKind)(281748));
				tableItemRefFabricPiece324.ShapeTypeControlId = new System.Guid("143297");
				tableItemRefFabricPiece324.SizeGradeID = Key16.Parse("143671");
				tableItemRefFabricPiece324.LinkedSizeGradeID = Key16.Parse("143775");
				tableItemRefFabricPiece324.LinkingRowPosition = ((Lanvemex.Components.Data.PatternData.Tables.LinkingRowPositionKind)(281752));
				// ProtectionRowsRef is read twice. The first read sets IsEnabled and RowCount, the
				// second sets IsEnabled again and RowOffset. If the property returns the same
				// object both times, the later IsEnabled value is the one that stays.
				Lanvemex.Components.Data.PatternData.Shape.IProtectionRowsRef protectionRowsRef325 = tableItemRefFabricPiece324.ProtectionRowsRef;
				protectionRowsRef325.IsEnabled = 281756 != 0;
				// int.Parse reads the text with the current culture and throws FormatException or
				// OverflowException for text that is not a valid Int32. FabricLayerIndex below is
				// parsed the same way.
				protectionRowsRef325.RowCount = int.Parse("143784");
				Lanvemex.Components.Data.PatternData.Shape.IProtectionRowsRef protectionRowsRef326 = tableItemRefFabricPiece324.ProtectionRowsRef;
				protectionRowsRef326.IsEnabled = 281760 != 0;
				protectionRowsRef326.RowOffset = int.Parse("143857");
				tableItemRefFabricPiece324.FabricLayerIndex = int.Parse("143930");
				tableItemRefFabricPiece324.Key = Key16.Parse("74354");
				// The level-set id is kept as text, unlike the integer fields parsed above.
				tableItemRefFabricPiece324.FabricCodeLevelSetIdString = "144003";
				tableRefFabricPiece323.Add(tableItemRefFabricPiece324);
				// Custom metadata is read under this key and written back under the same key as
				// metaDataKey further down, so both strings must match. GetCustomMetaData
				// returning null is the empty case handled next.
				Lanvemex.Components.Data.PatternData.CustomMetaData customMetaData = shapeData.MetaData.GetCustomMetaData("99419");
				if ((customMetaData == null))
				{
					// The fresh object is built only to supply an empty list and a flag. It is
					// never written back itself, because a new object replaces it after the list
					// has grown.
					Lanvemex.Components.Data.PatternData.CustomMetaData newCustomMetaData = new Lanvemex.Components.Data.PatternData.CustomMetaData();
					newCustomMetaData.AreCustomChangesFlag = 281764 != 0;
					newCustomMetaData.UserType = new System.Collections.Generic.List<Key16>();
					customMetaData = newCustomMetaData;
				}
				// The as cast yields null when UserType is not a List<Key16>, so AddRange needs
				// that concrete type. When the entry came from GetCustomMetaData, this is the
				// stored list instance, and AddRange changes it in place before SetCustomMetaData
				// runs.
				System.Collections.Generic.List<Key16> userTypes = (customMetaData.UserType as System.Collections.Generic.List<Key16>);
				// A new array of the literal length gets one slot assigned. The remaining slots
				// hold default Key16 values, and AddRange appends every element, defaults
				// included, in array order.
				Key16[] newUserTypes = new Key16[281768];
				newUserTypes[281772] = new Key16(((ushort)281776));
				userTypes.AddRange(newUserTypes);
				Lanvemex.Components.Data.PatternData.Shape.IShapeMetaData shapeMetaData = shapeData.MetaData;
				string metaDataKey = "99419";
				// The replacement object carries its own literal flag and the grown list. The flag
				// of the entry read above is not carried over.
				Lanvemex.Components.Data.PatternData.CustomMetaData updatedMetaData = new Lanvemex.Components.Data.PatternData.CustomMetaData();
				updatedMetaData.AreCustomChangesFlag = 281780 != 0;
				updatedMetaData.UserType = userTypes;
				shapeMetaData.SetCustomMetaData(metaDataKey, updatedMetaData);
				// The size is looked up by the shared Guid. FirstOrDefault returns null when no
				// size matches, and that null is what leads to creating the size.
				Lanvemex.Components.Data.PatternData.Shape.IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault((size) => (size.Id == (new System.Guid("135272"))));
				if ((shapeSize == null))
				{
					// AddSize takes a name string. The new size's Id is set to the lookup Guid so
					// that a later lookup by that Guid finds this size instead of adding another.
					shapeSize = shapeData.AddSize("74325");
					shapeSize.Deleted = 281784 != 0;
					shapeSize.Id = new System.Guid("135272");
				}
				// All three shapes follow one pattern. Any tests the size's shapes by numeric
				// metadata key; with no match a shape is created and fully built, and otherwise an
				// existing shape is fetched and only its used points and lines are added.
				if (!(shapeSize.SingleShapes.Any((shape) => (shape.MetaData.Key.Key == 448224))))
				{
					// AddSingleShape attaches the new shape to shapeSize. SetSize gets two values,
					// then the input type and metadata key 135345 are set; that key is the
					// SingleShapeKey of the matching dimension and grading point rows.
					Lanvemex.Components.Data.PatternData.Shape.ISingleShape singleShape329 = shapeData.AddSingleShape(shapeSize);
					singleShape329.SetSize(281788, 281792);
					singleShape329.ShapeInputType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeInputType)(281796));
					singleShape329.MetaData.Key = Key16.Parse("135345");
					// The base element is created on the shape and receives four used points from
					// wrapped ushort constants, one for each of the four line rows added below.
					Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement331 = singleShape329.CreateBaseShapeElement();
					shapeElement331.MirrorType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMirrorType)(281800));
					shapeElement331.AddUsedPoint(new Key16(((ushort)281804)));
					shapeElement331.AddUsedPoint(new Key16(((ushort)281808)));
					shapeElement331.AddUsedPoint(new Key16(((ushort)281812)));
					shapeElement331.AddUsedPoint(new Key16(((ushort)281816)));
					Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine tableRefShapeLine332 = singleShape329.TableShapeLine;
					// Line rows for this shape. Each sets a curve type, apex and recurve factors,
					// begin and end positions plus an integer begin position, the grading point it
					// follows through FormulaCandidateID, its key and a style. The four
					// FormulaCandidateIDs are exactly the four grading points of shape 135345.
					Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine tableItemRefShapeLine333 = tableRefShapeLine332.CreateItem();
					tableItemRefShapeLine333.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(281820));
					tableItemRefShapeLine333.ApexX = 281824;
					tableItemRefShapeLine333.ApexY = 281828;
					tableItemRefShapeLine333.RecurveFactorX = 281832;
					tableItemRefShapeLine333.RecurveFactorY = 281836;
					tableItemRefShapeLine333.BeginPos = 281840;
					tableItemRefShapeLine333.EndPos = 281848;
					// The unchecked wrap applies here too: 281856 − 4·65536 gives 19712 as the
					// ushort begin position.
					tableItemRefShapeLine333.BeginPosInt = ((ushort)281856);
					tableItemRefShapeLine333.FormulaCandidateID = Key16.Parse("165505");
					tableItemRefShapeLine333.Key = Key16.Parse("164804");
					tableItemRefShapeLine333.StyleID = Key16.Parse("136345");
					tableRefShapeLine332.Add(tableItemRefShapeLine333);
					tableItemRefShapeLine333 = tableRefShapeLine332.CreateItem();
					// Only the second and fourth lines set LineLocationForMainLine, and only the
					// third and fourth set ShapeMainLineType. The other lines keep what CreateItem
					// gave them.
					tableItemRefShapeLine333.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(281860));
					tableItemRefShapeLine333.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(281864));
					tableItemRefShapeLine333.ApexX = 281868;
					tableItemRefShapeLine333.ApexY = 281872;
					tableItemRefShapeLine333.RecurveFactorX = 281876;
					tableItemRefShapeLine333.RecurveFactorY = 281880;
					tableItemRefShapeLine333.BeginPos = 281884;
					tableItemRefShapeLine333.EndPos = 281892;
					tableItemRefShapeLine333.BeginPosInt = ((ushort)281900);
					tableItemRefShapeLine333.FormulaCandidateID = Key16.Parse("165514");
					tableItemRefShapeLine333.Key = Key16.Parse("164815");
					tableItemRefShapeLine333.StyleID = Key16.Parse("136375");
					tableRefShapeLine332.Add(tableItemRefShapeLine333);
					tableItemRefShapeLine333 = tableRefShapeLine332.CreateItem();
					tableItemRefShapeLine333.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(281904));
					tableItemRefShapeLine333.ApexX = 281908;
					tableItemRefShapeLine333.ApexY = 281912;
					tableItemRefShapeLine333.RecurveFactorX = 281916;
					tableItemRefShapeLine333.RecurveFactorY = 281920;
					tableItemRefShapeLine333.BeginPos = 281924;
					tableItemRefShapeLine333.EndPos = 281932;
					tableItemRefShapeLine333.BeginPosInt = ((ushort)281940);
					tableItemRefShapeLine333.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(281944));
					tableItemRefShapeLine333.FormulaCandidateID = Key16.Parse("166164");
					tableItemRefShapeLine333.Key = Key16.Parse("164826");
					tableItemRefShapeLine333.StyleID = Key16.Parse("136345");
					tableRefShapeLine332.Add(tableItemRefShapeLine333);
					tableItemRefShapeLine333 = tableRefShapeLine332.CreateItem();
					tableItemRefShapeLine333.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(281948));
					tableItemRefShapeLine333.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(281952));
					tableItemRefShapeLine333.ApexX = 281956;
					tableItemRefShapeLine333.ApexY = 281960;
					tableItemRefShapeLine333.RecurveFactorX = 281964;
					tableItemRefShapeLine333.RecurveFactorY = 281968;
					tableItemRefShapeLine333.BeginPos = 281972;
					tableItemRefShapeLine333.EndPos = 281980;
					tableItemRefShapeLine333.BeginPosInt = ((ushort)281988);
					tableItemRefShapeLine333.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(281992));
					tableItemRefShapeLine333.FormulaCandidateID = Key16.Parse("165523");
					tableItemRefShapeLine333.Key = Key16.Parse("164837");
					tableItemRefShapeLine333.StyleID = Key16.Parse("136375");
					tableRefShapeLine332.Add(tableItemRefShapeLine333);
				}
				else
				{
					// Existing-shape path. FirstOrDefault returns null when no shape matches, and
					// the next line reads BaseShapeElement from the result, so a matching shape is
					// required here.
					Lanvemex.Components.Data.PatternData.Shape.ISingleShape singleShape334 = shapeSize.SingleShapes.FirstOrDefault((shape) => (shape.MetaData.Key.Key == 448228));
					Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement335 = singleShape334.BaseShapeElement;
					// FirstOrDefault over Key16 values returns default(Key16) when no point
					// satisfies the test. Whatever it yields is passed to both SetUsedAtPoints
					// calls.
					Key16 usedPointItem336 = shapeElement335.GetShapeElementInternalData().FirstOrDefault((point) => (point.Key % 448232 == 448236));
					// Each call passes a point key built from a wrapped ushort constant, the point
					// found above and a flag. Two more points are then appended with AddUsedPoint,
					// giving four in all.
					shapeElement335.SetUsedAtPoints(new Key16(((ushort)281996)), usedPointItem336, 282000 != 0);
					shapeElement335.SetUsedAtPoints(new Key16(((ushort)282004)), usedPointItem336, 282008 != 0);
					shapeElement335.AddUsedPoint(new Key16(((ushort)282012)));
					shapeElement335.AddUsedPoint(new Key16(((ushort)282016)));
					// These rows are added to the existing shape's line table. They use the same
					// keys, FormulaCandidateIDs and styles as the creation path, with their own
					// numeric values.
					Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine tableRefShapeLine337 = singleShape334.TableShapeLine;
					Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine tableItemRefShapeLine338 = tableRefShapeLine337.CreateItem();
					tableItemRefShapeLine338.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282020));
					tableItemRefShapeLine338.ApexX = 282024;
					tableItemRefShapeLine338.ApexY = 282028;
					tableItemRefShapeLine338.RecurveFactorX = 282032;
					tableItemRefShapeLine338.RecurveFactorY = 282036;
					tableItemRefShapeLine338.BeginPos = 282040;
					tableItemRefShapeLine338.EndPos = 282048;
					tableItemRefShapeLine338.BeginPosInt = ((ushort)282056);
					tableItemRefShapeLine338.FormulaCandidateID = Key16.Parse("165505");
					tableItemRefShapeLine338.Key = Key16.Parse("164804");
					tableItemRefShapeLine338.StyleID = Key16.Parse("136345");
					tableRefShapeLine337.Add(tableItemRefShapeLine338);
					tableItemRefShapeLine338 = tableRefShapeLine337.CreateItem();
					tableItemRefShapeLine338.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282060));
					tableItemRefShapeLine338.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282064));
					tableItemRefShapeLine338.ApexX = 282068;
					tableItemRefShapeLine338.ApexY = 282072;
					tableItemRefShapeLine338.RecurveFactorX = 282076;
					tableItemRefShapeLine338.RecurveFactorY = 282080;
					tableItemRefShapeLine338.BeginPos = 282084;
					tableItemRefShapeLine338.EndPos = 282092;
					tableItemRefShapeLine338.BeginPosInt = ((ushort)282100);
					tableItemRefShapeLine338.FormulaCandidateID = Key16.Parse("165514");
					tableItemRefShapeLine338.Key = Key16.Parse("164815");
					tableItemRefShapeLine338.StyleID = Key16.Parse("136375");
					tableRefShapeLine337.Add(tableItemRefShapeLine338);
					tableItemRefShapeLine338 = tableRefShapeLine337.CreateItem();
					tableItemRefShapeLine338.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282104));
					tableItemRefShapeLine338.ApexX = 282108;
					tableItemRefShapeLine338.ApexY = 282112;
					tableItemRefShapeLine338.RecurveFactorX = 282116;
					tableItemRefShapeLine338.RecurveFactorY = 282120;
					tableItemRefShapeLine338.BeginPos = 282124;
					tableItemRefShapeLine338.EndPos = 282132;
					tableItemRefShapeLine338.BeginPosInt = ((ushort)282140);
					tableItemRefShapeLine338.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(282144));
					tableItemRefShapeLine338.FormulaCandidateID = Key16.Parse("166164");
					tableItemRefShapeLine338.Key = Key16.Parse("164826");
					tableItemRefShapeLine338.StyleID = Key16.Parse("136345");
					tableRefShapeLine337.Add(tableItemRefShapeLine338);
					tableItemRefShapeLine338 = tableRefShapeLine337.CreateItem();
					tableItemRefShapeLine338.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282148));
					tableItemRefShapeLine338.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282152));
					tableItemRefShapeLine338.ApexX = 282156;
					tableItemRefShapeLine338.ApexY = 282160;
					tableItemRefShapeLine338.RecurveFactorX = 282164;
					tableItemRefShapeLine338.RecurveFactorY = 282168;
					tableItemRefShapeLine338.BeginPos = 282172;
					tableItemRefShapeLine338.EndPos = 282180;
					tableItemRefShapeLine338.BeginPosInt = ((ushort)282188);
					tableItemRefShapeLine338.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(282192));
					tableItemRefShapeLine338.FormulaCandidateID = Key16.Parse("165523");
					tableItemRefShapeLine338.Key = Key16.Parse("164837");
					tableItemRefShapeLine338.StyleID = Key16.Parse("136375");
					tableRefShapeLine337.Add(tableItemRefShapeLine338);
				}
				// Second shape, key 74527. Its lines follow grading points 164318, 164327, 164336
				// and 164356, the four points registered for that shape.
				if (!(shapeSize.SingleShapes.Any((shape) => (shape.MetaData.Key.Key == 448240))))
				{
					Lanvemex.Components.Data.PatternData.Shape.ISingleShape singleShape339 = shapeData.AddSingleShape(shapeSize);
					singleShape339.SetSize(282196, 282200);
					singleShape339.ShapeInputType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeInputType)(282204));
					singleShape339.MetaData.Key = Key16.Parse("74527");
					// Again four used points, matching the four line rows below. The line keys
					// 164804 to 164837 repeat those of the first shape, but each shape has its own
					// TableShapeLine.
					Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement340 = singleShape339.CreateBaseShapeElement();
					shapeElement340.MirrorType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMirrorType)(282208));
					shapeElement340.AddUsedPoint(new Key16(((ushort)282212)));
					shapeElement340.AddUsedPoint(new Key16(((ushort)282216)));
					shapeElement340.AddUsedPoint(new Key16(((ushort)282220)));
					shapeElement340.AddUsedPoint(new Key16(((ushort)282224)));
					Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine tableRefShapeLine341 = singleShape339.TableShapeLine;
					Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine tableItemRefShapeLine342 = tableRefShapeLine341.CreateItem();
					tableItemRefShapeLine342.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282228));
					tableItemRefShapeLine342.ApexX = 282232;
					tableItemRefShapeLine342.ApexY = 282236;
					tableItemRefShapeLine342.RecurveFactorX = 282240;
					tableItemRefShapeLine342.RecurveFactorY = 282244;
					tableItemRefShapeLine342.BeginPos = 282248;
					tableItemRefShapeLine342.EndPos = 282256;
					tableItemRefShapeLine342.BeginPosInt = ((ushort)282264);
					tableItemRefShapeLine342.FormulaCandidateID = Key16.Parse("164318");
					tableItemRefShapeLine342.Key = Key16.Parse("164804");
					tableItemRefShapeLine342.StyleID = Key16.Parse("136345");
					tableRefShapeLine341.Add(tableItemRefShapeLine342);
					tableItemRefShapeLine342 = tableRefShapeLine341.CreateItem();
					tableItemRefShapeLine342.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282268));
					tableItemRefShapeLine342.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282272));
					tableItemRefShapeLine342.ApexX = 282276;
					tableItemRefShapeLine342.ApexY = 282280;
					tableItemRefShapeLine342.RecurveFactorX = 282284;
					tableItemRefShapeLine342.RecurveFactorY = 282288;
					tableItemRefShapeLine342.BeginPos = 282292;
					tableItemRefShapeLine342.EndPos = 282300;
					tableItemRefShapeLine342.BeginPosInt = ((ushort)282308);
					tableItemRefShapeLine342.FormulaCandidateID = Key16.Parse("164327");
					tableItemRefShapeLine342.Key = Key16.Parse("164815");
					tableItemRefShapeLine342.StyleID = Key16.Parse("136375");
					tableRefShapeLine341.Add(tableItemRefShapeLine342);
					tableItemRefShapeLine342 = tableRefShapeLine341.CreateItem();
					tableItemRefShapeLine342.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282312));
					tableItemRefShapeLine342.ApexX = 282316;
					tableItemRefShapeLine342.ApexY = 282320;
					tableItemRefShapeLine342.RecurveFactorX = 282324;
					tableItemRefShapeLine342.RecurveFactorY = 282328;
					tableItemRefShapeLine342.BeginPos = 282332;
					tableItemRefShapeLine342.EndPos = 282340;
					tableItemRefShapeLine342.BeginPosInt = ((ushort)282348);
					tableItemRefShapeLine342.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(282352));
					tableItemRefShapeLine342.FormulaCandidateID = Key16.Parse("164336");
					tableItemRefShapeLine342.Key = Key16.Parse("164826");
					tableItemRefShapeLine342.StyleID = Key16.Parse("136345");
					tableRefShapeLine341.Add(tableItemRefShapeLine342);
					tableItemRefShapeLine342 = tableRefShapeLine341.CreateItem();
					tableItemRefShapeLine342.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282356));
					tableItemRefShapeLine342.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282360));
					tableItemRefShapeLine342.ApexX = 282364;
					tableItemRefShapeLine342.ApexY = 282368;
					tableItemRefShapeLine342.RecurveFactorX = 282372;
					tableItemRefShapeLine342.RecurveFactorY = 282376;
					tableItemRefShapeLine342.BeginPos = 282380;
					tableItemRefShapeLine342.EndPos = 282388;
					tableItemRefShapeLine342.BeginPosInt = ((ushort)282396);
					tableItemRefShapeLine342.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(282400));
					tableItemRefShapeLine342.FormulaCandidateID = Key16.Parse("164356");
					tableItemRefShapeLine342.Key = Key16.Parse("164837");
					tableItemRefShapeLine342.StyleID = Key16.Parse("136375");
					tableRefShapeLine341.Add(tableItemRefShapeLine342);
				}
				else
				{
					// Existing-shape path for the second shape. It needs a matching shape for the
					// same reason as the first one, and it adds two SetUsedAtPoints entries and
					// two used points.
					Lanvemex.Components.Data.PatternData.Shape.ISingleShape singleShape343 = shapeSize.SingleShapes.FirstOrDefault((shape) => (shape.MetaData.Key.Key == 448244));
					Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement344 = singleShape343.BaseShapeElement;
					Key16 usedPointItem345 = shapeElement344.GetShapeElementInternalData().FirstOrDefault((point) => (point.Key % 448248 == 448252));
					shapeElement344.SetUsedAtPoints(new Key16(((ushort)282404)), usedPointItem345, 282408 != 0);
					shapeElement344.SetUsedAtPoints(new Key16(((ushort)282412)), usedPointItem345, 282416 != 0);
					shapeElement344.AddUsedPoint(new Key16(((ushort)282420)));
					shapeElement344.AddUsedPoint(new Key16(((ushort)282424)));
					// These line rows repeat the creation path's keys and grading point references
					// on the existing shape's table.
					Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine tableRefShapeLine346 = singleShape343.TableShapeLine;
					Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine tableItemRefShapeLine347 = tableRefShapeLine346.CreateItem();
					tableItemRefShapeLine347.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282428));
					tableItemRefShapeLine347.ApexX = 282432;
					tableItemRefShapeLine347.ApexY = 282436;
					tableItemRefShapeLine347.RecurveFactorX = 282440;
					tableItemRefShapeLine347.RecurveFactorY = 282444;
					tableItemRefShapeLine347.BeginPos = 282448;
					tableItemRefShapeLine347.EndPos = 282456;
					tableItemRefShapeLine347.BeginPosInt = ((ushort)282464);
					tableItemRefShapeLine347.FormulaCandidateID = Key16.Parse("164318");
					tableItemRefShapeLine347.Key = Key16.Parse("164804");
					tableItemRefShapeLine347.StyleID = Key16.Parse("136345");
					tableRefShapeLine346.Add(tableItemRefShapeLine347);
					tableItemRefShapeLine347 = tableRefShapeLine346.CreateItem();
					tableItemRefShapeLine347.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282468));
					tableItemRefShapeLine347.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282472));
					tableItemRefShapeLine347.ApexX = 282476;
					tableItemRefShapeLine347.ApexY = 282480;
					tableItemRefShapeLine347.RecurveFactorX = 282484;
					tableItemRefShapeLine347.RecurveFactorY = 282488;
					tableItemRefShapeLine347.BeginPos = 282492;
					tableItemRefShapeLine347.EndPos = 282500;
					tableItemRefShapeLine347.BeginPosInt = ((ushort)282508);
					tableItemRefShapeLine347.FormulaCandidateID = Key16.Parse("164327");
					tableItemRefShapeLine347.Key = Key16.Parse("164815");
					tableItemRefShapeLine347.StyleID = Key16.Parse("136375");
					tableRefShapeLine346.Add(tableItemRefShapeLine347);
					tableItemRefShapeLine347 = tableRefShapeLine346.CreateItem();
					tableItemRefShapeLine347.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282512));
					tableItemRefShapeLine347.ApexX = 282516;
					tableItemRefShapeLine347.ApexY = 282520;
					tableItemRefShapeLine347.RecurveFactorX = 282524;
					tableItemRefShapeLine347.RecurveFactorY = 282528;
					tableItemRefShapeLine347.BeginPos = 282532;
					tableItemRefShapeLine347.EndPos = 282540;
					tableItemRefShapeLine347.BeginPosInt = ((ushort)282548);
					tableItemRefShapeLine347.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(282552));
					tableItemRefShapeLine347.FormulaCandidateID = Key16.Parse("164336");
					tableItemRefShapeLine347.Key = Key16.Parse("164826");
					tableItemRefShapeLine347.StyleID = Key16.Parse("136345");
					tableRefShapeLine346.Add(tableItemRefShapeLine347);
					tableItemRefShapeLine347 = tableRefShapeLine346.CreateItem();
					tableItemRefShapeLine347.ShapeCurveTypeForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType)(282556));
					tableItemRefShapeLine347.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282560));
					tableItemRefShapeLine347.ApexX = 282564;
					tableItemRefShapeLine347.ApexY = 282568;
					tableItemRefShapeLine347.RecurveFactorX = 282572;
					tableItemRefShapeLine347.RecurveFactorY = 282576;
					tableItemRefShapeLine347.BeginPos = 282580;
					tableItemRefShapeLine347.EndPos = 282588;
					tableItemRefShapeLine347.BeginPosInt = ((ushort)282596);
					tableItemRefShapeLine347.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(282600));
					tableItemRefShapeLine347.FormulaCandidateID = Key16.Parse("164356");
					tableItemRefShapeLine347.Key = Key16.Parse("164837");
					tableItemRefShapeLine347.StyleID = Key16.Parse("136375");
					tableRefShapeLine346.Add(tableItemRefShapeLine347);
				}
				// Third shape, key 74354: six used points, six lines and two marks. When it is
				// created, the return at the end of this branch ends the method, so the code after
				// the branch runs only when the shape already existed.
				if (!(shapeSize.SingleShapes.Any((shape) => (shape.MetaData.Key.Key == 448256))))
				{
					Lanvemex.Components.Data.PatternData.Shape.ISingleShape singleShape348 = shapeData.AddSingleShape(shapeSize);
					singleShape348.SetSize(282604, 282608);
					singleShape348.ShapeInputType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeInputType)(282612));
					singleShape348.MetaData.Key = Key16.Parse("74354");
					Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement350 = singleShape348.CreateBaseShapeElement();
					shapeElement350.MirrorType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMirrorType)(282616));
					// Six used points, one for each of the six line rows below.
					shapeElement350.AddUsedPoint(new Key16(((ushort)282620)));
					shapeElement350.AddUsedPoint(new Key16(((ushort)282624)));
					shapeElement350.AddUsedPoint(new Key16(((ushort)282628)));
					shapeElement350.AddUsedPoint(new Key16(((ushort)282632)));
					shapeElement350.AddUsedPoint(new Key16(((ushort)282636)));
					shapeElement350.AddUsedPoint(new Key16(((ushort)282640)));
					Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine tableRefShapeLine351 = singleShape348.TableShapeLine;
					// The first line sets no curve type, location or style, only geometry,
					// positions, the grading point 143671 and its key. The style keys on the other
					// lines differ from those of the first two shapes.
					Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine tableItemRefShapeLine352 = tableRefShapeLine351.CreateItem();
					tableItemRefShapeLine352.ApexX = 282644;
					tableItemRefShapeLine352.ApexY = 282648;
					tableItemRefShapeLine352.RecurveFactorX = 282652;
					tableItemRefShapeLine352.RecurveFactorY = 282656;
					tableItemRefShapeLine352.BeginPos = 282660;
					tableItemRefShapeLine352.EndPos = 282668;
					tableItemRefShapeLine352.BeginPosInt = ((ushort)282676);
					tableItemRefShapeLine352.FormulaCandidateID = Key16.Parse("143671");
					tableItemRefShapeLine352.Key = Key16.Parse("141905");
					tableRefShapeLine351.Add(tableItemRefShapeLine352);
					tableItemRefShapeLine352 = tableRefShapeLine351.CreateItem();
					// The second, fourth and sixth lines set LineLocationForMainLine, and the
					// fifth and sixth set ShapeMainLineType.
					tableItemRefShapeLine352.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282680));
					tableItemRefShapeLine352.ApexX = 282684;
					tableItemRefShapeLine352.ApexY = 282688;
					tableItemRefShapeLine352.RecurveFactorX = 282692;
					tableItemRefShapeLine352.RecurveFactorY = 282696;
					tableItemRefShapeLine352.BeginPos = 282700;
					tableItemRefShapeLine352.EndPos = 282708;
					tableItemRefShapeLine352.BeginPosInt = ((ushort)282716);
					tableItemRefShapeLine352.FormulaCandidateID = Key16.Parse("143682");
					tableItemRefShapeLine352.Key = Key16.Parse("141935");
					tableItemRefShapeLine352.StyleID = Key16.Parse("141946");
					tableRefShapeLine351.Add(tableItemRefShapeLine352);
					tableItemRefShapeLine352 = tableRefShapeLine351.CreateItem();
					tableItemRefShapeLine352.ApexX = 282720;
					tableItemRefShapeLine352.ApexY = 282724;
					tableItemRefShapeLine352.RecurveFactorX = 282728;
					tableItemRefShapeLine352.RecurveFactorY = 282732;
					tableItemRefShapeLine352.BeginPos = 282736;
					tableItemRefShapeLine352.EndPos = 282744;
					tableItemRefShapeLine352.BeginPosInt = ((ushort)282752);
					tableItemRefShapeLine352.FormulaCandidateID = Key16.Parse("143693");
					tableItemRefShapeLine352.Key = Key16.Parse("141965");
					tableItemRefShapeLine352.StyleID = Key16.Parse("142387");
					tableRefShapeLine351.Add(tableItemRefShapeLine352);
					tableItemRefShapeLine352 = tableRefShapeLine351.CreateItem();
					tableItemRefShapeLine352.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282756));
					tableItemRefShapeLine352.ApexX = 282760;
					tableItemRefShapeLine352.ApexY = 282764;
					tableItemRefShapeLine352.RecurveFactorX = 282768;
					tableItemRefShapeLine352.RecurveFactorY = 282772;
					tableItemRefShapeLine352.BeginPos = 282776;
					tableItemRefShapeLine352.EndPos = 282784;
					tableItemRefShapeLine352.BeginPosInt = ((ushort)282792);
					tableItemRefShapeLine352.FormulaCandidateID = Key16.Parse("143704");
					tableItemRefShapeLine352.Key = Key16.Parse("141976");
					tableItemRefShapeLine352.StyleID = Key16.Parse("144154");
					tableRefShapeLine351.Add(tableItemRefShapeLine352);
					tableItemRefShapeLine352 = tableRefShapeLine351.CreateItem();
					tableItemRefShapeLine352.ApexX = 282796;
					tableItemRefShapeLine352.ApexY = 282800;
					tableItemRefShapeLine352.RecurveFactorX = 282804;
					tableItemRefShapeLine352.RecurveFactorY = 282808;
					tableItemRefShapeLine352.BeginPos = 282812;
					tableItemRefShapeLine352.EndPos = 282820;
					tableItemRefShapeLine352.BeginPosInt = ((ushort)282828);
					tableItemRefShapeLine352.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(282832));
					tableItemRefShapeLine352.FormulaCandidateID = Key16.Parse("143724");
					tableItemRefShapeLine352.Key = Key16.Parse("144173");
					tableItemRefShapeLine352.StyleID = Key16.Parse("144184");
					tableRefShapeLine351.Add(tableItemRefShapeLine352);
					tableItemRefShapeLine352 = tableRefShapeLine351.CreateItem();
					tableItemRefShapeLine352.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(282836));
					tableItemRefShapeLine352.ApexX = 282840;
					tableItemRefShapeLine352.ApexY = 282844;
					tableItemRefShapeLine352.RecurveFactorX = 282848;
					tableItemRefShapeLine352.RecurveFactorY = 282852;
					tableItemRefShapeLine352.BeginPos = 282856;
					tableItemRefShapeLine352.EndPos = 282864;
					tableItemRefShapeLine352.BeginPosInt = ((ushort)282872);
					tableItemRefShapeLine352.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(282876));
					tableItemRefShapeLine352.FormulaCandidateID = Key16.Parse("143764");
					// LinkedLineID is set only on the last line, from a wrapped constant: 282880 −
					// 4·65536 = 20736.
					tableItemRefShapeLine352.LinkedLineID = new Key16(((ushort)282880));
					tableItemRefShapeLine352.Key = Key16.Parse("144203");
					tableItemRefShapeLine352.StyleID = Key16.Parse("144214");
					tableRefShapeLine351.Add(tableItemRefShapeLine352);
					// Mark table. The first mark follows grading point 143753, the one point of
					// this shape that no line row refers to, and carries a content kind, a
					// rotation and a MarkRef key.
					Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeMark tableRefShapeMark353 = singleShape348.TableShapeMark;
					Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeMark tableItemRefShapeMark354 = tableRefShapeMark353.CreateItem();
					tableItemRefShapeMark354.KnittingElementAlignment = ((Lanvemex.Components.Data.PatternData.Shape.ShapeSide)(282884));
					tableItemRefShapeMark354.ContentRotationDegree = 282888;
					tableItemRefShapeMark354.FormulaCandidateID = Key16.Parse("143753");
					tableItemRefShapeMark354.MarkContentKind = ((Lanvemex.Components.Data.PatternData.Tables.MarkContentKind)(282892));
					tableItemRefShapeMark354.MarkRef = Key16.Parse("141987");
					tableItemRefShapeMark354.Key = Key16.Parse("66254");
					tableRefShapeMark353.Add(tableItemRefShapeMark354);
					tableItemRefShapeMark354 = tableRefShapeMark353.CreateItem();
					// The second mark is placed on a line. It gets a mark kind, a position on the
					// line, an integer id parsed from text, a Position<double> on the line and a
					// Position<int> offset.
					tableItemRefShapeMark354.ShapeMarkKind = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMarkKind)(282896));
					tableItemRefShapeMark354.PositionAtShapeLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos)(282900));
					tableItemRefShapeMark354.FormulaCandidateIDForOnLinePosition = int.Parse("142406");
					tableItemRefShapeMark354.KnittingElementAlignment = ((Lanvemex.Components.Data.PatternData.Shape.ShapeSide)(282904));
					tableItemRefShapeMark354.ContentRotationDegree = 282908;
					// The integer constants convert implicitly to double for Position<double>. The
					// offset below keeps them as int.
					tableItemRefShapeMark354.OnLinePos = new Position<double>(282912, 282920);
					tableItemRefShapeMark354.FormulaCandidateID = Key16.Parse("62417");
					tableItemRefShapeMark354.OffsettedPos = new Position<int>(282928, 282932);
					tableItemRefShapeMark354.Key = Key16.Parse("142479");
					tableRefShapeMark353.Add(tableItemRefShapeMark354);
					// Returning here skips the existing-shape code that follows, so a freshly
					// created third shape does not also get a second set of lines and marks.
					return;
				}
				// Reached only when the third shape already existed. FirstOrDefault returns null
				// when no shape matches, and the next line dereferences the result, so a match is
				// required.
				Lanvemex.Components.Data.PatternData.Shape.ISingleShape singleShape355 = shapeSize.SingleShapes.FirstOrDefault((shape) => (shape.MetaData.Key.Key == 448260));
				Lanvemex.Components.Data.PatternData.Shape.IShapeElement shapeElement356 = singleShape355.BaseShapeElement;
				// As in the other existing-shape paths, a point found by a key test, or
				// default(Key16) when none is found, is passed to each SetUsedAtPoints call below.
				Key16 usedPointItem357 = shapeElement356.GetShapeElementInternalData().FirstOrDefault((point) => (point.Key % 448264 == 448268));
				// Three SetUsedAtPoints calls and three AddUsedPoint calls give six point entries,
				// as many as the creation path adds.
				shapeElement356.SetUsedAtPoints(new Key16(((ushort)282936)), usedPointItem357, 282940 != 0);
				shapeElement356.SetUsedAtPoints(new Key16(((ushort)282944)), usedPointItem357, 282948 != 0);
				shapeElement356.SetUsedAtPoints(new Key16(((ushort)282952)), usedPointItem357, 282956 != 0);
				shapeElement356.AddUsedPoint(new Key16(((ushort)282960)));
				shapeElement356.AddUsedPoint(new Key16(((ushort)282964)));
				shapeElement356.AddUsedPoint(new Key16(((ushort)282968)));
				Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine tableRefShapeLine358 = singleShape355.TableShapeLine;
				// The six line rows repeat the creation path's keys, grading point references,
				// styles and link, with their own numeric values. They are added to the existing
				// shape's table.
				Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine tableItemRefShapeLine359 = tableRefShapeLine358.CreateItem();
				tableItemRefShapeLine359.ApexX = 282972;
				tableItemRefShapeLine359.ApexY = 282976;
				tableItemRefShapeLine359.RecurveFactorX = 282980;
				tableItemRefShapeLine359.RecurveFactorY = 282984;
				tableItemRefShapeLine359.BeginPos = 282988;
				tableItemRefShapeLine359.EndPos = 282996;
				tableItemRefShapeLine359.BeginPosInt = ((ushort)283004);
				tableItemRefShapeLine359.FormulaCandidateID = Key16.Parse("143671");
				tableItemRefShapeLine359.Key = Key16.Parse("141905");
				tableRefShapeLine358.Add(tableItemRefShapeLine359);
				tableItemRefShapeLine359 = tableRefShapeLine358.CreateItem();
				tableItemRefShapeLine359.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(283008));
				tableItemRefShapeLine359.ApexX = 283012;
				tableItemRefShapeLine359.ApexY = 283016;
				tableItemRefShapeLine359.RecurveFactorX = 283020;
				tableItemRefShapeLine359.RecurveFactorY = 283024;
				tableItemRefShapeLine359.BeginPos = 283028;
				tableItemRefShapeLine359.EndPos = 283036;
				tableItemRefShapeLine359.BeginPosInt = ((ushort)283044);
				tableItemRefShapeLine359.FormulaCandidateID = Key16.Parse("143682");
				tableItemRefShapeLine359.Key = Key16.Parse("141935");
				tableItemRefShapeLine359.StyleID = Key16.Parse("141946");
				tableRefShapeLine358.Add(tableItemRefShapeLine359);
				tableItemRefShapeLine359 = tableRefShapeLine358.CreateItem();
				tableItemRefShapeLine359.ApexX = 283048;
				tableItemRefShapeLine359.ApexY = 283052;
				tableItemRefShapeLine359.RecurveFactorX = 283056;
				tableItemRefShapeLine359.RecurveFactorY = 283060;
				tableItemRefShapeLine359.BeginPos = 283064;
				tableItemRefShapeLine359.EndPos = 283072;
				tableItemRefShapeLine359.BeginPosInt = ((ushort)283080);
				tableItemRefShapeLine359.FormulaCandidateID = Key16.Parse("143693");
				tableItemRefShapeLine359.Key = Key16.Parse("141965");
				tableItemRefShapeLine359.StyleID = Key16.Parse("142387");
				tableRefShapeLine358.Add(tableItemRefShapeLine359);
				tableItemRefShapeLine359 = tableRefShapeLine358.CreateItem();
				tableItemRefShapeLine359.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(283084));
				tableItemRefShapeLine359.ApexX = 283088;
				tableItemRefShapeLine359.ApexY = 283092;
				tableItemRefShapeLine359.RecurveFactorX = 283096;
				tableItemRefShapeLine359.RecurveFactorY = 283100;
				tableItemRefShapeLine359.BeginPos = 283104;
				tableItemRefShapeLine359.EndPos = 283112;
				tableItemRefShapeLine359.BeginPosInt = ((ushort)283120);
				tableItemRefShapeLine359.FormulaCandidateID = Key16.Parse("143704");
				tableItemRefShapeLine359.Key = Key16.Parse("141976");
				tableItemRefShapeLine359.StyleID = Key16.Parse("144154");
				tableRefShapeLine358.Add(tableItemRefShapeLine359);
				tableItemRefShapeLine359 = tableRefShapeLine358.CreateItem();
				tableItemRefShapeLine359.ApexX = 283124;
				tableItemRefShapeLine359.ApexY = 283128;
				tableItemRefShapeLine359.RecurveFactorX = 283132;
				tableItemRefShapeLine359.RecurveFactorY = 283136;
				tableItemRefShapeLine359.BeginPos = 283140;
				tableItemRefShapeLine359.EndPos = 283148;
				tableItemRefShapeLine359.BeginPosInt = ((ushort)283156);
				tableItemRefShapeLine359.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(283160));
				tableItemRefShapeLine359.FormulaCandidateID = Key16.Parse("143724");
				tableItemRefShapeLine359.Key = Key16.Parse("144173");
				tableItemRefShapeLine359.StyleID = Key16.Parse("144184");
				tableRefShapeLine358.Add(tableItemRefShapeLine359);
				tableItemRefShapeLine359 = tableRefShapeLine358.CreateItem();
				tableItemRefShapeLine359.LineLocationForMainLine = ((Lanvemex.Components.Data.PatternData.Shape.LineLocation)(283164));
				tableItemRefShapeLine359.ApexX = 283168;
				tableItemRefShapeLine359.ApexY = 283172;
				tableItemRefShapeLine359.RecurveFactorX = 283176;
				tableItemRefShapeLine359.RecurveFactorY = 283180;
				tableItemRefShapeLine359.BeginPos = 283184;
				tableItemRefShapeLine359.EndPos = 283192;
				tableItemRefShapeLine359.BeginPosInt = ((ushort)283200);
				tableItemRefShapeLine359.ShapeMainLineType = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType)(283204));
				tableItemRefShapeLine359.FormulaCandidateID = Key16.Parse("143764");
				// The linked line id again comes from a wrapped ushort constant: 283208 − 4·65536
				// = 21064.
				tableItemRefShapeLine359.LinkedLineID = new Key16(((ushort)283208));
				tableItemRefShapeLine359.Key = Key16.Parse("144203");
				tableItemRefShapeLine359.StyleID = Key16.Parse("144214");
				tableRefShapeLine358.Add(tableItemRefShapeLine359);
				Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeMark tableRefShapeMark360 = singleShape355.TableShapeMark;
				// Both marks are added to the existing shape's mark table with the same keys,
				// anchors and references as in the creation path.
				Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeMark tableItemRefShapeMark361 = tableRefShapeMark360.CreateItem();
				tableItemRefShapeMark361.KnittingElementAlignment = ((Lanvemex.Components.Data.PatternData.Shape.ShapeSide)(283212));
				tableItemRefShapeMark361.ContentRotationDegree = 283216;
				tableItemRefShapeMark361.FormulaCandidateID = Key16.Parse("143753");
				tableItemRefShapeMark361.MarkContentKind = ((Lanvemex.Components.Data.PatternData.Tables.MarkContentKind)(283220));
				tableItemRefShapeMark361.MarkRef = Key16.Parse("141987");
				tableItemRefShapeMark361.Key = Key16.Parse("66254");
				tableRefShapeMark360.Add(tableItemRefShapeMark361);
				tableItemRefShapeMark361 = tableRefShapeMark360.CreateItem();
				tableItemRefShapeMark361.ShapeMarkKind = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMarkKind)(283224));
				tableItemRefShapeMark361.PositionAtShapeLine = ((Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos)(283228));
				tableItemRefShapeMark361.FormulaCandidateIDForOnLinePosition = int.Parse("142406");
				tableItemRefShapeMark361.KnittingElementAlignment = ((Lanvemex.Components.Data.PatternData.Shape.ShapeSide)(283232));
				tableItemRefShapeMark361.ContentRotationDegree = 283236;
				tableItemRefShapeMark361.OnLinePos = new Position<double>(283240, 283248);
				tableItemRefShapeMark361.FormulaCandidateID = Key16.Parse("62417");
				tableItemRefShapeMark361.OffsettedPos = new Position<int>(283256, 283260);
				tableItemRefShapeMark361.Key = Key16.Parse("142479");
				tableRefShapeMark360.Add(tableItemRefShapeMark361);
			}
		}
	}
}
