/*
 * Fills an IShapeData with a fixed template. Three setup calls run first, then the keys 1–8 are
 * stored under a custom metadata entry and one base shape size is found or created by a fixed
 * Guid. That size then gets the ShapeFabricPieceOuterLine, ShapeFabricPieceInnerLine and
 * ShapeControlPointLines single shapes, each with fold nodes 1–8, eight gray line rows and one
 * right-side text mark. A missing shape is created and fully configured. An existing shape only
 * gets nodes, rows and a mark added. The three shape sections run in this order against the same
 * size, and each picks its branch on its own.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.Templates
{
    public sealed partial class TelrozoTemplateSetter91basicData : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Takes nothing and sets nothing. Everything the template needs arrives through the
        /// shapeData argument of SetTemplateData.
        /// </summary>
        public TelrozoTemplateSetter91basicData()
        {
        }

        /// <summary>
        /// Changes shapeData in place and returns nothing. Repeated calls add again rather than
        /// replace. On a second call the Guid lookup finds the size and all three Any checks are
        /// true, so each shape takes its existing-shape path. Each shape then gets eight more fold
        /// keys, eight more AddShapeLine/AddToTable rows and a second mark, and the metadata key
        /// list grows from 8 to 16 entries.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Runs first, before Extra's two calls and before any lookup below. Whatever it writes
            // into shapeData is already present when the metadata entry, the base size and the
            // three shapes are searched for.
            DoSetDefaultGradingstandardInformation(shapeData);
            // Second of the three setup calls. It gets the same shapeData and finishes before the
            // grading-points call that follows.
            Extra.SetExtraDataB9102DimensionLines(shapeData);

            // Last setup call. Once it returns, the method only works with shapeData.MetaData,
            // shapeData.ShapeSizes and the single shapes of the chosen size.
            Extra.SetExtraDataB9102GradingPoints(shapeData);

            // Locals shared by all three creation branches. Each creation branch writes its eight
            // rows through shapeLine and its mark through shapeMark, overwriting the previous
            // reference each time. The existing-shape branches declare their own locals instead.
            ITableItemRefShapeLine shapeLine;
            ITableItemRefShapeMark shapeMark;
            CustomMetaData metaData;
            // Starts null and is assigned from the metadata entry before its first use.
            List<Key16> sizeKeys = null;
            // Holds the one base size; all three shape sections below read and extend only this
            // size.
            IShapeSize shapeSize;

            // Reads the entry currently stored under BoundingRectangleBottomDimensionLine. A null
            // result means nothing is stored yet, which is handled just below.
            metaData = shapeData.MetaData.GetCustomMetaData(Identifiers.BoundingRectangleBottomDimensionLine);
            if (metaData == null)
            {
                // With no stored entry, a writable entry with an empty List<Key16> is created so
                // the append below has a list to work on. Only its list is written back later, not
                // this object.
                metaData = new CustomMetaData()
                {
                    ReadOnlyMetaData = false,
                    Value = new List<Key16>()
                };
            }

            // The stored Value must be a List<Key16>: the as-cast gives null for any other type,
            // and the AddRange below would then throw. When an entry already existed, this is the
            // same list object it holds, so the append also shows through that old entry.
            sizeKeys = metaData.Value as List<Key16>;
            // Appends keys 1 to 8 with no duplicate check. A fresh entry ends as 1,2,…,8 with 8
            // items. An entry that already held 1..8 from an earlier run ends as 1..8 followed by
            // 1..8 again, 16 items. These are the same eight key values the code below puts on
            // each shape's fold.
            sizeKeys.AddRange(new Key16[8]
            {
                new Key16(1),
                new Key16(2),
                new Key16(3),
                new Key16(4),
                new Key16(5),
                new Key16(6),
                new Key16(7),
                new Key16(8)
            });

            // Writes the list back under the same identifier through a new CustomMetaData, not the
            // object read above. The object handed over therefore has ReadOnlyMetaData false
            // whatever flag the earlier entry carried. Its Value is the same list reference that
            // was just extended.
            IShapeMetaData shapeMetaData2 = shapeData.MetaData;
            string identifier2 = Identifiers.BoundingRectangleBottomDimensionLine;
            CustomMetaData customMetaData = new CustomMetaData();
            customMetaData.ReadOnlyMetaData = false;
            customMetaData.Value = sizeKeys;
            CustomMetaData metaData2 = customMetaData;
            // After this store the metadata work is done; nothing below reads the entry again.
            shapeMetaData2.SetCustomMetaData(identifier2, metaData2);

            // Finds the base size by a fixed Guid compared against Id only, so a size with any
            // other Id never matches here.
            shapeSize = shapeData.ShapeSizes.FirstOrDefault(x => x.Id == new System.Guid("b91fb875-eb1a-4cbd-a733-5345f1c01ced"));
            if (shapeSize == null)
            {
                // No size has that Guid, so one is created with the name string shown. Id and
                // IsBase are set right after, which lets the lookup above find this size on any
                // later call.
                shapeSize = shapeData.CreateShapeSize("57_100");
                // Only a newly created size is flagged as base; a size found by Guid keeps
                // whatever IsBase value it already had.
                shapeSize.IsBase = true;
                // Must equal the Guid in the lookup above exactly; otherwise each later call would
                // miss this size and create another one.
                shapeSize.Id = new System.Guid("b91fb875-eb1a-4cbd-a733-5345f1c01ced");
            }

            // Outer-line section. The check runs against the size chosen above. A size created
            // just now always takes this creation branch. A found size takes it only if no single
            // shape carries this identifier.
            if (shapeSize.SingleShapes.Any(x => x.Identifier == Identifiers.ShapeFabricPieceOuterLine) == false)
            {
                // Adds the shape to the size on the pattern page with zero offset and fabric
                // input. The offset, input type, mirror location and fold mirror type set here are
                // written only on this creation path, never by the existing-shape branch below.
                ISingleShape singleShape = shapeSize.AddSingleShape(shapeData, Identifiers.ShapeFabricPieceOuterLine, Identifiers.PatternPageId);
                IShapeElement shapeElement = singleShape.Outline;
                singleShape.OffsetPoint = new Vector2D(0.0f, 0.0f);
                singleShape.ShapeInputType = ShapeInputType.Fabric;
                // Each shape gets its own MirrorLocationX: 135345 here, 74527 for the inner line
                // and 136733 for the control-point lines. Existing shapes keep theirs.
                singleShape.MirrorLocationX = 135345;
                IShapeElement fold = singleShape.Fold;
                // The fold is marked not mirrored before its nodes are added. Only creation sets
                // this, so an existing fold keeps its MirrorType.
                fold.MirrorType = ShapeMirrorType.NotMirrored;
                // Nodes are added in ascending key order 1 to 8, matching the keys stored in the
                // metadata list. The existing-shape branch later searches these for key 8.
                fold.Nodes.Add(new Key16(1));
                fold.Nodes.Add(new Key16(2));
                fold.Nodes.Add(new Key16(3));
                fold.Nodes.Add(new Key16(4));
                fold.Nodes.Add(new Key16(5));
                fold.Nodes.Add(new Key16(6));
                fold.Nodes.Add(new Key16(7));
                fold.Nodes.Add(new Key16(8));
                // Builds eight line rows in a fixed pattern. Rows 1–4 use style formulas 141916,
                // 141946, 141916, 141946 with resource names 141905, 141935, 141965, 141976. Rows
                // 5–8 use formulas 135659, 135719, 136345, 136375 with resource names 135678,
                // 135738, 136274, 136304. Even rows set a Left or Right main-line location, and
                // rows 3 and 4 also clear EditProtected.
                ITableRefShapeLine shapeLineTable = singleShape.TableShapeLine;
                // Every row follows the same order. AddShapeLine hands back an item, all its
                // properties are set, and only then is it passed to AddToTable. Any new property
                // assignment belongs between those two calls.
                shapeLine = shapeLineTable.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                // All rows use the same gray 150,150,150 with full alpha, width 300.0, feat and
                // gap scale pairs of 3.0 and 200.0, and zero offsets. Rows differ only in
                // location, EditProtected, formula, description and resource name.
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                // This formula and resource name are shared with row 1 of the other two shapes.
                // The Description passed to SetS is what tells the three first rows apart.
                shapeLine.LineStyleFormula = 141916;
                // The description number differs for every row of every shape. The existing-shape
                // branch below repeats exactly the same numbers, so changing one here means
                // changing its twin there.
                shapeLine.SetS("Description", 135540);
                shapeLine.UiResourceName = 141905;
                shapeLineTable.AddToTable(shapeLine);
                // Row 2 sets a Left main-line location; rows without this assignment keep whatever
                // AddShapeLine supplied.
                shapeLine = shapeLineTable.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Left;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141946;
                shapeLine.SetS("Description", 135549);
                shapeLine.UiResourceName = 141935;
                shapeLineTable.AddToTable(shapeLine);
                // Row 3 reuses row 1's formula 141916 with its own resource name and clears
                // EditProtected. Rows 1, 2 and 5–8 never set EditProtected.
                shapeLine = shapeLineTable.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.EditProtected = false;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141916;
                shapeLine.SetS("Description", 135558);
                shapeLine.UiResourceName = 141965;
                shapeLineTable.AddToTable(shapeLine);
                // Row 4 pairs with row 2: same formula 141946, opposite location (Right), and like
                // row 3 it clears EditProtected.
                shapeLine = shapeLineTable.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Right;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.EditProtected = false;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141946;
                shapeLine.SetS("Description", 135567);
                shapeLine.UiResourceName = 141976;
                shapeLineTable.AddToTable(shapeLine);
                // Row 5 opens the second group with formula 135659 and resource 135678. This shape
                // and the inner line share these values for rows 5–8. The control-point shape
                // changes the formulas and swaps two resource names.
                shapeLine = shapeLineTable.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 135659;
                shapeLine.SetS("Description", 135441);
                shapeLine.UiResourceName = 135678;
                shapeLineTable.AddToTable(shapeLine);
                // Row 6 sets a Left location with formula 135719 and resource 135738.
                shapeLine = shapeLineTable.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Left;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 135719;
                shapeLine.SetS("Description", 135450);
                shapeLine.UiResourceName = 135738;
                shapeLineTable.AddToTable(shapeLine);
                // Row 7 has no location, with formula 136345 and resource 136274.
                shapeLine = shapeLineTable.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 136345;
                shapeLine.SetS("Description", 136138);
                shapeLine.UiResourceName = 136274;
                shapeLineTable.AddToTable(shapeLine);
                // Row 8 sets a Right location with formula 136375 and resource 136304, closing the
                // eight-row table.
                shapeLine = shapeLineTable.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Right;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 136375;
                shapeLine.SetS("Description", 136147);
                shapeLine.UiResourceName = 136304;
                shapeLineTable.AddToTable(shapeLine);
                // Each shape gets exactly one mark: right side, size 25, text from
                // Extra.GetTextValue(141987) and Description 66254. Only SideReferenceFormula
                // changes between shapes: 141608 here, 141619 for the inner line, 141630 for the
                // control-point lines.
                ITableRefShapeMark shapeMarkTable = singleShape.TableShapeMark;
                shapeMark = shapeMarkTable.AddShapeMark();
                shapeMark.SideName = ShapeSide.Right;
                shapeMark.Size = 25;
                // This per-shape reference formula has to stay equal to the one in this shape's
                // existing-shape branch.
                shapeMark.SideReferenceFormula = 141608;
                shapeMark.MarkContentKind = MarkContentKind.StandardText;
                shapeMark.Text = Extra.GetTextValue(141987);
                shapeMark.Description = 66254;
                // Like the line rows, the mark is fully configured before AddToTable receives it.
                shapeMarkTable.AddToTable(shapeMark);
            }
            else
            {
                // Existing-shape path. This lookup cannot return null, because the Any check with
                // the same predicate just found a match and nothing in between changes
                // SingleShapes.
                ISingleShape singleShape2 = shapeSize.SingleShapes.FirstOrDefault(x => x.Identifier == Identifiers.ShapeFabricPieceOuterLine);
                // Only the fold and the line and mark tables are touched here. The existing
                // shape's offset, input type, MirrorLocationX and fold MirrorType stay as they
                // were.
                IShapeElement shapeElement2 = singleShape2.Fold;
                // Takes the first fold node whose Key is 8. A fold built by one creation run holds
                // one such node. After several runs duplicates exist, and the earliest one serves
                // as the reference for all four insertions.
                Key16 node = shapeElement2.Nodes.FirstOrDefault(x => x.Key == 8);
                // Keys 1 to 4 are each passed to InsertNode with that same key-8 node and true, in
                // ascending order. Where they end up is decided by InsertNode.
                shapeElement2.InsertNode(new Key16(1), node, true);
                shapeElement2.InsertNode(new Key16(2), node, true);
                shapeElement2.InsertNode(new Key16(3), node, true);
                shapeElement2.InsertNode(new Key16(4), node, true);
                // Keys 5 to 8 go through Nodes.Add instead of InsertNode. Those four calls run in
                // ascending order, after all four insertions.
                shapeElement2.Nodes.Add(new Key16(5));
                shapeElement2.Nodes.Add(new Key16(6));
                shapeElement2.Nodes.Add(new Key16(7));
                shapeElement2.Nodes.Add(new Key16(8));
                // The eight rows and the mark below carry the same values, in the same order, as
                // the creation branch. An existing outer-line shape thus gets the same rows a new
                // one receives.
                ITableRefShapeLine shapeLineTable2 = singleShape2.TableShapeLine;
                ITableItemRefShapeLine tableItemRefShapeLine = shapeLineTable2.AddShapeLine();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.Red = 150;
                tableItemRefShapeLine.Green = 150;
                tableItemRefShapeLine.Blue = 150;
                tableItemRefShapeLine.Alpha = byte.MaxValue;
                tableItemRefShapeLine.LineWidthMlcm = 300.0;
                tableItemRefShapeLine.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine.LineStyleFormula = 141916;
                // Same descriptions as rows 1–8 of the creation branch, from 135540 here to 136147
                // in row 8.
                tableItemRefShapeLine.SetS("Description", 135540);
                tableItemRefShapeLine.UiResourceName = 141905;
                shapeLineTable2.AddToTable(tableItemRefShapeLine);
                // Row 2 again sets Left with formula 141946 and resource 141935.
                tableItemRefShapeLine = shapeLineTable2.AddShapeLine();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = ShapeLocation.Left;
                tableItemRefShapeLine.Red = 150;
                tableItemRefShapeLine.Green = 150;
                tableItemRefShapeLine.Blue = 150;
                tableItemRefShapeLine.Alpha = byte.MaxValue;
                tableItemRefShapeLine.LineWidthMlcm = 300.0;
                tableItemRefShapeLine.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine.LineStyleFormula = 141946;
                tableItemRefShapeLine.SetS("Description", 135549);
                tableItemRefShapeLine.UiResourceName = 141935;
                shapeLineTable2.AddToTable(tableItemRefShapeLine);
                tableItemRefShapeLine = shapeLineTable2.AddShapeLine();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.Red = 150;
                tableItemRefShapeLine.Green = 150;
                tableItemRefShapeLine.Blue = 150;
                tableItemRefShapeLine.Alpha = byte.MaxValue;
                tableItemRefShapeLine.LineWidthMlcm = 300.0;
                tableItemRefShapeLine.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine.LineScaleOffsetNeu = 0.0;
                // EditProtected is cleared on rows 3 and 4 on this path as well.
                tableItemRefShapeLine.EditProtected = false;
                tableItemRefShapeLine.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine.LineStyleFormula = 141916;
                tableItemRefShapeLine.SetS("Description", 135558);
                tableItemRefShapeLine.UiResourceName = 141965;
                shapeLineTable2.AddToTable(tableItemRefShapeLine);
                tableItemRefShapeLine = shapeLineTable2.AddShapeLine();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = ShapeLocation.Right;
                tableItemRefShapeLine.Red = 150;
                tableItemRefShapeLine.Green = 150;
                tableItemRefShapeLine.Blue = 150;
                tableItemRefShapeLine.Alpha = byte.MaxValue;
                tableItemRefShapeLine.LineWidthMlcm = 300.0;
                tableItemRefShapeLine.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine.EditProtected = false;
                tableItemRefShapeLine.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine.LineStyleFormula = 141946;
                tableItemRefShapeLine.SetS("Description", 135567);
                tableItemRefShapeLine.UiResourceName = 141976;
                shapeLineTable2.AddToTable(tableItemRefShapeLine);
                // Second group, rows 5–8, with the same formulas and resource names as in the
                // creation branch.
                tableItemRefShapeLine = shapeLineTable2.AddShapeLine();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.Red = 150;
                tableItemRefShapeLine.Green = 150;
                tableItemRefShapeLine.Blue = 150;
                tableItemRefShapeLine.Alpha = byte.MaxValue;
                tableItemRefShapeLine.LineWidthMlcm = 300.0;
                tableItemRefShapeLine.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine.LineStyleFormula = 135659;
                tableItemRefShapeLine.SetS("Description", 135441);
                tableItemRefShapeLine.UiResourceName = 135678;
                shapeLineTable2.AddToTable(tableItemRefShapeLine);
                tableItemRefShapeLine = shapeLineTable2.AddShapeLine();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = ShapeLocation.Left;
                tableItemRefShapeLine.Red = 150;
                tableItemRefShapeLine.Green = 150;
                tableItemRefShapeLine.Blue = 150;
                tableItemRefShapeLine.Alpha = byte.MaxValue;
                tableItemRefShapeLine.LineWidthMlcm = 300.0;
                tableItemRefShapeLine.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine.LineStyleFormula = 135719;
                tableItemRefShapeLine.SetS("Description", 135450);
                tableItemRefShapeLine.UiResourceName = 135738;
                shapeLineTable2.AddToTable(tableItemRefShapeLine);
                tableItemRefShapeLine = shapeLineTable2.AddShapeLine();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.Red = 150;
                tableItemRefShapeLine.Green = 150;
                tableItemRefShapeLine.Blue = 150;
                tableItemRefShapeLine.Alpha = byte.MaxValue;
                tableItemRefShapeLine.LineWidthMlcm = 300.0;
                tableItemRefShapeLine.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine.LineStyleFormula = 136345;
                tableItemRefShapeLine.SetS("Description", 136138);
                tableItemRefShapeLine.UiResourceName = 136274;
                shapeLineTable2.AddToTable(tableItemRefShapeLine);
                // Row 8, Right, closes the rows added to the existing shape.
                tableItemRefShapeLine = shapeLineTable2.AddShapeLine();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = ShapeLocation.Right;
                tableItemRefShapeLine.Red = 150;
                tableItemRefShapeLine.Green = 150;
                tableItemRefShapeLine.Blue = 150;
                tableItemRefShapeLine.Alpha = byte.MaxValue;
                tableItemRefShapeLine.LineWidthMlcm = 300.0;
                tableItemRefShapeLine.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine.LineStyleFormula = 136375;
                tableItemRefShapeLine.SetS("Description", 136147);
                tableItemRefShapeLine.UiResourceName = 136304;
                shapeLineTable2.AddToTable(tableItemRefShapeLine);
                // The mark matches the creation branch, including SideReferenceFormula 141608.
                ITableRefShapeMark shapeMarkTable2 = singleShape2.TableShapeMark;
                ITableItemRefShapeMark tableItemRefShapeMark = shapeMarkTable2.AddShapeMark();
                tableItemRefShapeMark.SideName = ShapeSide.Right;
                tableItemRefShapeMark.Size = 25;
                tableItemRefShapeMark.SideReferenceFormula = 141608;
                tableItemRefShapeMark.MarkContentKind = MarkContentKind.StandardText;
                tableItemRefShapeMark.Text = Extra.GetTextValue(141987);
                tableItemRefShapeMark.Description = 66254;
                shapeMarkTable2.AddToTable(tableItemRefShapeMark);
            }
            // Inner-line section. It is decided independently of the outer-line result, so any mix
            // can occur, for example a newly created outer line next to an existing inner line.
            if (shapeSize.SingleShapes.Any(x => x.Identifier == Identifiers.ShapeFabricPieceInnerLine) == false)
            {
                // Created on the same size and pattern page as the outer line. Apart from
                // MirrorLocationX, the descriptions and the mark's reference formula, its setup
                // matches the outer-line creation exactly.
                ISingleShape singleShape3 = shapeSize.AddSingleShape(shapeData, Identifiers.ShapeFabricPieceInnerLine, Identifiers.PatternPageId);
                IShapeElement shapeElement3 = singleShape3.Outline;
                singleShape3.OffsetPoint = new Vector2D(0.0f, 0.0f);
                singleShape3.ShapeInputType = ShapeInputType.Fabric;
                // 74527 is this shape's own mirror location, distinct from the outer line's value.
                singleShape3.MirrorLocationX = 74527;
                IShapeElement fold2 = singleShape3.Fold;
                fold2.MirrorType = ShapeMirrorType.NotMirrored;
                fold2.Nodes.Add(new Key16(1));
                fold2.Nodes.Add(new Key16(2));
                fold2.Nodes.Add(new Key16(3));
                fold2.Nodes.Add(new Key16(4));
                fold2.Nodes.Add(new Key16(5));
                fold2.Nodes.Add(new Key16(6));
                fold2.Nodes.Add(new Key16(7));
                fold2.Nodes.Add(new Key16(8));
                // Rows use the same formulas and resource names as the outer line. Only the
                // descriptions differ: 135585, 135594, 135603, 135612, 135486, 135495, 136183,
                // 136192.
                ITableRefShapeLine shapeLineTable3 = singleShape3.TableShapeLine;
                shapeLine = shapeLineTable3.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141916;
                shapeLine.SetS("Description", 135585);
                shapeLine.UiResourceName = 141905;
                shapeLineTable3.AddToTable(shapeLine);
                // Row 2 sets Left, as in every shape.
                shapeLine = shapeLineTable3.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Left;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141946;
                shapeLine.SetS("Description", 135594);
                shapeLine.UiResourceName = 141935;
                shapeLineTable3.AddToTable(shapeLine);
                shapeLine = shapeLineTable3.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                // Rows 3 and 4 clear EditProtected here too.
                shapeLine.EditProtected = false;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141916;
                shapeLine.SetS("Description", 135603);
                shapeLine.UiResourceName = 141965;
                shapeLineTable3.AddToTable(shapeLine);
                shapeLine = shapeLineTable3.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Right;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.EditProtected = false;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141946;
                shapeLine.SetS("Description", 135612);
                shapeLine.UiResourceName = 141976;
                shapeLineTable3.AddToTable(shapeLine);
                shapeLine = shapeLineTable3.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                // Row 5 uses formula 135659 and resource 135678 again, as in the outer line.
                shapeLine.LineStyleFormula = 135659;
                shapeLine.SetS("Description", 135486);
                shapeLine.UiResourceName = 135678;
                shapeLineTable3.AddToTable(shapeLine);
                shapeLine = shapeLineTable3.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Left;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 135719;
                shapeLine.SetS("Description", 135495);
                shapeLine.UiResourceName = 135738;
                shapeLineTable3.AddToTable(shapeLine);
                // Row 7 has no location, as in the outer line, but carries its own description
                // 136183.
                shapeLine = shapeLineTable3.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 136345;
                shapeLine.SetS("Description", 136183);
                shapeLine.UiResourceName = 136274;
                shapeLineTable3.AddToTable(shapeLine);
                shapeLine = shapeLineTable3.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Right;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 136375;
                shapeLine.SetS("Description", 136192);
                shapeLine.UiResourceName = 136304;
                shapeLineTable3.AddToTable(shapeLine);
                ITableRefShapeMark shapeMarkTable3 = singleShape3.TableShapeMark;
                shapeMark = shapeMarkTable3.AddShapeMark();
                shapeMark.SideName = ShapeSide.Right;
                shapeMark.Size = 25;
                // 141619 is the inner line's mark reference formula; the existing-shape branch
                // must use the same value.
                shapeMark.SideReferenceFormula = 141619;
                shapeMark.MarkContentKind = MarkContentKind.StandardText;
                shapeMark.Text = Extra.GetTextValue(141987);
                shapeMark.Description = 66254;
                shapeMarkTable3.AddToTable(shapeMark);
            }
            else
            {
                // Cannot be null for the same reason as on the outer line: the Any check on this
                // identifier succeeded. The explicit ISingleShape type on the lambda parameter
                // does not change the match.
                ISingleShape singleShape4 = shapeSize.SingleShapes.FirstOrDefault((ISingleShape x) => x.Identifier == Identifiers.ShapeFabricPieceInnerLine);
                IShapeElement shapeElement4 = singleShape4.Fold;
                // The key-8 lookup and the insert-1–4, add-5–8 sequence are the same as for the
                // outer line.
                Key16 node2 = shapeElement4.Nodes.FirstOrDefault(x => x.Key == 8);
                shapeElement4.InsertNode(new Key16(1), node2, true);
                shapeElement4.InsertNode(new Key16(2), node2, true);
                shapeElement4.InsertNode(new Key16(3), node2, true);
                shapeElement4.InsertNode(new Key16(4), node2, true);
                shapeElement4.Nodes.Add(new Key16(5));
                shapeElement4.Nodes.Add(new Key16(6));
                shapeElement4.Nodes.Add(new Key16(7));
                shapeElement4.Nodes.Add(new Key16(8));
                // Rows and descriptions repeat the inner-line creation branch one for one.
                ITableRefShapeLine shapeLineTable4 = singleShape4.TableShapeLine;
                ITableItemRefShapeLine tableItemRefShapeLine2 = shapeLineTable4.AddShapeLine();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.Red = 150;
                tableItemRefShapeLine2.Green = 150;
                tableItemRefShapeLine2.Blue = 150;
                tableItemRefShapeLine2.Alpha = byte.MaxValue;
                tableItemRefShapeLine2.LineWidthMlcm = 300.0;
                tableItemRefShapeLine2.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine2.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine2.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine2.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine2.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine2.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine2.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine2.LineStyleFormula = 141916;
                tableItemRefShapeLine2.SetS("Description", 135585);
                tableItemRefShapeLine2.UiResourceName = 141905;
                shapeLineTable4.AddToTable(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = shapeLineTable4.AddShapeLine();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.LineLocationForMainLine = ShapeLocation.Left;
                tableItemRefShapeLine2.Red = 150;
                tableItemRefShapeLine2.Green = 150;
                tableItemRefShapeLine2.Blue = 150;
                tableItemRefShapeLine2.Alpha = byte.MaxValue;
                tableItemRefShapeLine2.LineWidthMlcm = 300.0;
                tableItemRefShapeLine2.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine2.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine2.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine2.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine2.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine2.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine2.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine2.LineStyleFormula = 141946;
                tableItemRefShapeLine2.SetS("Description", 135594);
                tableItemRefShapeLine2.UiResourceName = 141935;
                shapeLineTable4.AddToTable(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = shapeLineTable4.AddShapeLine();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.Red = 150;
                tableItemRefShapeLine2.Green = 150;
                tableItemRefShapeLine2.Blue = 150;
                tableItemRefShapeLine2.Alpha = byte.MaxValue;
                tableItemRefShapeLine2.LineWidthMlcm = 300.0;
                tableItemRefShapeLine2.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine2.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine2.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine2.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine2.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine2.LineScaleOffsetNeu = 0.0;
                // EditProtected is cleared on rows 3 and 4, matching the creation branch.
                tableItemRefShapeLine2.EditProtected = false;
                tableItemRefShapeLine2.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine2.LineStyleFormula = 141916;
                tableItemRefShapeLine2.SetS("Description", 135603);
                tableItemRefShapeLine2.UiResourceName = 141965;
                shapeLineTable4.AddToTable(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = shapeLineTable4.AddShapeLine();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.LineLocationForMainLine = ShapeLocation.Right;
                tableItemRefShapeLine2.Red = 150;
                tableItemRefShapeLine2.Green = 150;
                tableItemRefShapeLine2.Blue = 150;
                tableItemRefShapeLine2.Alpha = byte.MaxValue;
                tableItemRefShapeLine2.LineWidthMlcm = 300.0;
                tableItemRefShapeLine2.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine2.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine2.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine2.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine2.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine2.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine2.EditProtected = false;
                tableItemRefShapeLine2.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine2.LineStyleFormula = 141946;
                tableItemRefShapeLine2.SetS("Description", 135612);
                tableItemRefShapeLine2.UiResourceName = 141976;
                shapeLineTable4.AddToTable(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = shapeLineTable4.AddShapeLine();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.Red = 150;
                tableItemRefShapeLine2.Green = 150;
                tableItemRefShapeLine2.Blue = 150;
                tableItemRefShapeLine2.Alpha = byte.MaxValue;
                tableItemRefShapeLine2.LineWidthMlcm = 300.0;
                tableItemRefShapeLine2.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine2.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine2.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine2.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine2.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine2.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine2.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine2.LineStyleFormula = 135659;
                tableItemRefShapeLine2.SetS("Description", 135486);
                tableItemRefShapeLine2.UiResourceName = 135678;
                shapeLineTable4.AddToTable(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = shapeLineTable4.AddShapeLine();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.LineLocationForMainLine = ShapeLocation.Left;
                tableItemRefShapeLine2.Red = 150;
                tableItemRefShapeLine2.Green = 150;
                tableItemRefShapeLine2.Blue = 150;
                tableItemRefShapeLine2.Alpha = byte.MaxValue;
                tableItemRefShapeLine2.LineWidthMlcm = 300.0;
                tableItemRefShapeLine2.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine2.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine2.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine2.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine2.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine2.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine2.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine2.LineStyleFormula = 135719;
                tableItemRefShapeLine2.SetS("Description", 135495);
                tableItemRefShapeLine2.UiResourceName = 135738;
                shapeLineTable4.AddToTable(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = shapeLineTable4.AddShapeLine();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.Red = 150;
                tableItemRefShapeLine2.Green = 150;
                tableItemRefShapeLine2.Blue = 150;
                tableItemRefShapeLine2.Alpha = byte.MaxValue;
                tableItemRefShapeLine2.LineWidthMlcm = 300.0;
                tableItemRefShapeLine2.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine2.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine2.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine2.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine2.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine2.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine2.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine2.LineStyleFormula = 136345;
                tableItemRefShapeLine2.SetS("Description", 136183);
                tableItemRefShapeLine2.UiResourceName = 136274;
                shapeLineTable4.AddToTable(tableItemRefShapeLine2);
                // Row 8, Right, with description 136192, the same as on the creation path.
                tableItemRefShapeLine2 = shapeLineTable4.AddShapeLine();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.LineLocationForMainLine = ShapeLocation.Right;
                tableItemRefShapeLine2.Red = 150;
                tableItemRefShapeLine2.Green = 150;
                tableItemRefShapeLine2.Blue = 150;
                tableItemRefShapeLine2.Alpha = byte.MaxValue;
                tableItemRefShapeLine2.LineWidthMlcm = 300.0;
                tableItemRefShapeLine2.LineScaleFeatAlt = 3.0;
                tableItemRefShapeLine2.LineScaleFeatNeu = 200.0;
                tableItemRefShapeLine2.LineScaleGapAlt = 3.0;
                tableItemRefShapeLine2.LineScaleGapNeu = 200.0;
                tableItemRefShapeLine2.LineScaleOffsetAlt = 0.0;
                tableItemRefShapeLine2.LineScaleOffsetNeu = 0.0;
                tableItemRefShapeLine2.LineScaleLineSet = ShapeLineSet.None;
                tableItemRefShapeLine2.LineStyleFormula = 136375;
                tableItemRefShapeLine2.SetS("Description", 136192);
                tableItemRefShapeLine2.UiResourceName = 136304;
                shapeLineTable4.AddToTable(tableItemRefShapeLine2);
                ITableRefShapeMark shapeMarkTable4 = singleShape4.TableShapeMark;
                ITableItemRefShapeMark tableItemRefShapeMark2 = shapeMarkTable4.AddShapeMark();
                tableItemRefShapeMark2.SideName = ShapeSide.Right;
                tableItemRefShapeMark2.Size = 25;
                // Same reference formula 141619 as the creation branch.
                tableItemRefShapeMark2.SideReferenceFormula = 141619;
                tableItemRefShapeMark2.MarkContentKind = MarkContentKind.StandardText;
                tableItemRefShapeMark2.Text = Extra.GetTextValue(141987);
                tableItemRefShapeMark2.Description = 66254;
                shapeMarkTable4.AddToTable(tableItemRefShapeMark2);
            }
            // Control-point section, the last one. Its creation branch ends with return. The code
            // after this block is therefore the existing-shape path and runs only when this shape
            // already exists.
            if (shapeSize.SingleShapes.Any(x => x.Identifier == Identifiers.ShapeControlPointLines) == false)
            {
                ISingleShape singleShape5 = shapeSize.AddSingleShape(shapeData, Identifiers.ShapeControlPointLines, Identifiers.PatternPageId);
                IShapeElement shapeElement5 = singleShape5.Outline;
                singleShape5.OffsetPoint = new Vector2D(0.0f, 0.0f);
                singleShape5.ShapeInputType = ShapeInputType.Fabric;
                // 136733 is this shape's mirror location. Offset, input type and fold setup match
                // the two fabric-line shapes.
                singleShape5.MirrorLocationX = 136733;
                IShapeElement fold3 = singleShape5.Fold;
                fold3.MirrorType = ShapeMirrorType.NotMirrored;
                fold3.Nodes.Add(new Key16(1));
                fold3.Nodes.Add(new Key16(2));
                fold3.Nodes.Add(new Key16(3));
                fold3.Nodes.Add(new Key16(4));
                fold3.Nodes.Add(new Key16(5));
                fold3.Nodes.Add(new Key16(6));
                fold3.Nodes.Add(new Key16(7));
                fold3.Nodes.Add(new Key16(8));
                // Rows 1–4 match the other shapes' formulas and resource names. The descriptions
                // 136749, 141483, 141512, 141492 are this shape's own.
                ITableRefShapeLine shapeLineTable5 = singleShape5.TableShapeLine;
                shapeLine = shapeLineTable5.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141916;
                shapeLine.SetS("Description", 136749);
                shapeLine.UiResourceName = 141905;
                shapeLineTable5.AddToTable(shapeLine);
                shapeLine = shapeLineTable5.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Left;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141946;
                shapeLine.SetS("Description", 141483);
                shapeLine.UiResourceName = 141935;
                shapeLineTable5.AddToTable(shapeLine);
                shapeLine = shapeLineTable5.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                // Rows 3 and 4 clear EditProtected, as in the other shapes.
                shapeLine.EditProtected = false;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141916;
                shapeLine.SetS("Description", 141512);
                shapeLine.UiResourceName = 141965;
                shapeLineTable5.AddToTable(shapeLine);
                shapeLine = shapeLineTable5.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Right;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.EditProtected = false;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 141946;
                shapeLine.SetS("Description", 141492);
                shapeLine.UiResourceName = 141976;
                shapeLineTable5.AddToTable(shapeLine);
                // Rows 5–8 differ from the fabric-line shapes. The formulas are 135938, 136285,
                // 136028, 136315. Resource names 136274 and 135738 sit in rows 6 and 7 swapped, so
                // Left moves from row 6 to row 7 while still pairing with resource 135738.
                shapeLine = shapeLineTable5.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 135938;
                shapeLine.SetS("Description", 149693);
                shapeLine.UiResourceName = 135678;
                shapeLineTable5.AddToTable(shapeLine);
                // Row 6 has no location here, unlike row 6 of the other shapes, and uses formula
                // 136285 with resource 136274.
                shapeLine = shapeLineTable5.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 136285;
                shapeLine.SetS("Description", 149657);
                shapeLine.UiResourceName = 136274;
                shapeLineTable5.AddToTable(shapeLine);
                // Row 7 carries the Left location with resource 135738, the pairing that row 6 has
                // in the other shapes.
                shapeLine = shapeLineTable5.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Left;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 136028;
                shapeLine.SetS("Description", 149738);
                shapeLine.UiResourceName = 135738;
                shapeLineTable5.AddToTable(shapeLine);
                // Row 8 stays Right with resource 136304, as in the other shapes, but with its own
                // formula 136315.
                shapeLine = shapeLineTable5.AddShapeLine();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeLine.LineLocationForMainLine = ShapeLocation.Right;
                shapeLine.Red = 150;
                shapeLine.Green = 150;
                shapeLine.Blue = 150;
                shapeLine.Alpha = byte.MaxValue;
                shapeLine.LineWidthMlcm = 300.0;
                shapeLine.LineScaleFeatAlt = 3.0;
                shapeLine.LineScaleFeatNeu = 200.0;
                shapeLine.LineScaleGapAlt = 3.0;
                shapeLine.LineScaleGapNeu = 200.0;
                shapeLine.LineScaleOffsetAlt = 0.0;
                shapeLine.LineScaleOffsetNeu = 0.0;
                shapeLine.LineScaleLineSet = ShapeLineSet.None;
                shapeLine.LineStyleFormula = 136315;
                shapeLine.SetS("Description", 149982);
                shapeLine.UiResourceName = 136304;
                shapeLineTable5.AddToTable(shapeLine);
                ITableRefShapeMark shapeMarkTable5 = singleShape5.TableShapeMark;
                shapeMark = shapeMarkTable5.AddShapeMark();
                shapeMark.SideName = ShapeSide.Right;
                shapeMark.Size = 25;
                // 141630 is the control-point shape's mark reference formula.
                shapeMark.SideReferenceFormula = 141630;
                shapeMark.MarkContentKind = MarkContentKind.StandardText;
                shapeMark.Text = Extra.GetTextValue(141987);
                shapeMark.Description = 66254;
                shapeMarkTable5.AddToTable(shapeMark);
                // Ends the method right after the control-point shape is created, so the
                // existing-shape code below does not also run on it. Without this return, the new
                // shape would get a second set of fold keys, a second eight rows and a second
                // mark.
                return;
            }
            // Reached only when the control-point shape already existed. As with the other shapes,
            // the Any check guarantees a match here.
            ISingleShape singleShape6 = shapeSize.SingleShapes.FirstOrDefault(x => x.Identifier == Identifiers.ShapeControlPointLines);
            IShapeElement shapeElement6 = singleShape6.Fold;
            // Same fold update as the other shapes: insert keys 1–4 relative to the first key-8
            // node, then add keys 5–8.
            Key16 node3 = shapeElement6.Nodes.FirstOrDefault(x => x.Key == 8);
            shapeElement6.InsertNode(new Key16(1), node3, true);
            shapeElement6.InsertNode(new Key16(2), node3, true);
            shapeElement6.InsertNode(new Key16(3), node3, true);
            shapeElement6.InsertNode(new Key16(4), node3, true);
            shapeElement6.Nodes.Add(new Key16(5));
            shapeElement6.Nodes.Add(new Key16(6));
            shapeElement6.Nodes.Add(new Key16(7));
            shapeElement6.Nodes.Add(new Key16(8));
            // These rows repeat the creation branch's values, including the swapped rows 6 and 7.
            // Both paths therefore give this shape the same row sequence.
            ITableRefShapeLine shapeLineTable6 = singleShape6.TableShapeLine;
            ITableItemRefShapeLine tableItemRefShapeLine3 = shapeLineTable6.AddShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.Red = 150;
            tableItemRefShapeLine3.Green = 150;
            tableItemRefShapeLine3.Blue = 150;
            tableItemRefShapeLine3.Alpha = byte.MaxValue;
            tableItemRefShapeLine3.LineWidthMlcm = 300.0;
            tableItemRefShapeLine3.LineScaleFeatAlt = 3.0;
            tableItemRefShapeLine3.LineScaleFeatNeu = 200.0;
            tableItemRefShapeLine3.LineScaleGapAlt = 3.0;
            tableItemRefShapeLine3.LineScaleGapNeu = 200.0;
            tableItemRefShapeLine3.LineScaleOffsetAlt = 0.0;
            tableItemRefShapeLine3.LineScaleOffsetNeu = 0.0;
            tableItemRefShapeLine3.LineScaleLineSet = ShapeLineSet.None;
            tableItemRefShapeLine3.LineStyleFormula = 141916;
            tableItemRefShapeLine3.SetS("Description", 136749);
            tableItemRefShapeLine3.UiResourceName = 141905;
            shapeLineTable6.AddToTable(tableItemRefShapeLine3);
            tableItemRefShapeLine3 = shapeLineTable6.AddShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.LineLocationForMainLine = ShapeLocation.Left;
            tableItemRefShapeLine3.Red = 150;
            tableItemRefShapeLine3.Green = 150;
            tableItemRefShapeLine3.Blue = 150;
            tableItemRefShapeLine3.Alpha = byte.MaxValue;
            tableItemRefShapeLine3.LineWidthMlcm = 300.0;
            tableItemRefShapeLine3.LineScaleFeatAlt = 3.0;
            tableItemRefShapeLine3.LineScaleFeatNeu = 200.0;
            tableItemRefShapeLine3.LineScaleGapAlt = 3.0;
            tableItemRefShapeLine3.LineScaleGapNeu = 200.0;
            tableItemRefShapeLine3.LineScaleOffsetAlt = 0.0;
            tableItemRefShapeLine3.LineScaleOffsetNeu = 0.0;
            tableItemRefShapeLine3.LineScaleLineSet = ShapeLineSet.None;
            tableItemRefShapeLine3.LineStyleFormula = 141946;
            tableItemRefShapeLine3.SetS("Description", 141483);
            tableItemRefShapeLine3.UiResourceName = 141935;
            shapeLineTable6.AddToTable(tableItemRefShapeLine3);
            tableItemRefShapeLine3 = shapeLineTable6.AddShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.Red = 150;
            tableItemRefShapeLine3.Green = 150;
            tableItemRefShapeLine3.Blue = 150;
            tableItemRefShapeLine3.Alpha = byte.MaxValue;
            tableItemRefShapeLine3.LineWidthMlcm = 300.0;
            tableItemRefShapeLine3.LineScaleFeatAlt = 3.0;
            tableItemRefShapeLine3.LineScaleFeatNeu = 200.0;
            tableItemRefShapeLine3.LineScaleGapAlt = 3.0;
            tableItemRefShapeLine3.LineScaleGapNeu = 200.0;
            tableItemRefShapeLine3.LineScaleOffsetAlt = 0.0;
            tableItemRefShapeLine3.LineScaleOffsetNeu = 0.0;
            // EditProtected is cleared on rows 3 and 4 here as well.
            tableItemRefShapeLine3.EditProtected = false;
            tableItemRefShapeLine3.LineScaleLineSet = ShapeLineSet.None;
            tableItemRefShapeLine3.LineStyleFormula = 141916;
            tableItemRefShapeLine3.SetS("Description", 141512);
            tableItemRefShapeLine3.UiResourceName = 141965;
            shapeLineTable6.AddToTable(tableItemRefShapeLine3);
            tableItemRefShapeLine3 = shapeLineTable6.AddShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.LineLocationForMainLine = ShapeLocation.Right;
            tableItemRefShapeLine3.Red = 150;
            tableItemRefShapeLine3.Green = 150;
            tableItemRefShapeLine3.Blue = 150;
            tableItemRefShapeLine3.Alpha = byte.MaxValue;
            tableItemRefShapeLine3.LineWidthMlcm = 300.0;
            tableItemRefShapeLine3.LineScaleFeatAlt = 3.0;
            tableItemRefShapeLine3.LineScaleFeatNeu = 200.0;
            tableItemRefShapeLine3.LineScaleGapAlt = 3.0;
            tableItemRefShapeLine3.LineScaleGapNeu = 200.0;
            tableItemRefShapeLine3.LineScaleOffsetAlt = 0.0;
            tableItemRefShapeLine3.LineScaleOffsetNeu = 0.0;
            tableItemRefShapeLine3.EditProtected = false;
            tableItemRefShapeLine3.LineScaleLineSet = ShapeLineSet.None;
            tableItemRefShapeLine3.LineStyleFormula = 141946;
            tableItemRefShapeLine3.SetS("Description", 141492);
            tableItemRefShapeLine3.UiResourceName = 141976;
            shapeLineTable6.AddToTable(tableItemRefShapeLine3);
            // Row 5 uses formula 135938 with resource 135678, as on the creation path.
            tableItemRefShapeLine3 = shapeLineTable6.AddShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.Red = 150;
            tableItemRefShapeLine3.Green = 150;
            tableItemRefShapeLine3.Blue = 150;
            tableItemRefShapeLine3.Alpha = byte.MaxValue;
            tableItemRefShapeLine3.LineWidthMlcm = 300.0;
            tableItemRefShapeLine3.LineScaleFeatAlt = 3.0;
            tableItemRefShapeLine3.LineScaleFeatNeu = 200.0;
            tableItemRefShapeLine3.LineScaleGapAlt = 3.0;
            tableItemRefShapeLine3.LineScaleGapNeu = 200.0;
            tableItemRefShapeLine3.LineScaleOffsetAlt = 0.0;
            tableItemRefShapeLine3.LineScaleOffsetNeu = 0.0;
            tableItemRefShapeLine3.LineScaleLineSet = ShapeLineSet.None;
            tableItemRefShapeLine3.LineStyleFormula = 135938;
            tableItemRefShapeLine3.SetS("Description", 149693);
            tableItemRefShapeLine3.UiResourceName = 135678;
            shapeLineTable6.AddToTable(tableItemRefShapeLine3);
            // Row 6 has no location, with formula 136285 and resource 136274.
            tableItemRefShapeLine3 = shapeLineTable6.AddShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.Red = 150;
            tableItemRefShapeLine3.Green = 150;
            tableItemRefShapeLine3.Blue = 150;
            tableItemRefShapeLine3.Alpha = byte.MaxValue;
            tableItemRefShapeLine3.LineWidthMlcm = 300.0;
            tableItemRefShapeLine3.LineScaleFeatAlt = 3.0;
            tableItemRefShapeLine3.LineScaleFeatNeu = 200.0;
            tableItemRefShapeLine3.LineScaleGapAlt = 3.0;
            tableItemRefShapeLine3.LineScaleGapNeu = 200.0;
            tableItemRefShapeLine3.LineScaleOffsetAlt = 0.0;
            tableItemRefShapeLine3.LineScaleOffsetNeu = 0.0;
            tableItemRefShapeLine3.LineScaleLineSet = ShapeLineSet.None;
            tableItemRefShapeLine3.LineStyleFormula = 136285;
            tableItemRefShapeLine3.SetS("Description", 149657);
            tableItemRefShapeLine3.UiResourceName = 136274;
            shapeLineTable6.AddToTable(tableItemRefShapeLine3);
            tableItemRefShapeLine3 = shapeLineTable6.AddShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.LineLocationForMainLine = ShapeLocation.Left;
            tableItemRefShapeLine3.Red = 150;
            tableItemRefShapeLine3.Green = 150;
            tableItemRefShapeLine3.Blue = 150;
            tableItemRefShapeLine3.Alpha = byte.MaxValue;
            tableItemRefShapeLine3.LineWidthMlcm = 300.0;
            tableItemRefShapeLine3.LineScaleFeatAlt = 3.0;
            tableItemRefShapeLine3.LineScaleFeatNeu = 200.0;
            tableItemRefShapeLine3.LineScaleGapAlt = 3.0;
            tableItemRefShapeLine3.LineScaleGapNeu = 200.0;
            tableItemRefShapeLine3.LineScaleOffsetAlt = 0.0;
            tableItemRefShapeLine3.LineScaleOffsetNeu = 0.0;
            tableItemRefShapeLine3.LineScaleLineSet = ShapeLineSet.None;
            tableItemRefShapeLine3.LineStyleFormula = 136028;
            tableItemRefShapeLine3.SetS("Description", 149738);
            tableItemRefShapeLine3.UiResourceName = 135738;
            shapeLineTable6.AddToTable(tableItemRefShapeLine3);
            tableItemRefShapeLine3 = shapeLineTable6.AddShapeLine();
            tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            tableItemRefShapeLine3.LineLocationForMainLine = ShapeLocation.Right;
            tableItemRefShapeLine3.Red = 150;
            tableItemRefShapeLine3.Green = 150;
            tableItemRefShapeLine3.Blue = 150;
            tableItemRefShapeLine3.Alpha = byte.MaxValue;
            tableItemRefShapeLine3.LineWidthMlcm = 300.0;
            tableItemRefShapeLine3.LineScaleFeatAlt = 3.0;
            tableItemRefShapeLine3.LineScaleFeatNeu = 200.0;
            tableItemRefShapeLine3.LineScaleGapAlt = 3.0;
            tableItemRefShapeLine3.LineScaleGapNeu = 200.0;
            tableItemRefShapeLine3.LineScaleOffsetAlt = 0.0;
            tableItemRefShapeLine3.LineScaleOffsetNeu = 0.0;
            tableItemRefShapeLine3.LineScaleLineSet = ShapeLineSet.None;
            tableItemRefShapeLine3.LineStyleFormula = 136315;
            tableItemRefShapeLine3.SetS("Description", 149982);
            tableItemRefShapeLine3.UiResourceName = 136304;
            shapeLineTable6.AddToTable(tableItemRefShapeLine3);
            // The mark matches the creation branch, with reference formula 141630.
            ITableRefShapeMark shapeMarkTable6 = singleShape6.TableShapeMark;
            ITableItemRefShapeMark tableItemRefShapeMark3 = shapeMarkTable6.AddShapeMark();
            tableItemRefShapeMark3.SideName = ShapeSide.Right;
            tableItemRefShapeMark3.Size = 25;
            tableItemRefShapeMark3.SideReferenceFormula = 141630;
            tableItemRefShapeMark3.MarkContentKind = MarkContentKind.StandardText;
            tableItemRefShapeMark3.Text = Extra.GetTextValue(141987);
            tableItemRefShapeMark3.Description = 66254;
            // Final step. The metadata, the base size and all three shapes have now been handled,
            // and nothing tells the caller which parts were created and which were extended.
            shapeMarkTable6.AddToTable(tableItemRefShapeMark3);
        }
    }
}
