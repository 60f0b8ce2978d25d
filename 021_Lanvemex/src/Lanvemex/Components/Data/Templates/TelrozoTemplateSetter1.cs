/*
 * Fills one shape data object with a fixed template. The grading setup gets four dimensioning rows
 * and six grading points, and two single shapes are built from element keys and shape lines under
 * one shape size. SetTemplateData works in a set order: it selects the size Guid, fills the
 * dimensioning table, fills the grading-point table, finds or creates the shape size with that
 * Guid, and then creates or extends the shapes under it. The dimensioning rows and shape lines
 * name the grading point identifiers through RelatedKey, Value3 and StartKey strings, so renaming
 * a point means updating those strings too. The class keeps no state of its own and writes only
 * into the IShapeData it is given.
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
    /// The Guid attribute gives this type a fixed Type.GUID. That value is separate from the
    /// shape-size Guid used inside SetTemplateData.
    /// </summary>
    [Guid("b8f5abc9-ecfc-4e2a-8aa5-af50980a4ce5")]
    public sealed class TelrozoTemplateSetter1 : ITelrozoTemplateSetter
    {

        /// <summary>
        /// The constructor is empty and the class has no fields, so one instance can be used for
        /// any number of shapeData objects without calls affecting each other.
        /// </summary>
        public TelrozoTemplateSetter1()
        {
        }

        /// <summary>
        /// Rows are appended to the dimensioning and grading-point tables without checking what the
        /// tables already hold, so a second call on the same shapeData adds another copy of every
        /// row. The shape size and the single shapes, by contrast, are looked up before anything is
        /// created. shapeData, its Grading and the tables it returns are used without null checks.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
                // This Guid literal appears seven times in the method: here, in each of the four
                // size-specific entries, in the shape size lookup, and on a newly created size.
                // All copies have to change together, or the selection, the dimensioning rows and
                // the shape size stop referring to the same size.
                shapeData.Grading.SelectedShapeSizeId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                // The table is read once and reused for all four rows. Each row follows the same
                // steps: NewItem, set its fields, attach one size-specific entry and one concrete
                // entry, then Add. The same variables are then reassigned for the next row.
                ITableRefDimensioning dimensioningTable=shapeData.Grading.TableDimensioning;
                ITableItemRefDimensioning dimensioningItem=dimensioningTable.NewItem();
                dimensioningItem.Description="Brust";
                // Every dimensioning row and grading point in this method carries this same
                // IdNameMapTo string.
                dimensioningItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                dimensioningItem.Identifier="5d012cbf-985a-447c-9ba2-86e3123d891a";
                dimensioningItem.SetS("EntryKeyFrom", "16");
                ITableItemRefGradingPoint gradingItem;
                IShapeSize shapeSize;
                // The size-specific entry is created from the row, tied to the selected size
                // through ShapeSizeId, and then attached with AddSizeSpecificDimensioningData.
                ISizeSpecificDimensioningData sizeSpecific=dimensioningItem.CreateSizeSpecificDimensioningData();
                sizeSpecific.ShapeSizeId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                dimensioningItem.AddSizeSpecificDimensioningData(sizeSpecific);
                IConcreteDimensioningData concreteData=dimensioningItem.CreateConcreteDimensioningData();
                concreteData.SetS("Value3", "DI");
                // RelatedKey A201 matches the Identifier of the first grading point added further
                // down, so this row and that point name the same key.
                concreteData.SetS("RelatedKey", "A201");
                concreteData.SetS("ObjectType", 1);
                concreteData.SetS("SubObjectType", 1);
                dimensioningItem.AddConcreteDimensioningData(concreteData);
                dimensioningTable.Add(dimensioningItem);
                dimensioningItem=dimensioningTable.NewItem();
                dimensioningItem.Description="Hüft";
                dimensioningItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                dimensioningItem.Identifier="db152746-1a85-480b-8844-a5456ff8e55f";
                // This row differs from the first in its Description, in its EntryKeyFrom of 65536
                // instead of 16, and in its concrete entry: DB, AA02, object type 1, sub type 2.
                dimensioningItem.SetS("EntryKeyFrom", "65536");
                sizeSpecific=dimensioningItem.CreateSizeSpecificDimensioningData();
                sizeSpecific.ShapeSizeId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                dimensioningItem.AddSizeSpecificDimensioningData(sizeSpecific);
                concreteData=dimensioningItem.CreateConcreteDimensioningData();
                concreteData.SetS("Value3", "DB");
                concreteData.SetS("RelatedKey", "AA02");
                concreteData.SetS("ObjectType", 1);
                concreteData.SetS("SubObjectType", 2);
                dimensioningItem.AddConcreteDimensioningData(concreteData);
                dimensioningTable.Add(dimensioningItem);
                dimensioningItem=dimensioningTable.NewItem();
                dimensioningItem.Description="Hüft";
                dimensioningItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                // The third row reuses the first row's Identifier and EntryKeyFrom of 16 under the
                // Description Hüft. Its concrete entry uses Value3 DA and object type 2.
                dimensioningItem.Identifier="5d012cbf-985a-447c-9ba2-86e3123d891a";
                dimensioningItem.SetS("EntryKeyFrom", "16");
                sizeSpecific=dimensioningItem.CreateSizeSpecificDimensioningData();
                sizeSpecific.ShapeSizeId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                dimensioningItem.AddSizeSpecificDimensioningData(sizeSpecific);
                concreteData=dimensioningItem.CreateConcreteDimensioningData();
                concreteData.SetS("Value3", "DA");
                concreteData.SetS("RelatedKey", "A2A2");
                concreteData.SetS("ObjectType", 2);
                concreteData.SetS("SubObjectType", 1);
                dimensioningItem.AddConcreteDimensioningData(concreteData);
                dimensioningTable.Add(dimensioningItem);
                dimensioningItem=dimensioningTable.NewItem();
                // Only this fourth row is flagged as a grading point and uses EntryKeyTo instead
                // of EntryKeyFrom.
                dimensioningItem.SetS("GradingPoint", true);
                dimensioningItem.Description="Hüft";
                dimensioningItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                dimensioningItem.Identifier="f049be37-6b8b-4856-9b1d-eab67b540b82";
                dimensioningItem.SetS("EntryKeyTo", "16");
                sizeSpecific=dimensioningItem.CreateSizeSpecificDimensioningData();
                sizeSpecific.ShapeSizeId=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                // CorrectionInCm 10 and NumberOfDecimalPlaces 1 are set only on this row. The
                // other three size-specific entries keep whatever
                // CreateSizeSpecificDimensioningData gave them.
                sizeSpecific.CorrectionInCm=10;
                sizeSpecific.NumberOfDecimalPlaces=1;
                dimensioningItem.AddSizeSpecificDimensioningData(sizeSpecific);
                concreteData=dimensioningItem.CreateConcreteDimensioningData();
                // Value3 HP and RelatedKey AA77 are the identifiers of the last two grading
                // points, which depend on each other below.
                concreteData.SetS("Value3", "HP");
                concreteData.SetS("RelatedKey", "AA77");
                concreteData.SetS("ObjectType", 3);
                concreteData.SetS("SubObjectType", 1);
                dimensioningItem.AddConcreteDimensioningData(concreteData);
                dimensioningTable.Add(dimensioningItem);
                // The six grading points form three pairs that reference each other: A201 with
                // A001, DA with AA02, and HP with AA77. In every pair, one dependency lies on the
                // horizontal axis and the other on the vertical axis.
                ITableRefGradingPoint gradingTable=shapeData.Grading.TableGradingPoint;
                gradingItem=gradingTable.NewItem();
                gradingItem.Description="Brust";
                // Each point gets one Standard dependency. The point creates it, its orientation
                // is set, it is aimed at another identifier through RelatedKey, and it is attached
                // before the point itself is added to the table.
                IGradingPointDependencyRef dependency=gradingItem.CreateDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnHorizontalAxis;
                dependency.SetS("RelatedKey", "A001");
                gradingItem.AddDependency(dependency);
                gradingItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                // A201 is the key the first dimensioning row names as RelatedKey and the first
                // Brust shape line names as StartKey.
                gradingItem.Identifier="A201";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.Description="Brust";
                dependency=gradingItem.CreateDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnVerticalAxis;
                dependency.SetS("RelatedKey", "A201");
                gradingItem.AddDependency(dependency);
                gradingItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                // A001 closes the first pair: it depends vertically on A201, which depends
                // horizontally on A001.
                gradingItem.Identifier="A001";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.Description="Hüft";
                dependency=gradingItem.CreateDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnHorizontalAxis;
                dependency.SetS("RelatedKey", "AA02");
                gradingItem.AddDependency(dependency);
                gradingItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                // DA is also the Value3 of the third dimensioning row and the StartKey of the
                // first line in the Hüft shape.
                gradingItem.Identifier="DA";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.Description="Hüft";
                dependency=gradingItem.CreateDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnVerticalAxis;
                dependency.SetS("RelatedKey", "DA");
                gradingItem.AddDependency(dependency);
                gradingItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                // AA02 depends vertically on DA, the reverse of DA's horizontal dependency on
                // AA02.
                gradingItem.Identifier="AA02";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.Description="Hüft";
                dependency=gradingItem.CreateDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnVerticalAxis;
                dependency.SetS("RelatedKey", "AA77");
                gradingItem.AddDependency(dependency);
                gradingItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                // HP depends vertically on AA77, and AA77 below depends horizontally back on HP.
                gradingItem.Identifier="HP";
                gradingTable.Add(gradingItem);
                gradingItem=gradingTable.NewItem();
                gradingItem.Description="Hüft";
                dependency=gradingItem.CreateDependency(GradingPointDependendyKind.Standard);
                dependency.Orientation=GradingPointDependencyOrientation.OnHorizontalAxis;
                dependency.SetS("RelatedKey", "HP");
                gradingItem.AddDependency(dependency);
                gradingItem.SetS("IdNameMapTo", "f277c4c5-576e-4367-ab69-38bdb3d04fdf");
                gradingItem.Identifier="AA77";
                gradingTable.Add(gradingItem);
                IEnumerable<IShapeSize> shapeSizes=shapeData.ShapeSizes;
                // The lookup matches on Id only. The delegate builds the Guid from its string each
                // time it is called.
                Func<IShapeSize,bool> evaluator = delegate(IShapeSize s){return s.Id==new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");};
                // FirstOrDefault gives null when no size has that Id, and the next branch then
                // creates one.
                shapeSize=shapeSizes.FirstOrDefault(evaluator);
                // declare new shape size
                if(shapeSize==null)
                {
                // A new size is marked as not a template and receives the same Guid, so the
                // lookup, SelectedShapeSizeId and the size-specific entries all refer to it.
                shapeSize=shapeData.CreateShapeSize("");
                shapeSize.SetS("IsTemplate", false);
                shapeSize.Id=new Guid("94fc0e31-0da5-4cac-a57d-5f82f68aa288");
                }
                ITableItemRefShapeLine shapeLine;
                Key16 anchorKey;
                // Shapes are told apart by the Key inside their MetaData. Whether a shape keyed
                // 27039 exists decides between building a new Brust shape and extending an
                // existing one.
                Func<ISingleShape,bool> evaluator1 = delegate(ISingleShape ss){Key16 k=ss.MetaData.Key;return k.Key==27039;};
                if (!shapeSize.SingleShapes.Any(evaluator1))
                {
                // CreateBaseShapeElement runs before BaseShapeElement is read a few lines down.
                // Both shapes this method can create get SetKind(0, 0) and manual input.
                ISingleShape singleShape=shapeData.CreateSingleShape(shapeSize);
                singleShape.CreateBaseShapeElement();
                singleShape.SetKind(0, 0);
                singleShape.ShapeInputType=ShapeInputType.Manual;
                singleShape.SetS("FirstHalfOrigin", "Brust");
                IShapeElement shapeElement=singleShape.BaseShapeElement;
                shapeElement.MirrorType=ShapeMirrorType.NotMirrored;
                // Two element keys of value 10 are added, matching the two shape lines appended
                // below. In every branch of this method, the number of keys added equals the
                // number of lines added.
                shapeElement.Add(new Key16((ushort)10));
                shapeElement.Add(new Key16((ushort)10));
                ITableRefShapeLine shapeLineTable=singleShape.TableShapeLine;
                // The first line is a Secondary line starting at A201 with rotation direction and
                // shift set to 1. The second is the MainLine starting at A001, drawn Inside with
                // Width 2.
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.SetS("CurveDepth", 90);
                shapeLine.Width=0;
                shapeLine.Height=0;
                shapeLine.Repetitions=0;
                // The extension branch repeats these ratio values. A change here has to be made
                // there as well for both paths to produce the same line.
                shapeLine.SetS("StartRatio", -1.57);
                shapeLine.SetS("EndRatio", 0.9018);
                shapeLine.Angle=0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Secondary;
                shapeLine.SetS("StartKey", "A201");
                shapeLine.SetS("RotationDirection", 1);
                shapeLine.SetS("RotationShift", 1);
                shapeLine.SetS("Key", "");
                shapeLine.SetS("Reference", "");
                shapeLineTable.Add(shapeLine);
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine=LineLocation.Inside;
                shapeLine.SetS("CurveDepth", 90);
                shapeLine.Width=2;
                shapeLine.Height=0;
                shapeLine.Repetitions=0;
                shapeLine.SetS("StartRatio", 0);
                shapeLine.SetS("EndRatio", -1);
                shapeLine.Angle=0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.MainLine;
                shapeLine.SetS("StartKey", "A001");
                shapeLine.SetS("RotationDirection", 0);
                shapeLine.SetS("RotationShift", 0);
                shapeLine.SetS("Key", "");
                shapeLine.SetS("Reference", "");
                shapeLineTable.Add(shapeLine);
                }
                else
                {
                // When a shape keyed 27039 exists, this branch extends the shape keyed 27034
                // instead. FirstOrDefault yields null if no shape has that key, and the next line
                // reads BaseShapeElement from the result without a check.
                ISingleShape existingShape=shapeSize.SingleShapes.FirstOrDefault(delegate(ISingleShape ss){Key16 k=ss.MetaData.Key;return k.Key==27034;});
                IShapeElement existingElement=existingShape.BaseShapeElement;
                // The anchor is the first key whose value leaves remainder 3 when divided by 4.
                // For keys 10, 14, 7, that is 7, since 10 % 4 and 14 % 4 are both 2. If no key
                // qualifies, FirstOrDefault returns default(Key16).
                anchorKey=existingElement.GetShapeElementInternalData().FirstOrDefault(delegate(Key16 k){return k.Key%4==3;});
                // Key 7 is inserted relative to the anchor and key 14 is appended at the end,
                // which gives two new keys for the two lines added below.
                existingElement.Insert(new Key16((ushort)7), anchorKey, false);
                existingElement.Add(new Key16((ushort)14));
                ITableRefShapeLine existingLineTable=existingShape.TableShapeLine;
                // These two lines copy the new-shape branch field by field, so the lines start at
                // A201 and A001 whichever branch runs.
                shapeLine=existingLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.SetS("CurveDepth", 90);
                shapeLine.Width=0;
                shapeLine.Height=0;
                shapeLine.Repetitions=0;
                shapeLine.SetS("StartRatio", -1.57);
                shapeLine.SetS("EndRatio", 0.9018);
                shapeLine.Angle=0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Secondary;
                shapeLine.SetS("StartKey", "A201");
                shapeLine.SetS("RotationDirection", 1);
                shapeLine.SetS("RotationShift", 1);
                shapeLine.SetS("Key", "");
                shapeLine.SetS("Reference", "");
                existingLineTable.Add(shapeLine);
                shapeLine=existingLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine=LineLocation.Inside;
                shapeLine.SetS("CurveDepth", 90);
                shapeLine.Width=2;
                shapeLine.Height=0;
                shapeLine.Repetitions=0;
                shapeLine.SetS("StartRatio", 0);
                shapeLine.SetS("EndRatio", -1);
                shapeLine.Angle=0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.MainLine;
                shapeLine.SetS("StartKey", "A001");
                shapeLine.SetS("RotationDirection", 0);
                shapeLine.SetS("RotationShift", 0);
                shapeLine.SetS("Key", "");
                shapeLine.SetS("Reference", "");
                existingLineTable.Add(shapeLine);
                }
                // The second shape, keyed 27035, takes the Hüft origin. When it is absent, it is
                // built with four element keys and four lines.
                Func<ISingleShape,bool> evaluator2 = delegate(ISingleShape ss){Key16 k=ss.MetaData.Key;return k.Key==27035;};
                if (!shapeSize.SingleShapes.Any(evaluator2))
                {
                ISingleShape singleShape=shapeData.CreateSingleShape(shapeSize);
                singleShape.CreateBaseShapeElement();
                singleShape.SetKind(0, 0);
                singleShape.ShapeInputType=ShapeInputType.Manual;
                singleShape.SetS("FirstHalfOrigin", "Hüft");
                IShapeElement shapeElement=singleShape.BaseShapeElement;
                shapeElement.MirrorType=ShapeMirrorType.NotMirrored;
                // Four keys of value 10 are added, one for each of the four lines below.
                shapeElement.Add(new Key16((ushort)10));
                shapeElement.Add(new Key16((ushort)10));
                shapeElement.Add(new Key16((ushort)10));
                shapeElement.Add(new Key16((ushort)10));
                ITableRefShapeLine shapeLineTable=singleShape.TableShapeLine;
                // The lines start at DA, HP, AA02 and AA77, in that order. The first and third
                // leave ShapeMainLineType unset, the second is the MainLine, and the fourth is
                // Secondary. Only the second and fourth set StepsCount 1 and an EndReference.
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.SetS("CurveDepth", 90);
                shapeLine.Width=0;
                shapeLine.Height=0;
                shapeLine.Repetitions=0;
                shapeLine.SetS("StartRatio", -1);
                shapeLine.SetS("EndRatio", 0.9018);
                shapeLine.Angle=0;
                shapeLine.SetS("StartKey", "DA");
                shapeLine.SetS("Key", "");
                shapeLine.SetS("Reference", "");
                shapeLineTable.Add(shapeLine);
                // This line's StartRatio of 0.9018 equals the previous line's EndRatio. In the
                // same way, the fourth line starts at 1.57, where the third ends.
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.SetS("CurveDepth", 90);
                shapeLine.Width=0;
                shapeLine.StepsCount=1;
                shapeLine.Height=0;
                shapeLine.Repetitions=0;
                shapeLine.SetS("StartRatio", 0.9018);
                shapeLine.SetS("EndRatio", -1.57);
                shapeLine.Angle=0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.MainLine;
                shapeLine.SetS("StartKey", "HP");
                shapeLine.SetS("EndReference", "");
                shapeLine.SetS("Key", "");
                shapeLine.SetS("Reference", "");
                shapeLineTable.Add(shapeLine);
                // The third and fourth lines are drawn Inside. The first two set no
                // LineLocationForMainLine.
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine=LineLocation.Inside;
                shapeLine.SetS("CurveDepth", 90);
                shapeLine.Width=0;
                shapeLine.Height=0;
                shapeLine.Repetitions=0;
                shapeLine.SetS("StartRatio", 0);
                shapeLine.SetS("EndRatio", 1.57);
                shapeLine.Angle=0;
                shapeLine.SetS("StartKey", "AA02");
                shapeLine.SetS("Key", "");
                shapeLine.SetS("Reference", "");
                shapeLineTable.Add(shapeLine);
                shapeLine=shapeLineTable.NewItem();
                shapeLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine=LineLocation.Inside;
                shapeLine.SetS("CurveDepth", 90);
                shapeLine.Width=0;
                shapeLine.StepsCount=1;
                shapeLine.Height=0;
                shapeLine.Repetitions=0;
                shapeLine.SetS("StartRatio", 1.57);
                shapeLine.SetS("EndRatio", -1);
                shapeLine.Angle=0;
                shapeLine.ShapeMainLineType=ShapeMainLineType.Secondary;
                shapeLine.SetS("StartKey", "AA77");
                shapeLine.SetS("EndReference", "");
                shapeLine.SetS("Key", "");
                shapeLine.SetS("Reference", "");
                shapeLineTable.Add(shapeLine);
                // Returning here keeps a freshly built 27035 shape from also running the extension
                // code below. That code runs only when a shape keyed 27035 already exists.
                return;
                }
                // The extension path works on the shape whose metadata key is 27031.
                // FirstOrDefault yields null if there is none, and the result is used directly.
                ISingleShape lastShape=shapeSize.SingleShapes.FirstOrDefault(delegate(ISingleShape ss){Key16 k=ss.MetaData.Key;return k.Key==27031;});
                IShapeElement lastElement=lastShape.BaseShapeElement;
                // The anchor is searched once, before any insert, with the same remainder-3 rule
                // as the Brust branch. The inserted key 7 itself satisfies 7 % 4 == 3, so a second
                // search after the first insert could pick 7. Both inserts therefore reuse this
                // stored anchor.
                Key16 lastAnchorKey=lastElement.GetShapeElementInternalData().FirstOrDefault(delegate(Key16 k){return k.Key%4==3;});
                lastElement.Insert(new Key16((ushort)7), lastAnchorKey, false);
                // Key 14 is inserted at the same anchor as key 7, with the same false flag. Where
                // the two end up relative to each other is decided by Insert.
                lastElement.Insert(new Key16((ushort)14), lastAnchorKey, false);
                // Two keys of value 10 are appended. This path adds four keys in total for the
                // four lines below, the same count as the new-shape path.
                lastElement.Add(new Key16((ushort)10));
                lastElement.Add(new Key16((ushort)10));
                ITableRefShapeLine lastLineTable=lastShape.TableShapeLine;
                // These four lines repeat the new 27035 shape's lines field by field, starting at
                // DA, HP, AA02 and AA77. Changing one set means changing the other to keep the two
                // paths alike.
                ITableItemRefShapeLine lastLine=lastLineTable.NewItem();
                lastLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                lastLine.SetS("CurveDepth", 90);
                lastLine.Width=0;
                lastLine.Height=0;
                lastLine.Repetitions=0;
                lastLine.SetS("StartRatio", -1);
                lastLine.SetS("EndRatio", 0.9018);
                lastLine.Angle=0;
                lastLine.SetS("StartKey", "DA");
                lastLine.SetS("Key", "");
                lastLine.SetS("Reference", "");
                lastLineTable.Add(lastLine);
                lastLine=lastLineTable.NewItem();
                lastLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                lastLine.SetS("CurveDepth", 90);
                lastLine.Width=0;
                lastLine.StepsCount=1;
                lastLine.Height=0;
                lastLine.Repetitions=0;
                lastLine.SetS("StartRatio", 0.9018);
                lastLine.SetS("EndRatio", -1.57);
                lastLine.Angle=0;
                lastLine.ShapeMainLineType=ShapeMainLineType.MainLine;
                lastLine.SetS("StartKey", "HP");
                lastLine.SetS("EndReference", "");
                lastLine.SetS("Key", "");
                lastLine.SetS("Reference", "");
                lastLineTable.Add(lastLine);
                lastLine=lastLineTable.NewItem();
                lastLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                lastLine.LineLocationForMainLine=LineLocation.Inside;
                lastLine.SetS("CurveDepth", 90);
                lastLine.Width=0;
                lastLine.Height=0;
                lastLine.Repetitions=0;
                lastLine.SetS("StartRatio", 0);
                lastLine.SetS("EndRatio", 1.57);
                lastLine.Angle=0;
                lastLine.SetS("StartKey", "AA02");
                lastLine.SetS("Key", "");
                lastLine.SetS("Reference", "");
                lastLineTable.Add(lastLine);
                lastLine=lastLineTable.NewItem();
                lastLine.ShapeCurveTypeForMainLine=ShapeCurveType.Line;
                lastLine.LineLocationForMainLine=LineLocation.Inside;
                lastLine.SetS("CurveDepth", 90);
                lastLine.Width=0;
                lastLine.StepsCount=1;
                lastLine.Height=0;
                lastLine.Repetitions=0;
                lastLine.SetS("StartRatio", 1.57);
                lastLine.SetS("EndRatio", -1);
                lastLine.Angle=0;
                lastLine.ShapeMainLineType=ShapeMainLineType.Secondary;
                lastLine.SetS("StartKey", "AA77");
                lastLine.SetS("EndReference", "");
                lastLine.SetS("Key", "");
                lastLine.SetS("Reference", "");
                lastLineTable.Add(lastLine);
        }
    }
}
