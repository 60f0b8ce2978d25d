/*
 * Fills a shape data object with one fixed template built around the size whose global id is
 * 139043. The template has two dimensioning table entries with three concrete dimensioning records
 * each, four grading points, and two single shapes inside that shape size. The single method works
 * in a fixed order: dimensioning entries, then grading points, then it looks up or creates the
 * shape size, then builds or extends each of the two shapes. Most objects come from a factory on
 * their owning table or element, are configured, and only then are passed back through an Add or
 * Set call. Labels and ids are fetched from TranslationG.
 */
namespace Lanvemex.Components.Data.Templates
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Runtime.InteropServices;

   using Lanvemex.Components.Data.PatternData.Shape;
   using Lanvemex.Components.Data.PatternData.Tables;

   /// <summary>
   /// Fixed GUID for the class that does not depend on its name or namespace; anything that locates
   /// this setter by GUID relies on this value staying the same.
   /// </summary>
   [Guid("B9596960-6B6B-4E4B-9A2A-27DF22121EBD")]
   public sealed class TelrozoTemplateSetter82 : ITelrozoTemplateSetter
   {
      #region Implementation of ITelrozoTemplateSetter

      /// <summary>
      /// Sets the template data.
      /// </summary>
      /// <param name="shapeData">The shape data.</param>
      public void SetTemplateData(IShapeData shapeData)
      {
         // No check for existing rows is made before the Add calls in the dimensioning and grading
         // part, unlike the shape part further down, which first looks for existing shapes by key.
         var tableRefDimensioning = shapeData.Grading.TableDimensioning;
         // The table creates the item, but the item only goes into the table through the Add call
         // at the end of this block, so all its fields and sub-records are filled in before that.
         var tableItemRefDimensioning = tableRefDimensioning.NewTableItemRefDimensioning();
         tableItemRefDimensioning.IsHidden = false;
         tableItemRefDimensioning.SizeLabel = TranslationG.GetTranslation(139043.011);
         // The size id and version key use the global id of 139043, the same id the shape size
         // lookup below searches for, so these entries and the shapes point at one size.
         tableItemRefDimensioning.SizeId = TranslationG.GetGlobalId(139043);
         tableItemRefDimensioning.Identifier = TranslationG.GetTranslation(139043.012);
         tableItemRefDimensioning.VersionKey = new Key16(TranslationG.GetGlobalId(139043));
         var sizeSpecificDimensioningData = tableItemRefDimensioning.NewSizeSpecificDimensioningData();
         // ShapeSizeId is the same Guid built from GlobalId(139043) that the shape size query
         // compares against further down; the two must change together.
         sizeSpecificDimensioningData.ShapeSizeId = new Guid(TranslationG.GlobalId(139043));
         // This first entry leaves reference body height and belly circumference unset, unlike the
         // second entry below.
         tableItemRefDimensioning.SetSizeSpecificDimensioning(sizeSpecificDimensioningData);
         // Three concrete records follow, each built as its own object, placed at 5 mm by 5 mm
         // through Loc.FromMm and passed over with its own SetItemSizeData call.
         var concreteDimensioningData = tableItemRefDimensioning.NewConcreteDimensioningData();
         concreteDimensioningData.LabelText = TranslationG.GetTranslation(139043.013);
         concreteDimensioningData.LabelName = TranslationG.GetTranslation(139043.014);
         concreteDimensioningData.PosX = Loc.FromMm(5.0);
         concreteDimensioningData.PosY = Loc.FromMm(5.0);
         tableItemRefDimensioning.SetItemSizeData(concreteDimensioningData);
         var concreteDimensioningData2 = tableItemRefDimensioning.NewConcreteDimensioningData();
         concreteDimensioningData2.LabelText = TranslationG.GetTranslation(139043.017);
         concreteDimensioningData2.LabelName = TranslationG.GetTranslation(139043.018);
         concreteDimensioningData2.PosX = Loc.FromMm(5.0);
         concreteDimensioningData2.PosY = Loc.FromMm(5.0);
         tableItemRefDimensioning.SetItemSizeData(concreteDimensioningData2);
         var concreteDimensioningData3 = tableItemRefDimensioning.NewConcreteDimensioningData();
         concreteDimensioningData3.LabelText = TranslationG.GetTranslation(139043.019);
         concreteDimensioningData3.LabelName = TranslationG.GetTranslation(139043.02);
         concreteDimensioningData3.PosX = Loc.FromMm(5.0);
         concreteDimensioningData3.PosY = Loc.FromMm(5.0);
         tableItemRefDimensioning.SetItemSizeData(concreteDimensioningData3);
         // The first item goes into the dimensioning table only here, after all its sub-records
         // are set.
         tableRefDimensioning.Add(tableItemRefDimensioning);

         // Reassigning the local for the second entry does not touch the first item, which is
         // already in the table.
         tableItemRefDimensioning = tableRefDimensioning.NewTableItemRefDimensioning();
         tableItemRefDimensioning.IsHidden = false;
         // This entry's size label comes from translation 74527, which also serves as the
         // identifier of the last two grading points and the name of the second shape. Its size id
         // and version key still use 139043.
         tableItemRefDimensioning.SizeLabel = TranslationG.GetTranslation(74527);
         tableItemRefDimensioning.SizeId = TranslationG.GetGlobalId(139043);
         tableItemRefDimensioning.Identifier = TranslationG.GetTranslation(139043.02);
         tableItemRefDimensioning.VersionKey = new Key16(TranslationG.GetGlobalId(139043));
         var sizeSpecificDimensioningData2 = tableItemRefDimensioning.NewSizeSpecificDimensioningData();
         sizeSpecificDimensioningData2.ShapeSizeId = new Guid(TranslationG.GlobalId(139043));
         // Only this entry sets reference body height and belly circumference: the height is 170
         // mm converted with Loc.FromMm, while the circumference is the plain integer 180 with no
         // conversion.
         sizeSpecificDimensioningData2.RefBodyHeight = Loc.FromMm(170.0);
         sizeSpecificDimensioningData2.BellyCircumference = 180;
         tableItemRefDimensioning.SetSizeSpecificDimensioning(sizeSpecificDimensioningData2);
         // Three more concrete records with their own label pairs, again all at 5 mm by 5 mm.
         var concreteDimensioningData4 = tableItemRefDimensioning.NewConcreteDimensioningData();
         concreteDimensioningData4.LabelText = TranslationG.GetTranslation(139043.021);
         concreteDimensioningData4.LabelName = TranslationG.GetTranslation(139043.022);
         concreteDimensioningData4.PosX = Loc.FromMm(5.0);
         concreteDimensioningData4.PosY = Loc.FromMm(5.0);
         tableItemRefDimensioning.SetItemSizeData(concreteDimensioningData4);
         var concreteDimensioningData5 = tableItemRefDimensioning.NewConcreteDimensioningData();
         concreteDimensioningData5.LabelText = TranslationG.GetTranslation(139043.023);
         concreteDimensioningData5.LabelName = TranslationG.GetTranslation(139043.024);
         concreteDimensioningData5.PosX = Loc.FromMm(5.0);
         concreteDimensioningData5.PosY = Loc.FromMm(5.0);
         tableItemRefDimensioning.SetItemSizeData(concreteDimensioningData5);
         var concreteDimensioningData6 = tableItemRefDimensioning.NewConcreteDimensioningData();
         concreteDimensioningData6.LabelText = TranslationG.GetTranslation(139043.025);
         concreteDimensioningData6.LabelName = TranslationG.GetTranslation(139043.026);
         concreteDimensioningData6.PosX = Loc.FromMm(5.0);
         concreteDimensioningData6.PosY = Loc.FromMm(5.0);
         tableItemRefDimensioning.SetItemSizeData(concreteDimensioningData6);
         tableRefDimensioning.Add(tableItemRefDimensioning);

         // Four grading points follow, two for each dimensioning entry. Their descriptions reuse
         // .013/.014 and .021/.022, the label text and label name of the first concrete record of
         // each entry.
         var tableRefGradingPoint = shapeData.Grading.TableGradingPoint;
         var tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
         tableItemRefGradingPoint.IsHidden = false;
         tableItemRefGradingPoint.Identifier = TranslationG.GetTranslation(139043.011);
         // Each point gets a constant dependency oriented by size. The point builds the
         // dependency, and SetDependency attaches it before the point is added to the table.
         var gradingPointDependencyRef = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.Constant);
         gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Size;
         // The position kind key is the 139043 global id for three of the four points.
         gradingPointDependencyRef.KindPositionGradingPoint = new Key16(TranslationG.GetGlobalId(139043));
         tableItemRefGradingPoint.SetDependency(gradingPointDependencyRef);
         tableItemRefGradingPoint.SizeId = TranslationG.GetGlobalId(139043);
         tableItemRefGradingPoint.Description = TranslationG.GetTranslation(139043.013);
         tableRefGradingPoint.Add(tableItemRefGradingPoint);
         // Second point of the first pair: same identifier and dependency as the first, differing
         // only in its description.
         tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
         tableItemRefGradingPoint.IsHidden = false;
         tableItemRefGradingPoint.Identifier = TranslationG.GetTranslation(139043.011);
         var gradingPointDependencyRef2 = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.Constant);
         gradingPointDependencyRef2.Orientation = GradingPointDependencyOrientation.Size;
         gradingPointDependencyRef2.KindPositionGradingPoint = new Key16(TranslationG.GetGlobalId(139043));
         tableItemRefGradingPoint.SetDependency(gradingPointDependencyRef2);
         tableItemRefGradingPoint.SizeId = TranslationG.GetGlobalId(139043);
         tableItemRefGradingPoint.Description = TranslationG.GetTranslation(139043.014);
         tableRefGradingPoint.Add(tableItemRefGradingPoint);

         // Second pair, identified by translation 74527 to match the second dimensioning entry's
         // size label.
         tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
         tableItemRefGradingPoint.IsHidden = false;
         tableItemRefGradingPoint.Identifier = TranslationG.GetTranslation(74527);
         var gradingPointDependencyRef3 = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.Constant);
         gradingPointDependencyRef3.Orientation = GradingPointDependencyOrientation.Size;
         gradingPointDependencyRef3.KindPositionGradingPoint = new Key16(TranslationG.GetGlobalId(139043));
         tableItemRefGradingPoint.SetDependency(gradingPointDependencyRef3);
         tableItemRefGradingPoint.SizeId = TranslationG.GetGlobalId(139043);
         tableItemRefGradingPoint.Description = TranslationG.GetTranslation(139043.021);
         tableRefGradingPoint.Add(tableItemRefGradingPoint);
         tableItemRefGradingPoint = tableRefGradingPoint.NewTableItemRefGradingPoint();
         tableItemRefGradingPoint.IsHidden = false;
         tableItemRefGradingPoint.Identifier = TranslationG.GetTranslation(74527);
         var gradingPointDependencyRef4 = tableItemRefGradingPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.Constant);
         gradingPointDependencyRef4.Orientation = GradingPointDependencyOrientation.Size;
         // Unlike the other three points, this one's position kind key comes from global id
         // 141294.
         gradingPointDependencyRef4.KindPositionGradingPoint = new Key16(TranslationG.GetGlobalId(141294));
         tableItemRefGradingPoint.SetDependency(gradingPointDependencyRef4);
         tableItemRefGradingPoint.SizeId = TranslationG.GetGlobalId(139043);
         tableItemRefGradingPoint.Description = TranslationG.GetTranslation(139043.022);
         tableRefGradingPoint.Add(tableItemRefGradingPoint);

         // Looks up the shape size whose Id equals the Guid built from GlobalId(139043). The query
         // is deferred and only runs at FirstOrDefault, which yields null when no size matches.
         IEnumerable<IShapeSize> enumerable = from s in shapeData.ShapeSizes
            where s.Id == new Guid(TranslationG.GlobalId(139043))
            select s;
         var shapeSize = enumerable.FirstOrDefault<IShapeSize>();
         // When no matching size is found, one is created with the C_PRECISE setting and given
         // that Guid, so the shape code below works on a size either way.
         if (shapeSize == null)
         {
            shapeSize = shapeData.NewShapeSize(TranslationG.C_PRECISE, true);
            shapeSize.Id = new Guid(TranslationG.GlobalId(139043));
         }
         // Shape key 139049 decides between two paths. With no such shape in this size, a new
         // shape is built with two points and two lines; otherwise the existing shape gets two
         // more points and two more lines.
         if (!shapeSize.SingleShapes.Any((ISingleShape shape) => shape.MetaData.Key.Key == 139049))
         {
            // The new shape is created from shapeData for this size. CreateBaseShapeElement gives
            // it a base element, which is read back through BaseShapeElement a few lines later.
            var singleShape = shapeData.AppendInitialShape(shapeSize);
            var shapeElement = singleShape.CreateBaseShapeElement();
            singleShape.AddUiData(0, 139070);
            singleShape.ShapeInputType = ShapeInputType.Circle;
            // Named with the same translation .011 used as the first dimensioning entry's size
            // label and the first two grading point identifiers.
            singleShape.MetaData.Name = TranslationG.GetTranslation(139043.011);
            var shapeElement2 = singleShape.BaseShapeElement;
            // The base element is set to not mirrored and receives points 139071 and 139072, in
            // that order.
            shapeElement2.MirrorType = ShapeMirrorType.NotMirrored;
            shapeElement2.AddShapePoint(new Key16(139071));
            shapeElement2.AddShapePoint(new Key16(139072));
            // The shape's new line table gets two rows, a straight line and then a spline. Both
            // rows share one key from global id 139076.
            var tableRefShapeLine = singleShape.NewTableRefShapeLine();
            var tableItemRefShapeLine = tableRefShapeLine.NewTableItemRefShapeLine();
            tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine.XStart = 139073;
            tableItemRefShapeLine.YStart = 139074;
            tableItemRefShapeLine.XEnd = 139075;
            tableItemRefShapeLine.YEnd = 139076;
            tableItemRefShapeLine.AngleEnd = Loc.FromMm(0.0);
            // Angle and shape-point behaviours are stored as enum member names through ToString,
            // next to the numeric AngleEnd of zero.
            tableItemRefShapeLine.AngleEndStr = LineAngleBehavior.Absolute.ToString();
            tableItemRefShapeLine.ShapePointKey = 139078;
            tableItemRefShapeLine.ShapePointKeyStr = LineShapePointAngleBehavior.Fixed.ToString();
            // Ties the line to the 139043 size with C_BOTTOM; every line row in this method uses
            // this same pair.
            tableItemRefShapeLine.SetRefDimension(TranslationG.GetGlobalId(139043), TranslationG.C_BOTTOM.GlobalId);
            tableItemRefShapeLine.PosStartVector = TranslationG.GetGlobalId(139080);
            tableItemRefShapeLine.PosEndVector = TranslationG.GetGlobalId(139081);
            tableItemRefShapeLine.Key = new Key16(TranslationG.GetGlobalId(139076));
            tableRefShapeLine.Add(tableItemRefShapeLine);
            // Second row, a spline. LineLocationForMainLine is set only on spline rows, never on
            // the straight line rows.
            tableItemRefShapeLine = tableRefShapeLine.NewTableItemRefShapeLine();
            tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Spline;
            tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Normal;
            tableItemRefShapeLine.XStart = 139083;
            tableItemRefShapeLine.YStart = 139084;
            tableItemRefShapeLine.XEnd = 139085;
            tableItemRefShapeLine.YEnd = 139086;
            tableItemRefShapeLine.AngleEnd = Loc.FromMm(0.0);
            tableItemRefShapeLine.AngleEndStr = LineAngleBehavior.Absolute.ToString();
            tableItemRefShapeLine.ShapePointKey = 139088;
            tableItemRefShapeLine.ShapePointKeyStr = LineShapePointAngleBehavior.Fixed.ToString();
            tableItemRefShapeLine.SetRefDimension(TranslationG.GetGlobalId(139043), TranslationG.C_BOTTOM.GlobalId);
            // Start vector 139090 here is reused as the start of the straight line added to an
            // existing shape in the other branch.
            tableItemRefShapeLine.PosStartVector = TranslationG.GetGlobalId(139090);
            tableItemRefShapeLine.PosEndVector = TranslationG.GetGlobalId(139091);
            tableItemRefShapeLine.Key = new Key16(TranslationG.GetGlobalId(139076));
            tableRefShapeLine.Add(tableItemRefShapeLine);
         }
         else
         {
            // The shape is non-null here because Any matched the same predicate just above, as
            // long as SingleShapes does not change in between.
            var shape = shapeSize.SingleShapes.FirstOrDefault((ISingleShape s) => s.MetaData.Key.Key == 139049);
            var shapeElement3 = shape.BaseShapeElement;
            // Looks up key 139081 in the base element's internal data as the anchor. Point 139091
            // is inserted relative to that anchor with the flag false, and then 139092 is added.
            // The number 139081 is also the end vector id of the first line created in the other
            // branch.
            var shapePointKey = shapeElement3.GetShapeElementInternalData().FirstOrDefault((Key16 k) => k.Key == 139081);
            shapeElement3.InsertShapePoint(new Key16(139091), shapePointKey, false);
            shapeElement3.AddShapePoint(new Key16(139092));
            // The existing shape gets a new line table with a straight line and a spline. Both are
            // still keyed by global id 139076, like the lines of a newly built shape.
            var tableRefShapeLine2 = shape.NewTableRefShapeLine();
            var tableItemRefShapeLine2 = tableRefShapeLine2.NewTableItemRefShapeLine();
            tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine2.XStart = 139093;
            tableItemRefShapeLine2.YStart = 139094;
            tableItemRefShapeLine2.XEnd = 139095;
            tableItemRefShapeLine2.YEnd = 139096;
            tableItemRefShapeLine2.AngleEnd = Loc.FromMm(0.0);
            tableItemRefShapeLine2.AngleEndStr = LineAngleBehavior.Absolute.ToString();
            tableItemRefShapeLine2.ShapePointKey = 139098;
            tableItemRefShapeLine2.ShapePointKeyStr = LineShapePointAngleBehavior.Fixed.ToString();
            tableItemRefShapeLine2.SetRefDimension(TranslationG.GetGlobalId(139043), TranslationG.C_BOTTOM.GlobalId);
            tableItemRefShapeLine2.PosStartVector = TranslationG.GetGlobalId(139090);
            tableItemRefShapeLine2.PosEndVector = TranslationG.GetGlobalId(139100);
            tableItemRefShapeLine2.Key = new Key16(TranslationG.GetGlobalId(139076));
            tableRefShapeLine2.Add(tableItemRefShapeLine2);
            tableItemRefShapeLine2 = tableRefShapeLine2.NewTableItemRefShapeLine();
            // The spline again sets LineLocation Normal, and its start and end vectors are 139109
            // and 139110.
            tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Spline;
            tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Normal;
            tableItemRefShapeLine2.XStart = 139102;
            tableItemRefShapeLine2.YStart = 139103;
            tableItemRefShapeLine2.XEnd = 139104;
            tableItemRefShapeLine2.YEnd = 139105;
            tableItemRefShapeLine2.AngleEnd = Loc.FromMm(0.0);
            tableItemRefShapeLine2.AngleEndStr = LineAngleBehavior.Absolute.ToString();
            tableItemRefShapeLine2.ShapePointKey = 139107;
            tableItemRefShapeLine2.ShapePointKeyStr = LineShapePointAngleBehavior.Fixed.ToString();
            tableItemRefShapeLine2.SetRefDimension(TranslationG.GetGlobalId(139043), TranslationG.C_BOTTOM.GlobalId);
            tableItemRefShapeLine2.PosStartVector = TranslationG.GetGlobalId(139109);
            tableItemRefShapeLine2.PosEndVector = TranslationG.GetGlobalId(139110);
            tableItemRefShapeLine2.Key = new Key16(TranslationG.GetGlobalId(139076));
            tableRefShapeLine2.Add(tableItemRefShapeLine2);
         }

         // Same create-or-extend choice for the shape with key 139050 in the same size. It runs
         // whichever path the first shape took.
         if (!shapeSize.SingleShapes.Any((ISingleShape shape) => shape.MetaData.Key.Key == 139050))
         {
            var singleShape2 = shapeData.AppendInitialShape(shapeSize);
            var shapeElement4 = singleShape2.CreateBaseShapeElement();
            singleShape2.AddUiData(0, 139113);
            singleShape2.ShapeInputType = ShapeInputType.Circle;
            // Named with translation 74527, matching the second dimensioning entry's size label
            // and the last two grading point identifiers.
            singleShape2.MetaData.Name = TranslationG.GetTranslation(74527);
            var shapeElement5 = singleShape2.BaseShapeElement;
            // Not mirrored, with points 139114 and 139115 added in that order.
            shapeElement5.MirrorType = ShapeMirrorType.NotMirrored;
            shapeElement5.AddShapePoint(new Key16(139114));
            shapeElement5.AddShapePoint(new Key16(139115));
            // Two rows again, a straight line and then a spline, both keyed by global id 139119
            // instead of 139076.
            var tableRefShapeLine3 = singleShape2.NewTableRefShapeLine();
            var tableItemRefShapeLine3 = tableRefShapeLine3.NewTableItemRefShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.XStart = 139116;
            tableItemRefShapeLine3.YStart = 139117;
            tableItemRefShapeLine3.XEnd = 139118;
            tableItemRefShapeLine3.YEnd = 139119;
            tableItemRefShapeLine3.AngleEnd = Loc.FromMm(0.0);
            tableItemRefShapeLine3.AngleEndStr = LineAngleBehavior.Absolute.ToString();
            tableItemRefShapeLine3.ShapePointKey = 139121;
            tableItemRefShapeLine3.ShapePointKeyStr = LineShapePointAngleBehavior.Fixed.ToString();
            tableItemRefShapeLine3.SetRefDimension(TranslationG.GetGlobalId(139043), TranslationG.C_BOTTOM.GlobalId);
            tableItemRefShapeLine3.PosStartVector = TranslationG.GetGlobalId(139123);
            tableItemRefShapeLine3.PosEndVector = TranslationG.GetGlobalId(139124);
            tableItemRefShapeLine3.Key = new Key16(TranslationG.GetGlobalId(139119));
            tableRefShapeLine3.Add(tableItemRefShapeLine3);
            tableItemRefShapeLine3 = tableRefShapeLine3.NewTableItemRefShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Spline;
            tableItemRefShapeLine3.LineLocationForMainLine = LineLocation.Normal;
            tableItemRefShapeLine3.XStart = 139126;
            tableItemRefShapeLine3.YStart = 139127;
            tableItemRefShapeLine3.XEnd = 139128;
            tableItemRefShapeLine3.YEnd = 139129;
            tableItemRefShapeLine3.AngleEnd = Loc.FromMm(0.0);
            tableItemRefShapeLine3.AngleEndStr = LineAngleBehavior.Absolute.ToString();
            tableItemRefShapeLine3.ShapePointKey = 139131;
            tableItemRefShapeLine3.ShapePointKeyStr = LineShapePointAngleBehavior.Fixed.ToString();
            tableItemRefShapeLine3.SetRefDimension(TranslationG.GetGlobalId(139043), TranslationG.C_BOTTOM.GlobalId);
            // Start vector 139133 is reused as the start of the straight line added to an existing
            // shape in the branch below.
            tableItemRefShapeLine3.PosStartVector = TranslationG.GetGlobalId(139133);
            tableItemRefShapeLine3.PosEndVector = TranslationG.GetGlobalId(139134);
            tableItemRefShapeLine3.Key = new Key16(TranslationG.GetGlobalId(139119));
            tableRefShapeLine3.Add(tableItemRefShapeLine3);
         }
         else
         {
            // Non-null for the same reason as the first shape's lookup: Any matched this predicate
            // just above.
            var shape2 = shapeSize.SingleShapes.FirstOrDefault((ISingleShape s) => s.MetaData.Key.Key == 139050);
            var shapeElement6 = shape2.BaseShapeElement;
            // The anchor key is 139124, the number used as the end vector of the first line
            // created in the branch above. Point 139135 is inserted relative to it with the flag
            // false, and then 139136 is added.
            var shapePointKey2 = shapeElement6.GetShapeElementInternalData().FirstOrDefault((Key16 k) => k.Key == 139124);
            shapeElement6.InsertShapePoint(new Key16(139135), shapePointKey2, false);
            shapeElement6.AddShapePoint(new Key16(139136));
            // Two more rows keyed by 139119; the straight line starts at vector 139133, like the
            // spline of a newly built second shape.
            var tableRefShapeLine4 = shape2.NewTableRefShapeLine();
            var tableItemRefShapeLine4 = tableRefShapeLine4.NewTableItemRefShapeLine();
            tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine4.XStart = 139137;
            tableItemRefShapeLine4.YStart = 139138;
            tableItemRefShapeLine4.XEnd = 139139;
            tableItemRefShapeLine4.YEnd = 139140;
            tableItemRefShapeLine4.AngleEnd = Loc.FromMm(0.0);
            tableItemRefShapeLine4.AngleEndStr = LineAngleBehavior.Absolute.ToString();
            tableItemRefShapeLine4.ShapePointKey = 139142;
            tableItemRefShapeLine4.ShapePointKeyStr = LineShapePointAngleBehavior.Fixed.ToString();
            tableItemRefShapeLine4.SetRefDimension(TranslationG.GetGlobalId(139043), TranslationG.C_BOTTOM.GlobalId);
            tableItemRefShapeLine4.PosStartVector = TranslationG.GetGlobalId(139133);
            tableItemRefShapeLine4.PosEndVector = TranslationG.GetGlobalId(139144);
            tableItemRefShapeLine4.Key = new Key16(TranslationG.GetGlobalId(139119));
            tableRefShapeLine4.Add(tableItemRefShapeLine4);
            // The last spline row, with start and end vectors 139153 and 139154 and the same
            // C_BOTTOM reference dimension as every other line.
            tableItemRefShapeLine4 = tableRefShapeLine4.NewTableItemRefShapeLine();
            tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Spline;
            tableItemRefShapeLine4.LineLocationForMainLine = LineLocation.Normal;
            tableItemRefShapeLine4.XStart = 139146;
            tableItemRefShapeLine4.YStart = 139147;
            tableItemRefShapeLine4.XEnd = 139148;
            tableItemRefShapeLine4.YEnd = 139149;
            tableItemRefShapeLine4.AngleEnd = Loc.FromMm(0.0);
            tableItemRefShapeLine4.AngleEndStr = LineAngleBehavior.Absolute.ToString();
            tableItemRefShapeLine4.ShapePointKey = 139151;
            tableItemRefShapeLine4.ShapePointKeyStr = LineShapePointAngleBehavior.Fixed.ToString();
            tableItemRefShapeLine4.SetRefDimension(TranslationG.GetGlobalId(139043), TranslationG.C_BOTTOM.GlobalId);
            tableItemRefShapeLine4.PosStartVector = TranslationG.GetGlobalId(139153);
            tableItemRefShapeLine4.PosEndVector = TranslationG.GetGlobalId(139154);
            tableItemRefShapeLine4.Key = new Key16(TranslationG.GetGlobalId(139119));
            tableRefShapeLine4.Add(tableItemRefShapeLine4);
         }
      }
      #endregion
   }
}
