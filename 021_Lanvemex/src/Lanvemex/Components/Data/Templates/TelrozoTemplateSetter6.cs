/*
 * Fills an IShapeData with one fixed template: it sets the shape id, appends five dimensioning
 * records and eight grading points to the grading tables, then makes sure the size with article
 * code "135272" holds single shapes with keys 112682 and 112714 and adds four shape line records
 * to each. The records are tied together only by equal strings: the grading point keywords repeat
 * the concrete dimension ids and parent infixes of the first two dimensioning records, and every
 * shape line names one of those grading points through GradingPointKey. Two Bounds strings,
 * "135345" and "74527", split the records into two groups, and the two shapes carry them as their
 * article codes. A shape that already exists is not created again; instead, indent markings are
 * linked, two flags are added and its line records are appended. Every table write follows the
 * same order: Add, set the fields, then SetRecord.
 */
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// Has no fields, so each call works only on the IShapeData it is given; the Guid attribute
	/// fixes the GUID that Type.GUID reports for this class.
	/// </summary>
	[System.Runtime.InteropServices.Guid("aeabe540-c6a5-4899-b1e7-c6676ea383ec")]
	public sealed class TelrozoTemplateSetter6 : ITelrozoTemplateSetter
	{
		/// <summary>
		/// Runs in three stages: grading dimensionings, grading points, then the size and its two
		/// shapes. Nothing checks the dimensioning or grading tables for earlier records, so a
		/// second call on the same data appends them again; only the size and the shapes are looked
		/// up first. A null shapeData throws NullReferenceException on the first member access.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// The same string reappears below as the input for every ShapeSizeId and as the
			// article code the size is looked up by.
			shapeData.SetShapeId(new("135272"));
			// This single table reference serves all five records, and each record is built in the
			// order Add, set fields, SetRecord.
			ITableRefDimensioning dimensionings = shapeData.Grading.TableDimensioning;
			ITableItemRefDimensioning tableItemRefDimensioning = dimensionings.Add();
			// The first record is locked, uses bounds "135345" and is keyed by
			// DimensionForCellGroupKeySuffix rather than DimensionKeySuffix; the second record
			// follows the same layout for bounds "74527".
			tableItemRefDimensioning.LockedValue = true;
			tableItemRefDimensioning.Bounds = "135345";
			tableItemRefDimensioning.ReferencedDimensionKeySuffix = "136047";
			tableItemRefDimensioning.KeywordKey = "136120";
			tableItemRefDimensioning.DimensionForCellGroupKeySuffix = "136129";
			// The size data is read, changed and then assigned back, so the change reaches the
			// item whether the getter hands out a copy or a shared object.
			ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.SizeSpecificDimensioningData;
			sizeSpecificDimensioningData.ShapeSizeId = new System.Guid("135272");
			// MeasureMin and MeasureNorm are set only on the first two records; records three to
			// five leave them as Add provided them.
			sizeSpecificDimensioningData.MeasureMin = 212610;
			sizeSpecificDimensioningData.MeasureNorm = 588;
			tableItemRefDimensioning.SizeSpecificDimensioningData = sizeSpecificDimensioningData;
			// The ids and infixes set here, "136138" with "136147" and then "136156" with
			// "136165", are the exact strings the four "135345" grading points use as KeywordKey
			// and ReferencedKeywordKey.
			IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
			concreteDimensioningData.DimensionId = "136138";
			concreteDimensioningData.ParentKeyInfix = "136147";
			concreteDimensioningData.DimensionXDeviation = 212614;
			concreteDimensioningData.MeasureDeviation = 212926;
			tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
			IConcreteDimensioningData concreteDimensioningData2 = tableItemRefDimensioning.ConcreteDimensioningData;
			concreteDimensioningData2.DimensionId = "136156";
			concreteDimensioningData2.ParentKeyInfix = "136165";
			concreteDimensioningData2.DimensionXDeviation = 212630;
			concreteDimensioningData2.MeasureDeviation = 212942;
			tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData2;
			// The finished first record is stored here; the next line reassigns the variable to a
			// fresh item from Add.
			dimensionings.SetRecord(tableItemRefDimensioning);
			// The second record is not locked, uses bounds "74527" and shares the referenced and
			// cell group suffixes of the first record, but has its own keyword key and measure
			// values.
			tableItemRefDimensioning = dimensionings.Add();
			tableItemRefDimensioning.LockedValue = false;
			tableItemRefDimensioning.Bounds = "74527";
			tableItemRefDimensioning.ReferencedDimensionKeySuffix = "136047";
			tableItemRefDimensioning.KeywordKey = "136174";
			tableItemRefDimensioning.DimensionForCellGroupKeySuffix = "136129";
			ISizeSpecificDimensioningData sizeSpecificDimensioningData2 = tableItemRefDimensioning.SizeSpecificDimensioningData;
			sizeSpecificDimensioningData2.ShapeSizeId = new System.Guid("135272");
			sizeSpecificDimensioningData2.MeasureMin = 212646;
			sizeSpecificDimensioningData2.MeasureNorm = 589;
			tableItemRefDimensioning.SizeSpecificDimensioningData = sizeSpecificDimensioningData2;
			// Concrete ids "136183" with "136192" and "136201" with "136210" match the keywords of
			// the four "74527" grading points.
			IConcreteDimensioningData concreteDimensioningData3 = tableItemRefDimensioning.ConcreteDimensioningData;
			concreteDimensioningData3.DimensionId = "136183";
			concreteDimensioningData3.ParentKeyInfix = "136192";
			concreteDimensioningData3.DimensionXDeviation = 212662;
			concreteDimensioningData3.MeasureDeviation = 212958;
			tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData3;
			IConcreteDimensioningData concreteDimensioningData4 = tableItemRefDimensioning.ConcreteDimensioningData;
			concreteDimensioningData4.DimensionId = "136201";
			concreteDimensioningData4.ParentKeyInfix = "136210";
			concreteDimensioningData4.DimensionXDeviation = 212670;
			concreteDimensioningData4.MeasureDeviation = 212966;
			tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData4;
			dimensionings.SetRecord(tableItemRefDimensioning);
			// Records three to five use DimensionKeySuffix instead of the cell group suffix and
			// never set LockedValue. Each one points back, through ParentKeyInfix, to a concrete
			// DimensionId of record one or two.
			tableItemRefDimensioning = dimensionings.Add();
			tableItemRefDimensioning.Bounds = "135345";
			tableItemRefDimensioning.ReferencedDimensionKeySuffix = "136047";
			tableItemRefDimensioning.KeywordKey = "136219";
			tableItemRefDimensioning.DimensionKeySuffix = "136230";
			ISizeSpecificDimensioningData sizeSpecificDimensioningData3 = tableItemRefDimensioning.SizeSpecificDimensioningData;
			sizeSpecificDimensioningData3.ShapeSizeId = new System.Guid("135272");
			tableItemRefDimensioning.SizeSpecificDimensioningData = sizeSpecificDimensioningData3;
			IConcreteDimensioningData concreteDimensioningData5 = tableItemRefDimensioning.ConcreteDimensioningData;
			concreteDimensioningData5.DimensionId = "135441";
			// The parent "136138" is the first concrete DimensionId of record one.
			concreteDimensioningData5.ParentKeyInfix = "136138";
			concreteDimensioningData5.DimensionXDeviation = 212678;
			concreteDimensioningData5.MeasureDeviation = 212694;
			tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData5;
			dimensionings.SetRecord(tableItemRefDimensioning);
			// The fourth record, for bounds "74527", shares DimensionKeySuffix "136230" with the
			// third and takes parent "136183", the first concrete id of record two.
			tableItemRefDimensioning = dimensionings.Add();
			tableItemRefDimensioning.Bounds = "74527";
			tableItemRefDimensioning.ReferencedDimensionKeySuffix = "136047";
			tableItemRefDimensioning.KeywordKey = "136241";
			tableItemRefDimensioning.DimensionKeySuffix = "136230";
			ISizeSpecificDimensioningData sizeSpecificDimensioningData4 = tableItemRefDimensioning.SizeSpecificDimensioningData;
			sizeSpecificDimensioningData4.ShapeSizeId = new System.Guid("135272");
			tableItemRefDimensioning.SizeSpecificDimensioningData = sizeSpecificDimensioningData4;
			IConcreteDimensioningData concreteDimensioningData6 = tableItemRefDimensioning.ConcreteDimensioningData;
			concreteDimensioningData6.DimensionId = "135486";
			concreteDimensioningData6.ParentKeyInfix = "136183";
			concreteDimensioningData6.DimensionXDeviation = 212702;
			concreteDimensioningData6.MeasureDeviation = 212718;
			tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData6;
			dimensionings.SetRecord(tableItemRefDimensioning);
			// The fifth record returns to bounds "135345" with suffix "136263" and parent
			// "136156", the second concrete id of record one; its DimensionId "135441" is the same
			// as the third record's.
			tableItemRefDimensioning = dimensionings.Add();
			tableItemRefDimensioning.Bounds = "135345";
			tableItemRefDimensioning.ReferencedDimensionKeySuffix = "136047";
			tableItemRefDimensioning.KeywordKey = "136252";
			tableItemRefDimensioning.DimensionKeySuffix = "136263";
			ISizeSpecificDimensioningData sizeSpecificDimensioningData5 = tableItemRefDimensioning.SizeSpecificDimensioningData;
			sizeSpecificDimensioningData5.ShapeSizeId = new System.Guid("135272");
			tableItemRefDimensioning.SizeSpecificDimensioningData = sizeSpecificDimensioningData5;
			IConcreteDimensioningData concreteDimensioningData7 = tableItemRefDimensioning.ConcreteDimensioningData;
			concreteDimensioningData7.DimensionId = "135441";
			concreteDimensioningData7.ParentKeyInfix = "136156";
			concreteDimensioningData7.DimensionXDeviation = 212734;
			concreteDimensioningData7.MeasureDeviation = 212750;
			tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData7;
			dimensionings.SetRecord(tableItemRefDimensioning);
			// Eight grading points follow, four per Bounds value, and they form pairs that
			// reference each other: "136156" with "136165" and "136138" with "136147". In each
			// pair the LeftBeginning point depends on the RightEnd point's keyword, and the
			// RightEnd point depends back on the LeftBeginning one.
			ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;
			ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.Add();
			tableItemRefGradingPoint.Bounds = "135345";
			// The dependency is created from the point and filled in before AddDependency attaches
			// it; every point here gets exactly one dependency.
			IGradingPointDependencyRef dependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.LeftBeginning);
			dependencyRef.Orientation = GradingPointDependencyOrientation.ShapeLeft;
			dependencyRef.ReferencedKeywordKey = "136165";
			tableItemRefGradingPoint.AddDependency(dependencyRef);
			// All eight points share DimensionKey "136047", the same string each dimensioning
			// record uses as ReferencedDimensionKeySuffix.
			tableItemRefGradingPoint.DimensionKey = "136047";
			tableItemRefGradingPoint.KeywordKey = "136156";
			tableRefGradingPoint.SetRecord(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.Add();
			tableItemRefGradingPoint.Bounds = "135345";
			// This point differs from the first only in its ShapeRight orientation and in the
			// keywords it uses and references.
			dependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.LeftBeginning);
			dependencyRef.Orientation = GradingPointDependencyOrientation.ShapeRight;
			dependencyRef.ReferencedKeywordKey = "136147";
			tableItemRefGradingPoint.AddDependency(dependencyRef);
			tableItemRefGradingPoint.DimensionKey = "136047";
			tableItemRefGradingPoint.KeywordKey = "136138";
			tableRefGradingPoint.SetRecord(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.Add();
			tableItemRefGradingPoint.Bounds = "135345";
			// RightEnd points close the pairs; this one references "136156", the keyword of the
			// first point.
			dependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.RightEnd);
			dependencyRef.Orientation = GradingPointDependencyOrientation.ShapeLeft;
			dependencyRef.ReferencedKeywordKey = "136156";
			tableItemRefGradingPoint.AddDependency(dependencyRef);
			tableItemRefGradingPoint.DimensionKey = "136047";
			tableItemRefGradingPoint.KeywordKey = "136165";
			tableRefGradingPoint.SetRecord(tableItemRefGradingPoint);
			// The fourth point closes the second pair by referencing "136138", and ShapeRight
			// matches the orientation of its partner.
			tableItemRefGradingPoint = tableRefGradingPoint.Add();
			tableItemRefGradingPoint.Bounds = "135345";
			dependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.RightEnd);
			dependencyRef.Orientation = GradingPointDependencyOrientation.ShapeRight;
			dependencyRef.ReferencedKeywordKey = "136138";
			tableItemRefGradingPoint.AddDependency(dependencyRef);
			tableItemRefGradingPoint.DimensionKey = "136047";
			tableItemRefGradingPoint.KeywordKey = "136147";
			tableRefGradingPoint.SetRecord(tableItemRefGradingPoint);
			// The "74527" group repeats the same four-point pattern with keywords "136201",
			// "136183", "136210" and "136192".
			tableItemRefGradingPoint = tableRefGradingPoint.Add();
			tableItemRefGradingPoint.Bounds = "74527";
			dependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.LeftBeginning);
			dependencyRef.Orientation = GradingPointDependencyOrientation.ShapeLeft;
			dependencyRef.ReferencedKeywordKey = "136210";
			tableItemRefGradingPoint.AddDependency(dependencyRef);
			tableItemRefGradingPoint.DimensionKey = "136047";
			tableItemRefGradingPoint.KeywordKey = "136201";
			tableRefGradingPoint.SetRecord(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.Add();
			tableItemRefGradingPoint.Bounds = "74527";
			dependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.LeftBeginning);
			dependencyRef.Orientation = GradingPointDependencyOrientation.ShapeRight;
			dependencyRef.ReferencedKeywordKey = "136192";
			tableItemRefGradingPoint.AddDependency(dependencyRef);
			tableItemRefGradingPoint.DimensionKey = "136047";
			tableItemRefGradingPoint.KeywordKey = "136183";
			tableRefGradingPoint.SetRecord(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.Add();
			tableItemRefGradingPoint.Bounds = "74527";
			dependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.RightEnd);
			dependencyRef.Orientation = GradingPointDependencyOrientation.ShapeLeft;
			dependencyRef.ReferencedKeywordKey = "136201";
			tableItemRefGradingPoint.AddDependency(dependencyRef);
			tableItemRefGradingPoint.DimensionKey = "136047";
			tableItemRefGradingPoint.KeywordKey = "136210";
			tableRefGradingPoint.SetRecord(tableItemRefGradingPoint);
			tableItemRefGradingPoint = tableRefGradingPoint.Add();
			tableItemRefGradingPoint.Bounds = "74527";
			dependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.RightEnd);
			dependencyRef.Orientation = GradingPointDependencyOrientation.ShapeRight;
			dependencyRef.ReferencedKeywordKey = "136183";
			tableItemRefGradingPoint.AddDependency(dependencyRef);
			tableItemRefGradingPoint.DimensionKey = "136047";
			tableItemRefGradingPoint.KeywordKey = "136192";
			tableRefGradingPoint.SetRecord(tableItemRefGradingPoint);
			// The size is looked up by article code so that a repeated call reuses it.
			// FirstOrDefault returns null when no size matches, and the next check then creates
			// one.
			IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault((IShapeSize size) => size.ArticleCode == "135272");
			if (shapeSize == null)
			{
				// AddSize takes a different string from the article code. ArticleCode is set
				// explicitly so the lookup above finds this size on the next call, and
				// Conversionable is set only on a newly created size.
				shapeSize = shapeData.AddSize("74325");
				shapeSize.Conversionable = true;
				shapeSize.ArticleCode = "135272";
			}
			// Shape 112682 is built from scratch only when the size has no single shape with that
			// metadata key; otherwise the else branch extends the existing shape.
			if (!shapeSize.SingleShapes.Any((ISingleShape single) => single.MetaData.Key.Key == 112682))
			{
				// AddShape is given the size the shape belongs to, and the base element is created
				// here before BaseShapeElement is read a few lines down.
				ISingleShape singleShape = shapeData.AddShape(shapeSize);
				IShapeElement shapeElement = singleShape.CreateBaseShapeElement();
				// The two keys passed here are specific to this shape; the second shape passes
				// 112718 and 112720.
				singleShape.CreateDefaultValues(112686, 112688);
				singleShape.ShapeInputType = ShapeInputType.Manual;
				// The article code is the same string as the "135345" Bounds of the first
				// dimensioning record and the first grading point group.
				singleShape.ShapeArticleCode = "135345";
				IShapeElement shapeElement2 = singleShape.BaseShapeElement;
				// MirrorType and these four flags are set only on a new shape; the existing-shape
				// branch leaves the mirror type alone and adds two other flags.
				shapeElement2.MirrorType = ShapeMirrorType.NotMirrored;
				shapeElement2.AddFlag(new Key16(112692));
				shapeElement2.AddFlag(new Key16(112696));
				shapeElement2.AddFlag(new Key16(112700));
				shapeElement2.AddFlag(new Key16(112704));
				ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;
				// Four line records follow in this order: an arc with radius 158, an arc at the
				// bottom left, a straight Line segment, and an arc at the bottom right. Their
				// GradingPointKey values are the four keywords of the "135345" grading point
				// group.
				ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.Add();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine.XBeginning = 16;
				tableItemRefShapeLine.YBeginning = 416;
				tableItemRefShapeLine.Radius = 158;
				tableItemRefShapeLine.XCenter = 0;
				tableItemRefShapeLine.YCenter = 408;
				tableItemRefShapeLine.XLength = 317L;
				tableItemRefShapeLine.YLength = 0L;
				tableItemRefShapeLine.StartAngle = 270;
				tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Normal;
				// GradingPointKey is a Key16 built from the grading point's keyword string, while
				// KeywordKey and Name stay plain strings that are the same for both shapes.
				tableItemRefShapeLine.GradingPointKey = new Key16("136138");
				tableItemRefShapeLine.KeywordKey = "136274";
				tableItemRefShapeLine.Name = "143234";
				tableRefShapeLine.SetRecord(tableItemRefShapeLine);
				tableItemRefShapeLine = tableRefShapeLine.Add();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine.LineLocationForMainLine = LineLocation.BottomLeft;
				tableItemRefShapeLine.XBeginning = 16;
				tableItemRefShapeLine.YBeginning = 416;
				tableItemRefShapeLine.Radius = 17;
				tableItemRefShapeLine.XCenter = 0;
				tableItemRefShapeLine.YCenter = 416;
				tableItemRefShapeLine.XLength = -16L;
				tableItemRefShapeLine.YLength = -16L;
				tableItemRefShapeLine.StartAngle = 180;
				tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Normal;
				tableItemRefShapeLine.GradingPointKey = new Key16("136147");
				tableItemRefShapeLine.KeywordKey = "136304";
				tableItemRefShapeLine.Name = "143247";
				tableRefShapeLine.SetRecord(tableItemRefShapeLine);
				tableItemRefShapeLine = tableRefShapeLine.Add();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				// As a Line segment it gets no Radius; with XLength 0 and YLength 16 it changes
				// only in Y.
				tableItemRefShapeLine.XBeginning = -1;
				tableItemRefShapeLine.YBeginning = 400;
				tableItemRefShapeLine.XCenter = 0;
				tableItemRefShapeLine.YCenter = 408;
				tableItemRefShapeLine.XLength = 0L;
				tableItemRefShapeLine.YLength = 16L;
				tableItemRefShapeLine.StartAngle = 0;
				tableItemRefShapeLine.GradingPointKey = new Key16("136156");
				tableItemRefShapeLine.KeywordKey = "136334";
				tableItemRefShapeLine.Name = "143260";
				tableRefShapeLine.SetRecord(tableItemRefShapeLine);
				tableItemRefShapeLine = tableRefShapeLine.Add();
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine.LineLocationForMainLine = LineLocation.BottomRight;
				// Radius and ShapeMainLineType are not assigned on this arc, so they keep the
				// values Add gave the item.
				tableItemRefShapeLine.XBeginning = 16;
				tableItemRefShapeLine.YBeginning = 400;
				tableItemRefShapeLine.XCenter = 0;
				tableItemRefShapeLine.YCenter = 416;
				tableItemRefShapeLine.XLength = 16L;
				tableItemRefShapeLine.YLength = -16L;
				tableItemRefShapeLine.StartAngle = 270;
				tableItemRefShapeLine.GradingPointKey = new Key16("136165");
				tableItemRefShapeLine.KeywordKey = "136364";
				tableItemRefShapeLine.Name = "143274";
				tableRefShapeLine.SetRecord(tableItemRefShapeLine);
			}
			else
			{
				// Any has just matched this same predicate, so this FirstOrDefault returns a shape
				// and not null.
				ISingleShape singleShape2 = shapeSize.SingleShapes.FirstOrDefault((ISingleShape single) => single.MetaData.Key.Key == 112682);
				IShapeElement shapeElement3 = singleShape2.BaseShapeElement;
				// Picks the first internal key that leaves remainder 4000 when divided by 5000:
				// 9000 and 14000 pass, while 13000 leaves 3000 and fails. If no key matches,
				// FirstOrDefault returns default(Key16), and that value goes to both links below.
				Key16 indentKey = shapeElement3.GetShapeElementInternalData().FirstOrDefault((Key16 ik) => ik.Key % 5000 == 4000);
				// The same indent key is linked twice, with a different first key each time and
				// true, then false, as the third argument.
				shapeElement3.LinkIndentMarking(new Key16(112508), indentKey, true);
				shapeElement3.LinkIndentMarking(new Key16(112528), indentKey, false);
				shapeElement3.AddFlag(new Key16(112712));
				shapeElement3.AddFlag(new Key16(112716));
				// The four line records appended here carry the same values as those of the newly
				// built shape, so both paths add the same lines to the shape's table.
				ITableRefShapeLine tableRefShapeLine2 = singleShape2.TableShapeLine;
				ITableItemRefShapeLine tableItemRefShapeLine2 = tableRefShapeLine2.Add();
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine2.XBeginning = 16;
				tableItemRefShapeLine2.YBeginning = 416;
				tableItemRefShapeLine2.Radius = 158;
				tableItemRefShapeLine2.XCenter = 0;
				tableItemRefShapeLine2.YCenter = 408;
				tableItemRefShapeLine2.XLength = 317L;
				tableItemRefShapeLine2.YLength = 0L;
				tableItemRefShapeLine2.StartAngle = 270;
				tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.Normal;
				tableItemRefShapeLine2.GradingPointKey = new Key16("136138");
				tableItemRefShapeLine2.KeywordKey = "136274";
				tableItemRefShapeLine2.Name = "143234";
				tableRefShapeLine2.SetRecord(tableItemRefShapeLine2);
				tableItemRefShapeLine2 = tableRefShapeLine2.Add();
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.BottomLeft;
				tableItemRefShapeLine2.XBeginning = 16;
				tableItemRefShapeLine2.YBeginning = 416;
				tableItemRefShapeLine2.Radius = 17;
				tableItemRefShapeLine2.XCenter = 0;
				tableItemRefShapeLine2.YCenter = 416;
				tableItemRefShapeLine2.XLength = -16L;
				tableItemRefShapeLine2.YLength = -16L;
				tableItemRefShapeLine2.StartAngle = 180;
				tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.Normal;
				tableItemRefShapeLine2.GradingPointKey = new Key16("136147");
				tableItemRefShapeLine2.KeywordKey = "136304";
				tableItemRefShapeLine2.Name = "143247";
				tableRefShapeLine2.SetRecord(tableItemRefShapeLine2);
				tableItemRefShapeLine2 = tableRefShapeLine2.Add();
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				tableItemRefShapeLine2.XBeginning = -1;
				tableItemRefShapeLine2.YBeginning = 400;
				tableItemRefShapeLine2.XCenter = 0;
				tableItemRefShapeLine2.YCenter = 408;
				tableItemRefShapeLine2.XLength = 0L;
				tableItemRefShapeLine2.YLength = 16L;
				tableItemRefShapeLine2.StartAngle = 0;
				tableItemRefShapeLine2.GradingPointKey = new Key16("136156");
				tableItemRefShapeLine2.KeywordKey = "136334";
				tableItemRefShapeLine2.Name = "143260";
				tableRefShapeLine2.SetRecord(tableItemRefShapeLine2);
				tableItemRefShapeLine2 = tableRefShapeLine2.Add();
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.BottomRight;
				tableItemRefShapeLine2.XBeginning = 16;
				tableItemRefShapeLine2.YBeginning = 400;
				tableItemRefShapeLine2.XCenter = 0;
				tableItemRefShapeLine2.YCenter = 416;
				tableItemRefShapeLine2.XLength = 16L;
				tableItemRefShapeLine2.YLength = -16L;
				tableItemRefShapeLine2.StartAngle = 270;
				tableItemRefShapeLine2.GradingPointKey = new Key16("136165");
				tableItemRefShapeLine2.KeywordKey = "136364";
				tableItemRefShapeLine2.Name = "143274";
				tableRefShapeLine2.SetRecord(tableItemRefShapeLine2);
			}
			// The second shape, key 112714, gets other default values, flags and grading point
			// keys, but its line geometry, keywords and names repeat the first shape's.
			if (!shapeSize.SingleShapes.Any((ISingleShape single) => single.MetaData.Key.Key == 112714))
			{
				ISingleShape singleShape3 = shapeData.AddShape(shapeSize);
				IShapeElement shapeElement4 = singleShape3.CreateBaseShapeElement();
				singleShape3.CreateDefaultValues(112718, 112720);
				singleShape3.ShapeInputType = ShapeInputType.Manual;
				// This article code matches the "74527" Bounds of the second dimensioning record
				// and the second grading point group.
				singleShape3.ShapeArticleCode = "74527";
				IShapeElement shapeElement5 = singleShape3.BaseShapeElement;
				shapeElement5.MirrorType = ShapeMirrorType.NotMirrored;
				shapeElement5.AddFlag(new Key16(112724));
				shapeElement5.AddFlag(new Key16(112728));
				shapeElement5.AddFlag(new Key16(112732));
				shapeElement5.AddFlag(new Key16(112736));
				ITableRefShapeLine tableRefShapeLine3 = singleShape3.TableShapeLine;
				ITableItemRefShapeLine tableItemRefShapeLine3 = tableRefShapeLine3.Add();
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine3.XBeginning = 16;
				tableItemRefShapeLine3.YBeginning = 416;
				tableItemRefShapeLine3.Radius = 158;
				tableItemRefShapeLine3.XCenter = 0;
				tableItemRefShapeLine3.YCenter = 408;
				tableItemRefShapeLine3.XLength = 317L;
				tableItemRefShapeLine3.YLength = 0L;
				tableItemRefShapeLine3.StartAngle = 270;
				tableItemRefShapeLine3.ShapeMainLineType = ShapeMainLineType.Normal;
				// This shape's lines take their grading points from the "74527" group: "136183",
				// "136192", "136201" and "136210".
				tableItemRefShapeLine3.GradingPointKey = new Key16("136183");
				tableItemRefShapeLine3.KeywordKey = "136274";
				tableItemRefShapeLine3.Name = "143234";
				tableRefShapeLine3.SetRecord(tableItemRefShapeLine3);
				tableItemRefShapeLine3 = tableRefShapeLine3.Add();
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine3.LineLocationForMainLine = LineLocation.BottomLeft;
				tableItemRefShapeLine3.XBeginning = 16;
				tableItemRefShapeLine3.YBeginning = 416;
				tableItemRefShapeLine3.Radius = 17;
				tableItemRefShapeLine3.XCenter = 0;
				tableItemRefShapeLine3.YCenter = 416;
				tableItemRefShapeLine3.XLength = -16L;
				tableItemRefShapeLine3.YLength = -16L;
				tableItemRefShapeLine3.StartAngle = 180;
				tableItemRefShapeLine3.ShapeMainLineType = ShapeMainLineType.Normal;
				tableItemRefShapeLine3.GradingPointKey = new Key16("136192");
				tableItemRefShapeLine3.KeywordKey = "136304";
				tableItemRefShapeLine3.Name = "143247";
				tableRefShapeLine3.SetRecord(tableItemRefShapeLine3);
				tableItemRefShapeLine3 = tableRefShapeLine3.Add();
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				tableItemRefShapeLine3.XBeginning = -1;
				tableItemRefShapeLine3.YBeginning = 400;
				tableItemRefShapeLine3.XCenter = 0;
				tableItemRefShapeLine3.YCenter = 408;
				tableItemRefShapeLine3.XLength = 0L;
				tableItemRefShapeLine3.YLength = 16L;
				tableItemRefShapeLine3.StartAngle = 0;
				tableItemRefShapeLine3.GradingPointKey = new Key16("136201");
				tableItemRefShapeLine3.KeywordKey = "136334";
				tableItemRefShapeLine3.Name = "143260";
				tableRefShapeLine3.SetRecord(tableItemRefShapeLine3);
				tableItemRefShapeLine3 = tableRefShapeLine3.Add();
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine3.LineLocationForMainLine = LineLocation.BottomRight;
				tableItemRefShapeLine3.XBeginning = 16;
				tableItemRefShapeLine3.YBeginning = 400;
				tableItemRefShapeLine3.XCenter = 0;
				tableItemRefShapeLine3.YCenter = 416;
				tableItemRefShapeLine3.XLength = 16L;
				tableItemRefShapeLine3.YLength = -16L;
				tableItemRefShapeLine3.StartAngle = 270;
				tableItemRefShapeLine3.GradingPointKey = new Key16("136210");
				tableItemRefShapeLine3.KeywordKey = "136364";
				tableItemRefShapeLine3.Name = "143274";
				tableRefShapeLine3.SetRecord(tableItemRefShapeLine3);
				// Returning here ends the method, so the code after this if runs only when shape
				// 112714 already existed.
				return;
			}
			// This cannot be null, for the same reason as the first shape's lookup: Any with this
			// predicate was true.
			ISingleShape singleShape4 = shapeSize.SingleShapes.FirstOrDefault((ISingleShape single) => single.MetaData.Key.Key == 112714);
			IShapeElement shapeElement6 = singleShape4.BaseShapeElement;
			// Here the internal key must leave remainder 3000 when divided by 5000, so 8000
			// qualifies and 9000 does not; the first shape looks for 4000.
			Key16 indentKey2 = shapeElement6.GetShapeElementInternalData().FirstOrDefault((Key16 ik) => ik.Key % 5000 == 3000);
			// This shape links its indent markings with its own key pair, 112336 and 112352, and
			// adds flags 112740 and 112744.
			shapeElement6.LinkIndentMarking(new Key16(112336), indentKey2, true);
			shapeElement6.LinkIndentMarking(new Key16(112352), indentKey2, false);
			shapeElement6.AddFlag(new Key16(112740));
			shapeElement6.AddFlag(new Key16(112744));
			// Appends the same four line records as this shape's create branch, with grading
			// points "136183" through "136210".
			ITableRefShapeLine tableRefShapeLine4 = singleShape4.TableShapeLine;
			ITableItemRefShapeLine tableItemRefShapeLine4 = tableRefShapeLine4.Add();
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
			tableItemRefShapeLine4.XBeginning = 16;
			tableItemRefShapeLine4.YBeginning = 416;
			tableItemRefShapeLine4.Radius = 158;
			tableItemRefShapeLine4.XCenter = 0;
			tableItemRefShapeLine4.YCenter = 408;
			tableItemRefShapeLine4.XLength = 317L;
			tableItemRefShapeLine4.YLength = 0L;
			tableItemRefShapeLine4.StartAngle = 270;
			tableItemRefShapeLine4.ShapeMainLineType = ShapeMainLineType.Normal;
			tableItemRefShapeLine4.GradingPointKey = new Key16("136183");
			tableItemRefShapeLine4.KeywordKey = "136274";
			tableItemRefShapeLine4.Name = "143234";
			tableRefShapeLine4.SetRecord(tableItemRefShapeLine4);
			tableItemRefShapeLine4 = tableRefShapeLine4.Add();
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
			tableItemRefShapeLine4.LineLocationForMainLine = LineLocation.BottomLeft;
			tableItemRefShapeLine4.XBeginning = 16;
			tableItemRefShapeLine4.YBeginning = 416;
			tableItemRefShapeLine4.Radius = 17;
			tableItemRefShapeLine4.XCenter = 0;
			tableItemRefShapeLine4.YCenter = 416;
			tableItemRefShapeLine4.XLength = -16L;
			tableItemRefShapeLine4.YLength = -16L;
			tableItemRefShapeLine4.StartAngle = 180;
			tableItemRefShapeLine4.ShapeMainLineType = ShapeMainLineType.Normal;
			tableItemRefShapeLine4.GradingPointKey = new Key16("136192");
			tableItemRefShapeLine4.KeywordKey = "136304";
			tableItemRefShapeLine4.Name = "143247";
			tableRefShapeLine4.SetRecord(tableItemRefShapeLine4);
			tableItemRefShapeLine4 = tableRefShapeLine4.Add();
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
			tableItemRefShapeLine4.XBeginning = -1;
			tableItemRefShapeLine4.YBeginning = 400;
			tableItemRefShapeLine4.XCenter = 0;
			tableItemRefShapeLine4.YCenter = 408;
			tableItemRefShapeLine4.XLength = 0L;
			tableItemRefShapeLine4.YLength = 16L;
			tableItemRefShapeLine4.StartAngle = 0;
			tableItemRefShapeLine4.GradingPointKey = new Key16("136201");
			tableItemRefShapeLine4.KeywordKey = "136334";
			tableItemRefShapeLine4.Name = "143260";
			tableRefShapeLine4.SetRecord(tableItemRefShapeLine4);
			tableItemRefShapeLine4 = tableRefShapeLine4.Add();
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
			tableItemRefShapeLine4.LineLocationForMainLine = LineLocation.BottomRight;
			tableItemRefShapeLine4.XBeginning = 16;
			tableItemRefShapeLine4.YBeginning = 400;
			tableItemRefShapeLine4.XCenter = 0;
			tableItemRefShapeLine4.YCenter = 416;
			tableItemRefShapeLine4.XLength = 16L;
			tableItemRefShapeLine4.YLength = -16L;
			tableItemRefShapeLine4.StartAngle = 270;
			tableItemRefShapeLine4.GradingPointKey = new Key16("136210");
			tableItemRefShapeLine4.KeywordKey = "136364";
			tableItemRefShapeLine4.Name = "143274";
			// This is the last write; once it is stored, the method ends with both shapes present
			// in the size.
			tableRefShapeLine4.SetRecord(tableItemRefShapeLine4);
		}
	}
}
