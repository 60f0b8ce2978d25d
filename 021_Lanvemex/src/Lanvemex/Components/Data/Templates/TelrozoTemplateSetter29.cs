/*
 * Fills the pattern data passed to SetTemplateData with a fixed set of rows: three dimensioning
 * items, four grading points and, for one shape size, a single shape with its base element keys
 * and six shape lines. The rows are tied together by one shape size Guid and by 16-bit keys in the
 * 59499–59520 range, so a key written in one table is referenced by rows of another. The base line
 * part either builds a new single shape or, when the size already holds one with key 59507,
 * extends that shape; both paths append the same six shape line rows. The class has no fields, and
 * each call writes straight into the given object.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    ///     Template при помощи которого можно создавать некоторые таблицы из файла шаблона.<br />
    ///     Данный шаблон заполняет спецификацию размеров и точек градации и формирует базовую линию.<br />
    ///     Данный шаблон используется в Генератор Контуров Страховок
    /// </summary>
    [Guid("8895bc17-bcd5-465c-a359-b4f0a646b83e")]
    public sealed class TelrozoTemplateSetter29: ITelrozoTemplateSetter
    {
        #region ITelrozoTemplateSetter implementation

        /// <summary>
        ///     Корректировка данных кроя, после загрузки данных из файла шаблона
        /// </summary>
        /// <param name="shapeData">Данных кроя</param>
        public void SetTemplateData( IShapeData shapeData )
        {
            // The selected size is set to the same Guid used by every size-specific row below and
            // by the shape size lookup in the base line part. Changing one of them alone leaves
            // the rows pointing at a different size than the one selected.
            shapeData.Grading.SelectedShapeSizeId = new Guid( "11111111-2222-3333-4444-555555555555" );

            #region Спецификация размеров

            {
                // Each of the three dimensioning items is created by this table's CreateItem and
                // joins the table only when Add is called at the end of its block.
                ITableRefDimensioning tableRefDimensioning = shapeData.GetTableRefDimensioning();
                {
                    // First item, key 59499. It is the only item marked IsVerifier and the only
                    // one given a ReferenceStartId (59504); the next two get a ReferenceEndId
                    // instead.
                    ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.CreateItem();
                    tableItemRefDimensioning.SetS( "IsVerifier", true );
                    // Every row in this file that sets a TypeId uses the same LayerTypeLibrary
                    // value, cast to UInt16 and wrapped in a Key16.
                    tableItemRefDimensioning.SetS( "TypeId", new Key16( ( UInt16 )Enums.Pattern.LayerTypeLibrary.InsureContourGradingPonit ) );
                    tableItemRefDimensioning.ShapeTypeControlId = new Guid( "fc1a4e9b-284f-404e-bda4-fb4bb0b3158f" );
                    tableItemRefDimensioning.Key = new Key16( 59499 );
                    tableItemRefDimensioning.SetS( "ReferenceStartId", new Nullable<Key16>( new Key16( 59504 ) ) );
                    // Size-specific data is bound to the selected size Guid. Only this item sets
                    // SizeStep and SizeValue explicitly, both to zero; the other two keep whatever
                    // CreateSizeSpecificData gives them.
                    ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificData();
                    sizeSpecificDimensioningData.ShapeSizeId = new Guid( "11111111-2222-3333-4444-555555555555" );
                    sizeSpecificDimensioningData.SetS( "SizeStep", 0f );
                    sizeSpecificDimensioningData.SetS( "SizeValue", ( Int16 )0 );
                    tableItemRefDimensioning.AddSizeSpecificDimensioningData( sizeSpecificDimensioningData );
                    // Two concrete entries are added to this item. Their LayerId values 59509 and
                    // 59511 are the same numbers used below as grading point keys. Each
                    // StartGradingPointKey names the partner point of that pair: 59509 starts from
                    // 59510, and 59511 starts from 59512.
                    IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
                    concreteDimensioningData.SetS( "LayerId", new Key16( 59509 ) );
                    concreteDimensioningData.StartGradingPointKey = new Key16( 59510 );
                    // Both dependency multipliers are zero in every concrete entry of this file.
                    concreteDimensioningData.SetS( "DependendyYMultiplexer", 0f );
                    concreteDimensioningData.SetS( "DependendyXMultiplexer", 0f );
                    tableItemRefDimensioning.AddConcreteDimensioningData( concreteDimensioningData );
                    // The second concrete entry is built the same way, for the other point pair,
                    // 59511 and 59512.
                    concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
                    concreteDimensioningData.SetS( "LayerId", new Key16( 59511 ) );
                    concreteDimensioningData.StartGradingPointKey = new Key16( 59512 );
                    concreteDimensioningData.SetS( "DependendyYMultiplexer", 0f );
                    concreteDimensioningData.SetS( "DependendyXMultiplexer", 0f );
                    tableItemRefDimensioning.AddConcreteDimensioningData( concreteDimensioningData );
                    tableRefDimensioning.Add( tableItemRefDimensioning );
                }
                {
                    // Second item, key 59500, ends at reference 59505. Its single concrete entry
                    // on layer 59501 starts at grading point 59509.
                    ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.CreateItem();
                    tableItemRefDimensioning.SetS( "TypeId", new Key16( ( UInt16 )Enums.Pattern.LayerTypeLibrary.InsureContourGradingPonit ) );
                    tableItemRefDimensioning.ShapeTypeControlId = new Guid( "fc1a4e9b-284f-404e-bda4-fb4bb0b3158f" );
                    tableItemRefDimensioning.Key = new Key16( 59500 );
                    tableItemRefDimensioning.SetS( "ReferenceEndId", new Nullable<Key16>( new Key16( 59505 ) ) );
                    ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificData();
                    sizeSpecificDimensioningData.ShapeSizeId = new Guid( "11111111-2222-3333-4444-555555555555" );
                    tableItemRefDimensioning.AddSizeSpecificDimensioningData( sizeSpecificDimensioningData );
                    IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
                    concreteDimensioningData.SetS( "LayerId", new Key16( 59501 ) );
                    concreteDimensioningData.StartGradingPointKey = new Key16( 59509 );
                    concreteDimensioningData.SetS( "DependendyYMultiplexer", 0f );
                    concreteDimensioningData.SetS( "DependendyXMultiplexer", 0f );
                    tableItemRefDimensioning.AddConcreteDimensioningData( concreteDimensioningData );
                    tableRefDimensioning.Add( tableItemRefDimensioning );
                }
                {
                    // Third item, key 59502, ends at reference 59506. Its concrete entry on layer
                    // 59503 starts at grading point 59512, so the two end-referenced items start
                    // from one point of each pair.
                    ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.CreateItem();
                    tableItemRefDimensioning.SetS( "TypeId", new Key16( ( UInt16 )Enums.Pattern.LayerTypeLibrary.InsureContourGradingPonit ) );
                    tableItemRefDimensioning.ShapeTypeControlId = new Guid( "fc1a4e9b-284f-404e-bda4-fb4bb0b3158f" );
                    tableItemRefDimensioning.Key = new Key16( 59502 );
                    tableItemRefDimensioning.SetS( "ReferenceEndId", new Nullable<Key16>( new Key16( 59506 ) ) );
                    ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificData();
                    sizeSpecificDimensioningData.ShapeSizeId = new Guid( "11111111-2222-3333-4444-555555555555" );
                    tableItemRefDimensioning.AddSizeSpecificDimensioningData( sizeSpecificDimensioningData );
                    IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
                    concreteDimensioningData.SetS( "LayerId", new Key16( 59503 ) );
                    concreteDimensioningData.StartGradingPointKey = new Key16( 59512 );
                    concreteDimensioningData.SetS( "DependendyYMultiplexer", 0f );
                    concreteDimensioningData.SetS( "DependendyXMultiplexer", 0f );
                    tableItemRefDimensioning.AddConcreteDimensioningData( concreteDimensioningData );
                    tableRefDimensioning.Add( tableItemRefDimensioning );
                }
            }

            #endregion

            #region Спецификация точек градации

            {
                // Four grading points are added, keys 59509 to 59512, each with exactly one
                // GradingPointDependency. They form two mutual pairs: 59509 and 59510 point at
                // each other on the vertical axis, and 59511 and 59512 do so on the horizontal
                // axis.
                ITableRefGradingPoint tableRefGradingPoint = shapeData.GetTableRefGradingPoint();
                {
                    // Point 59511 depends horizontally on 59512. The dependency is created from
                    // the item, configured, and attached with AddDependency before the item itself
                    // is added to the table.
                    ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.CreateItem();
                    tableItemRefGradingPoint.SetS( "TypeId", new Key16( ( UInt16 )Enums.Pattern.LayerTypeLibrary.InsureContourGradingPonit ) );
                    IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency( GradingPointDependendyKind.GradingPointDependency );
                    gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                    gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 59512 ) );
                    tableItemRefGradingPoint.AddDependency( gradingPointDependencyRef );
                    // All four grading points share this ShapeTypeControlId, which differs from
                    // the one set on the dimensioning items.
                    tableItemRefGradingPoint.ShapeTypeControlId = new Guid( "DCAF4BD8-E235-493E-A50A-494DCC62EE95" );
                    tableItemRefGradingPoint.Key = new Key16( 59511 );
                    tableRefGradingPoint.Add( tableItemRefGradingPoint );
                }
                {
                    // Point 59509 depends vertically on 59510.
                    ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.CreateItem();
                    tableItemRefGradingPoint.SetS( "TypeId", new Key16( ( UInt16 )Enums.Pattern.LayerTypeLibrary.InsureContourGradingPonit ) );
                    IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency( GradingPointDependendyKind.GradingPointDependency );
                    gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                    gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 59510 ) );
                    tableItemRefGradingPoint.AddDependency( gradingPointDependencyRef );
                    tableItemRefGradingPoint.ShapeTypeControlId = new Guid( "DCAF4BD8-E235-493E-A50A-494DCC62EE95" );
                    tableItemRefGradingPoint.Key = new Key16( 59509 );
                    tableRefGradingPoint.Add( tableItemRefGradingPoint );
                }
                {
                    // Point 59512 depends horizontally back on 59511, closing the horizontal pair.
                    ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.CreateItem();
                    tableItemRefGradingPoint.SetS( "TypeId", new Key16( ( UInt16 )Enums.Pattern.LayerTypeLibrary.InsureContourGradingPonit ) );
                    IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency( GradingPointDependendyKind.GradingPointDependency );
                    gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                    gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 59511 ) );
                    tableItemRefGradingPoint.AddDependency( gradingPointDependencyRef );
                    tableItemRefGradingPoint.ShapeTypeControlId = new Guid( "DCAF4BD8-E235-493E-A50A-494DCC62EE95" );
                    tableItemRefGradingPoint.Key = new Key16( 59512 );
                    tableRefGradingPoint.Add( tableItemRefGradingPoint );
                }
                {
                    // Point 59510 depends vertically back on 59509, closing the vertical pair.
                    ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.CreateItem();
                    tableItemRefGradingPoint.SetS( "TypeId", new Key16( ( UInt16 )Enums.Pattern.LayerTypeLibrary.InsureContourGradingPonit ) );
                    IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency( GradingPointDependendyKind.GradingPointDependency );
                    gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                    gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 59509 ) );
                    tableItemRefGradingPoint.AddDependency( gradingPointDependencyRef );
                    tableItemRefGradingPoint.ShapeTypeControlId = new Guid( "DCAF4BD8-E235-493E-A50A-494DCC62EE95" );
                    tableItemRefGradingPoint.Key = new Key16( 59510 );
                    tableRefGradingPoint.Add( tableItemRefGradingPoint );
                }
            }

            #endregion

            #region Базовая линия

            {
                // The shape size is looked up by the same Guid as the selected size.
                // FirstOrDefault gives null when none of the existing sizes has it.
                IShapeSize shapeSize = shapeData.GetShapeSizes().FirstOrDefault( a => a.Id == new Guid( "11111111-2222-3333-4444-555555555555" ) );
                if ( shapeSize == null )
                {
                    // When the size is missing, a new one named ShapeSize is created, marked
                    // IsVerifier, and given the Guid, so the selected size id set at the start of
                    // the method matches it.
                    shapeSize = shapeData.CreateShapeSize( "ShapeSize" );
                    shapeSize.SetS( "IsVerifier", true );
                    shapeSize.Id = new Guid( "11111111-2222-3333-4444-555555555555" );
                }
                // The single shape is recognized only by MetaData.Key.Key equal to 59507. With no
                // such shape a new one is built here; otherwise the existing one is extended in
                // the else branch. Both branches add the same base element keys and the same six
                // shape line rows, so a change to one branch must be made in the other as well.
                if ( !shapeSize.SingleShapes.Any( a => a.MetaData.Key.Key == 59507 ) )
                {
                    // The new single shape is created for the size found or created above.
                    ISingleShape singleShape = shapeData.CreateSingleShape( shapeSize );
                    IShapeElement identityShape = singleShape.GetShapeElement();
                    // The identity rectangle uses 59508 and 59509. 59508 reappears below as the
                    // ParentId of two shape lines, and 59509 is one of the grading points.
                    singleShape.SetIdentityRectangle( 59508, 59509 );
                    // The shape is marked as manual input and given the same TypeId as the
                    // dimensioning items and grading points.
                    singleShape.ShapeInputType = ShapeInputType.Manual;
                    singleShape.SetS( "TypeId", new Key16( ( UInt16 )Enums.Pattern.LayerTypeLibrary.InsureContourGradingPonit ) );
                    IShapeElement ruleForShapeElements = singleShape.BaseShapeElement;
                    ruleForShapeElements.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;
                    ruleForShapeElements.Add( new Key16( 59510 ) );
                    ruleForShapeElements.Add( new Key16( 59519 ) );
                    ruleForShapeElements.Add( new Key16( 59520 ) );
                    ruleForShapeElements.Add( new Key16( 59514 ) );
                    ruleForShapeElements.Add( new Key16( 59512 ) );
                    ruleForShapeElements.Add( new Key16( 59509 ) );
                    ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;
                    {
                        // Main base line tied to grading point 59509, with angle parameter 90,
                        // zero length and radius, grading period 1 and attribute type 5. It sets
                        // no LineLocationForMainLine, unlike its pair 59515.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "GradingPeriodId", ( UInt16 )1 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        // Angle is written as 0 while AngleParameter holds 90. Both are set on
                        // every shape line row in this file.
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "PatternDataLibraryOriginSizeId", ( UInt16 )0 );
                        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.BaseLine;
                        tableItemRefShapeLine.GradingPointKey = new Key16( 59509 );
                        tableItemRefShapeLine.SetS( "AttributesTypeId", 5 );
                        tableItemRefShapeLine.SetS( "AttributesIsUse", false );
                        tableItemRefShapeLine.SetS( "AttributesWeight", 0 );
                        tableItemRefShapeLine.SetS( "AttributesIsEnable", true );
                        tableItemRefShapeLine.Key = new Key16( 59513 );
                        // LinkKey is a Key32 carrying the same number as the Key16 row key, and
                        // the two are set together in every row.
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59513 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // This row sets the BaseLine type and ParentId 59508 from the identity
                        // rectangle, but neither a curve type nor a grading point key. It also
                        // sets IsLocked false and IsVisible true.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.BaseLine;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "ParentId", new Key16( 59508 ) );
                        tableItemRefShapeLine.SetS( "IsLocked", false );
                        tableItemRefShapeLine.SetS( "IsVisible", true );
                        tableItemRefShapeLine.Key = new Key16( 59514 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59514 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // Right-half counterpart of 59513, with identical settings except grading
                        // point 59510 and key 59515.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "GradingPeriodId", ( UInt16 )1 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "PatternDataLibraryOriginSizeId", ( UInt16 )0 );
                        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.BaseLine;
                        tableItemRefShapeLine.GradingPointKey = new Key16( 59510 );
                        tableItemRefShapeLine.SetS( "AttributesTypeId", 5 );
                        tableItemRefShapeLine.SetS( "AttributesIsUse", false );
                        tableItemRefShapeLine.SetS( "AttributesWeight", 0 );
                        tableItemRefShapeLine.SetS( "AttributesIsEnable", true );
                        tableItemRefShapeLine.Key = new Key16( 59515 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59515 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // Right-half counterpart of 59514, key 59516, again with ParentId 59508.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.BaseLine;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "ParentId", new Key16( 59508 ) );
                        tableItemRefShapeLine.SetS( "IsLocked", false );
                        tableItemRefShapeLine.SetS( "IsVisible", true );
                        tableItemRefShapeLine.Key = new Key16( 59516 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59516 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "PatternDataLibraryOriginSizeId", ( UInt16 )0 );
                        tableItemRefShapeLine.GradingPointKey = new Key16( 59511 );
                        tableItemRefShapeLine.Key = new Key16( 59517 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59517 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // Right-half counterpart of 59517, key 59518, on grading point 59512.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "PatternDataLibraryOriginSizeId", ( UInt16 )0 );
                        tableItemRefShapeLine.GradingPointKey = new Key16( 59512 );
                        tableItemRefShapeLine.Key = new Key16( 59518 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59518 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                }
                else
                {
                    // Any returned true on the same predicate, so this lookup finds the shape. If
                    // several shapes share key 59507, the first one in SingleShapes is used.
                    ISingleShape singleShape = shapeSize.SingleShapes.FirstOrDefault( a => a.MetaData.Key.Key == 59507 );
                    IShapeElement identityShape = singleShape.BaseShapeElement;
                    // An anchor is chosen as the first existing element key whose number modulo
                    // 1000 is 510. For example, 59510 % 1000 = 510, while 59509 gives 509. If none
                    // matches, FirstOrDefault returns the default Key16, and that value is what
                    // the inserts receive.
                    Key16 key16 = identityShape.GetShapeElementInternalData().FirstOrDefault( a => ( a.Key % 1000 ) == 510 );
                    // 59510, 59519 and 59520 are inserted relative to the anchor; the first call
                    // passes true and the next two pass false. Then 59514, 59512 and 59509 are
                    // appended at the end. These are the same keys the new-shape branch adds, but
                    // the mirror type is left as it already is.
                    identityShape.Insert( new Key16( 59510 ), key16, true );
                    identityShape.Insert( new Key16( 59519 ), key16, false );
                    identityShape.Insert( new Key16( 59520 ), key16, false );
                    identityShape.Add( new Key16( 59514 ) );
                    identityShape.Add( new Key16( 59512 ) );
                    identityShape.Add( new Key16( 59509 ) );
                    // The six shape lines below repeat the new-shape branch row for row, keys
                    // 59513 to 59518 with matching LinkKey values, and go into the existing
                    // shape's table.
                    ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;
                    {
                        // Base line on grading point 59509, key 59513, same settings as in the
                        // new-shape branch.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "GradingPeriodId", ( UInt16 )1 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "PatternDataLibraryOriginSizeId", ( UInt16 )0 );
                        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.BaseLine;
                        tableItemRefShapeLine.GradingPointKey = new Key16( 59509 );
                        tableItemRefShapeLine.SetS( "AttributesTypeId", 5 );
                        tableItemRefShapeLine.SetS( "AttributesIsUse", false );
                        tableItemRefShapeLine.SetS( "AttributesWeight", 0 );
                        tableItemRefShapeLine.SetS( "AttributesIsEnable", true );
                        tableItemRefShapeLine.Key = new Key16( 59513 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59513 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // Row 59514 with ParentId 59508, no curve type and no grading point, as
                        // above.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.BaseLine;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "ParentId", new Key16( 59508 ) );
                        tableItemRefShapeLine.SetS( "IsLocked", false );
                        tableItemRefShapeLine.SetS( "IsVisible", true );
                        tableItemRefShapeLine.Key = new Key16( 59514 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59514 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // Right-half base line on grading point 59510, key 59515.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "GradingPeriodId", ( UInt16 )1 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "PatternDataLibraryOriginSizeId", ( UInt16 )0 );
                        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.BaseLine;
                        tableItemRefShapeLine.GradingPointKey = new Key16( 59510 );
                        tableItemRefShapeLine.SetS( "AttributesTypeId", 5 );
                        tableItemRefShapeLine.SetS( "AttributesIsUse", false );
                        tableItemRefShapeLine.SetS( "AttributesWeight", 0 );
                        tableItemRefShapeLine.SetS( "AttributesIsEnable", true );
                        tableItemRefShapeLine.Key = new Key16( 59515 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59515 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // Right-half counterpart of 59514, key 59516, with ParentId 59508.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.BaseLine;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "ParentId", new Key16( 59508 ) );
                        tableItemRefShapeLine.SetS( "IsLocked", false );
                        tableItemRefShapeLine.SetS( "IsVisible", true );
                        tableItemRefShapeLine.Key = new Key16( 59516 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59516 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // Plain line on grading point 59511, key 59517, without main line type,
                        // grading period or attributes.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "PatternDataLibraryOriginSizeId", ( UInt16 )0 );
                        tableItemRefShapeLine.GradingPointKey = new Key16( 59511 );
                        tableItemRefShapeLine.Key = new Key16( 59517 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59517 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                    {
                        // Right-half counterpart of 59517, key 59518, on grading point 59512. This
                        // is the last row both branches add.
                        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                        tableItemRefShapeLine.SetS( "AngleParameter", 90 );
                        tableItemRefShapeLine.SetS( "RadiusParameter", 0 );
                        tableItemRefShapeLine.SetS( "LayerId", 0 );
                        tableItemRefShapeLine.SetS( "LengthParameter", 0 );
                        tableItemRefShapeLine.Angle = 0f;
                        tableItemRefShapeLine.SetS( "LengthParameterDirectory", 0f );
                        tableItemRefShapeLine.SetS( "PatternDataLibraryOriginSizeId", ( UInt16 )0 );
                        tableItemRefShapeLine.GradingPointKey = new Key16( 59512 );
                        tableItemRefShapeLine.Key = new Key16( 59518 );
                        tableItemRefShapeLine.SetS( "LinkKey", new Key32( 59518 ) );
                        tableRefShapeLine.Add( tableItemRefShapeLine );
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
