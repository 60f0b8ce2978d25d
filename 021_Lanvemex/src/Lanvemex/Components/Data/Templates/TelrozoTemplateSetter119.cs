/*
 * Fills an IShapeData with one fixed template. It selects a shape size, appends two dimensioning
 * entries and eight grading points to the grading tables, and then makes sure that size holds two
 * single shapes, keyed 1 and 2, each with four point keys, four shape lines and two marks. The
 * grading points come in four pairs, and within each pair every point's ReferencedKeywordKey names
 * the other point's Identifier. Each single shape's lines use, as their PointKeys, the four
 * identifiers that carry that shape's name as ShapeLabel. One size GUID is used for the selected
 * size, the size-specific dimensioning data and the size lookup, so these three must stay equal.
 * The two table sections are appended on every call, while the size and the two single shapes are
 * created only when absent and otherwise extended in place.
 */
namespace Lanvemex.Components.Data.Templates
{
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed GuidAttribute gives this type a stable Type.GUID that does not depend on its name
    /// or assembly, so changing the value changes the identity under which the type can be found by
    /// that GUID.
    /// </summary>
    [Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3")]
    public sealed class TelrozoTemplateSetter119 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Writes the template in three phases: dimensioning entries, then grading points, then the
        /// two single shapes of the selected size. shapeData, its Grading and ShapeSizes members
        /// and the tables reached through them are dereferenced without null checks. A second call
        /// on the same data appends the dimensioning and grading-point entries again and adds more
        /// point keys, lines and marks to the existing shapes, because only the size and the
        /// existence of the shapes are tested first.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Selects the size that the rest of the method builds on. The same GUID string is
            // parsed again for the size-specific dimensioning data and for the size lookup further
            // down. Guid.Parse and new Guid(string) read this hyphenated form to the same value,
            // so both spellings yield equal GUIDs.
            shapeData.Grading.SelectedShapeSizeId = Guid.Parse("abc7d08d-a624-4577-942c-122802aec00c");
            // This dimensioning table is held for both entries below. Each entry comes from
            // NewItem on this table and is passed to Add only after all of its fields and child
            // records are set.
            ITableRefDimensioning tableRefDimensioning = shapeData.Grading.TableDimensioning;

            #region Dimensioning START
            // First entry, labelled with the first single shape's name. It shares
            // BaseShapeSizeGuid and ParentKey with the second entry, and the two differ only in
            // label, Identifier and grading point keys.
            ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.NewItem();
            tableItemRefDimensioning.ShapeLabel = "tableItemRefDimensioning";
            // This base size GUID differs from the selected size GUID set above. Both dimensioning
            // entries and all eight grading points use this same base value.
            tableItemRefDimensioning.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            // Identifier and ParentKey are stored as strings, not parsed into Guid values, so they
            // are compared as text wherever they are matched.
            tableItemRefDimensioning.Identifier = "a9d4f8f7-18f0-4d73-fb32-b1703d664a23";
            tableItemRefDimensioning.ParentKey = "dea58886-66d3-3188-f8ff-cbeabdafb0af";

            // Ties this entry to the selected size: the ShapeSizeId below repeats the GUID set as
            // SelectedShapeSizeId.
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("abc7d08d-a624-4577-942c-122802aec00c");
            // Each entry gets exactly one size-specific record and one concrete record, added in
            // that order.
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);

