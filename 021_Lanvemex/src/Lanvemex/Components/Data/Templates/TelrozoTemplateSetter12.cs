/*
 * Fills a shape's data with one fixed template. It sets the shape id, appends grading table
 * entries, and then makes sure a shape size and a single shape with line construction rows exist.
 * SetTemplateData is the only entry point; it works entirely through the IShapeData it receives
 * and keeps no state of its own. Every entry follows the same order: create an item from its
 * owning collection, set its values, then Add it, with child entries added to their parent before
 * the parent is added. Grading point keys used by the dimensioning segments reappear as dependency
 * Keys and as line row DependingKeys, so these numbers must change together.
 */
namespace Lanvemex.Components.Data.Templates
{
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Gives the class a fixed GUID, which Type.GUID returns in place of one generated from the
    /// type.
    /// </summary>
    [Guid("2280399c-7787-4468-8c4b-e03020f18fec")]
    public sealed class TelrozoTemplateSetter12 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Writes into shapeData in place and returns nothing. shapeData is dereferenced on the
        /// first statement, so a null argument throws before anything is written.
        /// </summary>
        public void SetTemplateData( Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData )
        {
            // 135272 is the same number later passed to A.HUJ.J for both ShapeSizeId values and
            // used as the LanvemexShapeSizeId looked up below, so the shape id and its size entry
            // stay tied together.
            shapeData.SetShapeId(new Key16( 135272 ));
            // Both dimensioning items are appended here on every call without any lookup, unlike
            // the shape size near the end, which is reused when found.
            var tableRefDimensioning = shapeData.Grading.TableDimensioning;

            // CreateItem only makes the entry; it becomes part of the collection at the Add after
            // its segments are attached.
            var tableDimensioning = tableRefDimensioning.CreateItem();
            // 114992 is nonzero, so IsUsed is true. The second item created below never sets
            // IsUsed and keeps whatever CreateItem gives it.
            tableDimensioning.IsUsed = 114992 != 0;
            // Every table entry in this method names the same Table string; if it changes, all
            // copies must change together.
            tableDimensioning.SetS("Table", "74527~74612/MéÅMAßGRÖßð.xls");
            tableDimensioning.SetS("Symbol", new Key16( 137038 ));
            tableDimensioning.SetS("Value", 136174);
            tableDimensioning.SetS("DependingTable", 136129);
            {
                // Each size-specific entry binds this dimensioning item to one shape size through
                // ShapeSizeId.
                var sizeSpecificDimensioning = tableDimensioning.CreateSizeSpecificDimensioningData();
                // The A.HUJ.J argument, 135272, is the shape id set above, so this entry targets
                // the template's own size.
                sizeSpecificDimensioning.ShapeSizeId = new Guid( A.HUJ.J(135272) );
                sizeSpecificDimensioning.SetS("UseNominalDimension", 114996.AsClass());
                // unchecked keeps the conversion from throwing: 115004 minus 65536 is 49468, which
                // exceeds short.MaxValue, so the stored value wraps to 49468 minus 65536, that is
                // -16068.
                sizeSpecificDimensioning.SetS("NominalDimension", unchecked((short)( 115004 )));

                tableDimensioning.Add( sizeSpecificDimensioning );
            }

            {
                // Three concrete segments follow, each running from a start to an end grading
                // point key: 136183 to 136192, 136201 to 136210, and 137111 to 137120. The first
                // four keys are the ones whose positions the grading point dependencies below
                // define.
                var concreteDimensioning = tableDimensioning.CreateConcreteDimensioningData();
                concreteDimensioning.StartGradingPointKey = new Key16( 136183 );
                concreteDimensioning.EndGradingPointKey = new Key16( 136192 );
                concreteDimensioning.SetS("LocationRotation", 115008.AsClass());
                // LocationRotation and LocationScale are passed through AsClass, while most other
                // values in this method are passed as plain ints.
                concreteDimensioning.SetS("LocationScale", 115016.AsClass());

                tableDimensioning.Add( concreteDimensioning );
            }

            {
                var concreteDimensioning = tableDimensioning.CreateConcreteDimensioningData();
                concreteDimensioning.StartGradingPointKey = new Key16( 136201 );
                concreteDimensioning.EndGradingPointKey = new Key16( 136210 );
                concreteDimensioning.SetS("LocationRotation", 115024.AsClass());
                concreteDimensioning.SetS("LocationScale", 115032.AsClass());

                tableDimensioning.Add( concreteDimensioning );
            }

            {
                var concreteDimensioning = tableDimensioning.CreateConcreteDimensioningData();
                // The third segment uses keys that appear nowhere else in this method.
                concreteDimensioning.StartGradingPointKey = new Key16( 137111 );
                concreteDimensioning.EndGradingPointKey = new Key16( 137120 );
                concreteDimensioning.SetS("LocationRotation", 115040.AsClass());
                concreteDimensioning.SetS("LocationScale", 115048.AsClass());

                tableDimensioning.Add( concreteDimensioning );
            }
            // Added only after all four children are attached, so the item enters the collection
            // complete.
            tableRefDimensioning.Add( tableDimensioning );


            // The variable is reused; the first item was already added, so reassigning it leaves
            // that entry untouched.
            tableDimensioning = tableRefDimensioning.CreateItem();


            tableDimensioning.SetS("Table", "74527~74612/MéÅMAßGRÖßð.xls");
            tableDimensioning.SetS("Symbol", new Key16( 137038 ));
            // This item uses its own Value and DependingTable numbers, 136241 and 136230, but the
            // same Table and Symbol as the first.
            tableDimensioning.SetS("Value", 136241);


            tableDimensioning.SetS("DependingTable", 136230);


            {
                // This size-specific entry sets only ShapeSizeId, with no nominal dimension
                // values.
                var sizeSpecificDimensioning = tableDimensioning.CreateSizeSpecificDimensioningData();
                sizeSpecificDimensioning.ShapeSizeId = new Guid( A.HUJ.J(135272) );

                tableDimensioning.Add( sizeSpecificDimensioning );
            }


            {
                // This segment runs from 135486 to 136183, ending where the first item's first
                // segment starts.
                var concreteDimensioning = tableDimensioning.CreateConcreteDimensioningData();
                concreteDimensioning.StartGradingPointKey = new Key16( 135486 );
                concreteDimensioning.EndGradingPointKey = new Key16( 136183 );
                concreteDimensioning.SetS("LocationRotation", 115056.AsClass());
                concreteDimensioning.SetS("LocationScale", 115064.AsClass());

                tableDimensioning.Add( concreteDimensioning );
            }
            tableRefDimensioning.Add( tableDimensioning );


            // Four dependency entries follow. Each defines a grading point Key from the position
            // of another point, and all four share DependingKey 136047.
            var tableGradingPoint = shapeData.Grading.TableGradingPoint;

            {
                // The four entries pair up: 136201 is placed from 136210 and 136210 from 136201,
                // and likewise 136183 from 136192 and 136192 from 136183.
                var tableGradingPointDependency = tableGradingPoint.CreateItem();
                tableGradingPointDependency.SetS("Table", "74527~74612/MéÅMAßGRÖßð.xls");


                // C# allows casting any int to an enum, even one that matches no declared member,
                // so this cast never fails at this point.
                var gradingPointDependency = tableGradingPointDependency.CreateDependency( (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)( 115072 ) );
                gradingPointDependency.Orientation = (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)( 115076 );
                gradingPointDependency.KindPositionGradingPoint = new Key16( 136210 );
                // The dependency is built and added before the entry's own DependingKey and Key
                // are set; the entry reaches the collection only at the Add below.
                tableGradingPointDependency.AddDependency( gradingPointDependency );


                tableGradingPointDependency.SetS("DependingKey", new Key16( 136047 ));
                tableGradingPointDependency.Key = new Key16( 136201 );
                tableGradingPoint.Add( tableGradingPointDependency );
            }
            {
                var tableGradingPointDependency = tableGradingPoint.CreateItem();
                tableGradingPointDependency.SetS("Table", "74527~74612/MéÅMAßGRÖßð.xls");


                var gradingPointDependency = tableGradingPointDependency.CreateDependency( (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)( 115080 ) );
                gradingPointDependency.Orientation = (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)( 115084 );
                gradingPointDependency.KindPositionGradingPoint = new Key16( 136192 );
                tableGradingPointDependency.AddDependency( gradingPointDependency );


                tableGradingPointDependency.SetS("DependingKey", new Key16( 136047 ));
                tableGradingPointDependency.Key = new Key16( 136183 );
                tableGradingPoint.Add( tableGradingPointDependency );
            }
            {
                var tableGradingPointDependency = tableGradingPoint.CreateItem();
                tableGradingPointDependency.SetS("Table", "74527~74612/MéÅMAßGRÖßð.xls");


                var gradingPointDependency = tableGradingPointDependency.CreateDependency( (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)( 115088 ) );
                gradingPointDependency.Orientation = (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)( 115092 );
                gradingPointDependency.KindPositionGradingPoint = new Key16( 136201 );
                tableGradingPointDependency.AddDependency( gradingPointDependency );


                tableGradingPointDependency.SetS("DependingKey", new Key16( 136047 ));
                tableGradingPointDependency.Key = new Key16( 136210 );
                tableGradingPoint.Add( tableGradingPointDependency );
            }
            {
                var tableGradingPointDependency = tableGradingPoint.CreateItem();
                tableGradingPointDependency.SetS("Table", "74527~74612/MéÅMAßGRÖßð.xls");


                var gradingPointDependency = tableGradingPointDependency.CreateDependency( (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)( 115096 ) );
                gradingPointDependency.Orientation = (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)( 115100 );
                gradingPointDependency.KindPositionGradingPoint = new Key16( 136183 );
                tableGradingPointDependency.AddDependency( gradingPointDependency );


                tableGradingPointDependency.SetS("DependingKey", new Key16( 136047 ));
                tableGradingPointDependency.Key = new Key16( 136192 );
                tableGradingPoint.Add( tableGradingPointDependency );
            }


            // Compares against a freshly built Key16(135272), so a match depends on Key16 equality
            // comparing values. On a repeat call the size made earlier is found and reused.
            var firstShapeSize = shapeData.ShapeSizes.FirstOrDefault( a => a.LanvemexShapeSizeId == new Key16( 135272 ) );
            // Only when no size carries this id is one created, so the size part of the template
            // is not added twice.
            if ( firstShapeSize == null )
            {
                // The size is created from A.HUJ.J(74325). Its LanvemexShapeSizeId is assigned
                // afterwards, which is what the lookup above matches on later calls.
                firstShapeSize = shapeData.CreateShapeSize( A.HUJ.J(74325) );
                // 115104 is nonzero, so Active is set to true.
                firstShapeSize.SetS("Active", 115104 != 0);


                firstShapeSize.LanvemexShapeSizeId = new Key16( 135272 );
            }

            // Chooses between two paths by whether the size already holds a single shape with
            // metadata key 445688: if none exists a new shape is built, otherwise an existing one
            // is extended.
            if ( !firstShapeSize.SingleShapes.Any( a => a.MetaData.Key == new Key16( 445688 ) ) )
            {
                // The new shape is created against firstShapeSize, and its base element is created
                // straight after, before anchors and mirror settings are applied to it.
                var firstShapeBase = shapeData.CreateSingleShape( firstShapeSize );

                var shapeElement = firstShapeBase.CreateBaseShapeElement();


                // This anchor goes on the single shape itself and takes two ints, unlike the Key16
                // anchors added to the element below.
                firstShapeBase.AddAnchor( 115108, 115112 );
                // ShapeInputType, like the other enum fields below, is cast from the value A.CUJ.J
                // returns for its argument.
                firstShapeBase.ShapeInputType = (ShapeInputType)A.CUJ.J( 115116 );


                firstShapeBase.SetS("Rotation", 74527);


                // shapeMirror is only another name for shapeElement, so the mirror type and
                // anchors land on the base element itself.
                var shapeMirror = shapeElement;
                shapeMirror.MirrorType = (ShapeMirrorType)A.CUJ.J( 115120 );
                // Six element anchors are added in key order from 115124 to 115144, each 4 apart.
                shapeMirror.AddAnchor( new Key16( 115124 ) );
                shapeMirror.AddAnchor( new Key16( 115128 ) );
                shapeMirror.AddAnchor( new Key16( 115132 ) );
                shapeMirror.AddAnchor( new Key16( 115136 ) );
                shapeMirror.AddAnchor( new Key16( 115140 ) );
                shapeMirror.AddAnchor( new Key16( 115144 ) );


                // Six line rows follow. Rows 1, 3, 5 and 6 carry a DependingKey of 136183, 136192,
                // 136201 and 136210, the dependency Keys above. Rows 2 and 4 instead carry
                // Expression Key16(66254) with the fixed-size and balance marker flags.
                var tableShapeLineConstruction = firstShapeBase.TableShapeLine;

                {
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J( 115148 );
                    shapeItem.SetS("Width", 115152);
                    shapeItem.SetS("Height", 115156);
                    // unchecked wraps into ushort: 115160 minus 65536 gives 49624, which is
                    // stored. TempHeight below likewise stores 115188 minus 65536, that is 49652.
                    shapeItem.SetS("TempWidth", unchecked((ushort)( 115160 )));
                    shapeItem.SetS("AuxUpperWidth", 115164);
                    shapeItem.SetS("AuxUpperHeight", 115168);
                    shapeItem.SetS("LowerWidth", 115172.AsClass());
                    shapeItem.SetS("LowerHeight", 115180.AsClass());
                    shapeItem.SetS("TempHeight", unchecked((ushort)( 115188 )));
                    shapeItem.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J( 115192 );
                    // Ties this row to grading point 136183, whose position is defined by the
                    // second dependency entry.
                    shapeItem.SetS("DependingKey", new Key16( 136183 ));
                    // IsHip and MirrorSide receive raw ints, while IsTemplateBodyPanel and
                    // IsAutoSplinePoint receive bools from a nonzero test.
                    shapeItem.SetS("IsHip", 115196);
                    shapeItem.SetS("IsTemplateBodyPanel", 115200 != 0);
                    shapeItem.SetS("MirrorSide", 115204);
                    shapeItem.SetS("IsAutoSplinePoint", 115208 != 0);
                    // The Value and SeamAllowance pairs of all six rows are repeated unchanged in
                    // the matching rows of the other branch.
                    shapeItem.SetS("Value", 136274);

                    shapeItem.SetS("SeamAllowance", 136285);

                    tableShapeLineConstruction.Add( shapeItem );
                }

                {
                    // Row 2 sets no curve type and no DependingKey; it is driven by the Expression
                    // key instead.
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J( 115212 );
                    shapeItem.SetS("Width", 115216);
                    shapeItem.SetS("Height", 115220);
                    shapeItem.SetS("AuxUpperWidth", 115224);
                    shapeItem.SetS("AuxUpperHeight", 115228);
                    shapeItem.SetS("LowerWidth", 115232.AsClass());
                    shapeItem.SetS("LowerHeight", 115240.AsClass());
                    shapeItem.SetS("Expression", new Key16( 66254 ));
                    shapeItem.SetS("IsFixedSize", 115248 != 0);
                    shapeItem.SetS("ShouldAdjustBalanceMarkerLength", 115252 != 0);
                    shapeItem.SetS("Value", 137129);

                    shapeItem.SetS("SeamAllowance", 137140);

                    tableShapeLineConstruction.Add( shapeItem );
                }

                {
                    // Row 3 matches row 1 but also sets LineLocationForMainLine and depends on
                    // 136192. Its TempWidth and TempHeight wrap to 49736 and 49764.
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J( 115256 );
                    shapeItem.LineLocationForMainLine = (LineLocation)A.CUJ.J( 115260 );
                    shapeItem.SetS("Width", 115264);
                    shapeItem.SetS("Height", 115268);
                    shapeItem.SetS("TempWidth", unchecked((ushort)( 115272 )));
                    shapeItem.SetS("AuxUpperWidth", 115276);
                    shapeItem.SetS("AuxUpperHeight", 115280);
                    shapeItem.SetS("LowerWidth", 115284.AsClass());
                    shapeItem.SetS("LowerHeight", 115292.AsClass());
                    shapeItem.SetS("TempHeight", unchecked((ushort)( 115300 )));
                    shapeItem.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J( 115304 );
                    shapeItem.SetS("DependingKey", new Key16( 136192 ));
                    shapeItem.SetS("IsHip", 115308);
                    shapeItem.SetS("IsTemplateBodyPanel", 115312 != 0);
                    shapeItem.SetS("MirrorSide", 115316);
                    shapeItem.SetS("IsAutoSplinePoint", 115320 != 0);
                    shapeItem.SetS("Value", 136304);

                    shapeItem.SetS("SeamAllowance", 136315);

                    tableShapeLineConstruction.Add( shapeItem );
                }

                {
                    // Row 4 mirrors row 2 with its own size numbers and sets
                    // LineLocationForMainLine before the main line type.
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.LineLocationForMainLine = (LineLocation)A.CUJ.J( 115324 );
                    shapeItem.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J( 115328 );
                    shapeItem.SetS("Width", 115332);
                    shapeItem.SetS("Height", 115336);
                    shapeItem.SetS("AuxUpperWidth", 115340);
                    shapeItem.SetS("AuxUpperHeight", 115344);
                    shapeItem.SetS("LowerWidth", 115348.AsClass());
                    shapeItem.SetS("LowerHeight", 115356.AsClass());
                    shapeItem.SetS("Expression", new Key16( 66254 ));
                    shapeItem.SetS("IsFixedSize", 115364 != 0);
                    shapeItem.SetS("ShouldAdjustBalanceMarkerLength", 115368 != 0);
                    shapeItem.SetS("Value", 137159);

                    shapeItem.SetS("SeamAllowance", 137170);

                    tableShapeLineConstruction.Add( shapeItem );
                }

                {
                    // Row 5 has no TempWidth or main line type and depends on 136201. Its
                    // TempHeight 115408 wraps to 49872.
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J( 115372 );
                    shapeItem.SetS("Width", 115376);
                    shapeItem.SetS("Height", 115380);
                    shapeItem.SetS("AuxUpperWidth", 115384);
                    shapeItem.SetS("AuxUpperHeight", 115388);
                    shapeItem.SetS("LowerWidth", 115392.AsClass());
                    shapeItem.SetS("LowerHeight", 115400.AsClass());
                    shapeItem.SetS("TempHeight", unchecked((ushort)( 115408 )));
                    shapeItem.SetS("DependingKey", new Key16( 136201 ));
                    shapeItem.SetS("Value", 136334);

                    shapeItem.SetS("SeamAllowance", 136345);

                    tableShapeLineConstruction.Add( shapeItem );
                }
                {
                    // Row 6 adds a line location to row 5's layout and depends on 136210. Its
                    // TempHeight 115452 wraps to 49916.
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J( 115412 );
                    shapeItem.LineLocationForMainLine = (LineLocation)A.CUJ.J( 115416 );
                    shapeItem.SetS("Width", 115420);
                    shapeItem.SetS("Height", 115424);
                    shapeItem.SetS("AuxUpperWidth", 115428);
                    shapeItem.SetS("AuxUpperHeight", 115432);
                    shapeItem.SetS("LowerWidth", 115436.AsClass());
                    shapeItem.SetS("LowerHeight", 115444.AsClass());
                    shapeItem.SetS("TempHeight", unchecked((ushort)( 115452 )));
                    shapeItem.SetS("DependingKey", new Key16( 136210 ));
                    shapeItem.SetS("Value", 136364);

                    shapeItem.SetS("SeamAllowance", 136375);

                    tableShapeLineConstruction.Add( shapeItem );
                }
            }
            else
            {
                // Selects the shape to extend by metadata key 445692 among the size's single
                // shapes, and reads its base element without creating a new one.
                var firstShapeBase = firstShapeSize.SingleShapes.FirstOrDefault( a => a.MetaData.Key == new Key16( 445692 ) );

                var shapeElement = firstShapeBase.BaseShapeElement;
                // As in the other branch, this is an alias of the base element, so the anchors
                // below are added to that element.
                var shapeMirror = shapeElement;

                // The anchor found here is passed to the next three AddAnchor calls.
                var shapeMirrorAnchor = shapeMirror.GetShapeElementInternalData().FirstOrDefault( a => a.Key % 445696 == 445700 );
                // 115460, 115468 and 115476 are all nonzero, so each of these three anchors gets
                // true as its flag. The three anchors after them take only a key.
                shapeMirror.AddAnchor( new Key16( 115456 ), shapeMirrorAnchor, 115460 != 0 );
                shapeMirror.AddAnchor( new Key16( 115464 ), shapeMirrorAnchor, 115468 != 0 );
                shapeMirror.AddAnchor( new Key16( 115472 ), shapeMirrorAnchor, 115476 != 0 );

                shapeMirror.AddAnchor( new Key16( 115480 ) );
                shapeMirror.AddAnchor( new Key16( 115484 ) );
                shapeMirror.AddAnchor( new Key16( 115488 ) );


                // Adds the same six-row layout as the new-shape branch, with identical
                // DependingKey, Value and SeamAllowance numbers but different curve, size and flag
                // numbers.
                var tableShapeLineConstruction = firstShapeBase.TableShapeLine;

                {
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J( 115492 );
                    shapeItem.SetS("Width", 115496);
                    shapeItem.SetS("Height", 115500);
                    // TempWidth 115504 wraps to 49968 and TempHeight 115532 to 49996, following
                    // the same ushort rule as the first branch.
                    shapeItem.SetS("TempWidth", unchecked((ushort)( 115504 )));
                    shapeItem.SetS("AuxUpperWidth", 115508);
                    shapeItem.SetS("AuxUpperHeight", 115512);
                    shapeItem.SetS("LowerWidth", 115516.AsClass());
                    shapeItem.SetS("LowerHeight", 115524.AsClass());
                    shapeItem.SetS("TempHeight", unchecked((ushort)( 115532 )));
                    shapeItem.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J( 115536 );
                    shapeItem.SetS("DependingKey", new Key16( 136183 ));
                    shapeItem.SetS("IsHip", 115540);
                    shapeItem.SetS("IsTemplateBodyPanel", 115544 != 0);
                    shapeItem.SetS("MirrorSide", 115548);
                    shapeItem.SetS("IsAutoSplinePoint", 115552 != 0);
                    shapeItem.SetS("Value", 136274);

                    shapeItem.SetS("SeamAllowance", 136285);

                    tableShapeLineConstruction.Add( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J( 115556 );
                    shapeItem.SetS("Width", 115560);
                    shapeItem.SetS("Height", 115564);
                    shapeItem.SetS("AuxUpperWidth", 115568);
                    shapeItem.SetS("AuxUpperHeight", 115572);
                    shapeItem.SetS("LowerWidth", 115576.AsClass());
                    shapeItem.SetS("LowerHeight", 115584.AsClass());
                    shapeItem.SetS("Expression", new Key16( 66254 ));
                    shapeItem.SetS("IsFixedSize", 115592 != 0);
                    shapeItem.SetS("ShouldAdjustBalanceMarkerLength", 115596 != 0);
                    shapeItem.SetS("Value", 137129);

                    shapeItem.SetS("SeamAllowance", 137140);

                    tableShapeLineConstruction.Add( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J( 115600 );
                    shapeItem.LineLocationForMainLine = (LineLocation)A.CUJ.J( 115604 );
                    shapeItem.SetS("Width", 115608);
                    shapeItem.SetS("Height", 115612);
                    // TempWidth 115616 wraps to 50080 and TempHeight 115644 to 50108.
                    shapeItem.SetS("TempWidth", unchecked((ushort)( 115616 )));
                    shapeItem.SetS("AuxUpperWidth", 115620);
                    shapeItem.SetS("AuxUpperHeight", 115624);
                    shapeItem.SetS("LowerWidth", 115628.AsClass());
                    shapeItem.SetS("LowerHeight", 115636.AsClass());
                    shapeItem.SetS("TempHeight", unchecked((ushort)( 115644 )));
                    shapeItem.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J( 115648 );
                    shapeItem.SetS("DependingKey", new Key16( 136192 ));
                    shapeItem.SetS("IsHip", 115652);
                    shapeItem.SetS("IsTemplateBodyPanel", 115656 != 0);
                    shapeItem.SetS("MirrorSide", 115660);
                    shapeItem.SetS("IsAutoSplinePoint", 115664 != 0);
                    shapeItem.SetS("Value", 136304);

                    shapeItem.SetS("SeamAllowance", 136315);

                    tableShapeLineConstruction.Add( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.LineLocationForMainLine = (LineLocation)A.CUJ.J( 115668 );
                    shapeItem.ShapeMainLineType = (ShapeMainLineType)A.CUJ.J( 115672 );
                    shapeItem.SetS("Width", 115676);
                    shapeItem.SetS("Height", 115680);
                    shapeItem.SetS("AuxUpperWidth", 115684);
                    shapeItem.SetS("AuxUpperHeight", 115688);
                    shapeItem.SetS("LowerWidth", 115692.AsClass());
                    shapeItem.SetS("LowerHeight", 115700.AsClass());
                    shapeItem.SetS("Expression", new Key16( 66254 ));
                    shapeItem.SetS("IsFixedSize", 115708 != 0);
                    shapeItem.SetS("ShouldAdjustBalanceMarkerLength", 115712 != 0);
                    shapeItem.SetS("Value", 137159);

                    shapeItem.SetS("SeamAllowance", 137170);

                    tableShapeLineConstruction.Add( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J( 115716 );
                    shapeItem.SetS("Width", 115720);
                    shapeItem.SetS("Height", 115724);
                    shapeItem.SetS("AuxUpperWidth", 115728);
                    shapeItem.SetS("AuxUpperHeight", 115732);
                    shapeItem.SetS("LowerWidth", 115736.AsClass());
                    shapeItem.SetS("LowerHeight", 115744.AsClass());
                    // TempHeight 115752 wraps to 50216; in row 6 below, 115796 wraps to 50260.
                    shapeItem.SetS("TempHeight", unchecked((ushort)( 115752 )));
                    shapeItem.SetS("DependingKey", new Key16( 136201 ));
                    shapeItem.SetS("Value", 136334);

                    shapeItem.SetS("SeamAllowance", 136345);

                    tableShapeLineConstruction.Add( shapeItem );
                }
                {
                    var shapeItem = tableShapeLineConstruction.CreateItem();
                    shapeItem.ShapeCurveTypeForMainLine = (ShapeCurveType)A.CUJ.J( 115756 );
                    shapeItem.LineLocationForMainLine = (LineLocation)A.CUJ.J( 115760 );
                    shapeItem.SetS("Width", 115764);
                    shapeItem.SetS("Height", 115768);
                    shapeItem.SetS("AuxUpperWidth", 115772);
                    shapeItem.SetS("AuxUpperHeight", 115776);
                    shapeItem.SetS("LowerWidth", 115780.AsClass());
                    shapeItem.SetS("LowerHeight", 115788.AsClass());
                    shapeItem.SetS("TempHeight", unchecked((ushort)( 115796 )));
                    // Depends on grading point 136210, matching the last row of the new-shape
                    // branch, so both paths link their rows to the same four dependency Keys.
                    shapeItem.SetS("DependingKey", new Key16( 136210 ));
                    shapeItem.SetS("Value", 136364);

                    shapeItem.SetS("SeamAllowance", 136375);

                    tableShapeLineConstruction.Add( shapeItem );
                }
            }
        }
    }
}
