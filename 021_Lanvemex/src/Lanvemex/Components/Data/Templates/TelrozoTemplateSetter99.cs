/*
 * Writes a template into a shape: two dimensioning rows, four grading-point reference rows and two
 * annotation single shapes under one size. Tables are reached with Set<T>() and filled row by row
 * through NewItem and Add, so rows land in the order written. The size is looked up in ShapeSizes
 * and created when absent, and that size object then serves both single shapes. A single shape
 * with no match for its key is created with its element and two shape lines. An existing one
 * instead has its element's internal data patched and the two lines appended.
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
	
	[Guid( "b9596960-6b6b-4e4b-9a2a-27df22121ebd" )]
	public sealed class TelrozoTemplateSetter99 : ITelrozoTemplateSetter
	{
		/// <inheritdoc />
		public void SetTemplateData(IShapeData shapeData)
		{
			// The template only fits the base shape, so a single-shape key other than zero means
			// it was called on the wrong object. Debug.Assert only checks this in debug builds, so
			// release builds go on without it.
			// The size key must match the size-list Guid used throughout this file for the class,
			// the grading points and the size-specific rows. If it does not, those rows would
			// point to a size this shape does not have.
			System.Diagnostics.Debug.Assert(shapeData.Grading.SelectedShapeSizeId == (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd")));

			// Each dimensioning row is filled and given one size-specific row and three concrete
			// entries, and only then added to the table.
			ITableRefDimensioning tblDim0RefsData = shapeData.Set<ITableRefDimensioning>();
			ITableItemRefDimensioning tblDim0Data;

			// Table 3.505 Dimensioning 

			// Item 1: Waist [9]
			tblDim0Data = tblDim0RefsData.NewItem();
			tblDim0Data.IsCommented = (false);
			tblDim0Data.MeasurementKind = (DimensionMeasurementKind.RelativeDistance);
			// These two grading point Guids appear again in item 2 with the order swapped, and as
			// PointId and ReferencedPointId in the grading-point table below. Keep all these
			// places in step when editing.
			tblDim0Data.FirstGradingPointRef = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			tblDim0Data.SecondGradingPointRef = (new Guid("1191e72e-3fd0-4abd-a858-fd7b56daa9dd"));
			tblDim0Data.TextDimensionInternal = (DimensionTextKind.TextOnly);
			// Outstrichinterval takes a Key16, so the int 1 goes through AsKey16 first.
			tblDim0Data.Outstrichinterval = (1).AsKey16();
			ISizeSpecificDimensioningData tblDim0SizeSpecificData0;
			IConcreteDimensioningData tblDim0SizeSpecificConDimData0;
			// AddNew creates the size row and AddSizeSpecificDimensioningData attaches it; the row
			// is keyed to the same size Guid the assert checks.
			tblDim0SizeSpecificData0 = tblDim0Data.AddNew();
			tblDim0SizeSpecificData0.ShapeSizeId = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			tblDim0Data.AddSizeSpecificDimensioningData(tblDim0SizeSpecificData0);
			// Three concrete entries follow, identical except for TextSize 1, 2 and 3. The
			// variable is reused, so each entry must be attached with AddConcreteDimensioningData
			// before it is reassigned.
			tblDim0SizeSpecificConDimData0 = tblDim0Data.CreateConcreteDimensioningData();
			tblDim0SizeSpecificConDimData0.DimensioningText = (0);
			tblDim0SizeSpecificConDimData0.EditorText = (0);
			tblDim0SizeSpecificConDimData0.LineType = (1);
			tblDim0SizeSpecificConDimData0.TextSize = (1);
			tblDim0Data.AddConcreteDimensioningData(tblDim0SizeSpecificConDimData0);
			tblDim0SizeSpecificConDimData0 = tblDim0Data.CreateConcreteDimensioningData();
			tblDim0SizeSpecificConDimData0.DimensioningText = (0);
			tblDim0SizeSpecificConDimData0.EditorText = (0);
			tblDim0SizeSpecificConDimData0.LineType = (1);
			tblDim0SizeSpecificConDimData0.TextSize = (2);
			tblDim0Data.AddConcreteDimensioningData(tblDim0SizeSpecificConDimData0);
			tblDim0SizeSpecificConDimData0 = tblDim0Data.CreateConcreteDimensioningData();
			tblDim0SizeSpecificConDimData0.DimensioningText = (0);
			tblDim0SizeSpecificConDimData0.EditorText = (0);
			tblDim0SizeSpecificConDimData0.LineType = (1);
			tblDim0SizeSpecificConDimData0.TextSize = (3);
			tblDim0Data.AddConcreteDimensioningData(tblDim0SizeSpecificConDimData0);
			tblDim0RefsData.Add(tblDim0Data);

			// Item 2: Waist1h [11]
			tblDim0Data = tblDim0RefsData.NewItem();
			tblDim0Data.IsCommented = (false);
			tblDim0Data.MeasurementKind = (DimensionMeasurementKind.RelativeDistance);
			// Same two grading points as item 1, with first and second swapped.
			tblDim0Data.FirstGradingPointRef = (new Guid("1191e72e-3fd0-4abd-a858-fd7b56daa9dd"));
			tblDim0Data.SecondGradingPointRef = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			tblDim0Data.TextDimensionInternal = (DimensionTextKind.TextOnly);
			tblDim0Data.Outstrichinterval = (1).AsKey16();
			ISizeSpecificDimensioningData tblDim0SizeSpecificData1;
			IConcreteDimensioningData tblDim0SizeSpecificConDimData1;
			tblDim0SizeSpecificData1 = tblDim0Data.AddNew();
			tblDim0SizeSpecificData1.ShapeSizeId = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			// Unlike item 1, this size row also sets NumberDimensioningInformation and
			// RotationInDegree explicitly, both to 0.
			tblDim0SizeSpecificData1.NumberDimensioningInformation = (0);
			tblDim0SizeSpecificData1.RotationInDegree = (0);
			tblDim0Data.AddSizeSpecificDimensioningData(tblDim0SizeSpecificData1);
			tblDim0SizeSpecificConDimData1 = tblDim0Data.CreateConcreteDimensioningData();
			tblDim0SizeSpecificConDimData1.DimensioningText = (0);
			tblDim0SizeSpecificConDimData1.EditorText = (0);
			tblDim0SizeSpecificConDimData1.LineType = (1);
			tblDim0SizeSpecificConDimData1.TextSize = (1);
			tblDim0Data.AddConcreteDimensioningData(tblDim0SizeSpecificConDimData1);
			tblDim0SizeSpecificConDimData1 = tblDim0Data.CreateConcreteDimensioningData();
			tblDim0SizeSpecificConDimData1.DimensioningText = (0);
			tblDim0SizeSpecificConDimData1.EditorText = (0);
			tblDim0SizeSpecificConDimData1.LineType = (1);
			tblDim0SizeSpecificConDimData1.TextSize = (2);
			tblDim0Data.AddConcreteDimensioningData(tblDim0SizeSpecificConDimData1);
			tblDim0SizeSpecificConDimData1 = tblDim0Data.CreateConcreteDimensioningData();
			tblDim0SizeSpecificConDimData1.DimensioningText = (0);
			tblDim0SizeSpecificConDimData1.EditorText = (0);
			tblDim0SizeSpecificConDimData1.LineType = (1);
			tblDim0SizeSpecificConDimData1.TextSize = (3);
			tblDim0Data.AddConcreteDimensioningData(tblDim0SizeSpecificConDimData1);
			tblDim0RefsData.Add(tblDim0Data);

			// Table 3.506 Table 1 Refs 

			ITableRefGradingPoint tblRefGP0RefsData = shapeData.Set<ITableRefGradingPoint>();
			// Each of the four reference rows gets exactly one dependency. It is created with
			// CreateDependency for its kind, given an axis and a target point, and attached with
			// AddDependency before the row is added.
			ITableItemRefGradingPoint tblRefGP0Data;

			// Item 1 Waist [9] 
			tblRefGP0Data = tblRefGP0RefsData.NewItem();
			tblRefGP0Data.PointId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
			IGradingPointDependencyRef tblRefGPDepRef0Data;
			// Items 1 and 2 point at themselves: ReferencedPointId equals PointId, with kind
			// UsedGra on the horizontal axis.
			tblRefGPDepRef0Data = tblRefGP0Data.CreateDependency(GradingPointDependendyKind.UsedGra);
			tblRefGPDepRef0Data.Orientation = (GradingPointDependencyOrientation.OnHorizontalAxis);
			tblRefGPDepRef0Data.ReferencedPointId = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			tblRefGP0Data.AddDependency(tblRefGPDepRef0Data);
			tblRefGP0Data.IsCommented = (false);
			tblRefGP0RefsData.Add(tblRefGP0Data);

			// Item 2 Waist1h [11] 
			tblRefGP0Data = tblRefGP0RefsData.NewItem();
			tblRefGP0Data.PointId = new Guid("1191e72e-3fd0-4abd-a858-fd7b56daa9dd");
			tblRefGPDepRef0Data = tblRefGP0Data.CreateDependency(GradingPointDependendyKind.UsedGra);
			tblRefGPDepRef0Data.Orientation = (GradingPointDependencyOrientation.OnHorizontalAxis);
			tblRefGPDepRef0Data.ReferencedPointId = (new Guid("1191e72e-3fd0-4abd-a858-fd7b56daa9dd"));
			tblRefGP0Data.AddDependency(tblRefGPDepRef0Data);
			tblRefGP0Data.IsCommented = (false);
			tblRefGP0RefsData.Add(tblRefGP0Data);

			// Item 3 Waist2h [1] 
			tblRefGP0Data = tblRefGP0RefsData.NewItem();
			// Items 1, 3 and 4 share this PointId and differ by dependency kind, axis and target.
			// Item 3 ties it to the other point on the vertical axis, and item 4 ties it by
			// DistanceHor on the horizontal axis.
			tblRefGP0Data.PointId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
			tblRefGPDepRef0Data = tblRefGP0Data.CreateDependency(GradingPointDependendyKind.UsedGra);
			tblRefGPDepRef0Data.Orientation = (GradingPointDependencyOrientation.OnVerticalAxis);
			tblRefGPDepRef0Data.ReferencedPointId = (new Guid("1191e72e-3fd0-4abd-a858-fd7b56daa9dd"));
			tblRefGP0Data.AddDependency(tblRefGPDepRef0Data);
			tblRefGP0Data.IsCommented = (false);
			tblRefGP0RefsData.Add(tblRefGP0Data);

			// Item 4 Waist_H/L [9] 
			tblRefGP0Data = tblRefGP0RefsData.NewItem();
			tblRefGP0Data.PointId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
			tblRefGPDepRef0Data = tblRefGP0Data.CreateDependency(GradingPointDependendyKind.DistanceHor);
			tblRefGPDepRef0Data.Orientation = (GradingPointDependencyOrientation.OnHorizontalAxis);
			tblRefGPDepRef0Data.ReferencedPointId = (new Guid("1191e72e-3fd0-4abd-a858-fd7b56daa9dd"));
			tblRefGP0Data.AddDependency(tblRefGPDepRef0Data);
			tblRefGP0Data.IsCommented = (false);
			tblRefGP0RefsData.Add(tblRefGP0Data);

			// Reuses the size if ShapeSizes already has one with this Guid; otherwise a new
			// non-official size is added with that Id. Either way, both single-shape blocks below
			// work on this same size object.
			IShapeSize shapeSize0 = shapeData.ShapeSizes.FirstOrDefault(x => x.Id == new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			if (null == shapeSize0)
			{
				// Size does not exist, create a new one
				shapeSize0 = shapeData.AddNew("ShapeSizes");
				shapeSize0.IsOfficialSize = (false);
				shapeSize0.Id = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			}

			//The shape is already containing a part element?
			if(!shapeData.GetSingleShapes(shapeSize0).Any(x => x.ShapeKey == 0x00010101))
			{
				// No single shape with key 0x00010101 exists for this size, so one is created and
				// given its element, macro Guid and lines; the else branch handles a shape that is
				// already there.
				ISingleShape singleShape0 = shapeData.AddNewSingleShape(shapeSize0);
			IShapeElement shapeElement0 = singleShape0.AddNew(0x00010101);
			singleShape0.SetSingleShapeData(new Guid("5a73fdc2-bcb3-465a-819b-aad39a6d4ecb"), 0, 1);
			singleShape0.SetShapeElementInputType(ShapeInputType.AnnotationSketch);
			// The macro parameter is the Guid that item 1 of the reference table uses as PointId.
			singleShape0.SetShapeElementMacroNameGuidParameter(new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			// Element 0x010024 is fetched by key rather than through shapeElement0. The keys 1279
			// and 1022 added to it here are the same ones the else branch writes into an existing
			// shape.
			IShapeElement knotNameElement0 = singleShape0.GetShapeElement(0x010024);
			knotNameElement0.SetShapeMirrorType(ShapeMirrorType.LinesAndElementMirrored);
			knotNameElement0.SetShapeElementInternalDataAdd(new Key16(1279));
			knotNameElement0.SetShapeElementInternalDataAdd(new Key16(1022));
			// Both shape-line rows are KnotNameLine. The first is rotated -90 at X -10 mm, and the
			// second is rotated 90 at Y 10 mm with ParameterString 1. They also differ in element
			// keys (1024, 1283) and annotation keys (1272, 1271).
			ITableRefShapeLine tableRefShapeLine0 = singleShape0.Set<ITableRefShapeLine>();
			ITableItemRefShapeLine shapeLineItemData0;
			shapeLineItemData0 = tableRefShapeLine0.NewItem();
			shapeLineItemData0.ShapeCurveTypeForMainLine = (ShapeCurveType.KnotNameLine);
			shapeLineItemData0.SizeCorrectX = (0);
			shapeLineItemData0.SizeCorrectY = (0);
			shapeLineItemData0.SizeCorrectLength = (0);
			shapeLineItemData0.ParameterRotationInDegreeN90 = (-90).AsAngle();
			shapeLineItemData0.ParameterPosX = (-10).AsMillimeter();
			shapeLineItemData0.ParameterPosY = (0).AsMillimeter();
			shapeLineItemData0.Length = (0).AsMillimeter();
			shapeLineItemData0.LineReferenceType = (LineReferenceKind.LinePoint);
			shapeLineItemData0.ParameterString = (0);
			shapeLineItemData0.NumParameter02 = (1).AsMillimeter();
			shapeLineItemData0.ShapeLineElementKey = (new Key16(1024));
			shapeLineItemData0.AnnotationElementKey = (new Key16(1272));
			tableRefShapeLine0.Add(shapeLineItemData0);
			shapeLineItemData0 = tableRefShapeLine0.NewItem();
			shapeLineItemData0.ShapeCurveTypeForMainLine = (ShapeCurveType.KnotNameLine);
			// Only the second row sets LineLocationForMainLine; the first keeps whatever NewItem
			// gives it.
			shapeLineItemData0.LineLocationForMainLine = (LineLocation.MiddleLine);
			shapeLineItemData0.SizeCorrectX = (0);
			shapeLineItemData0.SizeCorrectY = (0);
			shapeLineItemData0.SizeCorrectLength = (0);
			shapeLineItemData0.ParameterRotationInDegreeN90 = (90).AsAngle();
			shapeLineItemData0.ParameterPosX = (0).AsMillimeter();
			shapeLineItemData0.ParameterPosY = (10).AsMillimeter();
			shapeLineItemData0.Length = (0).AsMillimeter();
			shapeLineItemData0.LineReferenceType = (LineReferenceKind.LinePoint);
			shapeLineItemData0.ParameterString = (1);
			shapeLineItemData0.NumParameter02 = (1).AsMillimeter();
			shapeLineItemData0.ShapeLineElementKey = (new Key16(1283));
			shapeLineItemData0.AnnotationElementKey = (new Key16(1271));
			tableRefShapeLine0.Add(shapeLineItemData0);
			}
			else
			{
				// Update the existing part element
				ISingleShape existingShape0 = shapeData.GetSingleShapes(shapeSize0).FirstOrDefault(x => x.ShapeKey == 0x00010101);
			// The shape was found with the same predicate the Any check used, so a match exists as
			// long as GetSingleShapes returns the same shapes. Element 0x010024 is the one the
			// create branch fills, so both branches edit the same element.
			IShapeElement existingElement0 = existingShape0.GetShapeElement(0x010024);
			// Takes the first internal data entry with an odd Key and replaces it with 1279; for
			// keys 1024, 1279, 1022 that is 1279. If no key is odd, default(Key16) is passed.
			Key16 replacedKey0 = existingElement0.GetShapeElementInternalData().FirstOrDefault(x => x.Key % 2 == 1);
			existingElement0.SetShapeElementInternalDataReplace(new Key16(1279), replacedKey0, true);
			// The two line rows below are new rows from NewItem and Add, not matched against rows
			// already in the table.
			existingElement0.SetShapeElementInternalDataAdd(new Key16(1022));
			ITableRefShapeLine existingShapeLine0 = existingShape0.Set<ITableRefShapeLine>();
			ITableItemRefShapeLine existingLineItemData0;
			existingLineItemData0 = existingShapeLine0.NewItem();
			existingLineItemData0.ShapeCurveTypeForMainLine = (ShapeCurveType.KnotNameLine);
			existingLineItemData0.SizeCorrectX = (0);
			existingLineItemData0.SizeCorrectY = (0);
			existingLineItemData0.SizeCorrectLength = (0);
			existingLineItemData0.ParameterRotationInDegreeN90 = (-90).AsAngle();
			existingLineItemData0.ParameterPosX = (-10).AsMillimeter();
			existingLineItemData0.ParameterPosY = (0).AsMillimeter();
			existingLineItemData0.Length = (0).AsMillimeter();
			existingLineItemData0.LineReferenceType = (LineReferenceKind.LinePoint);
			existingLineItemData0.ParameterString = (0);
			existingLineItemData0.NumParameter02 = (1).AsMillimeter();
			existingLineItemData0.ShapeLineElementKey = (new Key16(1024));
			existingLineItemData0.AnnotationElementKey = (new Key16(1272));
			existingShapeLine0.Add(existingLineItemData0);
			existingLineItemData0 = existingShapeLine0.NewItem();
			existingLineItemData0.ShapeCurveTypeForMainLine = (ShapeCurveType.KnotNameLine);
			existingLineItemData0.LineLocationForMainLine = (LineLocation.MiddleLine);
			existingLineItemData0.SizeCorrectX = (0);
			existingLineItemData0.SizeCorrectY = (0);
			existingLineItemData0.SizeCorrectLength = (0);
			existingLineItemData0.ParameterRotationInDegreeN90 = (90).AsAngle();
			existingLineItemData0.ParameterPosX = (0).AsMillimeter();
			existingLineItemData0.ParameterPosY = (10).AsMillimeter();
			existingLineItemData0.Length = (0).AsMillimeter();
			existingLineItemData0.LineReferenceType = (LineReferenceKind.LinePoint);
			existingLineItemData0.ParameterString = (1);
			existingLineItemData0.NumParameter02 = (1).AsMillimeter();
			existingLineItemData0.ShapeLineElementKey = (new Key16(1283));
			existingLineItemData0.AnnotationElementKey = (new Key16(1271));
			existingShapeLine0.Add(existingLineItemData0);
			}
			//The shape is already containing a part element?
			if(!shapeData.GetSingleShapes(shapeSize0).Any(x => x.ShapeKey == 0x00010102))
			{
				// Second single shape under the same size: key 0x00010102, AnnotationManual input,
				// and as macro parameter the Guid that item 2 of the reference table uses as
				// PointId.
				ISingleShape singleShape1 = shapeData.AddNewSingleShape(shapeSize0);
			IShapeElement shapeElement1 = singleShape1.AddNew(0x00010102);
			singleShape1.SetSingleShapeData(new Guid("5a73fdc2-bcb3-465a-819b-aad39a6d4ecb"), 0, 1);
			singleShape1.SetShapeElementInputType(ShapeInputType.AnnotationManual);
			singleShape1.SetShapeElementMacroNameGuidParameter(new Guid("1191e72e-3fd0-4abd-a858-fd7b56daa9dd"));
			IShapeElement knotNameElement1 = singleShape1.GetShapeElement(0x010024);
			knotNameElement1.SetShapeMirrorType(ShapeMirrorType.LinesAndElementMirrored);
			// Keys 1280 and 1020 take the place of the first shape's 1279 and 1022; the else
			// branch below writes 1280 into an existing shape the same way.
			knotNameElement1.SetShapeElementInternalDataAdd(new Key16(1280));
			knotNameElement1.SetShapeElementInternalDataAdd(new Key16(1020));
			ITableRefShapeLine tableRefShapeLine1 = singleShape1.Set<ITableRefShapeLine>();
			ITableItemRefShapeLine shapeLineItemData1;
			shapeLineItemData1 = tableRefShapeLine1.NewItem();
			shapeLineItemData1.ShapeCurveTypeForMainLine = (ShapeCurveType.KnotNameLine);
			shapeLineItemData1.SizeCorrectX = (0);
			shapeLineItemData1.SizeCorrectY = (0);
			shapeLineItemData1.SizeCorrectLength = (0);
			shapeLineItemData1.ParameterRotationInDegreeN90 = (-90).AsAngle();
			shapeLineItemData1.ParameterPosX = (-10).AsMillimeter();
			shapeLineItemData1.ParameterPosY = (0).AsMillimeter();
			shapeLineItemData1.Length = (0).AsMillimeter();
			shapeLineItemData1.LineReferenceType = (LineReferenceKind.LinePoint);
			shapeLineItemData1.ParameterString = (0);
			shapeLineItemData1.NumParameter02 = (1).AsMillimeter();
			shapeLineItemData1.ShapeLineElementKey = (new Key16(1024));
			shapeLineItemData1.AnnotationElementKey = (new Key16(1272));
			tableRefShapeLine1.Add(shapeLineItemData1);
			shapeLineItemData1 = tableRefShapeLine1.NewItem();
			shapeLineItemData1.ShapeCurveTypeForMainLine = (ShapeCurveType.KnotNameLine);
			shapeLineItemData1.LineLocationForMainLine = (LineLocation.MiddleLine);
			shapeLineItemData1.SizeCorrectX = (0);
			shapeLineItemData1.SizeCorrectY = (0);
			shapeLineItemData1.SizeCorrectLength = (0);
			shapeLineItemData1.ParameterRotationInDegreeN90 = (90).AsAngle();
			shapeLineItemData1.ParameterPosX = (0).AsMillimeter();
			shapeLineItemData1.ParameterPosY = (10).AsMillimeter();
			shapeLineItemData1.Length = (0).AsMillimeter();
			shapeLineItemData1.LineReferenceType = (LineReferenceKind.LinePoint);
			// ParameterString 5 and element key 1287 set this middle line apart from the first
			// shape's second row, which uses 1 and 1283.
			shapeLineItemData1.ParameterString = (5);
			shapeLineItemData1.NumParameter02 = (1).AsMillimeter();
			shapeLineItemData1.ShapeLineElementKey = (new Key16(1287));
			shapeLineItemData1.AnnotationElementKey = (new Key16(1271));
			tableRefShapeLine1.Add(shapeLineItemData1);
			}
			else
			{
				// Update the existing part element
				ISingleShape existingShape1 = shapeData.GetSingleShapes(shapeSize0).FirstOrDefault(x => x.ShapeKey == 0x00010102);
			IShapeElement existingElement1 = existingShape1.GetShapeElement(0x010024);
			// Picks the first even Key instead of the first odd one; for keys 1024, 1280, 1020
			// that gives 1024, which is then replaced by 1280.
			Key16 replacedKey1 = existingElement1.GetShapeElementInternalData().FirstOrDefault(x => x.Key % 2 == 0);
			existingElement1.SetShapeElementInternalDataReplace(new Key16(1280), replacedKey1, true);
			existingElement1.SetShapeElementInternalDataAdd(new Key16(1020));
			ITableRefShapeLine existingShapeLine1 = existingShape1.Set<ITableRefShapeLine>();
			ITableItemRefShapeLine existingLineItemData1;
			existingLineItemData1 = existingShapeLine1.NewItem();
			existingLineItemData1.ShapeCurveTypeForMainLine = (ShapeCurveType.KnotNameLine);
			existingLineItemData1.SizeCorrectX = (0);
			existingLineItemData1.SizeCorrectY = (0);
			existingLineItemData1.SizeCorrectLength = (0);
			existingLineItemData1.ParameterRotationInDegreeN90 = (-90).AsAngle();
			existingLineItemData1.ParameterPosX = (-10).AsMillimeter();
			existingLineItemData1.ParameterPosY = (0).AsMillimeter();
			existingLineItemData1.Length = (0).AsMillimeter();
			existingLineItemData1.LineReferenceType = (LineReferenceKind.LinePoint);
			existingLineItemData1.ParameterString = (0);
			existingLineItemData1.NumParameter02 = (1).AsMillimeter();
			existingLineItemData1.ShapeLineElementKey = (new Key16(1024));
			existingLineItemData1.AnnotationElementKey = (new Key16(1272));
			existingShapeLine1.Add(existingLineItemData1);
			existingLineItemData1 = existingShapeLine1.NewItem();
			existingLineItemData1.ShapeCurveTypeForMainLine = (ShapeCurveType.KnotNameLine);
			existingLineItemData1.LineLocationForMainLine = (LineLocation.MiddleLine);
			existingLineItemData1.SizeCorrectX = (0);
			existingLineItemData1.SizeCorrectY = (0);
			existingLineItemData1.SizeCorrectLength = (0);
			existingLineItemData1.ParameterRotationInDegreeN90 = (90).AsAngle();
			existingLineItemData1.ParameterPosX = (0).AsMillimeter();
			existingLineItemData1.ParameterPosY = (10).AsMillimeter();
			existingLineItemData1.Length = (0).AsMillimeter();
			existingLineItemData1.LineReferenceType = (LineReferenceKind.LinePoint);
			// Values match the create branch, so both paths leave the shape with the same two line
			// rows appended.
			existingLineItemData1.ParameterString = (5);
			existingLineItemData1.NumParameter02 = (1).AsMillimeter();
			existingLineItemData1.ShapeLineElementKey = (new Key16(1287));
			existingLineItemData1.AnnotationElementKey = (new Key16(1271));
			existingShapeLine1.Add(existingLineItemData1);
			}
		}
	}
}
