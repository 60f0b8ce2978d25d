/*
 * Writes one fixed pattern template into a shape model: first the grading tables, then a shape
 * size and its two single shapes. SetTemplateData removes grading template data held for the
 * template Guid, adds two dimensioning items and four grading-point items, then finds or creates
 * the shape size that carries that same Guid. Single shapes keyed 100 and 101 are each either
 * built from scratch or, when already present, have part keys replaced and outline lines appended.
 * Keys tie the pieces together: each line names a grading point, and grading points 100/102 and
 * 101/103 name each other as partners.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
// ReSharper disable InconsistentNaming

namespace Lanvemex.Components.Data.Templates {
	/// <remarks>
	/// Template name: <c>TELROZO-Grösse - Ausschnitt Oberhalb Elastisch - K33</c>.
	/// </remarks>
	[Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd")]
	public sealed class TelrozoTemplateSetter34 : ITelrozoTemplateSetter {
		/// <inheritdoc />
		public void SetTemplateData(IShapeData shapeData) {
			// Called before any table item is added, so whatever the grading removes for this Guid
			// is gone before the new dimensioning and grading-point items go in.
			shapeData.Grading.RemoveTemplateData(new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			ITableRefDimensioning tableRefDimensioning = shapeData.Grading.TableDimensioning;
			{
				// Dimensioning item 100 is bound to single shape 100 and also uses shape 100 as
				// its base shape, with auto dimensioning off and an empty base size Guid.
				ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.CreateItem();
				tableItemRefDimensioning.FlagAutoDimensioning = false;
				tableItemRefDimensioning.SingleShapeKey = new Key16(100);
				tableItemRefDimensioning.BaseShapeSizeGuid = Guid.Empty;
				tableItemRefDimensioning.Key = new Key16(100);
				tableItemRefDimensioning.BaseShapeKey = new Key16(100);
				{
					// The size-specific entry shares its Guid with the shape size looked up or
					// created further down, which links the item to that size; for item 100 no
					// movement values are set.
					ISizeSpecificDimensioningData size = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
					size.ShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
					tableItemRefDimensioning.AddSizeSpecificDimensioningData(size);
				}
				{
					// Three concrete entries follow, labels 100 to 102, all at relative Y -0.8 and
					// spread along X from +1.11 down to -0.44 and -0.33.
					IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
					concreteDimensioningData.Label = new Key16(100);
					concreteDimensioningData.Comment = new Key16(102);
					concreteDimensioningData.RelativeX = +1.11;
					concreteDimensioningData.RelativeY = -0.8;
					tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
				}
				{
					IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
					concreteDimensioningData.Label = new Key16(101);
					concreteDimensioningData.Comment = new Key16(119);
					concreteDimensioningData.RelativeX = -0.44;
					concreteDimensioningData.RelativeY = -0.8;
					tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
				}
				{
					IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
					concreteDimensioningData.Label = new Key16(102);
					concreteDimensioningData.Comment = new Key16(120);
					concreteDimensioningData.RelativeX = -0.33;
					concreteDimensioningData.RelativeY = -0.8;
					tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
				}
				// The item is added to the table only after its size and concrete data are
				// attached.
				tableRefDimensioning.AddTableItem(tableItemRefDimensioning);
			}
			{
				// Dimensioning item 101 belongs to single shape 101 but keeps key 100 as its base
				// shape, tying it back to shape 100.
				ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.CreateItem();
				tableItemRefDimensioning.FlagAutoDimensioning = false;
				tableItemRefDimensioning.SingleShapeKey = new Key16(101);
				tableItemRefDimensioning.BaseShapeSizeGuid = Guid.Empty;
				tableItemRefDimensioning.Key = new Key16(101);
				tableItemRefDimensioning.BaseShapeKey = new Key16(100);
				{
					ISizeSpecificDimensioningData size = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
					size.ShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
					// Only item 101 sets movement values; item 100's size entry keeps whatever
					// CreateSizeSpecificDimensioningData gives it.
					size.RelativeFirstMovementAmount = 0.28;
					size.ShapeMovementType = 19;
					tableItemRefDimensioning.AddSizeSpecificDimensioningData(size);
				}
				{
					// Its concrete entries, labels 101, 104 and 105, run from X -0.17 to 0.39 at
					// the same Y of -0.8 as item 100's entries.
					IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
					concreteDimensioningData.Label = new Key16(101);
					concreteDimensioningData.Comment = new Key16(103);
					concreteDimensioningData.RelativeX = -0.17;
					concreteDimensioningData.RelativeY = -0.8;
					tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
				}
				{
					IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
					concreteDimensioningData.Label = new Key16(104);
					concreteDimensioningData.Comment = new Key16(122);
					concreteDimensioningData.RelativeX = 0.28;
					concreteDimensioningData.RelativeY = -0.8;
					tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
				}
				{
					IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
					concreteDimensioningData.Label = new Key16(105);
					concreteDimensioningData.Comment = new Key16(123);
					concreteDimensioningData.RelativeX = 0.39;
					concreteDimensioningData.RelativeY = -0.8;
					tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
				}
				tableRefDimensioning.AddTableItem(tableItemRefDimensioning);
			}
			// Four grading points in two pairs: 100 and 102 belong to shape 100 and are linked by
			// Mirror dependencies, while 101 and 103 belong to shape 101 and are linked by
			// FromReferenceGradingPoint dependencies.
			ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;
			{
				ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.CreateItem();
				tableItemRefGradingPoint.SingleShapeKey = new Key16(100);
				{
					// Point 100 mirrors on the horizontal axis with point 102 as its partner;
					// point 102 below mirrors on the vertical axis back to 100.
					IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.Mirror);
					gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
					gradingPointDependencyRef.RelevantShapeKey = new Key16(102);
					tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
				}
				tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Empty;
				tableItemRefGradingPoint.Key = new Key16(100);
				tableRefGradingPoint.AddTableItem(tableItemRefGradingPoint);
			}
			{
				ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.CreateItem();
				tableItemRefGradingPoint.SingleShapeKey = new Key16(100);
				{
					IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.Mirror);
					gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
					gradingPointDependencyRef.RelevantShapeKey = new Key16(100);
					tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
				}
				tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Empty;
				// Shape 100's second line uses this key as its grading point.
				tableItemRefGradingPoint.Key = new Key16(102);
				tableRefGradingPoint.AddTableItem(tableItemRefGradingPoint);
			}
			{
				ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.CreateItem();
				tableItemRefGradingPoint.SingleShapeKey = new Key16(101);
				{
					// Point 101 refers horizontally to point 103, and point 103 refers vertically
					// back to 101; shape 101's two lines use these two keys.
					IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.FromReferenceGradingPoint);
					gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
					gradingPointDependencyRef.RelevantShapeKey = new Key16(103);
					tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
				}
				tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Empty;
				tableItemRefGradingPoint.Key = new Key16(101);
				tableRefGradingPoint.AddTableItem(tableItemRefGradingPoint);
			}
			{
				ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.CreateItem();
				tableItemRefGradingPoint.SingleShapeKey = new Key16(101);
				{
					IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.FromReferenceGradingPoint);
					gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
					gradingPointDependencyRef.RelevantShapeKey = new Key16(101);
					tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
				}
				tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Empty;
				tableItemRefGradingPoint.Key = new Key16(103);
				tableRefGradingPoint.AddTableItem(tableItemRefGradingPoint);
			}
			// The shape size is looked up by the same Guid as the class attribute and the
			// dimensioning size data, so a repeated call finds and reuses it instead of adding
			// another.
			IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(size => size.Id == new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
			if (shapeSize == null) {
				shapeSize = shapeData.AddShapeSize("TELROZO-Grösse - Ausschnitt Oberhalb Elastisch - K33");
				shapeSize.FlagVisible = true;
				// Id is assigned after AddShapeSize, which takes only the name; without this line
				// the lookup above would not match this size on a later call.
				shapeSize.Id = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
			}
			// Shape 100 is recognised only by its metadata key, which is set to 100 just after
			// creation below; an existing shape takes the else branch and is changed in place.
			if (!shapeSize.SingleShapes.Any(shape => shape.MetaData.Key.Key == 100)) {
				ISingleShape singleShape = shapeData.AddSingleShape(shapeSize);
				IShapeElement shapeElement = singleShape.CreateBaseShapeElement();
				singleShape.NewShapeMountingPoint(123, 3);
				singleShape.ShapeInputType = ShapeInputType.Standard;
				singleShape.MetaData.Key = new Key16(100);
				shapeElement = singleShape.BaseShapeElement;
				shapeElement.MirrorType = ShapeMirrorType.VerticalAndHorizontal;
				// A new shape 100 gets part keys 125 and 126, whereas the else branch places 127
				// at the mounting key and then adds 126.
				shapeElement.AddBasicShapePartKey(new Key16(125));
				shapeElement.AddBasicShapePartKey(new Key16(126));
				ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;
				{
					// Each line sets its end point (X2, Y2), end angles, widths and grading point
					// key; key and layer separate the two lines, key 100 on layer 1 and key 101 on
					// layer 2.
					ITableItemRefShapeLine line = tableRefShapeLine.CreateItem();
					line.ShapeCurveTypeForMainLine = ShapeCurveType.None;
					line.AngleZ2 = 173;
					line.AngleZ1 = 181;
					line.LineWidthZ2 = 5;
					line.LineWidthZ1 = 5;
					line.Y2 = 259.6;
					line.X2 = 135.0;
					line.ColorIndex = 0;
					line.GradingPointKey = new Key16(100);
					line.GetTokenList().LineThicknessRelatedToCircumference = 1;
					line.Key = new Key16(100);
					line.LayerKey = new Key16(1);
					tableRefShapeLine.AddTableItem(line);
				}
				{
					// The second line lies on the left half, ends at X 0 and Y 415.64, and refers
					// to grading point 102, the mirror partner of point 100.
					ITableItemRefShapeLine line = tableRefShapeLine.CreateItem();
					line.ShapeCurveTypeForMainLine = ShapeCurveType.None;
					line.LineLocationForMainLine = LineLocation.LeftHalf;
					line.AngleZ2 = 0;
					line.AngleZ1 = 0;
					line.LineWidthZ2 = 5;
					line.LineWidthZ1 = 5;
					line.Y2 = 415.64;
					line.X2 = 0.0;
					line.ColorIndex = 0;
					line.GradingPointKey = new Key16(102);
					line.GetTokenList().LineThicknessRelatedToCircumference = 1;
					line.Key = new Key16(101);
					line.LayerKey = new Key16(2);
					tableRefShapeLine.AddTableItem(line);
				}
			}
			else {
				// This lookup cannot return null, because the else branch is reached only when Any
				// has found a shape with key 100.
				ISingleShape singleShape = shapeSize.SingleShapes.FirstOrDefault(shape => shape.MetaData.Key.Key == 100);
				IShapeElement shapeElement = singleShape.BaseShapeElement;
				// The mounting key is the first internal-data key divisible by 15: among keys 112,
				// 120 and 125, 120 is chosen, since 120 % 15 == 0 while 112 % 15 == 7 and 125 % 15
				// == 5. With no match, the default Key16 is passed on.
				Key16 mountingPoint = shapeElement.GetShapeElementInternalData().FirstOrDefault(partKey => partKey.Key % 15 == 0);
				// Part key 127 is set against the found key with a false flag, and 126 is then
				// added just as in the new-shape branch.
				shapeElement.SetBasicShapePartKeyAccomodated(new Key16(127), mountingPoint, false);
				shapeElement.AddBasicShapePartKey(new Key16(126));
				ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;
				{
					ITableItemRefShapeLine line = tableRefShapeLine.CreateItem();
					line.ShapeCurveTypeForMainLine = ShapeCurveType.None;
					// Same angles and endpoint as the first line of the new-shape branch, so an
					// existing shape 100 gets the same first line as a freshly built one.
					line.AngleZ2 = 173;
					line.AngleZ1 = 181;
					line.LineWidthZ2 = 5;
					line.LineWidthZ1 = 5;
					line.Y2 = 259.6;
					line.X2 = 135.0;
					line.ColorIndex = 0;
					line.GradingPointKey = new Key16(100);
					line.GetTokenList().LineThicknessRelatedToCircumference = 1;
					line.Key = new Key16(100);
					line.LayerKey = new Key16(1);
					tableRefShapeLine.AddTableItem(line);
				}
				{
					// This second line matches the new-shape branch exactly, including the
					// left-half location and grading point 102.
					ITableItemRefShapeLine line = tableRefShapeLine.CreateItem();
					line.ShapeCurveTypeForMainLine = ShapeCurveType.None;
					line.LineLocationForMainLine = LineLocation.LeftHalf;
					line.AngleZ2 = 0;
					line.AngleZ1 = 0;
					line.LineWidthZ2 = 5;
					line.LineWidthZ1 = 5;
					line.Y2 = 415.64;
					line.X2 = 0.0;
					line.ColorIndex = 0;
					line.GradingPointKey = new Key16(102);
					line.GetTokenList().LineThicknessRelatedToCircumference = 1;
					line.Key = new Key16(101);
					line.LayerKey = new Key16(2);
					tableRefShapeLine.AddTableItem(line);
				}
			}
			// Shape 101 follows the same build-or-update pattern as shape 100, with its own keys,
			// mounting values and lines.
			if (!shapeSize.SingleShapes.Any(shape => shape.MetaData.Key.Key == 101)) {
				ISingleShape singleShape = shapeData.AddSingleShape(shapeSize);
				IShapeElement shapeElement = singleShape.CreateBaseShapeElement();
				singleShape.NewShapeMountingPoint(124, 14);
				// Unlike shape 100, which is Standard, shape 101 is marked as Generated input.
				singleShape.ShapeInputType = ShapeInputType.Generated;
				singleShape.MetaData.Key = new Key16(101);
				shapeElement = singleShape.BaseShapeElement;
				shapeElement.MirrorType = ShapeMirrorType.VerticalAndHorizontal;
				shapeElement.AddBasicShapePartKey(new Key16(128));
				shapeElement.AddBasicShapePartKey(new Key16(129));
				ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;
				{
					// Both lines end at Y 244.0, at X 66.9 and X -66.5, one on each side of zero,
					// and refer to grading points 101 and 103.
					ITableItemRefShapeLine line = tableRefShapeLine.CreateItem();
					line.ShapeCurveTypeForMainLine = ShapeCurveType.None;
					line.AngleZ2 = 194;
					line.AngleZ1 = 188;
					line.LineWidthZ2 = 5;
					line.LineWidthZ1 = 5;
					line.Y2 = 244.0;
					line.X2 = 66.9;
					line.ColorIndex = 0;
					line.GradingPointKey = new Key16(101);
					line.GetTokenList().LineThicknessRelatedToCircumference = 1;
					line.Key = new Key16(100);
					line.LayerKey = new Key16(1);
					tableRefShapeLine.AddTableItem(line);
				}
				{
					ITableItemRefShapeLine line = tableRefShapeLine.CreateItem();
					line.ShapeCurveTypeForMainLine = ShapeCurveType.None;
					line.LineLocationForMainLine = LineLocation.LeftHalf;
					line.AngleZ2 = 0;
					line.AngleZ1 = 0;
					line.LineWidthZ2 = 5;
					line.LineWidthZ1 = 5;
					line.Y2 = 244.0;
					line.X2 = -66.5;
					line.ColorIndex = 0;
					line.GradingPointKey = new Key16(103);
					line.GetTokenList().LineThicknessRelatedToCircumference = 1;
					line.Key = new Key16(101);
					line.LayerKey = new Key16(2);
					tableRefShapeLine.AddTableItem(line);
				}
				// Returning here means the code after this if runs only for an existing shape 101,
				// so it acts as the else branch.
				return;
			}
			// No null check is needed, because the early return above leaves this path only when
			// Any matched key 101.
			ISingleShape singleShape_ = shapeSize.SingleShapes.FirstOrDefault(shape => shape.MetaData.Key.Key == 101);
			IShapeElement shapeElement_ = singleShape_.BaseShapeElement;
			Key16 mountingPoint_ = shapeElement_.GetShapeElementInternalData().FirstOrDefault(partKey => partKey.Key % 15 == 0);
			// Part key 130 stands where 127 stands for shape 100, with the mounting key chosen by
			// the same divisible-by-15 search, and 129 is added again.
			shapeElement_.SetBasicShapePartKeyAccomodated(new Key16(130), mountingPoint_, false);
			shapeElement_.AddBasicShapePartKey(new Key16(129));
			ITableRefShapeLine tableRefShapeLine_ = singleShape_.TableShapeLine;
			{
				ITableItemRefShapeLine line = tableRefShapeLine_.CreateItem();
				line.ShapeCurveTypeForMainLine = ShapeCurveType.None;
				// Here Z2 and Z1 are 188 and 194, the reverse of the new-shape branch's 194 and
				// 188, while the end point and grading point stay the same.
				line.AngleZ2 = 188;
				line.AngleZ1 = 194;
				line.LineWidthZ2 = 5;
				line.LineWidthZ1 = 5;
				line.Y2 = 244.0;
				line.X2 = 66.9;
				line.ColorIndex = 0;
				line.GradingPointKey = new Key16(101);
				line.GetTokenList().LineThicknessRelatedToCircumference = 1;
				line.Key = new Key16(100);
				line.LayerKey = new Key16(1);
				tableRefShapeLine_.AddTableItem(line);
			}
			{
				// The left-half line is unchanged from the new-shape branch and is the last item
				// the method adds.
				ITableItemRefShapeLine line = tableRefShapeLine_.CreateItem();
				line.ShapeCurveTypeForMainLine = ShapeCurveType.None;
				line.LineLocationForMainLine = LineLocation.LeftHalf;
				line.AngleZ2 = 0;
				line.AngleZ1 = 0;
				line.LineWidthZ2 = 5;
				line.LineWidthZ1 = 5;
				line.Y2 = 244.0;
				line.X2 = -66.5;
				line.ColorIndex = 0;
				line.GradingPointKey = new Key16(103);
				line.GetTokenList().LineThicknessRelatedToCircumference = 1;
				line.Key = new Key16(101);
				line.LayerKey = new Key16(2);
				tableRefShapeLine_.AddTableItem(line);
			}
		}
	}
}
