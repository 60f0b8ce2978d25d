/*
 * Fills an IShapeData with a fixed template: grading tables, a shape size, and shape-line rows for
 * either a new single shape or an existing one. SetTemplateData is the only entry point. It reads
 * every value by key through Text, Number and Real, and parses identifiers with Guid.Parse or
 * Key16.Parse. On every call it first appends two dimensioning rows and four grading-point rows to
 * shapeData.Grading, then finds or creates the shape size whose Id equals SelectedShapeSizeId. If
 * that size holds no single shape keyed by 108_20, it adds one with six shape lines and returns;
 * otherwise it updates the single shape keyed by 108_21 with display options, mirrored elements
 * and six further lines.
 */
namespace Lanvemex.Components.Data.Templates
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Data.PatternData.Shape;

    [Guid("8895bc17-bcd5-465c-a359-b4f0a646b83e")]
    public sealed partial class TelrozoTemplateSetter54 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Nothing is initialised here; SetTemplateData fetches each value through Text, Number and
        /// Real at the point where it is assigned.
        /// </summary>
        public TelrozoTemplateSetter54()
        {
        }

        /// <summary>
        /// Runs top to bottom with one early return. The grading rows are appended before any
        /// existence check, so a second call on the same data appends them again, while the shape
        /// part first checks what already exists. If a parse throws partway, the method stops there
        /// after the earlier additions have been made.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            PatternData.Grading.IGradingData shapeRefData = shapeData.Grading;
            // The text key 108_0 also identifies the shape size at the lookup and creation below
            // and in both size-specific rows, so all these uses must stay on the same key for the
            // rows to point at that size. Guid.Parse throws FormatException if the text is not a
            // GUID.
            shapeRefData.SelectedShapeSizeId = Guid.Parse(Text("108_0"));
            ITableRefDimensioning tableRefDimensioning = shapeRefData.TableDimensioning;
            // Every row here follows the same steps: take a fresh item from the parameterless
            // AddTableItemRef, fill it, then pass it to the overload that takes the item.
            // Dimensioning data, dependencies and shape lines below repeat this two-step pattern.
            ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            // A nonzero Number gives true and zero gives false. Only this first dimensioning row
            // sets OptionalDimensioning.
            tableItemRefDimensioning.OptionalDimensioning = Number("365_0") != 0;
            tableItemRefDimensioning.HGrad = Key16.Parse(Text("365_6"));
            tableItemRefDimensioning.HNr = Guid.Parse(Text("108_12"));
            tableItemRefDimensioning.Vergleichsgroesse = Key16.Parse(Text("108_13"));
            tableItemRefDimensioning.EpRef = Key16.Parse(Text("108_15"));
            // Size-specific values for the selected shape size. Uebermass takes Real(19), the same
            // source as P2R on the first and fifth shape lines of each branch.
            ISizeSpecificDimensioningData sizeSpecificCSN = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificCSN.ShapeSizeId = new Guid(Text("108_0"));
            sizeSpecificCSN.Uebermass = Real(19);
            // The cast narrows to short, so a Number outside the short range does not arrive
            // intact.
            sizeSpecificCSN.Vertikalsprung = (short) Number("51_0");
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificCSN);
            // Three concrete entries follow, with Dimensioning/DeltaAbzug keys paired as
            // 108_4/108_5, 108_7/108_8 and 108_9/108_10. The first two pairs return below as
            // grading-point keys and as HGrad on the shape lines.
            IConcreteDimensioningData cd1 = tableItemRefDimensioning.AddDimensioningData();
            cd1.Dimensioning = Key16.Parse(Text("108_4"));
            cd1.DeltaAbzug = Key16.Parse(Text("108_5"));
            cd1.ExtrapolationStart = Real(36);
            cd1.ExtrapolationEnd = Real(14);
            tableItemRefDimensioning.AddDimensioningData(cd1);
            // Its extrapolation bounds come from Real(31) and Real(3), the same pair the second
            // row's entry uses.
            IConcreteDimensioningData cd2 = tableItemRefDimensioning.AddDimensioningData();
            cd2.Dimensioning = Key16.Parse(Text("108_7"));
            cd2.DeltaAbzug = Key16.Parse(Text("108_8"));
            cd2.ExtrapolationStart = Real(31);
            cd2.ExtrapolationEnd = Real(3);
            tableItemRefDimensioning.AddDimensioningData(cd2);
            IConcreteDimensioningData cd3 = tableItemRefDimensioning.AddDimensioningData();
            cd3.Dimensioning = Key16.Parse(Text("108_9"));
            cd3.DeltaAbzug = Key16.Parse(Text("108_10"));
            cd3.ExtrapolationStart = Real(15);
            cd3.ExtrapolationEnd = Real(0);
            tableItemRefDimensioning.AddDimensioningData(cd3);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);
            // This second row reuses the first row's HGrad and HNr keys but sets SpRef instead of
            // EpRef. It leaves OptionalDimensioning as AddTableItemRef supplies it, and its
            // size-specific data carries only the shape size id.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.HGrad = Key16.Parse(Text("365_6"));
            tableItemRefDimensioning.HNr = Guid.Parse(Text("108_12"));
            tableItemRefDimensioning.Vergleichsgroesse = Key16.Parse(Text("108_17"));
            tableItemRefDimensioning.SpRef = Key16.Parse(Text("108_19"));
            ISizeSpecificDimensioningData sizeSpecificDesignSize = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDesignSize.ShapeSizeId = new Guid(Text("108_0"));
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDesignSize);
            // Its single entry pairs Dimensioning 109_29 with DeltaAbzug 108_5, the same
            // DeltaAbzug key as the first entry above.
            IConcreteDimensioningData cd4 = tableItemRefDimensioning.AddDimensioningData();
            cd4.Dimensioning = Key16.Parse(Text("109_29"));
            cd4.DeltaAbzug = Key16.Parse(Text("108_5"));
            cd4.ExtrapolationStart = Real(31);
            cd4.ExtrapolationEnd = Real(3);
            tableItemRefDimensioning.AddDimensioningData(cd4);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);
            // Four grading-point rows follow, each tied to HGrad 365_6 and HNr 108_12 and each
            // with one dependency. They pair crosswise: the row compared on 108_7 references
            // 108_8, 108_4 references 108_5, 108_8 references 108_7, and 108_5 references 108_4.
            // So each of the four keys is compared once and referenced once.
            ITableRefGradingPoint tableRefGradingPoint = shapeRefData.TableGradingPoint;
            ITableItemRefGradingPoint tableItemRefGradingPoint;
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.DependsOnHGrad = Key16.Parse(Text("365_6"));
            // Kind and orientation come from Number cast to the enums. A C# enum cast accepts any
            // value of the underlying type, so a number with no named member passes through
            // unchanged. The four rows use the keys 1_8/1_9 through 1_14/1_15 in order.
            IGradingPointDependencyRef bl2DepG = tableItemRefGradingPoint.AddDependency((GradingPointDependendyKind)Number("1_8"));
            bl2DepG.Orientation = (GradingPointDependencyOrientation)Number("1_9");
            bl2DepG.KindPositionGradingPoint = Key16.Parse(Text("108_8"));
            tableItemRefGradingPoint.AddDependency(bl2DepG);
            tableItemRefGradingPoint.DependsOnHNr = Guid.Parse(Text("108_12"));
            tableItemRefGradingPoint.Vergleichsgroesse = Key16.Parse(Text("108_7"));
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.DependsOnHGrad = Key16.Parse(Text("365_6"));
            IGradingPointDependencyRef bl3DepG = tableItemRefGradingPoint.AddDependency((GradingPointDependendyKind)Number("1_10"));
            bl3DepG.Orientation = (GradingPointDependencyOrientation)Number("1_11");
            bl3DepG.KindPositionGradingPoint = Key16.Parse(Text("108_5"));
            tableItemRefGradingPoint.AddDependency(bl3DepG);
            tableItemRefGradingPoint.DependsOnHNr = Guid.Parse(Text("108_12"));
            tableItemRefGradingPoint.Vergleichsgroesse = Key16.Parse(Text("108_4"));
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.DependsOnHGrad = Key16.Parse(Text("365_6"));
            IGradingPointDependencyRef bl3_2DepG = tableItemRefGradingPoint.AddDependency((GradingPointDependendyKind)Number("1_12"));
            bl3_2DepG.Orientation = (GradingPointDependencyOrientation)Number("1_13");
            bl3_2DepG.KindPositionGradingPoint = Key16.Parse(Text("108_7"));
            tableItemRefGradingPoint.AddDependency(bl3_2DepG);
            tableItemRefGradingPoint.DependsOnHNr = Guid.Parse(Text("108_12"));
            tableItemRefGradingPoint.Vergleichsgroesse = Key16.Parse(Text("108_8"));
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.DependsOnHGrad = Key16.Parse(Text("365_6"));
            IGradingPointDependencyRef bl2_2DepG = tableItemRefGradingPoint.AddDependency((GradingPointDependendyKind)Number("1_14"));
            bl2_2DepG.Orientation = (GradingPointDependencyOrientation)Number("1_15");
            bl2_2DepG.KindPositionGradingPoint = Key16.Parse(Text("108_4"));
            tableItemRefGradingPoint.AddDependency(bl2_2DepG);
            tableItemRefGradingPoint.DependsOnHNr = Guid.Parse(Text("108_12"));
            tableItemRefGradingPoint.Vergleichsgroesse = Key16.Parse(Text("108_5"));
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);
            // Guid.Parse runs inside the lambda, once per shape size examined. FirstOrDefault
            // yields null when nothing matches or the list is empty, which leads to creating the
            // size.
            IShapeSize theShape = shapeData.ShapeSizes.FirstOrDefault(x => x.Id == Guid.Parse(Text("108_0")));
            if (theShape == null)
            {
                // The new size takes its mirror flag from 108_1 and its Id from 108_0. A later
                // call's lookup therefore finds it and does not add a second one.
                theShape = shapeData.AddShapeSize(Text("365_12"));
                theShape.Mirror = Number("108_1") != 0;
                theShape.Id = Guid.Parse(Text("108_0"));
            }
            // Any returns false on an empty SingleShapes, so a freshly created size always enters
            // this branch. The key tested here is 108_20, while the path after the branch looks up
            // 108_21.
            if (!theShape.SingleShapes.Any(x => x.MetaData.Key.Key == Number("108_20")))
            {
                // The new single shape gets an offset, an input type and HGrad 365_6. Its shape
                // element takes the mirror type from 370_14 and registers six mirrored element
                // keys.
                ISingleShape shapeLeft = shapeData.AddSingleShape(theShape);
                shapeLeft.SetOffset(Number("370_11"), Number("370_12"));
                shapeLeft.ShapeInputType = (ShapeInputType)Number("370_13");
                shapeLeft.HGrad = Key16.Parse(Text("365_6"));
                IShapeElement elements = shapeLeft.ShapeElement();
                elements.MirrorType = (ShapeMirrorType)Number("370_14");
                elements.AddMirroredElement(new Key16((ushort)Number("637_0")));
                elements.AddMirroredElement(new Key16((ushort)Number("638_0")));
                elements.AddMirroredElement(new Key16((ushort)Number("639_0")));
                elements.AddMirroredElement(new Key16((ushort)Number("370_15")));
                elements.AddMirroredElement(new Key16((ushort)Number("370_16")));
                elements.AddMirroredElement(new Key16((ushort)Number("370_17")));
                // Six shape-line rows in three kinds. Rows one and three carry a curve type, P2/P3
                // coordinates, a main line type, HGrad and colour-buffer settings. Rows two and
                // four are offset rows bound to OffsetRef 108_27. Rows five and six carry a curve
                // type and coordinates with HGrad but no colour buffer.
                ITableRefShapeLine tableRefShapeLine = shapeLeft.TableShapeLine;
                ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.AddTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)Number("365_19");
                tableItemRefShapeLine.P2X = Number("365_25");
                tableItemRefShapeLine.P2Y = Number("365_28");
                tableItemRefShapeLine.RX = (ushort)Number("365_31");
                tableItemRefShapeLine.P3X = Number("365_35");
                tableItemRefShapeLine.P3Y = Number("365_38");
                // Rows one and five take P1R/P2R from Real(6)/Real(19), and rows three and six
                // from Real(7)/Real(20). The other branch uses the same pairing.
                tableItemRefShapeLine.P1R = Real(6);
                tableItemRefShapeLine.P2R = Real(19);
                tableItemRefShapeLine.LW = (ushort)Number("365_45");
                tableItemRefShapeLine.ShapeMainLineType = (ShapeMainLineType)Number("365_47");
                tableItemRefShapeLine.HGrad = Key16.Parse(Text("108_4"));
                // Colour code and pitch are stored as read. Each flag is true only when its Number
                // is nonzero.
                tableItemRefShapeLine.ColorBuffer.ColorCode = Number("108_26");
                tableItemRefShapeLine.ColorBuffer.Pitch = Number("108_28");
                tableItemRefShapeLine.ColorBuffer.FilledShape = Number("108_29") != 0;
                tableItemRefShapeLine.ColorBuffer.AddBorder = Number("108_31") != 0;
                tableItemRefShapeLine.Vergleichsgroesse = Key16.Parse(Text("334_136"));
                tableItemRefShapeLine.RefGradeRule = Text("108_33");
                tableRefShapeLine.AddTableItemRef(tableItemRefShapeLine);
                // This offset row sets no curve type and no HGrad. Its reversed and closed flags
                // come from 108_38 and 108_41, and its Vergleichsgroesse and RefGradeRule keys
                // also appear on the matching row of the other branch.
                tableItemRefShapeLine = tableRefShapeLine.AddTableItemRef();
                tableItemRefShapeLine.ShapeMainLineType = (ShapeMainLineType)Number("365_53");
                tableItemRefShapeLine.P2X = Number("370_1");
                tableItemRefShapeLine.P2Y = Number("370_2");
                tableItemRefShapeLine.P3X = Number("370_3");
                tableItemRefShapeLine.P3Y = Number("370_4");
                tableItemRefShapeLine.P1R = Real(40);
                tableItemRefShapeLine.P2R = Real(41);
                tableItemRefShapeLine.OffsetRef = Key16.Parse(Text("108_27"));
                tableItemRefShapeLine.OffsetReversed = Number("108_38") != 0;
                tableItemRefShapeLine.OffsetClosed = Number("108_41") != 0;
                tableItemRefShapeLine.Vergleichsgroesse = Key16.Parse(Text("334_158"));
                tableItemRefShapeLine.RefGradeRule = Text("138_52");
                tableRefShapeLine.AddTableItemRef(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.AddTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)Number("365_57");
                // Rows three, four and six set HorizontalStartCorrection; rows one, two and five
                // leave LineLocationForMainLine as AddTableItemRef supplies it.
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.HorizontalStartCorrection;
                tableItemRefShapeLine.P2X = Number("365_63");
                tableItemRefShapeLine.P2Y = Number("365_66");
                tableItemRefShapeLine.RX = (ushort)Number("365_69");
                tableItemRefShapeLine.P3X = Number("365_73");
                tableItemRefShapeLine.P3Y = Number("365_76");
                tableItemRefShapeLine.P1R = Real(7);
                tableItemRefShapeLine.P2R = Real(20);
                tableItemRefShapeLine.LW = (ushort)Number("365_83");
                tableItemRefShapeLine.ShapeMainLineType = (ShapeMainLineType)Number("365_85");
                tableItemRefShapeLine.HGrad = Key16.Parse(Text("108_5"));
                tableItemRefShapeLine.ColorBuffer.ColorCode = Number("108_43");
                tableItemRefShapeLine.ColorBuffer.Pitch = Number("108_44");
                tableItemRefShapeLine.ColorBuffer.FilledShape = Number("108_45") != 0;
                tableItemRefShapeLine.ColorBuffer.AddBorder = Number("108_47") != 0;
                tableItemRefShapeLine.Vergleichsgroesse = Key16.Parse(Text("334_180"));
                tableItemRefShapeLine.RefGradeRule = Text("108_49");
                tableRefShapeLine.AddTableItemRef(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.AddTableItemRef();
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.HorizontalStartCorrection;
                tableItemRefShapeLine.ShapeMainLineType = (ShapeMainLineType)Number("365_91");
                tableItemRefShapeLine.P2X = Number("370_5");
                tableItemRefShapeLine.P2Y = Number("370_6");
                tableItemRefShapeLine.P3X = Number("370_7");
                tableItemRefShapeLine.P3Y = Number("370_8");
                tableItemRefShapeLine.P1R = Real(42);
                tableItemRefShapeLine.P2R = Real(43);
                tableItemRefShapeLine.OffsetRef = Key16.Parse(Text("108_27"));
                tableItemRefShapeLine.OffsetReversed = Number("108_54") != 0;
                tableItemRefShapeLine.OffsetClosed = Number("108_57") != 0;
                tableItemRefShapeLine.Vergleichsgroesse = Key16.Parse(Text("334_202"));
                tableItemRefShapeLine.RefGradeRule = Text("365_97");
                tableRefShapeLine.AddTableItemRef(tableItemRefShapeLine);
                // The fifth row sets no main line type and no colour buffer. It is tied to HGrad
                // 108_7, while the sixth row uses 108_8.
                tableItemRefShapeLine = tableRefShapeLine.AddTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)Number("365_100");
                tableItemRefShapeLine.P2X = Number("365_106");
                tableItemRefShapeLine.P2Y = Number("365_109");
                tableItemRefShapeLine.P3X = Number("365_116");
                tableItemRefShapeLine.P3Y = Number("365_119");
                tableItemRefShapeLine.P1R = Real(6);
                tableItemRefShapeLine.P2R = Real(19);
                tableItemRefShapeLine.LW = (ushort)Number("370_9");
                tableItemRefShapeLine.HGrad = Key16.Parse(Text("108_7"));
                tableItemRefShapeLine.Vergleichsgroesse = Key16.Parse(Text("334_225"));
                tableItemRefShapeLine.RefGradeRule = Text("108_65");
                tableRefShapeLine.AddTableItemRef(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.AddTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)Number("365_129");
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.HorizontalStartCorrection;
                tableItemRefShapeLine.P2X = Number("365_135");
                tableItemRefShapeLine.P2Y = Number("365_138");
                tableItemRefShapeLine.P3X = Number("365_145");
                tableItemRefShapeLine.P3Y = Number("365_148");
                tableItemRefShapeLine.P1R = Real(7);
                tableItemRefShapeLine.P2R = Real(20);
                tableItemRefShapeLine.LW = (ushort)Number("370_10");
                tableItemRefShapeLine.HGrad = Key16.Parse(Text("108_8"));
                tableItemRefShapeLine.Vergleichsgroesse = Key16.Parse(Text("365_152"));
                tableItemRefShapeLine.RefGradeRule = Text("365_142");
                tableRefShapeLine.AddTableItemRef(tableItemRefShapeLine);
                // Ends the call once the new shape is built, so the update below never runs in the
                // same call that creates the shape.
                return;
            }
            // Reached only when the size already holds a single shape keyed by 108_20. The lookup
            // here uses a different key, 108_21.
            ISingleShape shapeRight = theShape.SingleShapes.FirstOrDefault(x => x.MetaData.Key.Key == Number("108_21"));
            IShapeElement elementsRight = shapeRight.ShapeElement();
            // Takes the first internal-data entry whose Key modulo Number("371_1") equals
            // Number("371_2"). For instance, with a divisor of 4 and a remainder of 1, the keys 3,
            // 5 and 9 would select 5. If no entry matches, FirstOrDefault gives the element type's
            // default.
            var GUID = elementsRight.GetShapeElementInternalData().FirstOrDefault(x => x.Key % Number("371_1") == Number("371_2"));
            // Three display options are set on the same selected entry. Each is switched on or off
            // by its own Number being nonzero.
            elementsRight.SetSecondElementDisplayOption(new Key16((ushort)Number("365_13")), GUID, Number("649_0") != 0);
            elementsRight.SetSecondElementDisplayOption(new Key16((ushort)Number("365_15")), GUID, Number("573_0") != 0);
            elementsRight.SetSecondElementDisplayOption(new Key16((ushort)Number("365_18")), GUID, Number("567_0") != 0);
            // Three more element keys are registered as mirrored on this shape's element.
            elementsRight.AddMirroredElement(new Key16((ushort)Number("640_0")));
            elementsRight.AddMirroredElement(new Key16((ushort)Number("641_0")));
            elementsRight.AddMirroredElement(new Key16((ushort)Number("642_0")));
            // Six rows match the first table row for row: the same HGrad, Vergleichsgroesse and
            // RefGradeRule keys, and the same line-location pattern. They differ in the
            // coordinate, colour and flag keys, and the offset rows take Real(44)/Real(45) and
            // Real(46)/Real(47) instead of 40 to 43.
            ITableRefShapeLine tableRefShapeLineMirrored = shapeRight.TableShapeLine;
            ITableItemRefShapeLine tableItemRefShapeLineMirrored = tableRefShapeLineMirrored.AddTableItemRef();
            tableItemRefShapeLineMirrored.ShapeCurveTypeForMainLine = (ShapeCurveType)Number("366_11");
            tableItemRefShapeLineMirrored.P2X = Number("366_17");
            tableItemRefShapeLineMirrored.P2Y = Number("366_20");
            tableItemRefShapeLineMirrored.RX = (ushort)Number("366_23");
            tableItemRefShapeLineMirrored.P3X = Number("366_27");
            tableItemRefShapeLineMirrored.P3Y = Number("366_30");
            tableItemRefShapeLineMirrored.P1R = Real(6);
            tableItemRefShapeLineMirrored.P2R = Real(19);
            tableItemRefShapeLineMirrored.LW = (ushort)Number("366_37");
            tableItemRefShapeLineMirrored.ShapeMainLineType = (ShapeMainLineType)Number("366_39");
            tableItemRefShapeLineMirrored.HGrad = Key16.Parse(Text("108_4"));
            tableItemRefShapeLineMirrored.ColorBuffer.ColorCode = Number("108_86");
            tableItemRefShapeLineMirrored.ColorBuffer.Pitch = Number("108_88");
            tableItemRefShapeLineMirrored.ColorBuffer.FilledShape = Number("108_89") != 0;
            tableItemRefShapeLineMirrored.ColorBuffer.AddBorder = Number("108_91") != 0;
            tableItemRefShapeLineMirrored.Vergleichsgroesse = Key16.Parse(Text("334_136"));
            tableItemRefShapeLineMirrored.RefGradeRule = Text("108_33");
            tableRefShapeLineMirrored.AddTableItemRef(tableItemRefShapeLineMirrored);
            // This offset row is bound to OffsetRef 108_27 like the first table's offset rows. Its
            // reversed and closed flags come from 108_98 and 108_101.
            tableItemRefShapeLineMirrored = tableRefShapeLineMirrored.AddTableItemRef();
            tableItemRefShapeLineMirrored.ShapeMainLineType = (ShapeMainLineType)Number("366_45");
            tableItemRefShapeLineMirrored.P2X = Number("371_3");
            tableItemRefShapeLineMirrored.P2Y = Number("371_4");
            tableItemRefShapeLineMirrored.P3X = Number("371_5");
            tableItemRefShapeLineMirrored.P3Y = Number("371_6");
            tableItemRefShapeLineMirrored.P1R = Real(44);
            tableItemRefShapeLineMirrored.P2R = Real(45);
            tableItemRefShapeLineMirrored.OffsetRef = Key16.Parse(Text("108_27"));
            tableItemRefShapeLineMirrored.OffsetReversed = Number("108_98") != 0;
            tableItemRefShapeLineMirrored.OffsetClosed = Number("108_101") != 0;
            tableItemRefShapeLineMirrored.Vergleichsgroesse = Key16.Parse(Text("334_158"));
            tableItemRefShapeLineMirrored.RefGradeRule = Text("138_52");
            tableRefShapeLineMirrored.AddTableItemRef(tableItemRefShapeLineMirrored);
            tableItemRefShapeLineMirrored = tableRefShapeLineMirrored.AddTableItemRef();
            tableItemRefShapeLineMirrored.ShapeCurveTypeForMainLine = (ShapeCurveType)Number("366_49");
            tableItemRefShapeLineMirrored.LineLocationForMainLine = LineLocation.HorizontalStartCorrection;
            tableItemRefShapeLineMirrored.P2X = Number("366_55");
            tableItemRefShapeLineMirrored.P2Y = Number("366_58");
            tableItemRefShapeLineMirrored.RX = (ushort)Number("366_61");
            tableItemRefShapeLineMirrored.P3X = Number("366_65");
            tableItemRefShapeLineMirrored.P3Y = Number("366_68");
            tableItemRefShapeLineMirrored.P1R = Real(7);
            tableItemRefShapeLineMirrored.P2R = Real(20);
            tableItemRefShapeLineMirrored.LW = (ushort)Number("366_75");
            tableItemRefShapeLineMirrored.ShapeMainLineType = (ShapeMainLineType)Number("366_77");
            tableItemRefShapeLineMirrored.HGrad = Key16.Parse(Text("108_5"));
            tableItemRefShapeLineMirrored.ColorBuffer.ColorCode = Number("108_104");
            tableItemRefShapeLineMirrored.ColorBuffer.Pitch = Number("108_105");
            tableItemRefShapeLineMirrored.ColorBuffer.FilledShape = Number("108_106") != 0;
            tableItemRefShapeLineMirrored.ColorBuffer.AddBorder = Number("108_108") != 0;
            tableItemRefShapeLineMirrored.Vergleichsgroesse = Key16.Parse(Text("334_180"));
            tableItemRefShapeLineMirrored.RefGradeRule = Text("108_49");
            tableRefShapeLineMirrored.AddTableItemRef(tableItemRefShapeLineMirrored);
            tableItemRefShapeLineMirrored = tableRefShapeLineMirrored.AddTableItemRef();
            tableItemRefShapeLineMirrored.LineLocationForMainLine = LineLocation.HorizontalStartCorrection;
            tableItemRefShapeLineMirrored.ShapeMainLineType = (ShapeMainLineType)Number("366_83");
            tableItemRefShapeLineMirrored.P2X = Number("371_7");
            tableItemRefShapeLineMirrored.P2Y = Number("371_8");
            tableItemRefShapeLineMirrored.P3X = Number("371_9");
            tableItemRefShapeLineMirrored.P3Y = Number("371_10");
            tableItemRefShapeLineMirrored.P1R = Real(46);
            tableItemRefShapeLineMirrored.P2R = Real(47);
            tableItemRefShapeLineMirrored.OffsetRef = Key16.Parse(Text("108_27"));
            tableItemRefShapeLineMirrored.OffsetReversed = Number("108_115") != 0;
            tableItemRefShapeLineMirrored.OffsetClosed = Number("108_118") != 0;
            tableItemRefShapeLineMirrored.Vergleichsgroesse = Key16.Parse(Text("334_202"));
            tableItemRefShapeLineMirrored.RefGradeRule = Text("365_97");
            tableRefShapeLineMirrored.AddTableItemRef(tableItemRefShapeLineMirrored);
            tableItemRefShapeLineMirrored = tableRefShapeLineMirrored.AddTableItemRef();
            tableItemRefShapeLineMirrored.ShapeCurveTypeForMainLine = (ShapeCurveType)Number("366_94");
            tableItemRefShapeLineMirrored.P2X = Number("366_100");
            tableItemRefShapeLineMirrored.P2Y = Number("366_103");
            tableItemRefShapeLineMirrored.P3X = Number("366_110");
            tableItemRefShapeLineMirrored.P3Y = Number("366_113");
            tableItemRefShapeLineMirrored.P1R = Real(6);
            tableItemRefShapeLineMirrored.P2R = Real(19);
            tableItemRefShapeLineMirrored.LW = (ushort)Number("371_11");
            tableItemRefShapeLineMirrored.HGrad = Key16.Parse(Text("108_7"));
            tableItemRefShapeLineMirrored.Vergleichsgroesse = Key16.Parse(Text("334_225"));
            tableItemRefShapeLineMirrored.RefGradeRule = Text("108_65");
            tableRefShapeLineMirrored.AddTableItemRef(tableItemRefShapeLineMirrored);
            // The last row matches the first table's sixth row in HGrad 108_8, Vergleichsgroesse
            // 365_152 and RefGradeRule 365_142. The method ends after adding it.
            tableItemRefShapeLineMirrored = tableRefShapeLineMirrored.AddTableItemRef();
            tableItemRefShapeLineMirrored.ShapeCurveTypeForMainLine = (ShapeCurveType)Number("366_123");
            tableItemRefShapeLineMirrored.LineLocationForMainLine = LineLocation.HorizontalStartCorrection;
            tableItemRefShapeLineMirrored.P2X = Number("366_127");
            tableItemRefShapeLineMirrored.P2Y = Number("366_130");
            tableItemRefShapeLineMirrored.P3X = Number("366_137");
            tableItemRefShapeLineMirrored.P3Y = Number("366_140");
            tableItemRefShapeLineMirrored.P1R = Real(7);
            tableItemRefShapeLineMirrored.P2R = Real(20);
            tableItemRefShapeLineMirrored.LW = (ushort)Number("371_12");
            tableItemRefShapeLineMirrored.HGrad = Key16.Parse(Text("108_8"));
            tableItemRefShapeLineMirrored.Vergleichsgroesse = Key16.Parse(Text("365_152"));
            tableItemRefShapeLineMirrored.RefGradeRule = Text("365_142");
            tableRefShapeLineMirrored.AddTableItemRef(tableItemRefShapeLineMirrored);
        }
    }
}
