namespace Lanvemex.Components.Data.Templates
{
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    [Guid("2280399c-7787-4468-8c4b-e03020f18fec")]
    public sealed class TelrozoTemplateSetter12 : ITelrozoTemplateSetter
    {
        public void SetTemplateData( Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData )
        {
            // The shape key set here is the same key used to find or tag the size entry further
            // down. Keep the two in step.
            shapeData.ShapeKey = new Key16( 135272 );
            var tableRefDimensioning = shapeData.DimsTableRef;

            // The first dimensioning reference holds one size-specific entry and three concrete
            // location entries. It is registered with AddTableRef only after all of its data has
            // been added.
            var tableDimensioning = tableRefDimensioning.GetOrCreateTableItemRefDimensioning();
            // A non-zero constant compared with zero gives true, so this table reference is always
            // active.
            tableDimensioning.IsActive = 114992 != 0;
            tableDimensioning.Table = "74527~74612/MéÅMAßGRÖßð.xls";
            tableDimensioning.Symbol = new Key16( 137038 );
            tableDimensioning.Value = 136174;
            tableDimensioning.DependingTable = 136129;
            {
                // The size-specific entry ties this reference to one shape size. It is added
                // before the concrete entries.
                var sizeSpecificDimensioning = tableDimensioning.GetOrCreateDimensioningData();
                sizeSpecificDimensioning.ShapeSize = new Guid( "135272" );
                sizeSpecificDimensioning.UseNominalDimension = 114996.AsClass();
                // The unchecked cast keeps only the low 16 bits. For example, 115004 becomes
                // 49468, which reads as -16068 in a signed short.
                sizeSpecificDimensioning.NominalDimension = unchecked((short)( 115004 ));

                tableDimensioning.AddDimensioningData( sizeSpecificDimensioning );
            }

            {
                // Each concrete entry pairs an X key with a Y key. The keys in the first two
                // entries are the four grading-point keys defined further down, so those keys must
                // stay the same across both places.
                var concreteDimensioning = tableDimensioning.GetOrCreateConcreteDimensioningData();
                concreteDimensioning.LocationX = new Key16( 136183 );
                concreteDimensioning.LocationY = new Key16( 136192 );
                concreteDimensioning.LocationRotation = 115008.AsClass();
                concreteDimensioning.LocationScale = 115016.AsClass();

                tableDimensioning.AddDimensioningData( concreteDimensioning );
            }

            {
                var concreteDimensioning = tableDimensioning.GetOrCreateConcreteDimensioningData();
                concreteDimensioning.LocationX = new Key16( 136201 );
                concreteDimensioning.LocationY = new Key16( 136210 );
                concreteDimensioning.LocationRotation = 115024.AsClass();
                concreteDimensioning.LocationScale = 115032.AsClass();

                tableDimensioning.AddDimensioningData( concreteDimensioning );
            }

            {
                var concreteDimensioning = tableDimensioning.GetOrCreateConcreteDimensioningData();
                concreteDimensioning.LocationX = new Key16( 137111 );
                concreteDimensioning.LocationY = new Key16( 137120 );
                concreteDimensioning.LocationRotation = 115040.AsClass();
                concreteDimensioning.LocationScale = 115048.AsClass();

                tableDimensioning.AddDimensioningData( concreteDimensioning );
            }
            // The first reference is registered before the variable is reused. Moving this call
            // below the next GetOrCreate would register the second reference twice and drop the
            // first.
            tableRefDimensioning.AddTableRef( tableDimensioning );


            // The variable is reused for a second, separate table reference. It points to the same
            // table and Symbol but has its own Value and DependingTable.
            tableDimensioning = tableRefDimensioning.GetOrCreateTableItemRefDimensioning();


            tableDimensioning.Table = "74527~74612/MéÅMAßGRÖßð.xls";
            tableDimensioning.Symbol = new Key16( 137038 );
            tableDimensioning.Value = 136241;


            tableDimensioning.DependingTable = 136230;


            {
                // This size entry sets only ShapeSize. The nominal-dimension settings are left at
                // whatever GetOrCreate returns.
                var sizeSpecificDimensioning = tableDimensioning.GetOrCreateDimensioningData();
                sizeSpecificDimensioning.ShapeSize = new Guid( "135272" );

                tableDimensioning.AddDimensioningData( sizeSpecificDimensioning );
            }


            {
                var concreteDimensioning = tableDimensioning.GetOrCreateConcreteDimensioningData();
                concreteDimensioning.LocationX = new Key16( 135486 );
                concreteDimensioning.LocationY = new Key16( 136183 );
                concreteDimensioning.LocationRotation = 115056.AsClass();
                concreteDimensioning.LocationScale = 115064.AsClass();

                tableDimensioning.AddDimensioningData( concreteDimensioning );
            }
            tableRefDimensioning.AddTableRef( tableDimensioning );


            // Each grading-point block creates one dependency. All four blocks share DependingKey
            // 136047.
            var tableGradingPoint = shapeData.GradingPointsTableRef;

            {
                // The four blocks form two mirrored pairs. Value 136201 uses base 136210 and the
                // reverse, and value 136183 uses base 136192 and the reverse. Changing one key
                // means changing its partner.
                var tableGradingPointDependency = tableGradingPoint.GetOrCreateTableItemRefGradingPoint();
                tableGradingPointDependency.Table = "74527~74612/MéÅMAßGRÖßð.xls";


                var gradingPointDependency = tableGradingPointDependency.GetOrCreateGradingPointDependencyRef( (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)( 115072 ) );
                gradingPointDependency.Orientation = (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)( 115076 );
                gradingPointDependency.BaseAnchor = new Key16( 136210 );
                // The dependency is attached before DependingKey and Value are set. The table
                // reference is registered last, once it is complete.
                tableGradingPointDependency.AddDependency( gradingPointDependency );


                tableGradingPointDependency.DependingKey = new Key16( 136047 );
                tableGradingPointDependency.Value = 136201;
                tableGradingPoint.AddTableRef( tableGradingPointDependency );
            }
            {
                var tableGradingPointDependency = tableGradingPoint.GetOrCreateTableItemRefGradingPoint();
                tableGradingPointDependency.Table = "74527~74612/MéÅMAßGRÖßð.xls";


                var gradingPointDependency = tableGradingPointDependency.GetOrCreateGradingPointDependencyRef( (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)( 115080 ) );
                gradingPointDependency.Orientation = (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)( 115084 );
                gradingPointDependency.BaseAnchor = new Key16( 136192 );
                tableGradingPointDependency.AddDependency( gradingPointDependency );


                tableGradingPointDependency.DependingKey = new Key16( 136047 );
                tableGradingPointDependency.Value = 136183;
                tableGradingPoint.AddTableRef( tableGradingPointDependency );
            }
            {
                var tableGradingPointDependency = tableGradingPoint.GetOrCreateTableItemRefGradingPoint();
                tableGradingPointDependency.Table = "74527~74612/MéÅMAßGRÖßð.xls";


                var gradingPointDependency = tableGradingPointDependency.GetOrCreateGradingPointDependencyRef( (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)( 115088 ) );
                gradingPointDependency.Orientation = (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)( 115092 );
                gradingPointDependency.BaseAnchor = new Key16( 136201 );
                tableGradingPointDependency.AddDependency( gradingPointDependency );


                tableGradingPointDependency.DependingKey = new Key16( 136047 );
                tableGradingPointDependency.Value = 136210;
                tableGradingPoint.AddTableRef( tableGradingPointDependency );
            }
            {
                var tableGradingPointDependency = tableGradingPoint.GetOrCreateTableItemRefGradingPoint();
                tableGradingPointDependency.Table = "74527~74612/MéÅMAßGRÖßð.xls";


                var gradingPointDependency = tableGradingPointDependency.GetOrCreateGradingPointDependencyRef( (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependendyKind)( 115096 ) );
                gradingPointDependency.Orientation = (Lanvemex.Components.Data.PatternData.Tables.GradingPointDependencyOrientation)( 115100 );
                gradingPointDependency.BaseAnchor = new Key16( 136183 );
                tableGradingPointDependency.AddDependency( gradingPointDependency );


                tableGradingPointDependency.DependingKey = new Key16( 136047 );
                tableGradingPointDependency.Value = 136192;
                tableGradingPoint.AddTableRef( tableGradingPointDependency );
            }


            // The size entry is looked up by its shape key, so running the setter again reuses the
            // existing entry instead of adding a second size with the same key.
            var firstShapeSize = shapeData.ShapeSize.FirstOrDefault( a => a.ShapeKey == new Key16( 135272 ) );
            // A new size entry is created only when no entry with this key exists. It is keyed the
            // same way as ShapeKey on the shape data, so the lookup above finds it on a later run.
            if ( firstShapeSize == null )
            {
                firstShapeSize = shapeData.AddShapeSize( "74325" );
                firstShapeSize.Active = 115104 != 0;


                firstShapeSize.ShapeKey = new Key16( 135272 );
            }

            // Whether the base shape is built from scratch or completed depends only on whether
            // the size already holds a base shape with this key.
            if ( !firstShapeSize.ShapeBase.Any( a => a.ShapeKey == new Key16( 445688 ) ) )
            {
                // A new base shape is attached to the size entry found or created above.
                var firstShapeBase = shapeData.AddShapeBase( firstShapeSize );

                var shapeElement = firstShapeBase.ShapeElement;


                // The base shape's anchor and input type are set before the mirror and outline
                // data that build on them.
                firstShapeBase.AddAnchor( 115108, 115112 );
                firstShapeBase.InputType = (ShapeInputType)( 115116 );


                firstShapeBase.Rotation = 74527;


                // In the build path, the mirror control is read straight from the element and six
                // plain anchors are added in sequence.
                var shapeMirror = shapeElement.ShapeMirrorControlType;
                shapeMirror.MirrorType = (ShapeMirrorType)( 115120 );
                shapeMirror.AddAnchor( new Key16( 115124 ) );
                shapeMirror.AddAnchor( new Key16( 115128 ) );
                shapeMirror.AddAnchor( new Key16( 115132 ) );
                shapeMirror.AddAnchor( new Key16( 115136 ) );
                shapeMirror.AddAnchor( new Key16( 115140 ) );
                shapeMirror.AddAnchor( new Key16( 115144 ) );


                // Outline segments are added in the order they are created. The DependingKey
                // values of the curve segments reuse the grading-point keys 136183, 136192, 136201
                // and 136210.
                var tableShapeLineConstruction = firstShapeBase.ShapeTableShapeLine;

                {
                    // This curved segment depends on grading key 136183 and carries its own Value
                    // and SeamAllowance keys.
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.ShapeCurveType = (ShapeCurveType)( 115148 );
                    shapeItem.Width = 115152;
                    shapeItem.Height = 115156;
                    // The unchecked ushort cast keeps the low 16 bits. For example, 115160 - 65536
                    // gives 49624.
                    shapeItem.TempWidth = unchecked((ushort)( 115160 ));
                    shapeItem.AuxUpperWidth = 115164;
                    shapeItem.AuxUpperHeight = 115168;
                    shapeItem.LowerWidth = 115172.AsClass();
                    shapeItem.LowerHeight = 115180.AsClass();
                    shapeItem.TempHeight = unchecked((ushort)( 115188 ));
                    shapeItem.MainLineType = (ShapeMainLineType)( 115192 );
                    shapeItem.DependingKey = new Key16( 136183 );
                    shapeItem.IsHip = 115196;
                    shapeItem.IsTemplateBodyPanel = 115200 != 0;
                    shapeItem.MirrorSide = 115204;
                    shapeItem.IsAutoSplinePoint = 115208 != 0;
                    shapeItem.Value = 136274;

                    shapeItem.SeamAllowance = 136285;

                    // Each segment is registered only after all of its fields are set.
                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }

                {
                    // Straight segments set an Expression key instead of a DependingKey. All
                    // straight segments share the same expression key.
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.MainLineType = (ShapeMainLineType)( 115212 );
                    shapeItem.Width = 115216;
                    shapeItem.Height = 115220;
                    shapeItem.AuxUpperWidth = 115224;
                    shapeItem.AuxUpperHeight = 115228;
                    shapeItem.LowerWidth = 115232.AsClass();
                    shapeItem.LowerHeight = 115240.AsClass();
                    shapeItem.Expression = new Key16( 66254 );
                    shapeItem.IsFixedSize = 115248 != 0;
                    shapeItem.ShouldAdjustBalanceMarkerLength = 115252 != 0;
                    shapeItem.Value = 137129;

                    shapeItem.SeamAllowance = 137140;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.ShapeCurveType = (ShapeCurveType)( 115256 );
                    shapeItem.CurveLocation = (LineLocation)( 115260 );
                    shapeItem.Width = 115264;
                    shapeItem.Height = 115268;
                    shapeItem.TempWidth = unchecked((ushort)( 115272 ));
                    shapeItem.AuxUpperWidth = 115276;
                    shapeItem.AuxUpperHeight = 115280;
                    shapeItem.LowerWidth = 115284.AsClass();
                    shapeItem.LowerHeight = 115292.AsClass();
                    shapeItem.TempHeight = unchecked((ushort)( 115300 ));
                    shapeItem.MainLineType = (ShapeMainLineType)( 115304 );
                    shapeItem.DependingKey = new Key16( 136192 );
                    shapeItem.IsHip = 115308;
                    shapeItem.IsTemplateBodyPanel = 115312 != 0;
                    shapeItem.MirrorSide = 115316;
                    shapeItem.IsAutoSplinePoint = 115320 != 0;
                    shapeItem.Value = 136304;

                    shapeItem.SeamAllowance = 136315;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.CurveLocation = (LineLocation)( 115324 );
                    shapeItem.MainLineType = (ShapeMainLineType)( 115328 );
                    shapeItem.Width = 115332;
                    shapeItem.Height = 115336;
                    shapeItem.AuxUpperWidth = 115340;
                    shapeItem.AuxUpperHeight = 115344;
                    shapeItem.LowerWidth = 115348.AsClass();
                    shapeItem.LowerHeight = 115356.AsClass();
                    shapeItem.Expression = new Key16( 66254 );
                    shapeItem.IsFixedSize = 115364 != 0;
                    shapeItem.ShouldAdjustBalanceMarkerLength = 115368 != 0;
                    shapeItem.Value = 137159;

                    shapeItem.SeamAllowance = 137170;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }

                {
                    // The last two curve segments leave out the hip, body-panel, mirror-side and
                    // auto-spline fields, so those keep whatever GetOrCreate returns.
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.ShapeCurveType = (ShapeCurveType)( 115372 );
                    shapeItem.Width = 115376;
                    shapeItem.Height = 115380;
                    shapeItem.AuxUpperWidth = 115384;
                    shapeItem.AuxUpperHeight = 115388;
                    shapeItem.LowerWidth = 115392.AsClass();
                    shapeItem.LowerHeight = 115400.AsClass();
                    shapeItem.TempHeight = unchecked((ushort)( 115408 ));
                    shapeItem.DependingKey = new Key16( 136201 );
                    shapeItem.Value = 136334;

                    shapeItem.SeamAllowance = 136345;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }
                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.ShapeCurveType = (ShapeCurveType)( 115412 );
                    shapeItem.CurveLocation = (LineLocation)( 115416 );
                    shapeItem.Width = 115420;
                    shapeItem.Height = 115424;
                    shapeItem.AuxUpperWidth = 115428;
                    shapeItem.AuxUpperHeight = 115432;
                    shapeItem.LowerWidth = 115436.AsClass();
                    shapeItem.LowerHeight = 115444.AsClass();
                    shapeItem.TempHeight = unchecked((ushort)( 115452 ));
                    shapeItem.DependingKey = new Key16( 136210 );
                    shapeItem.Value = 136364;

                    shapeItem.SeamAllowance = 136375;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }
            }
            else
            {
                // The existing base shape is completed in place. Its ShapeTableShapeLine receives
                // the same six outline segments as in the build path, with the same Value and
                // SeamAllowance keys, so both paths end with matching segment keys.
                var firstShapeBase = firstShapeSize.ShapeBase.FirstOrDefault( a => a.ShapeKey == new Key16( 445692 ) );

                var shapeElement = firstShapeBase.ShapeElement;
                // GetOrCreate is used here, rather than the property read in the build path,
                // because an existing base shape may not yet have mirror control data.
                var shapeMirror = shapeElement.GetOrCreateShapeMirrorControlType();

                // This picks the first existing mirror anchor whose key, taken modulo the first
                // constant, equals the second constant. The three anchors below are added relative
                // to that anchor.
                var shapeMirrorAnchor = shapeMirror.ShapeMirrorControlAnchors.FirstOrDefault( a => a.Key % 445696 == 445700 );
                // Each of these three anchors takes the anchor found above and its own flag, which
                // is true because each constant is non-zero.
                shapeMirror.AddAnchor( new Key16( 115456 ), shapeMirrorAnchor, 115460 != 0 );
                shapeMirror.AddAnchor( new Key16( 115464 ), shapeMirrorAnchor, 115468 != 0 );
                shapeMirror.AddAnchor( new Key16( 115472 ), shapeMirrorAnchor, 115476 != 0 );

                // These three anchors are added without a reference anchor, the same way as in the
                // build path.
                shapeMirror.AddAnchor( new Key16( 115480 ) );
                shapeMirror.AddAnchor( new Key16( 115484 ) );
                shapeMirror.AddAnchor( new Key16( 115488 ) );


                var tableShapeLineConstruction = firstShapeBase.ShapeTableShapeLine;

                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.ShapeCurveType = (ShapeCurveType)( 115492 );
                    shapeItem.Width = 115496;
                    shapeItem.Height = 115500;
                    shapeItem.TempWidth = unchecked((ushort)( 115504 ));
                    shapeItem.AuxUpperWidth = 115508;
                    shapeItem.AuxUpperHeight = 115512;
                    shapeItem.LowerWidth = 115516.AsClass();
                    shapeItem.LowerHeight = 115524.AsClass();
                    shapeItem.TempHeight = unchecked((ushort)( 115532 ));
                    shapeItem.MainLineType = (ShapeMainLineType)( 115536 );
                    shapeItem.DependingKey = new Key16( 136183 );
                    shapeItem.IsHip = 115540;
                    shapeItem.IsTemplateBodyPanel = 115544 != 0;
                    shapeItem.MirrorSide = 115548;
                    shapeItem.IsAutoSplinePoint = 115552 != 0;
                    shapeItem.Value = 136274;

                    shapeItem.SeamAllowance = 136285;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.MainLineType = (ShapeMainLineType)( 115556 );
                    shapeItem.Width = 115560;
                    shapeItem.Height = 115564;
                    shapeItem.AuxUpperWidth = 115568;
                    shapeItem.AuxUpperHeight = 115572;
                    shapeItem.LowerWidth = 115576.AsClass();
                    shapeItem.LowerHeight = 115584.AsClass();
                    shapeItem.Expression = new Key16( 66254 );
                    shapeItem.IsFixedSize = 115592 != 0;
                    shapeItem.ShouldAdjustBalanceMarkerLength = 115596 != 0;
                    shapeItem.Value = 137129;

                    shapeItem.SeamAllowance = 137140;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.ShapeCurveType = (ShapeCurveType)( 115600 );
                    shapeItem.CurveLocation = (LineLocation)( 115604 );
                    shapeItem.Width = 115608;
                    shapeItem.Height = 115612;
                    shapeItem.TempWidth = unchecked((ushort)( 115616 ));
                    shapeItem.AuxUpperWidth = 115620;
                    shapeItem.AuxUpperHeight = 115624;
                    shapeItem.LowerWidth = 115628.AsClass();
                    shapeItem.LowerHeight = 115636.AsClass();
                    shapeItem.TempHeight = unchecked((ushort)( 115644 ));
                    shapeItem.MainLineType = (ShapeMainLineType)( 115648 );
                    shapeItem.DependingKey = new Key16( 136192 );
                    shapeItem.IsHip = 115652;
                    shapeItem.IsTemplateBodyPanel = 115656 != 0;
                    shapeItem.MirrorSide = 115660;
                    shapeItem.IsAutoSplinePoint = 115664 != 0;
                    shapeItem.Value = 136304;

                    shapeItem.SeamAllowance = 136315;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.CurveLocation = (LineLocation)( 115668 );
                    shapeItem.MainLineType = (ShapeMainLineType)( 115672 );
                    shapeItem.Width = 115676;
                    shapeItem.Height = 115680;
                    shapeItem.AuxUpperWidth = 115684;
                    shapeItem.AuxUpperHeight = 115688;
                    shapeItem.LowerWidth = 115692.AsClass();
                    shapeItem.LowerHeight = 115700.AsClass();
                    shapeItem.Expression = new Key16( 66254 );
                    shapeItem.IsFixedSize = 115708 != 0;
                    shapeItem.ShouldAdjustBalanceMarkerLength = 115712 != 0;
                    shapeItem.Value = 137159;

                    shapeItem.SeamAllowance = 137170;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }

                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.ShapeCurveType = (ShapeCurveType)( 115716 );
                    shapeItem.Width = 115720;
                    shapeItem.Height = 115724;
                    shapeItem.AuxUpperWidth = 115728;
                    shapeItem.AuxUpperHeight = 115732;
                    shapeItem.LowerWidth = 115736.AsClass();
                    shapeItem.LowerHeight = 115744.AsClass();
                    shapeItem.TempHeight = unchecked((ushort)( 115752 ));
                    shapeItem.DependingKey = new Key16( 136201 );
                    shapeItem.Value = 136334;

                    shapeItem.SeamAllowance = 136345;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }
                {
                    var shapeItem = tableShapeLineConstruction.GetOrCreateTableItemRefShapeLine();
                    shapeItem.ShapeCurveType = (ShapeCurveType)( 115756 );
                    shapeItem.CurveLocation = (LineLocation)( 115760 );
                    shapeItem.Width = 115764;
                    shapeItem.Height = 115768;
                    shapeItem.AuxUpperWidth = 115772;
                    shapeItem.AuxUpperHeight = 115776;
                    shapeItem.LowerWidth = 115780.AsClass();
                    shapeItem.LowerHeight = 115788.AsClass();
                    shapeItem.TempHeight = unchecked((ushort)( 115796 ));
                    shapeItem.DependingKey = new Key16( 136210 );
                    shapeItem.Value = 136364;

                    shapeItem.SeamAllowance = 136375;

                    tableShapeLineConstruction.AddTableRef( shapeItem );
                }
            }
        }
    }
}