            // The concrete record names two grading points. GradingPoint2Key is the Identifier of
            // the GradeInPoints grading point added below, while GradingPoint1Key matches no
            // grading point added in this method.
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.GradingPoint1Key = "77101098-66d3-37f8-fb5c-f2e60487c875";
            concreteDimensioningData.GradingPoint2Key = "47669c40-78d2-4f81-fb5e-df67c0d04d3c";
            // Offset 0.0 and Angle 225.0 are plain doubles. Both entries use the same pair, so the
            // entries differ only in which points they name.
            concreteDimensioningData.Offset = 0.0;
            concreteDimensioningData.Angle = 225.0;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);

            // Appended with no check for an existing entry with this Identifier, so every call
            // adds one more.
            tableRefDimensioning.Add(tableItemRefDimensioning);

            // The second entry reuses the same local variables. Its label is the second single
            // shape's name.
            tableItemRefDimensioning = tableRefDimensioning.NewItem();
            tableItemRefDimensioning.ShapeLabel = "Theta_points";
            tableItemRefDimensioning.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            tableItemRefDimensioning.Identifier = "7960dc2f-8853-4ba0-fb19-31e4cf256546";
            tableItemRefDimensioning.ParentKey = "dea58886-66d3-3188-f8ff-cbeabdafb0af";

            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("abc7d08d-a624-4577-942c-122802aec00c");
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);

            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            // GradingPoint1Key is the literal text Points rather than a GUID-form string.
            // GradingPoint2Key is the Identifier of the HeightForOutsideSeam grading point added
            // below.
            concreteDimensioningData.GradingPoint1Key = "Points";
            concreteDimensioningData.GradingPoint2Key = "d3f3cf55-78d2-4195-fb5e-eca7d33f341b";
            concreteDimensioningData.Offset = 0.0;
            concreteDimensioningData.Angle = 225.0;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);

            // Second and last dimensioning entry. Nothing later in the method reads these entries
            // back.
            tableRefDimensioning.Add(tableItemRefDimensioning);
            #endregion Dimensioning END

            #region GradingPoint START
            // Eight grading points follow in four pairs, and each point's ReferencedKeywordKey is
            // the other point's Identifier. For example, 47669c40 refers to 2946325a, and 2946325a
            // refers back to 47669c40. The first two pairs carry the first shape's label and the
            // last two pairs the second shape's label, in step with the PointKeys used by each
            // shape's lines.
            ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;
            ITableItemRefGradingPoint tableItemRefGradingPoint;

            // Each block runs in the same order: NewItem, label, NewDependency for one kind, set
            // the dependency's fields, AddDependency, then base size and Identifier, then Add.
            // Every item gets exactly one dependency.
            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.ShapeLabel = "tableItemRefDimensioning";
            // GradeInPoints dependency on the CircumferenceLength point added next; that point
            // refers back here, which closes the pair.
            IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.NewDependency(GradingPointDependendyKind.GradeInPoints);
            // Orientation is None on all eight dependencies in this method.
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.None;
            gradingPointDependencyRef.ReferencedKeywordKey = "2946325a-78d2-4aec-fb5f-32faf6a26b7c";
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            // This Identifier is also the first dimensioning entry's GradingPoint2Key and the
            // first shape's first line PointKey, so all three must change together.
            tableItemRefGradingPoint.Identifier = "47669c40-78d2-4f81-fb5e-df67c0d04d3c";
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.ShapeLabel = "tableItemRefDimensioning";
            // CircumferenceLength half of the first pair. Its Identifier is the PointKey of the
            // first shape's second line, the elliptical arc on the outside.
            gradingPointDependencyRef = tableItemRefGradingPoint.NewDependency(GradingPointDependendyKind.CircumferenceLength);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.None;
            gradingPointDependencyRef.ReferencedKeywordKey = "47669c40-78d2-4f81-fb5e-df67c0d04d3c";
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            tableItemRefGradingPoint.Identifier = "2946325a-78d2-4aec-fb5f-32faf6a26b7c";
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.ShapeLabel = "tableItemRefDimensioning";
            // Second pair of the first shape. The Girth point refers to the HeightForInsideSeam
            // point added next, which refers back. Their identifiers are the PointKeys of the
            // first shape's third and fourth lines.
            gradingPointDependencyRef = tableItemRefGradingPoint.NewDependency(GradingPointDependendyKind.Girth);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.None;
            gradingPointDependencyRef.ReferencedKeywordKey = "a7ff7a38-78d2-48c8-fb53-5357e006ff4f";
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            tableItemRefGradingPoint.Identifier = "edd279e7-78d2-40c6-fb59-f458ac0bf813";
            // Added like the others, with no duplicate check on Identifier.
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.ShapeLabel = "tableItemRefDimensioning";
            gradingPointDependencyRef = tableItemRefGradingPoint.NewDependency(GradingPointDependendyKind.HeightForInsideSeam);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.None;
            gradingPointDependencyRef.ReferencedKeywordKey = "edd279e7-78d2-40c6-fb59-f458ac0bf813";
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            tableItemRefGradingPoint.Identifier = "a7ff7a38-78d2-48c8-fb53-5357e006ff4f";
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            // From here the label switches to the second shape's name. The four points below
            // supply the PointKeys of that shape's lines, in the same order as they are added.
            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.ShapeLabel = "Theta_points";
            // HeightForOutsideSeam point, paired with the Reference point added next. Its
            // Identifier is also the second dimensioning entry's GradingPoint2Key and the second
            // shape's first line PointKey.
            gradingPointDependencyRef = tableItemRefGradingPoint.NewDependency(GradingPointDependendyKind.HeightForOutsideSeam);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.None;
            gradingPointDependencyRef.ReferencedKeywordKey = "8933770a-78d2-4310-fb5f-899968e94275";
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            tableItemRefGradingPoint.Identifier = "d3f3cf55-78d2-4195-fb5e-eca7d33f341b";
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.ShapeLabel = "Theta_points";
            // The Reference kind points back at the HeightForOutsideSeam point's Identifier.
            gradingPointDependencyRef = tableItemRefGradingPoint.NewDependency(GradingPointDependendyKind.Reference);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.None;
            gradingPointDependencyRef.ReferencedKeywordKey = "d3f3cf55-78d2-4195-fb5e-eca7d33f341b";
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            tableItemRefGradingPoint.Identifier = "8933770a-78d2-4310-fb5f-899968e94275";
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.ShapeLabel = "Theta_points";
            // Breite and CompositeY form the last pair, each naming the other's Identifier. Their
            // identifiers are the PointKeys of the second shape's third and fourth lines.
            gradingPointDependencyRef = tableItemRefGradingPoint.NewDependency(GradingPointDependendyKind.Breite);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.None;
            gradingPointDependencyRef.ReferencedKeywordKey = "29f243e5-78d2-41ed-fb51-d350183a5de1";
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            tableItemRefGradingPoint.Identifier = "c6be2409-78d2-4262-fb51-b6f4a074e11f";
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.ShapeLabel = "Theta_points";
            gradingPointDependencyRef = tableItemRefGradingPoint.NewDependency(GradingPointDependendyKind.CompositeY);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.None;
            gradingPointDependencyRef.ReferencedKeywordKey = "c6be2409-78d2-4262-fb51-b6f4a074e11f";
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.BaseShapeSizeGuid = Guid.Parse("a844a6a9-7242-40dc-9b2f-325fbc163b32");
            tableItemRefGradingPoint.Identifier = "29f243e5-78d2-41ed-fb51-d350183a5de1";
            // Last grading point. Eight items are added to this table on each call.
            tableRefGradingPoint.Add(tableItemRefGradingPoint);
            #endregion GradingPoint END

            // Looks for an existing size with the selected GUID, so repeated calls reuse one size
            // instead of adding another. The predicate parses the GUID string again for every size
            // it checks, and FirstOrDefault stops at the first match.
            IShapeSize size = shapeData.ShapeSizes.FirstOrDefault(shapeSize => shapeSize.Id == Guid.Parse("abc7d08d-a624-4577-942c-122802aec00c"));
            if (size == null)
            {
                // Runs only on a miss. The new size is named size, marked as not the base size and
                // given the selected GUID, so a later lookup with that GUID finds it.
                size = shapeData.NewSize("size");
                size.IsBase = false;
                size.Id = Guid.Parse("abc7d08d-a624-4577-942c-122802aec00c");
            }

            // Single shape key 1 is built from scratch when the size has no shape with that key.
            // Otherwise the else branch extends the existing shape. This method never assigns
            // MetaData.Key itself.
            if (!size.SingleShapes.Any(singleShape => singleShape.MetaData.Key.Key == 1))
            {
                // CreateSingleShape gets the size found or made above, so the new shape is made
                // for the selected size.
                ISingleShape shape = shapeData.CreateSingleShape(size);
                // The base element is created first and then read back through BaseShapeElement
                // below. All later element changes go through that property.
                IShapeElement template = shape.CreateBaseShapeElement();
                // Layout position (-1, -1) here and (3, 1) for the second shape give the two
                // shapes distinct layout positions.
                shape.SetLayoutPosition(-1, -1);
                // Both shapes use the Points input type, in line with their lines being placed by
                // grading point keys.
                shape.ShapeInputType = ShapeInputType.Points;
                shape.MetaData.Name = "tableItemRefDimensioning";
                IShapeElement element = shape.BaseShapeElement;
                // This shape is not mirrored, whereas the second shape mirrors on its vertical
                // axis. Beyond layout and name, the two shapes differ in mirroring, in the lines'
                // PointKeys and in the lines' EndOffset.
                element.MirrorType = ShapeMirrorType.NotMirrored;
                // Point keys 1 to 4 are added in ascending order. The else branch ends with the
                // same keys 3 and 4 after it replaces keys 1 and 2.
                element.AddPointKey(new Key16(1));
                element.AddPointKey(new Key16(2));
                element.AddPointKey(new Key16(3));
                element.AddPointKey(new Key16(4));
                // Four lines follow in a fixed order: straight line, elliptical arc on the
                // outside, straight line, elliptical arc on the inside. All four use pen style 0,
                // colour 0, layer 0, pen width 1, direction 0, one repetition and a start offset
                // of 0.0.
                ITableRefShapeLine tableRefShapeLine = shape.TableShapeLine;

                ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.NewItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.PenStyle = 0;
                tableItemRefShapeLine.PenColor = 0;
                tableItemRefShapeLine.Layer = 0;
                tableItemRefShapeLine.PenWidth = 1;
                tableItemRefShapeLine.Direction = 0;
                tableItemRefShapeLine.StartOffset = 0.0;
                tableItemRefShapeLine.EndOffset = 0.0;
                tableItemRefShapeLine.Repetitions = 1;
                // The first two lines carry the LeftOpenLine and RightOpenLine types and share one
                // LinkedKey. The last two set no main line type and instead join through JoinKey
                // 1.
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.LeftOpenLine;
                // The PointKey is the GradeInPoints grading point's Identifier. The four lines
                // take the four first-shape identifiers in the order the grading points were
                // added.
                tableItemRefShapeLine.PointKey = "47669c40-78d2-4f81-fb5e-df67c0d04d3c";
                tableItemRefShapeLine.LinkedKey = "0186abed-66d2-34a6-fb56-1cfc7c4a188a";
                tableItemRefShapeLine.KeywordKey = "236007ac-66d3-4e96-f8f6-ef60b26220f6";
                // Straight lines share this Style value and arcs share another, in both shapes.
                tableItemRefShapeLine.Style = "262872b3-66d3-4434-f8fa-1679bfb264b9";
                tableRefShapeLine.Add(tableItemRefShapeLine);

                tableItemRefShapeLine = tableRefShapeLine.NewItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.EllipticalArc;
                // LineLocation is set only on arcs: Outside here and Inside on the fourth line.
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Outside;
                tableItemRefShapeLine.PenStyle = 0;
                tableItemRefShapeLine.PenColor = 0;
                tableItemRefShapeLine.Layer = 0;
                tableItemRefShapeLine.PenWidth = 1;
                tableItemRefShapeLine.Direction = 0;
                tableItemRefShapeLine.StartOffset = 0.0;
                tableItemRefShapeLine.EndOffset = 0.0;
                tableItemRefShapeLine.Repetitions = 1;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.RightOpenLine;
                tableItemRefShapeLine.PointKey = "2946325a-78d2-4aec-fb5f-32faf6a26b7c";
                tableItemRefShapeLine.LinkedKey = "0186abed-66d2-34a6-fb56-1cfc7c4a188a";
                tableItemRefShapeLine.KeywordKey = "6a95b8b9-38ba-3fae-9f19-6451d750f219";
                tableItemRefShapeLine.Style = "d97d8d96-66d3-45b0-f907-b4d51f8f82f5";
                tableRefShapeLine.Add(tableItemRefShapeLine);

                tableItemRefShapeLine = tableRefShapeLine.NewItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.PenStyle = 0;
                tableItemRefShapeLine.PenColor = 0;
                tableItemRefShapeLine.Layer = 0;
                tableItemRefShapeLine.PenWidth = 1;
                tableItemRefShapeLine.Direction = 0;
                tableItemRefShapeLine.StartOffset = 0.0;
                tableItemRefShapeLine.EndOffset = 0.0;
                tableItemRefShapeLine.Repetitions = 1;
                tableItemRefShapeLine.PointKey = "edd279e7-78d2-40c6-fb59-f458ac0bf813";
                // JoinKey takes a Key16 value, unlike the string keys on the same item.
                tableItemRefShapeLine.JoinKey = new Key16(1);
                tableItemRefShapeLine.KeywordKey = "904c9e0e-38ba-33ab-9f19-6457e5dd660d";
                tableItemRefShapeLine.Style = "262872b3-66d3-4434-f8fa-1679bfb264b9";
                tableRefShapeLine.Add(tableItemRefShapeLine);

                tableItemRefShapeLine = tableRefShapeLine.NewItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.EllipticalArc;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Inside;
                tableItemRefShapeLine.PenStyle = 0;
                tableItemRefShapeLine.PenColor = 0;
                tableItemRefShapeLine.Layer = 0;
                tableItemRefShapeLine.PenWidth = 1;
                tableItemRefShapeLine.Direction = 0;
                tableItemRefShapeLine.StartOffset = 0.0;
                tableItemRefShapeLine.EndOffset = 0.0;
                tableItemRefShapeLine.Repetitions = 1;
                tableItemRefShapeLine.PointKey = "a7ff7a38-78d2-48c8-fb53-5357e006ff4f";
                tableItemRefShapeLine.JoinKey = new Key16(1);
                tableItemRefShapeLine.KeywordKey = "267df062-89d1-1f26-fb5c-3358018ea8f6";
                tableItemRefShapeLine.Style = "d97d8d96-66d3-45b0-f907-b4d51f8f82f5";
                tableRefShapeLine.Add(tableItemRefShapeLine);

                // Two triangle marks follow. They share relative position, PointKey and alignment,
                // and are told apart by Index 0 and 1, their own LinkedKey and ItemKey, and
                // mirrored pixel offsets.
                ITableRefShapeMark tableRefShapeMark = shape.TableShapeMark;

                ITableItemRefShapeMark tableItemRefShapeMark = tableRefShapeMark.NewItem();
                tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.Triangle;
                tableItemRefShapeMark.PositionAtShapeLine = ShapeMarkLinePos.Top;
                tableItemRefShapeMark.LinkedKey = "b8c82e2e-5c92-4a55-fb69-d307b98fcaf4";
                tableItemRefShapeMark.KnittingElementAlignment = ShapeSide.AllSides;
                tableItemRefShapeMark.Index = 0;
                // The same relative position is used on both marks of both shapes, so only
                // PixelOffset separates the two triangles on screen.
                tableItemRefShapeMark.RelativePosition = new Position<double>(0.75, 0.233333331);
                tableItemRefShapeMark.PointKey = "de191a80-5f2c-3a86-9f18-4799196cf099";
                // Offset (-12, 0) here and (12, 0) on the second mark place the two triangles 24
                // pixels apart horizontally, one on each side of the same point, with no vertical
                // shift.
                tableItemRefShapeMark.PixelOffset = new Position<int>(-12, 0);
                tableItemRefShapeMark.ItemKey = "f4eae7b3-66d3-42b9-fb53-1ffeab992731";
                tableRefShapeMark.Add(tableItemRefShapeMark);

                tableItemRefShapeMark = tableRefShapeMark.NewItem();
                tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.Triangle;
                tableItemRefShapeMark.PositionAtShapeLine = ShapeMarkLinePos.Top;
                tableItemRefShapeMark.LinkedKey = "3965c84e-fb6b-5a4d-fb5a-8868665b2c2b";
                tableItemRefShapeMark.KnittingElementAlignment = ShapeSide.AllSides;
                // Index 1 follows Index 0 of the first mark. The pair is identical in kind, line
                // position, alignment and relative position.
                tableItemRefShapeMark.Index = 1;
                tableItemRefShapeMark.RelativePosition = new Position<double>(0.75, 0.233333331);
                tableItemRefShapeMark.PointKey = "de191a80-5f2c-3a86-9f18-4799196cf099";
                tableItemRefShapeMark.PixelOffset = new Position<int>(12, 0);
                tableItemRefShapeMark.ItemKey = "0c325639-66d4-39b1-fb50-f8a8bee41628";
                tableRefShapeMark.Add(tableItemRefShapeMark);
            }
            else
            {
                // Any above has already shown that a shape with key 1 exists, so FirstOrDefault
                // finds it here. The shape's existing layout, input type, name and mirroring are
                // kept; only point keys, lines and marks are changed.
                ISingleShape shape = size.SingleShapes.FirstOrDefault(singleShape => singleShape.MetaData.Key.Key == 1);
                IShapeElement element = shape.BaseShapeElement;
                // Takes the first odd key from the element's internal data. For keys 2, 5 and 7 it
                // yields 5. If no key is odd, FirstOrDefault returns default(Key16).
                Key16 key = element.GetShapeElementInternalData().FirstOrDefault(pointKey => pointKey.Key % 2 == 1);
                // Point keys 1 and 2 are both replaced by that same odd key, with true as the
                // third argument. Keys 3 and 4 are then added, as in the create branch.
                element.ReplacePointKey(new Key16(1), key, true);
                element.ReplacePointKey(new Key16(2), key, true);
                element.AddPointKey(new Key16(3));
                element.AddPointKey(new Key16(4));
                // The lines and marks below match the create branch and are appended to the
                // existing tables. Each pass through this branch therefore adds four more lines
                // and two more marks to the shape.
                ITableRefShapeLine tableRefShapeLine = shape.TableShapeLine;

                ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.NewItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.PenStyle = 0;
                tableItemRefShapeLine.PenColor = 0;
                tableItemRefShapeLine.Layer = 0;
                tableItemRefShapeLine.PenWidth = 1;
                tableItemRefShapeLine.Direction = 0;
                tableItemRefShapeLine.StartOffset = 0.0;
                tableItemRefShapeLine.EndOffset = 0.0;
                tableItemRefShapeLine.Repetitions = 1;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.LeftOpenLine;
                tableItemRefShapeLine.PointKey = "47669c40-78d2-4f81-fb5e-df67c0d04d3c";
                tableItemRefShapeLine.LinkedKey = "0186abed-66d2-34a6-fb56-1cfc7c4a188a";
                tableItemRefShapeLine.KeywordKey = "236007ac-66d3-4e96-f8f6-ef60b26220f6";
                tableItemRefShapeLine.Style = "262872b3-66d3-4434-f8fa-1679bfb264b9";
                tableRefShapeLine.Add(tableItemRefShapeLine);

                tableItemRefShapeLine = tableRefShapeLine.NewItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.EllipticalArc;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Outside;
                tableItemRefShapeLine.PenStyle = 0;
                tableItemRefShapeLine.PenColor = 0;
                tableItemRefShapeLine.Layer = 0;
                tableItemRefShapeLine.PenWidth = 1;
                tableItemRefShapeLine.Direction = 0;
                tableItemRefShapeLine.StartOffset = 0.0;
                tableItemRefShapeLine.EndOffset = 0.0;
                tableItemRefShapeLine.Repetitions = 1;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.RightOpenLine;
                tableItemRefShapeLine.PointKey = "2946325a-78d2-4aec-fb5f-32faf6a26b7c";
                tableItemRefShapeLine.LinkedKey = "0186abed-66d2-34a6-fb56-1cfc7c4a188a";
                tableItemRefShapeLine.KeywordKey = "6a95b8b9-38ba-3fae-9f19-6451d750f219";
                tableItemRefShapeLine.Style = "d97d8d96-66d3-45b0-f907-b4d51f8f82f5";
                tableRefShapeLine.Add(tableItemRefShapeLine);

                tableItemRefShapeLine = tableRefShapeLine.NewItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.PenStyle = 0;
                tableItemRefShapeLine.PenColor = 0;
                tableItemRefShapeLine.Layer = 0;
                tableItemRefShapeLine.PenWidth = 1;
                tableItemRefShapeLine.Direction = 0;
                tableItemRefShapeLine.StartOffset = 0.0;
                tableItemRefShapeLine.EndOffset = 0.0;
                tableItemRefShapeLine.Repetitions = 1;
                tableItemRefShapeLine.PointKey = "edd279e7-78d2-40c6-fb59-f458ac0bf813";
                tableItemRefShapeLine.JoinKey = new Key16(1);
                tableItemRefShapeLine.KeywordKey = "904c9e0e-38ba-33ab-9f19-6457e5dd660d";
                tableItemRefShapeLine.Style = "262872b3-66d3-4434-f8fa-1679bfb264b9";
                tableRefShapeLine.Add(tableItemRefShapeLine);

                tableItemRefShapeLine = tableRefShapeLine.NewItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.EllipticalArc;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Inside;
                tableItemRefShapeLine.PenStyle = 0;
                tableItemRefShapeLine.PenColor = 0;
                tableItemRefShapeLine.Layer = 0;
                tableItemRefShapeLine.PenWidth = 1;
                tableItemRefShapeLine.Direction = 0;
                tableItemRefShapeLine.StartOffset = 0.0;
                tableItemRefShapeLine.EndOffset = 0.0;
                tableItemRefShapeLine.Repetitions = 1;
                tableItemRefShapeLine.PointKey = "a7ff7a38-78d2-48c8-fb53-5357e006ff4f";
                tableItemRefShapeLine.JoinKey = new Key16(1);
                tableItemRefShapeLine.KeywordKey = "267df062-89d1-1f26-fb5c-3358018ea8f6";
                tableItemRefShapeLine.Style = "d97d8d96-66d3-45b0-f907-b4d51f8f82f5";
                tableRefShapeLine.Add(tableItemRefShapeLine);

                ITableRefShapeMark tableRefShapeMark = shape.TableShapeMark;

                ITableItemRefShapeMark tableItemRefShapeMark = tableRefShapeMark.NewItem();
                tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.Triangle;
                tableItemRefShapeMark.PositionAtShapeLine = ShapeMarkLinePos.Top;
                tableItemRefShapeMark.LinkedKey = "b8c82e2e-5c92-4a55-fb69-d307b98fcaf4";
                tableItemRefShapeMark.KnittingElementAlignment = ShapeSide.AllSides;
                tableItemRefShapeMark.Index = 0;
                tableItemRefShapeMark.RelativePosition = new Position<double>(0.75, 0.233333331);
                tableItemRefShapeMark.PointKey = "de191a80-5f2c-3a86-9f18-4799196cf099";
                tableItemRefShapeMark.PixelOffset = new Position<int>(-12, 0);
                tableItemRefShapeMark.ItemKey = "f4eae7b3-66d3-42b9-fb53-1ffeab992731";
                tableRefShapeMark.Add(tableItemRefShapeMark);

                tableItemRefShapeMark = tableRefShapeMark.NewItem();
                tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.Triangle;
                tableItemRefShapeMark.PositionAtShapeLine = ShapeMarkLinePos.Top;
                tableItemRefShapeMark.LinkedKey = "3965c84e-fb6b-5a4d-fb5a-8868665b2c2b";
                tableItemRefShapeMark.KnittingElementAlignment = ShapeSide.AllSides;
                tableItemRefShapeMark.Index = 1;
                tableItemRefShapeMark.RelativePosition = new Position<double>(0.75, 0.233333331);
                tableItemRefShapeMark.PointKey = "de191a80-5f2c-3a86-9f18-4799196cf099";
                tableItemRefShapeMark.PixelOffset = new Position<int>(12, 0);
                tableItemRefShapeMark.ItemKey = "0c325639-66d4-39b1-fb50-f8a8bee41628";
                tableRefShapeMark.Add(tableItemRefShapeMark);
            }

            // The same create-or-extend test runs for single shape key 2. It runs after key 1 is
            // settled and uses the same size.
            if (!size.SingleShapes.Any(singleShape => singleShape.MetaData.Key.Key == 2))
            {
                // Created on the same size as the first shape, through the same sequence of calls.
                ISingleShape shape2 = shapeData.CreateSingleShape(size);
                IShapeElement template = shape2.CreateBaseShapeElement();
                // Layout (3, 1) differs from the first shape's (-1, -1).
                shape2.SetLayoutPosition(3, 1);
                shape2.ShapeInputType = ShapeInputType.Points;
                shape2.MetaData.Name = "Theta_points";
                IShapeElement element2 = shape2.BaseShapeElement;
                // Mirrored on the vertical axis. This is the one element setting in which this
                // shape differs from the first.
                element2.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;
                element2.AddPointKey(new Key16(1));
                element2.AddPointKey(new Key16(2));
                element2.AddPointKey(new Key16(3));
                element2.AddPointKey(new Key16(4));
                // Same four-line pattern as the first shape, but the PointKeys are the second
                // group's grading point identifiers and EndOffset is 1.0 instead of 0.0 on every
                // line.
                ITableRefShapeLine tableRefShapeLine2 = shape2.TableShapeLine;

                ITableItemRefShapeLine tableItemRefShapeLine2 = tableRefShapeLine2.NewItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.PenStyle = 0;
                tableItemRefShapeLine2.PenColor = 0;
                tableItemRefShapeLine2.Layer = 0;
                tableItemRefShapeLine2.PenWidth = 1;
                tableItemRefShapeLine2.Direction = 0;
                tableItemRefShapeLine2.StartOffset = 0.0;
                // EndOffset is 1.0 on all four lines of this shape, against 0.0 on the first
                // shape. StartOffset stays at 0.0.
                tableItemRefShapeLine2.EndOffset = 1.0;
                tableItemRefShapeLine2.Repetitions = 1;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.LeftOpenLine;
                // The PointKey is the HeightForOutsideSeam point's Identifier, which the second
                // dimensioning entry also names as GradingPoint2Key.
                tableItemRefShapeLine2.PointKey = "d3f3cf55-78d2-4195-fb5e-eca7d33f341b";
                tableItemRefShapeLine2.LinkedKey = "0186abed-66d2-34a6-fb56-1cfc7c4a188a";
                tableItemRefShapeLine2.KeywordKey = "236007ac-66d3-4e96-f8f6-ef60b26220f6";
                tableItemRefShapeLine2.Style = "262872b3-66d3-4434-f8fa-1679bfb264b9";
                tableRefShapeLine2.Add(tableItemRefShapeLine2);

                tableItemRefShapeLine2 = tableRefShapeLine2.NewItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.EllipticalArc;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Outside;
                tableItemRefShapeLine2.PenStyle = 0;
                tableItemRefShapeLine2.PenColor = 0;
                tableItemRefShapeLine2.Layer = 0;
                tableItemRefShapeLine2.PenWidth = 1;
                tableItemRefShapeLine2.Direction = 0;
                tableItemRefShapeLine2.StartOffset = 0.0;
                tableItemRefShapeLine2.EndOffset = 1.0;
                tableItemRefShapeLine2.Repetitions = 1;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.RightOpenLine;
                tableItemRefShapeLine2.PointKey = "8933770a-78d2-4310-fb5f-899968e94275";
                tableItemRefShapeLine2.LinkedKey = "0186abed-66d2-34a6-fb56-1cfc7c4a188a";
                tableItemRefShapeLine2.KeywordKey = "6a95b8b9-38ba-3fae-9f19-6451d750f219";
                tableItemRefShapeLine2.Style = "d97d8d96-66d3-45b0-f907-b4d51f8f82f5";
                tableRefShapeLine2.Add(tableItemRefShapeLine2);

                tableItemRefShapeLine2 = tableRefShapeLine2.NewItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.PenStyle = 0;
                tableItemRefShapeLine2.PenColor = 0;
                tableItemRefShapeLine2.Layer = 0;
                tableItemRefShapeLine2.PenWidth = 1;
                tableItemRefShapeLine2.Direction = 0;
                tableItemRefShapeLine2.StartOffset = 0.0;
                tableItemRefShapeLine2.EndOffset = 1.0;
                tableItemRefShapeLine2.Repetitions = 1;
                // Third line, straight, starting at the Breite grading point and joined through
                // JoinKey 1.
                tableItemRefShapeLine2.PointKey = "c6be2409-78d2-4262-fb51-b6f4a074e11f";
                tableItemRefShapeLine2.JoinKey = new Key16(1);
                tableItemRefShapeLine2.KeywordKey = "904c9e0e-38ba-33ab-9f19-6457e5dd660d";
                tableItemRefShapeLine2.Style = "262872b3-66d3-4434-f8fa-1679bfb264b9";
                tableRefShapeLine2.Add(tableItemRefShapeLine2);

                tableItemRefShapeLine2 = tableRefShapeLine2.NewItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.EllipticalArc;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Inside;
                tableItemRefShapeLine2.PenStyle = 0;
                tableItemRefShapeLine2.PenColor = 0;
                tableItemRefShapeLine2.Layer = 0;
                tableItemRefShapeLine2.PenWidth = 1;
                tableItemRefShapeLine2.Direction = 0;
                tableItemRefShapeLine2.StartOffset = 0.0;
                tableItemRefShapeLine2.EndOffset = 1.0;
                tableItemRefShapeLine2.Repetitions = 1;
                tableItemRefShapeLine2.PointKey = "29f243e5-78d2-41ed-fb51-d350183a5de1";
                tableItemRefShapeLine2.JoinKey = new Key16(1);
                tableItemRefShapeLine2.KeywordKey = "267df062-89d1-1f26-fb5c-3358018ea8f6";
                tableItemRefShapeLine2.Style = "d97d8d96-66d3-45b0-f907-b4d51f8f82f5";
                tableRefShapeLine2.Add(tableItemRefShapeLine2);

                // The marks match the first shape's marks exactly: same keys, kind, line position,
                // relative position and offsets of -12 and 12.
                ITableRefShapeMark tableRefShapeMark2 = shape2.TableShapeMark;

                ITableItemRefShapeMark tableItemRefShapeMark2 = tableRefShapeMark2.NewItem();
                tableItemRefShapeMark2.ShapeMarkKind = ShapeMarkKind.Triangle;
                tableItemRefShapeMark2.PositionAtShapeLine = ShapeMarkLinePos.Top;
                tableItemRefShapeMark2.LinkedKey = "b8c82e2e-5c92-4a55-fb69-d307b98fcaf4";
                tableItemRefShapeMark2.KnittingElementAlignment = ShapeSide.AllSides;
                tableItemRefShapeMark2.Index = 0;
                tableItemRefShapeMark2.RelativePosition = new Position<double>(0.75, 0.233333331);
                tableItemRefShapeMark2.PointKey = "de191a80-5f2c-3a86-9f18-4799196cf099";
                tableItemRefShapeMark2.PixelOffset = new Position<int>(-12, 0);
                tableItemRefShapeMark2.ItemKey = "f4eae7b3-66d3-42b9-fb53-1ffeab992731";
                tableRefShapeMark2.Add(tableItemRefShapeMark2);

                tableItemRefShapeMark2 = tableRefShapeMark2.NewItem();
                tableItemRefShapeMark2.ShapeMarkKind = ShapeMarkKind.Triangle;
                tableItemRefShapeMark2.PositionAtShapeLine = ShapeMarkLinePos.Top;
                tableItemRefShapeMark2.LinkedKey = "3965c84e-fb6b-5a4d-fb5a-8868665b2c2b";
                tableItemRefShapeMark2.KnittingElementAlignment = ShapeSide.AllSides;
                tableItemRefShapeMark2.Index = 1;
                tableItemRefShapeMark2.RelativePosition = new Position<double>(0.75, 0.233333331);
                tableItemRefShapeMark2.PointKey = "de191a80-5f2c-3a86-9f18-4799196cf099";
                tableItemRefShapeMark2.PixelOffset = new Position<int>(12, 0);
                tableItemRefShapeMark2.ItemKey = "0c325639-66d4-39b1-fb50-f8a8bee41628";
                tableRefShapeMark2.Add(tableItemRefShapeMark2);
            }
            else
            {
                // Found because Any returned true. This shape's existing layout, input type, name
                // and mirroring are left as they are.
                ISingleShape shape2 = size.SingleShapes.FirstOrDefault(singleShape => singleShape.MetaData.Key.Key == 2);
                IShapeElement element2 = shape2.BaseShapeElement;
                // Same odd-key choice as for the first shape, taken from this element's own
                // internal data.
                Key16 key2 = element2.GetShapeElementInternalData().FirstOrDefault(pointKey => pointKey.Key % 2 == 1);
                element2.ReplacePointKey(new Key16(1), key2, true);
                element2.ReplacePointKey(new Key16(2), key2, true);
                element2.AddPointKey(new Key16(3));
                element2.AddPointKey(new Key16(4));
                // The lines and marks repeat the create branch for this shape, so each rerun grows
                // both tables by four lines and two marks.
                ITableRefShapeLine tableRefShapeLine2 = shape2.TableShapeLine;

                ITableItemRefShapeLine tableItemRefShapeLine2 = tableRefShapeLine2.NewItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.PenStyle = 0;
                tableItemRefShapeLine2.PenColor = 0;
                tableItemRefShapeLine2.Layer = 0;
                tableItemRefShapeLine2.PenWidth = 1;
                tableItemRefShapeLine2.Direction = 0;
                tableItemRefShapeLine2.StartOffset = 0.0;
                tableItemRefShapeLine2.EndOffset = 1.0;
                tableItemRefShapeLine2.Repetitions = 1;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.LeftOpenLine;
                tableItemRefShapeLine2.PointKey = "d3f3cf55-78d2-4195-fb5e-eca7d33f341b";
                tableItemRefShapeLine2.LinkedKey = "0186abed-66d2-34a6-fb56-1cfc7c4a188a";
                tableItemRefShapeLine2.KeywordKey = "236007ac-66d3-4e96-f8f6-ef60b26220f6";
                tableItemRefShapeLine2.Style = "262872b3-66d3-4434-f8fa-1679bfb264b9";
                tableRefShapeLine2.Add(tableItemRefShapeLine2);

                tableItemRefShapeLine2 = tableRefShapeLine2.NewItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.EllipticalArc;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Outside;
                tableItemRefShapeLine2.PenStyle = 0;
                tableItemRefShapeLine2.PenColor = 0;
                tableItemRefShapeLine2.Layer = 0;
                tableItemRefShapeLine2.PenWidth = 1;
                tableItemRefShapeLine2.Direction = 0;
                tableItemRefShapeLine2.StartOffset = 0.0;
                tableItemRefShapeLine2.EndOffset = 1.0;
                tableItemRefShapeLine2.Repetitions = 1;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.RightOpenLine;
                tableItemRefShapeLine2.PointKey = "8933770a-78d2-4310-fb5f-899968e94275";
                tableItemRefShapeLine2.LinkedKey = "0186abed-66d2-34a6-fb56-1cfc7c4a188a";
                tableItemRefShapeLine2.KeywordKey = "6a95b8b9-38ba-3fae-9f19-6451d750f219";
                tableItemRefShapeLine2.Style = "d97d8d96-66d3-45b0-f907-b4d51f8f82f5";
                tableRefShapeLine2.Add(tableItemRefShapeLine2);

                tableItemRefShapeLine2 = tableRefShapeLine2.NewItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.PenStyle = 0;
                tableItemRefShapeLine2.PenColor = 0;
                tableItemRefShapeLine2.Layer = 0;
                tableItemRefShapeLine2.PenWidth = 1;
                tableItemRefShapeLine2.Direction = 0;
                tableItemRefShapeLine2.StartOffset = 0.0;
                tableItemRefShapeLine2.EndOffset = 1.0;
                tableItemRefShapeLine2.Repetitions = 1;
                tableItemRefShapeLine2.PointKey = "c6be2409-78d2-4262-fb51-b6f4a074e11f";
                tableItemRefShapeLine2.JoinKey = new Key16(1);
                tableItemRefShapeLine2.KeywordKey = "904c9e0e-38ba-33ab-9f19-6457e5dd660d";
                tableItemRefShapeLine2.Style = "262872b3-66d3-4434-f8fa-1679bfb264b9";
                tableRefShapeLine2.Add(tableItemRefShapeLine2);

                // Fourth line, the inside elliptical arc, starting at the CompositeY grading
                // point, with EndOffset 1.0 as on the rest of this shape.
                tableItemRefShapeLine2 = tableRefShapeLine2.NewItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.EllipticalArc;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Inside;
                tableItemRefShapeLine2.PenStyle = 0;
                tableItemRefShapeLine2.PenColor = 0;
                tableItemRefShapeLine2.Layer = 0;
                tableItemRefShapeLine2.PenWidth = 1;
                tableItemRefShapeLine2.Direction = 0;
                tableItemRefShapeLine2.StartOffset = 0.0;
                tableItemRefShapeLine2.EndOffset = 1.0;
                tableItemRefShapeLine2.Repetitions = 1;
                tableItemRefShapeLine2.PointKey = "29f243e5-78d2-41ed-fb51-d350183a5de1";
                tableItemRefShapeLine2.JoinKey = new Key16(1);
                tableItemRefShapeLine2.KeywordKey = "267df062-89d1-1f26-fb5c-3358018ea8f6";
                tableItemRefShapeLine2.Style = "d97d8d96-66d3-45b0-f907-b4d51f8f82f5";
                tableRefShapeLine2.Add(tableItemRefShapeLine2);

                ITableRefShapeMark tableRefShapeMark2 = shape2.TableShapeMark;

                // First mark, appended to the existing mark table. It has Index 0 and pixel offset
                // -12.
                ITableItemRefShapeMark tableItemRefShapeMark2 = tableRefShapeMark2.NewItem();
                tableItemRefShapeMark2.ShapeMarkKind = ShapeMarkKind.Triangle;
                tableItemRefShapeMark2.PositionAtShapeLine = ShapeMarkLinePos.Top;
                tableItemRefShapeMark2.LinkedKey = "b8c82e2e-5c92-4a55-fb69-d307b98fcaf4";
                tableItemRefShapeMark2.KnittingElementAlignment = ShapeSide.AllSides;
                tableItemRefShapeMark2.Index = 0;
                tableItemRefShapeMark2.RelativePosition = new Position<double>(0.75, 0.233333331);
                tableItemRefShapeMark2.PointKey = "de191a80-5f2c-3a86-9f18-4799196cf099";
                tableItemRefShapeMark2.PixelOffset = new Position<int>(-12, 0);
                tableItemRefShapeMark2.ItemKey = "f4eae7b3-66d3-42b9-fb53-1ffeab992731";
                tableRefShapeMark2.Add(tableItemRefShapeMark2);

                // Second mark, with Index 1 and pixel offset +12. It mirrors the first mark about
                // the same relative position.
                tableItemRefShapeMark2 = tableRefShapeMark2.NewItem();
                tableItemRefShapeMark2.ShapeMarkKind = ShapeMarkKind.Triangle;
                tableItemRefShapeMark2.PositionAtShapeLine = ShapeMarkLinePos.Top;
                tableItemRefShapeMark2.LinkedKey = "3965c84e-fb6b-5a4d-fb5a-8868665b2c2b";
                tableItemRefShapeMark2.KnittingElementAlignment = ShapeSide.AllSides;
                tableItemRefShapeMark2.Index = 1;
                tableItemRefShapeMark2.RelativePosition = new Position<double>(0.75, 0.233333331);
                tableItemRefShapeMark2.PointKey = "de191a80-5f2c-3a86-9f18-4799196cf099";
                tableItemRefShapeMark2.PixelOffset = new Position<int>(12, 0);
                tableItemRefShapeMark2.ItemKey = "0c325639-66d4-39b1-fb50-f8a8bee41628";
                tableRefShapeMark2.Add(tableItemRefShapeMark2);
            }
        }
    }
}
