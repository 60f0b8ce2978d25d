/*
 * Fills an IShapeData with a fixed template: it sets the template type, adds six entries to the
 * grading dimensioning table and eight to the grading point table, and then makes sure a shape
 * size with one fixed Guid exists. It also gives that size two single shapes, keyed 1 and 2, with
 * four shape lines each. The tables are tied together only by shared integer ids: grade point ids
 * 31 to 38 and dimension point ids 41 to 48 from the dimensioning entries come back as grading
 * point ids and as WidthMeasurementId values on the shape lines. The shape size must be found or
 * created before any single shape is made for it. Each single shape is built fresh if it is absent
 * or extended if it is present, so the method adds to existing data and never replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// The fixed Guid attribute gives the type an identifier that does not depend on its name or
	/// namespace, so it stays the same if the class is renamed or moved.
	/// </summary>
	[Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576")]
	public sealed class TelrozoTemplateSetter80 : ITelrozoTemplateSetter
	{
		#region
		/// <summary>
		/// Works in three phases on the same shapeData: dimensioning entries, then grading point
		/// entries, then the shape size and its single shapes. Nothing is cleared first, so each
		/// call adds another six dimensioning entries and eight grading point entries to whatever
		/// the tables already hold. shapeData and its Grading are used without null checks.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// TemplateType is the only property set directly on shapeData; everything else goes
			// into its Grading tables or its shape sizes.
			shapeData.TemplateType = TemplateType.KorpusMerkmalliste;
			// Every entry follows the same pattern: the table's factory makes it, its properties
			// and child data are filled, and only then is it passed to Add, so all of its settings
			// are in place before it enters the table.
			ITableRefDimensioning tableRefDimensioning = shapeData.Grading.TableDimensioning;
			// This is the first of six entries. They come in pairs per TopFigureId (11, 11, 21,
			// 21, 31, 31). The first of each pair has MeasureOffset 0.0 and the second has 90.0,
			// and OffsetAngle is 0.0 in all six.
			ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.NewTableItemRefDimensioning();
			tableItemRefDimensioning.ConsiderMeasures = true;
			tableItemRefDimensioning.MeasureOffset = new DoubleValue(0.0);
			tableItemRefDimensioning.AngleSpecification = true;
			tableItemRefDimensioning.OffsetAngle = new DoubleValue(0.0);
			tableItemRefDimensioning.TopFigureId = 11;
			// The size-specific data links this entry to the shape size whose Id is the same Guid
			// that the method later looks up or creates. Only ShapeSizeId is set here, so
			// MeasureValue and Circle keep whatever the factory gave them.
			ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.NewSizeSpecificDimensioningData();
			sizeSpecificDimensioningData.ShapeSizeId = new Guid("f0ac11aa-4d6b-11e7-adb4-f73348399b18");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
			// Each concrete data item pairs a grade point id with a dimension point id and gives
			// equal Plus and Minus values. Across the first four entries, grade point 30+n pairs
			// with dimension point 40+n and Plus = Minus = n, for n from 1 to 8; for example, 31
			// pairs with 41 at 1 and 38 with 48 at 8.
			IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 31;
			concreteDimensioningData.DimensionPointId = 41;
			concreteDimensioningData.Plus = 1L;
			concreteDimensioningData.Minus = 1L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 32;
			concreteDimensioningData.DimensionPointId = 42;
			concreteDimensioningData.Plus = 2L;
			concreteDimensioningData.Minus = 2L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			// The entry is added only after both of its concrete data items are attached. The same
			// local variables are then reused for the next entry, so each must be reassigned from
			// a factory before it is filled again.
			tableRefDimensioning.Add(tableItemRefDimensioning);
			tableItemRefDimensioning = tableRefDimensioning.NewTableItemRefDimensioning();
			tableItemRefDimensioning.ConsiderMeasures = true;
			// The second entry of each figure pair uses offset 90.0 and, unlike the first, gives
			// its size-specific data a MeasureValue of 30.0 and a Circle.
			tableItemRefDimensioning.MeasureOffset = new DoubleValue(90.0);
			tableItemRefDimensioning.AngleSpecification = true;
			tableItemRefDimensioning.OffsetAngle = new DoubleValue(0.0);
			tableItemRefDimensioning.TopFigureId = 11;
			sizeSpecificDimensioningData = tableItemRefDimensioning.NewSizeSpecificDimensioningData();
			sizeSpecificDimensioningData.ShapeSizeId = new Guid("f0ac11aa-4d6b-11e7-adb4-f73348399b18");
			sizeSpecificDimensioningData.MeasureValue = new DoubleValue(30.0);
			// The two circles differ: MaleG for TopFigureId 11 and NaturalWaist for TopFigureId
			// 21.
			sizeSpecificDimensioningData.Circle = BodyCircle.MaleG;
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 33;
			concreteDimensioningData.DimensionPointId = 43;
			concreteDimensioningData.Plus = 3L;
			concreteDimensioningData.Minus = 3L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 34;
			concreteDimensioningData.DimensionPointId = 44;
			concreteDimensioningData.Plus = 4L;
			concreteDimensioningData.Minus = 4L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			tableRefDimensioning.Add(tableItemRefDimensioning);
			tableItemRefDimensioning = tableRefDimensioning.NewTableItemRefDimensioning();
			tableItemRefDimensioning.ConsiderMeasures = true;
			tableItemRefDimensioning.MeasureOffset = new DoubleValue(0.0);
			tableItemRefDimensioning.AngleSpecification = true;
			tableItemRefDimensioning.OffsetAngle = new DoubleValue(0.0);
			// The third and fourth entries repeat the first pair's layout for TopFigureId 21, with
			// grade points 35 to 38 and dimension points 45 to 48.
			tableItemRefDimensioning.TopFigureId = 21;
			sizeSpecificDimensioningData = tableItemRefDimensioning.NewSizeSpecificDimensioningData();
			sizeSpecificDimensioningData.ShapeSizeId = new Guid("f0ac11aa-4d6b-11e7-adb4-f73348399b18");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 35;
			concreteDimensioningData.DimensionPointId = 45;
			concreteDimensioningData.Plus = 5L;
			concreteDimensioningData.Minus = 5L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 36;
			concreteDimensioningData.DimensionPointId = 46;
			concreteDimensioningData.Plus = 6L;
			concreteDimensioningData.Minus = 6L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			tableRefDimensioning.Add(tableItemRefDimensioning);
			tableItemRefDimensioning = tableRefDimensioning.NewTableItemRefDimensioning();
			tableItemRefDimensioning.ConsiderMeasures = true;
			tableItemRefDimensioning.MeasureOffset = new DoubleValue(90.0);
			tableItemRefDimensioning.AngleSpecification = true;
			tableItemRefDimensioning.OffsetAngle = new DoubleValue(0.0);
			tableItemRefDimensioning.TopFigureId = 21;
			sizeSpecificDimensioningData = tableItemRefDimensioning.NewSizeSpecificDimensioningData();
			sizeSpecificDimensioningData.ShapeSizeId = new Guid("f0ac11aa-4d6b-11e7-adb4-f73348399b18");
			sizeSpecificDimensioningData.MeasureValue = new DoubleValue(30.0);
			sizeSpecificDimensioningData.Circle = BodyCircle.NaturalWaist;
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 37;
			concreteDimensioningData.DimensionPointId = 47;
			concreteDimensioningData.Plus = 7L;
			concreteDimensioningData.Minus = 7L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 38;
			concreteDimensioningData.DimensionPointId = 48;
			concreteDimensioningData.Plus = 8L;
			concreteDimensioningData.Minus = 8L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			tableRefDimensioning.Add(tableItemRefDimensioning);
			// The last two entries, for TopFigureId 31, never assign ConsiderMeasures, so it keeps
			// the value NewTableItemRefDimensioning gives it. They also set no MeasureValue or
			// Circle, and each carries only one concrete data item.
			tableItemRefDimensioning = tableRefDimensioning.NewTableItemRefDimensioning();
			tableItemRefDimensioning.MeasureOffset = new DoubleValue(0.0);
			tableItemRefDimensioning.AngleSpecification = true;
			tableItemRefDimensioning.OffsetAngle = new DoubleValue(0.0);
			tableItemRefDimensioning.TopFigureId = 31;
			sizeSpecificDimensioningData = tableItemRefDimensioning.NewSizeSpecificDimensioningData();
			sizeSpecificDimensioningData.ShapeSizeId = new Guid("f0ac11aa-4d6b-11e7-adb4-f73348399b18");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			// Here both ids fall in the 40s: point 42 is used as the grade point against dimension
			// point 41 with Plus = Minus = 9. The next entry pairs 44 with 43 at 10, so the Plus
			// and Minus values continue on from the eight earlier ones.
			concreteDimensioningData.ApplyToGradePointId = 42;
			concreteDimensioningData.DimensionPointId = 41;
			concreteDimensioningData.Plus = 9L;
			concreteDimensioningData.Minus = 9L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			tableRefDimensioning.Add(tableItemRefDimensioning);
			tableItemRefDimensioning = tableRefDimensioning.NewTableItemRefDimensioning();
			tableItemRefDimensioning.MeasureOffset = new DoubleValue(90.0);
			tableItemRefDimensioning.AngleSpecification = true;
			tableItemRefDimensioning.OffsetAngle = new DoubleValue(0.0);
			tableItemRefDimensioning.TopFigureId = 31;
			sizeSpecificDimensioningData = tableItemRefDimensioning.NewSizeSpecificDimensioningData();
			sizeSpecificDimensioningData.ShapeSizeId = new Guid("f0ac11aa-4d6b-11e7-adb4-f73348399b18");
			tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
			concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
			concreteDimensioningData.ApplyToGradePointId = 44;
			concreteDimensioningData.DimensionPointId = 43;
			concreteDimensioningData.Plus = 10L;
			concreteDimensioningData.Minus = 10L;
			tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
			tableRefDimensioning.Add(tableItemRefDimensioning);
			// Eight grading point entries follow in mutual pairs. Each entry's DependencyPointId
			// is its partner's DependencyPointTableLocalKey: this entry has 31 and refers to 41,
			// and the next has 41 and refers to 31. The same holds for 32 and 42, 33 and 43, and
			// 34 and 44. Every entry uses GradingRuleGroupTableLocalKey 7.
			ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;
			ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
			tableItemRefGradingPoint.ConsiderMeasures = true;
			// The dependency ref is made by the entry it belongs to, given its kind at creation,
			// filled in, and added to that entry before the entry itself goes into the table.
			IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.WidthMeasurement);
			gradingPointDependencyRef.DependencyOrientation = GradingPointDependencyOrientation.Outer;
			gradingPointDependencyRef.DependencyPointTableLocalKey = 41;
			tableItemRefGradingPoint.Add(gradingPointDependencyRef);
			tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 7;
			tableItemRefGradingPoint.DependencyPointId = 31;
			tableRefGradingPoint.Add(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
			tableItemRefGradingPoint.ConsiderMeasures = true;
			gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.WidthMeasurement);
			gradingPointDependencyRef.DependencyOrientation = GradingPointDependencyOrientation.Outer;
			gradingPointDependencyRef.DependencyPointTableLocalKey = 31;
			tableItemRefGradingPoint.Add(gradingPointDependencyRef);
			tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 7;
			tableItemRefGradingPoint.DependencyPointId = 41;
			tableRefGradingPoint.Add(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
			tableItemRefGradingPoint.ConsiderMeasures = true;
			gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.WidthMeasurement);
			gradingPointDependencyRef.DependencyOrientation = GradingPointDependencyOrientation.Outer;
			gradingPointDependencyRef.DependencyPointTableLocalKey = 42;
			tableItemRefGradingPoint.Add(gradingPointDependencyRef);
			tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 7;
			tableItemRefGradingPoint.DependencyPointId = 32;
			tableRefGradingPoint.Add(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
			tableItemRefGradingPoint.ConsiderMeasures = true;
			gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.WidthMeasurement);
			gradingPointDependencyRef.DependencyOrientation = GradingPointDependencyOrientation.Outer;
			gradingPointDependencyRef.DependencyPointTableLocalKey = 32;
			tableItemRefGradingPoint.Add(gradingPointDependencyRef);
			tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 7;
			tableItemRefGradingPoint.DependencyPointId = 42;
			tableRefGradingPoint.Add(tableItemRefGradingPoint);
			// From here the pairs switch to DvhcFromCenterToCircle with orientation Undefined and
			// ConsiderMeasures false; the first four entries use WidthMeasurement, Outer and true.
			// Points 33, 43, 34 and 44 are the ones shape 2 later uses as width measurement ids,
			// and 31, 41, 32 and 42 are the ones shape 1 uses.
			tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
			tableItemRefGradingPoint.ConsiderMeasures = false;
			gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.DvhcFromCenterToCircle);
			gradingPointDependencyRef.DependencyOrientation = GradingPointDependencyOrientation.Undefined;
			gradingPointDependencyRef.DependencyPointTableLocalKey = 43;
			tableItemRefGradingPoint.Add(gradingPointDependencyRef);
			tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 7;
			tableItemRefGradingPoint.DependencyPointId = 33;
			tableRefGradingPoint.Add(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
			tableItemRefGradingPoint.ConsiderMeasures = false;
			gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.DvhcFromCenterToCircle);
			gradingPointDependencyRef.DependencyOrientation = GradingPointDependencyOrientation.Undefined;
			gradingPointDependencyRef.DependencyPointTableLocalKey = 33;
			tableItemRefGradingPoint.Add(gradingPointDependencyRef);
			tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 7;
			tableItemRefGradingPoint.DependencyPointId = 43;
			tableRefGradingPoint.Add(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
			tableItemRefGradingPoint.ConsiderMeasures = false;
			gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.DvhcFromCenterToCircle);
			gradingPointDependencyRef.DependencyOrientation = GradingPointDependencyOrientation.Undefined;
			gradingPointDependencyRef.DependencyPointTableLocalKey = 44;
			tableItemRefGradingPoint.Add(gradingPointDependencyRef);
			tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 7;
			tableItemRefGradingPoint.DependencyPointId = 34;
			tableRefGradingPoint.Add(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
			tableItemRefGradingPoint.ConsiderMeasures = false;
			gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.DvhcFromCenterToCircle);
			gradingPointDependencyRef.DependencyOrientation = GradingPointDependencyOrientation.Undefined;
			gradingPointDependencyRef.DependencyPointTableLocalKey = 34;
			tableItemRefGradingPoint.Add(gradingPointDependencyRef);
			tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 7;
			tableItemRefGradingPoint.DependencyPointId = 44;
			tableRefGradingPoint.Add(tableItemRefGradingPoint);
			// The shape size is matched by Guid, not by name. If none matches, one is created with
			// the name "11", marked as base and given the Guid, so the ShapeSizeId values written
			// above refer to it. If one already exists, its IsBase flag and name are left as they
			// are.
			IEnumerable<IShapeSize> source = shapeData.ShapeSizes;
			IShapeSize shapeSize = source.FirstOrDefault((IShapeSize arg) => arg.Id == new Guid("f0ac11aa-4d6b-11e7-adb4-f73348399b18"));
			if (shapeSize == null)
			{
				// The Id is set right after creation, so the new size carries the Guid the lookup
				// searched for, and a later call finds it instead of creating a second one.
				shapeSize = shapeData.CreateShapeSize("11");
				shapeSize.IsBase = true;
				shapeSize.Id = new Guid("f0ac11aa-4d6b-11e7-adb4-f73348399b18");
			}
			// Single shapes are told apart by MetaData.Key.Key. For key 1 the code either builds a
			// new shape or extends the existing one, and both branches add the same four shape
			// lines.
			if (!shapeSize.SingleShapes.Any((ISingleShape arg) => arg.MetaData.Key.Key == 1))
			{
				// A new single shape is created for the found or created size, and its base
				// element is made before any property is set, because the following steps read
				// BaseShapeElement.
				ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
				IShapeElement shapeElement = singleShape.CreateBaseShapeElement();
				// The curve constraints use 3 and 4, the same pair the first shape line below uses
				// for MainLineTableLocalKey and DistLineTableLocalKey.
				singleShape.SetConstraintsOfTwoPoint2DCurve(3, 4);
				singleShape.ShapeInputType = ShapeInputType.Silhouette;
				// Shape 1 is mirrored. Shape 2 below is built the same way but with Mirror set to
				// false.
				singleShape.Mirror = true;
				IShapeElement shapeElement2 = singleShape.BaseShapeElement;
				shapeElement2.MirrorType = ShapeMirrorType.AxisYDiameter;
				// A newly built shape gets the values 16, 1, 25 and 26 through AddFcn. An existing
				// shape in the other branch gets only 25 and 26, together with two proportional
				// point entries.
				shapeElement2.AddFcn(16);
				shapeElement2.AddFcn(1);
				shapeElement2.AddFcn(25);
				shapeElement2.AddFcn(26);
				ITableRefShapeLine shapeLineTable = singleShape.TableShapeLine;
				// Four shape lines follow. Each is a DoubleLine, and their main and dist keys run
				// in consecutive pairs: 3/4, 5/6, 7/8 and 9/10. MeasurementCorrectionId rises by 8
				// per line: 251, 259, 267, 275.
				ITableItemRefShapeLine tableItemRefShapeLine = shapeLineTable.NewTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine.MainLineTableLocalKey = 3;
				tableItemRefShapeLine.DistLineTableLocalKey = 4;
				tableItemRefShapeLine.IndLocalKey = 1;
				tableItemRefShapeLine.MainLinePart = ShapeMainLineType.Mnln_1;
				// The WidthMeasurementId values 32, 31, 42 and 41 on shape 1's lines match the
				// DependencyPointId values of the WidthMeasurement grading points added above, so
				// the two sides have to be changed together to keep matching.
				tableItemRefShapeLine.WidthMeasurementId = 32;
				// Only the first and third lines set IndLocalKey, MainLinePart and
				// DependOnShapeLine (2 and 4 respectively); the second and fourth lines leave
				// these unset.
				tableItemRefShapeLine.DependOnShapeLine(2);
				tableItemRefShapeLine.MeasurementCorrectionId = 251;
				// NewPoints takes two axis values. The first line is given Y1(-2) and X2(), and
				// the second is given X1(-2) and X2().
				tableItemRefShapeLine.NewPoints(new Y1(-2), new X2());
				shapeLineTable.Add(tableItemRefShapeLine);
				tableItemRefShapeLine = shapeLineTable.NewTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine.MainLineTableLocalKey = 5;
				tableItemRefShapeLine.DistLineTableLocalKey = 6;
				tableItemRefShapeLine.WidthMeasurementId = 31;
				tableItemRefShapeLine.MeasurementCorrectionId = 259;
				tableItemRefShapeLine.NewPoints(new X1(-2), new X2());
				shapeLineTable.Add(tableItemRefShapeLine);
				tableItemRefShapeLine = shapeLineTable.NewTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				// The third and fourth lines are the only ones that set LineLocationForMainLine,
				// to Front and Back respectively.
				tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Front;
				tableItemRefShapeLine.MainLineTableLocalKey = 7;
				tableItemRefShapeLine.DistLineTableLocalKey = 8;
				tableItemRefShapeLine.IndLocalKey = 1;
				tableItemRefShapeLine.MainLinePart = ShapeMainLineType.Mnln_2;
				tableItemRefShapeLine.WidthMeasurementId = 42;
				tableItemRefShapeLine.DependOnShapeLine(4);
				tableItemRefShapeLine.MeasurementCorrectionId = 267;
				tableItemRefShapeLine.NewPoints(new de.dalranix.disys.axes.Pcy1V(-4), new X1(-2));
				shapeLineTable.Add(tableItemRefShapeLine);
				tableItemRefShapeLine = shapeLineTable.NewTableItemRefShapeLine();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Back;
				tableItemRefShapeLine.MainLineTableLocalKey = 9;
				tableItemRefShapeLine.DistLineTableLocalKey = 10;
				tableItemRefShapeLine.WidthMeasurementId = 41;
				tableItemRefShapeLine.MeasurementCorrectionId = 275;
				// The fourth line's points, BrustHohe(20) and RckVersatzI(-2), are the same in all
				// four shape-line blocks of the method.
				tableItemRefShapeLine.NewPoints(new de.dalranix.disys.axes.BrustHohe(20), new RckVersatzI(-2));
				shapeLineTable.Add(tableItemRefShapeLine);
			}
			else
			{
				// This branch runs only when Any found a shape with key 1, so FirstOrDefault
				// returns that shape rather than null, as long as SingleShapes yields the same
				// items on both enumerations.
				ISingleShape singleShape2 = shapeSize.SingleShapes.FirstOrDefault((ISingleShape arg) => 1 == arg.MetaData.Key.Key);
				IShapeElement shapeElement3 = singleShape2.BaseShapeElement;
				// Takes the first proportional point whose Key is even; for keys 3, 6, 8 it takes
				// 6. If none is even, the default value of Key16 is taken and is still passed to
				// both calls below.
				Key16 key = shapeElement3.Get3DProportionalPoints().FirstOrDefault((Key16 r) => r.Key % 2 == 0);
				// Adds Key16 16 and Key16 17 against the same chosen key, the first with false and
				// the second with true.
				shapeElement3.Add3DProportionalPointToLinesTable(new Key16(16), key, false);
				shapeElement3.Add3DProportionalPointToLinesTable(new Key16(17), key, true);
				shapeElement3.AddFcn(25);
				shapeElement3.AddFcn(26);
				ITableRefShapeLine shapeLineTable2 = singleShape2.TableShapeLine;
				// The same four lines as in the creating branch are added to the shape's existing
				// line table. Nothing checks for lines already there, so calling the method again
				// on the same data adds another four.
				ITableItemRefShapeLine tableItemRefShapeLine2 = shapeLineTable2.NewTableItemRefShapeLine();
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine2.MainLineTableLocalKey = 3;
				tableItemRefShapeLine2.DistLineTableLocalKey = 4;
				tableItemRefShapeLine2.IndLocalKey = 1;
				tableItemRefShapeLine2.MainLinePart = ShapeMainLineType.Mnln_1;
				tableItemRefShapeLine2.WidthMeasurementId = 32;
				tableItemRefShapeLine2.DependOnShapeLine(2);
				tableItemRefShapeLine2.MeasurementCorrectionId = 251;
				tableItemRefShapeLine2.NewPoints(new Y1(-2), new X2());
				shapeLineTable2.Add(tableItemRefShapeLine2);
				tableItemRefShapeLine2 = shapeLineTable2.NewTableItemRefShapeLine();
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine2.MainLineTableLocalKey = 5;
				tableItemRefShapeLine2.DistLineTableLocalKey = 6;
				tableItemRefShapeLine2.WidthMeasurementId = 31;
				tableItemRefShapeLine2.MeasurementCorrectionId = 259;
				tableItemRefShapeLine2.NewPoints(new X1(-2), new X2());
				shapeLineTable2.Add(tableItemRefShapeLine2);
				tableItemRefShapeLine2 = shapeLineTable2.NewTableItemRefShapeLine();
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Front;
				tableItemRefShapeLine2.MainLineTableLocalKey = 7;
				tableItemRefShapeLine2.DistLineTableLocalKey = 8;
				tableItemRefShapeLine2.IndLocalKey = 1;
				tableItemRefShapeLine2.MainLinePart = ShapeMainLineType.Mnln_2;
				tableItemRefShapeLine2.WidthMeasurementId = 42;
				tableItemRefShapeLine2.DependOnShapeLine(4);
				tableItemRefShapeLine2.MeasurementCorrectionId = 267;
				tableItemRefShapeLine2.NewPoints(new de.dalranix.disys.axes.Pcy1V(-4), new X1(-2));
				shapeLineTable2.Add(tableItemRefShapeLine2);
				tableItemRefShapeLine2 = shapeLineTable2.NewTableItemRefShapeLine();
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Back;
				tableItemRefShapeLine2.MainLineTableLocalKey = 9;
				tableItemRefShapeLine2.DistLineTableLocalKey = 10;
				tableItemRefShapeLine2.WidthMeasurementId = 41;
				tableItemRefShapeLine2.MeasurementCorrectionId = 275;
				tableItemRefShapeLine2.NewPoints(new de.dalranix.disys.axes.BrustHohe(20), new RckVersatzI(-2));
				shapeLineTable2.Add(tableItemRefShapeLine2);
			}
			// Shape 2 goes through the same find-or-create step as shape 1. Its data differs:
			// Mirror is false, and its width measurement ids are 34, 33, 44 and 43, which match
			// the DvhcFromCenterToCircle grading points rather than the WidthMeasurement ones.
			if (!shapeSize.SingleShapes.Any((ISingleShape arg) => arg.MetaData.Key.Key == 2))
			{
				ISingleShape singleShape3 = shapeData.CreateSingleShape(shapeSize);
				IShapeElement shapeElement4 = singleShape3.CreateBaseShapeElement();
				singleShape3.SetConstraintsOfTwoPoint2DCurve(3, 4);
				singleShape3.ShapeInputType = ShapeInputType.Silhouette;
				singleShape3.Mirror = false;
				IShapeElement shapeElement5 = singleShape3.BaseShapeElement;
				shapeElement5.MirrorType = ShapeMirrorType.AxisYDiameter;
				shapeElement5.AddFcn(16);
				shapeElement5.AddFcn(1);
				shapeElement5.AddFcn(25);
				shapeElement5.AddFcn(26);
				ITableRefShapeLine shapeLineTable3 = singleShape3.TableShapeLine;
				ITableItemRefShapeLine tableItemRefShapeLine3 = shapeLineTable3.NewTableItemRefShapeLine();
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine3.MainLineTableLocalKey = 3;
				tableItemRefShapeLine3.DistLineTableLocalKey = 4;
				tableItemRefShapeLine3.IndLocalKey = 1;
				tableItemRefShapeLine3.MainLinePart = ShapeMainLineType.Mnln_1;
				// As with shape 1, the ids follow the order second grade point, first grade point,
				// second dimension point, first dimension point: here 34, 33, 44, 43.
				tableItemRefShapeLine3.WidthMeasurementId = 34;
				tableItemRefShapeLine3.DependOnShapeLine(2);
				tableItemRefShapeLine3.MeasurementCorrectionId = 251;
				tableItemRefShapeLine3.NewPoints(new Y1(-2), new X2());
				shapeLineTable3.Add(tableItemRefShapeLine3);
				tableItemRefShapeLine3 = shapeLineTable3.NewTableItemRefShapeLine();
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine3.MainLineTableLocalKey = 5;
				tableItemRefShapeLine3.DistLineTableLocalKey = 6;
				tableItemRefShapeLine3.WidthMeasurementId = 33;
				tableItemRefShapeLine3.MeasurementCorrectionId = 259;
				tableItemRefShapeLine3.NewPoints(new X1(-2), new X2());
				shapeLineTable3.Add(tableItemRefShapeLine3);
				tableItemRefShapeLine3 = shapeLineTable3.NewTableItemRefShapeLine();
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine3.LineLocationForMainLine = LineLocation.Front;
				tableItemRefShapeLine3.MainLineTableLocalKey = 7;
				tableItemRefShapeLine3.DistLineTableLocalKey = 8;
				tableItemRefShapeLine3.IndLocalKey = 1;
				tableItemRefShapeLine3.MainLinePart = ShapeMainLineType.Mnln_2;
				tableItemRefShapeLine3.WidthMeasurementId = 44;
				tableItemRefShapeLine3.DependOnShapeLine(4);
				tableItemRefShapeLine3.MeasurementCorrectionId = 267;
				tableItemRefShapeLine3.NewPoints(new de.dalranix.disys.axes.Pcy1V(-4), new X1(-2));
				shapeLineTable3.Add(tableItemRefShapeLine3);
				tableItemRefShapeLine3 = shapeLineTable3.NewTableItemRefShapeLine();
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
				tableItemRefShapeLine3.LineLocationForMainLine = LineLocation.Back;
				tableItemRefShapeLine3.MainLineTableLocalKey = 9;
				tableItemRefShapeLine3.DistLineTableLocalKey = 10;
				tableItemRefShapeLine3.WidthMeasurementId = 43;
				tableItemRefShapeLine3.MeasurementCorrectionId = 275;
				tableItemRefShapeLine3.NewPoints(new de.dalranix.disys.axes.BrustHohe(20), new RckVersatzI(-2));
				shapeLineTable3.Add(tableItemRefShapeLine3);
				// Returning here skips the extend-existing code below, which acts as the else
				// branch for shape 2.
				return;
			}
			// This code is reached only when a shape with key 2 already exists. It receives the
			// same proportional point and AddFcn additions as an existing shape 1, then four more
			// lines.
			ISingleShape singleShape4 = shapeSize.SingleShapes.FirstOrDefault((ISingleShape arg) => 2 == arg.MetaData.Key.Key);
			IShapeElement shapeElement6 = singleShape4.BaseShapeElement;
			// The even-key selection is done again on shape 2's own base element, so the chosen
			// key can differ from the one used for shape 1.
			Key16 key2 = shapeElement6.Get3DProportionalPoints().FirstOrDefault((Key16 r) => r.Key % 2 == 0);
			shapeElement6.Add3DProportionalPointToLinesTable(new Key16(16), key2, false);
			shapeElement6.Add3DProportionalPointToLinesTable(new Key16(17), key2, true);
			shapeElement6.AddFcn(25);
			shapeElement6.AddFcn(26);
			ITableRefShapeLine shapeLineTable4 = singleShape4.TableShapeLine;
			// These lines match the ones a new shape 2 gets, including width ids 34, 33, 44 and
			// 43, and are added after any lines the shape already had.
			ITableItemRefShapeLine tableItemRefShapeLine4 = shapeLineTable4.NewTableItemRefShapeLine();
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
			tableItemRefShapeLine4.MainLineTableLocalKey = 3;
			tableItemRefShapeLine4.DistLineTableLocalKey = 4;
			tableItemRefShapeLine4.IndLocalKey = 1;
			tableItemRefShapeLine4.MainLinePart = ShapeMainLineType.Mnln_1;
			tableItemRefShapeLine4.WidthMeasurementId = 34;
			tableItemRefShapeLine4.DependOnShapeLine(2);
			tableItemRefShapeLine4.MeasurementCorrectionId = 251;
			tableItemRefShapeLine4.NewPoints(new Y1(-2), new X2());
			shapeLineTable4.Add(tableItemRefShapeLine4);
			tableItemRefShapeLine4 = shapeLineTable4.NewTableItemRefShapeLine();
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
			tableItemRefShapeLine4.MainLineTableLocalKey = 5;
			tableItemRefShapeLine4.DistLineTableLocalKey = 6;
			tableItemRefShapeLine4.WidthMeasurementId = 33;
			tableItemRefShapeLine4.MeasurementCorrectionId = 259;
			tableItemRefShapeLine4.NewPoints(new X1(-2), new X2());
			shapeLineTable4.Add(tableItemRefShapeLine4);
			tableItemRefShapeLine4 = shapeLineTable4.NewTableItemRefShapeLine();
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
			tableItemRefShapeLine4.LineLocationForMainLine = LineLocation.Front;
			tableItemRefShapeLine4.MainLineTableLocalKey = 7;
			tableItemRefShapeLine4.DistLineTableLocalKey = 8;
			tableItemRefShapeLine4.IndLocalKey = 1;
			tableItemRefShapeLine4.MainLinePart = ShapeMainLineType.Mnln_2;
			tableItemRefShapeLine4.WidthMeasurementId = 44;
			tableItemRefShapeLine4.DependOnShapeLine(4);
			tableItemRefShapeLine4.MeasurementCorrectionId = 267;
			tableItemRefShapeLine4.NewPoints(new de.dalranix.disys.axes.Pcy1V(-4), new X1(-2));
			shapeLineTable4.Add(tableItemRefShapeLine4);
			tableItemRefShapeLine4 = shapeLineTable4.NewTableItemRefShapeLine();
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.DoubleLine;
			tableItemRefShapeLine4.LineLocationForMainLine = LineLocation.Back;
			tableItemRefShapeLine4.MainLineTableLocalKey = 9;
			tableItemRefShapeLine4.DistLineTableLocalKey = 10;
			tableItemRefShapeLine4.WidthMeasurementId = 43;
			tableItemRefShapeLine4.MeasurementCorrectionId = 275;
			// After this last Add the method ends. It returns nothing, so callers see the results
			// only through the changed shapeData.
			tableItemRefShapeLine4.NewPoints(new de.dalranix.disys.axes.BrustHohe(20), new RckVersatzI(-2));
			shapeLineTable4.Add(tableItemRefShapeLine4);
		}
		#endregion
	}
}
