/*
 * Fills an IShapeData with a fixed two-shape template. It selects one shape size, appends twelve
 * dimensioning items and sixteen grading points to the grading tables, then finds or creates the
 * base size and builds or extends the two single shapes on it. SetTemplateData runs top to bottom
 * and branches only on the size lookup and on whether each shape already exists. It calls
 * AddShape1Lines and AddShape2Lines to append eight outline lines to each shape. One GUID literal
 * links the selected size, each item's grading point id and the base size's Id, and the string
 * keys GP01 to GP24 link the dimensioning entries, dependencies and line end points.
 */
namespace Lanvemex.Components.Data.Templates
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Implements the setter interface for TELROZO33 templates
    /// </summary>
    [System.Runtime.InteropServices.Guid("354e1283-d72b-4725-a406-380192c1ab52")]
    public sealed class TelrozoTemplateSetter33 : ITelrozoTemplateSetter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TelrozoTemplateSetter33" /> class.
        /// </summary>
        public TelrozoTemplateSetter33()
        {
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Sets template data to the pattern
        /// </summary>
        /// <param name="shapeData">The shape data.</param>
        // ReSharper disable once FunctionComplexityOverflow
        // ReSharper disable once CyclomaticComplexity
        public void SetTemplateData(IShapeData shapeData)
        {
            // Selects the size by id before that size is looked up or created near the end of the
            // method. The same literal is given to the size there, so after the call the selection
            // and the size agree whether the size already existed or was just added.
            shapeData.Grading.SelectedShapeSizeId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");

            // Every dimensioning item below is created from this one table and added back to it.
            // None of the additions looks for an existing entry with the same Identifier, so each
            // call appends all twelve items to whatever the table already holds.
            ITableRefDimensioning tableRefM = shapeData.Grading.TableDimensioning;

            #region Neck_1

            // Each item follows the same order: create it from the table, set flags and labels,
            // edit its size-specific data, attach its concrete entries, and only then add it with
            // AddItem. The first six items (the NECK, SCHOUDER and RUG pairs) set IsVariable and
            // carry two concrete entries each. The last six never touch IsVariable and carry one
            // entry each.
            ITableItemRefDimensioning neck1Item = tableRefM.Create();
            neck1Item.IsVariable = true;
            // Most _1 items go to SHAPE_1 and most _2 items to SHAPE_2, but not all.
            // WATERLOZE_TAILLE_1, WATERLOZE_TAILLE_2 and WATERLOZE_BORST_1 all use SHAPE_2, and
            // TAILLE_2 uses SHAPE_1.
            neck1Item.ShapeLabel = "SHAPE_1";
            // Every dimensioning item and every grading point in this method uses the same size
            // label, SIZE_REF.
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "NECK_1";
            // Vertical offset references are shared in pairs: REF_1 by both NECK items, REF_2 by
            // both SCHOUDER items, REF_3 by both RUG items, REF_4 by BORST_1 and
            // WATERLOZE_TAILLE_1, and REF_5 by TAILLE_1 and WATERLOZE_TAILLE_2. Only the last two
            // items use an X offset (REF_6) instead.
            neck1Item.DimensioningMeasureOffsetY = "REF_1";

            // The size-specific data is read here, edited, and assigned back two lines down.
            // Assigning it back means the item ends up with the edited values whether the getter
            // returns the item's own object or a copy.
            ISizeSpecificDimensioningData neck1Size34DimensioningData = neck1Item.SizeSpecificDimensioningData;

            // Every item gets this same grading point id, which is the GUID of the selected size.
            // Only some items also set GradingFactor and GradingDirection (see NECK_2).
            neck1Size34DimensioningData.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData;

            // Each concrete entry names two grading-point keys plus an X and a Y factor. It is
            // created through the item, filled in, then attached with AddConcreteDimensioningData.
            // GP01 and GP02 are one of the parallel pairs declared in the grading-point table
            // below.
            IConcreteDimensioningData neck1Size34Data1 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data1.GradingPoint1Key = "GP01";
            neck1Size34Data1.GradingPoint2Key = "GP02";
            // In the first six items the two entries pair a positive and a negative X factor: 35
            // and -62 for both NECK items, and 34 and -63 for the SCHOUDER and RUG items. Every
            // concrete entry in the method keeps Yfactor at 0.
            neck1Size34Data1.Xfactor = 35;
            neck1Size34Data1.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data1);

            // The second entry uses the pair GP03/GP04, so NECK_1 covers two of the four SHAPE_1
            // pairs. SCHOUDER_1 covers the other two.
            IConcreteDimensioningData neck1Size34Data2 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data2.GradingPoint1Key = "GP03";
            neck1Size34Data2.GradingPoint2Key = "GP04";
            neck1Size34Data2.Xfactor = -62;
            neck1Size34Data2.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data2);

            // AddItem comes after both entries are attached, so the item is complete when it
            // enters the table.
            tableRefM.AddItem(neck1Item);

            #endregion Neck_1

            #region Neck_2

            // The locals are reused for every later item. Each block reassigns them from a fresh
            // Create call, so no values from the previous item carry over through these variables.
            neck1Item = tableRefM.Create();
            neck1Item.IsVariable = true;
            neck1Item.ShapeLabel = "SHAPE_2";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "NECK_2";
            neck1Item.DimensioningMeasureOffsetY = "REF_1";

            neck1Size34DimensioningData = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            // NECK_2 is the first item to set a grading factor of 1 and the direction value 16383.
            // The same two settings appear on SCHOUDER_2, RUG_2, TAILLE_2 and WATERLOZE_BORST_1
            // and on no other item.
            neck1Size34DimensioningData.GradingFactor = 1;
            neck1Size34DimensioningData.GradingDirection = 16383;
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData;

            // NECK_2 repeats NECK_1's factors, 35 and -62, on the SHAPE_2 pairs GP05/GP06 and
            // GP07/GP08 in place of GP01/GP02 and GP03/GP04.
            IConcreteDimensioningData neck1Size34Data3 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data3.GradingPoint1Key = "GP05";
            neck1Size34Data3.GradingPoint2Key = "GP06";
            neck1Size34Data3.Xfactor = 35;
            neck1Size34Data3.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data3);

            IConcreteDimensioningData neck1Size34Data4 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data4.GradingPoint1Key = "GP07";
            neck1Size34Data4.GradingPoint2Key = "GP08";
            neck1Size34Data4.Xfactor = -62;
            neck1Size34Data4.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data4);

            tableRefM.AddItem(neck1Item);

            #endregion Neck_2

            #region Schouder_1

            // SCHOUDER_1 takes the remaining SHAPE_1 pairs, GP09/GP10 and GP11/GP12, with factors
            // 34 and -63. Like NECK_1, it sets no grading factor or direction.
            neck1Item = tableRefM.Create();
            neck1Item.IsVariable = true;
            neck1Item.ShapeLabel = "SHAPE_1";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "SCHOUDER_1";
            neck1Item.DimensioningMeasureOffsetY = "REF_2";

            ISizeSpecificDimensioningData neck1Size34DimensioningData1 = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData1.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData1;

            IConcreteDimensioningData neck1Size34Data5 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data5.GradingPoint1Key = "GP09";
            neck1Size34Data5.GradingPoint2Key = "GP10";
            neck1Size34Data5.Xfactor = 34;
            neck1Size34Data5.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data5);

            IConcreteDimensioningData neck1Size34Data6 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data6.GradingPoint1Key = "GP11";
            neck1Size34Data6.GradingPoint2Key = "GP12";
            neck1Size34Data6.Xfactor = -63;
            neck1Size34Data6.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data6);

            tableRefM.AddItem(neck1Item);

            #endregion Schouder_1

            #region Schouder_2

            // SCHOUDER_2 applies SCHOUDER_1's factors to the SHAPE_2 pairs GP13/GP14 and
            // GP15/GP16. It adds the grading factor and direction, as NECK_2 does.
            neck1Item = tableRefM.Create();
            neck1Item.IsVariable = true;
            neck1Item.ShapeLabel = "SHAPE_2";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "SCHOUDER_2";
            neck1Item.DimensioningMeasureOffsetY = "REF_2";

            neck1Size34DimensioningData = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Size34DimensioningData.GradingFactor = 1;
            neck1Size34DimensioningData.GradingDirection = 16383;
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData;

            IConcreteDimensioningData neck1Size34Data7 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data7.GradingPoint1Key = "GP13";
            neck1Size34Data7.GradingPoint2Key = "GP14";
            neck1Size34Data7.Xfactor = 34;
            neck1Size34Data7.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data7);

            IConcreteDimensioningData neck1Size34Data8 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data8.GradingPoint1Key = "GP15";
            neck1Size34Data8.GradingPoint2Key = "GP16";
            neck1Size34Data8.Xfactor = -63;
            neck1Size34Data8.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data8);

            tableRefM.AddItem(neck1Item);

            #endregion Schouder_2

            #region Rug_1

            // RUG_1 uses the same 34 and -63 factors as the SCHOUDER items, with the keys
            // GP17/GP18 and GP19/GP20.
            neck1Item = tableRefM.Create();
            neck1Item.IsVariable = true;
            neck1Item.ShapeLabel = "SHAPE_1";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "RUG_1";
            neck1Item.DimensioningMeasureOffsetY = "REF_3";

            neck1Size34DimensioningData1 = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData1.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData1;

            IConcreteDimensioningData neck1Size34Data9 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data9.GradingPoint1Key = "GP17";
            neck1Size34Data9.GradingPoint2Key = "GP18";
            neck1Size34Data9.Xfactor = 34;
            neck1Size34Data9.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data9);

            IConcreteDimensioningData neck1Size34Data10 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data10.GradingPoint1Key = "GP19";
            neck1Size34Data10.GradingPoint2Key = "GP20";
            neck1Size34Data10.Xfactor = -63;
            neck1Size34Data10.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data10);

            tableRefM.AddItem(neck1Item);

            #endregion Rug_1

            #region Rug_2

            // RUG_2 uses keys GP21 to GP24 with the RUG_1 factors. It sets the grading factor and
            // direction like the other SHAPE_2 items among the first six.
            neck1Item = tableRefM.Create();
            neck1Item.IsVariable = true;
            neck1Item.ShapeLabel = "SHAPE_2";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "RUG_2";
            neck1Item.DimensioningMeasureOffsetY = "REF_3";

            neck1Size34DimensioningData = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Size34DimensioningData.GradingFactor = 1;
            neck1Size34DimensioningData.GradingDirection = 16383;
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData;

            IConcreteDimensioningData neck1Size34Data11 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data11.GradingPoint1Key = "GP21";
            neck1Size34Data11.GradingPoint2Key = "GP22";
            neck1Size34Data11.Xfactor = 34;
            neck1Size34Data11.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data11);

            IConcreteDimensioningData neck1Size34Data12 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data12.GradingPoint1Key = "GP23";
            neck1Size34Data12.GradingPoint2Key = "GP24";
            neck1Size34Data12.Xfactor = -63;
            neck1Size34Data12.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data12);

            tableRefM.AddItem(neck1Item);

            #endregion Rug_2

            #region Borst_1

            // From here on the items leave IsVariable untouched and carry a single concrete entry
            // with X factor 35. BORST_1 joins GP10 and GP12, the second keys of the SHAPE_1 pairs
            // GP09/GP10 and GP11/GP12.
            neck1Item = tableRefM.Create();
            neck1Item.ShapeLabel = "SHAPE_1";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "BORST_1";
            neck1Item.DimensioningMeasureOffsetY = "REF_4";

            ISizeSpecificDimensioningData neck1Size34DimensioningData2 = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData2.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData2;
            IConcreteDimensioningData neck1Size34Data13 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data13.GradingPoint1Key = "GP10";
            neck1Size34Data13.GradingPoint2Key = "GP12";
            neck1Size34Data13.Xfactor = 35;
            neck1Size34Data13.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data13);

            tableRefM.AddItem(neck1Item);

            #endregion Borst_1

            #region Waterloze Taille_1

            // This is the SHAPE_2 counterpart of BORST_1 and shares REF_4 with it. GP14 and GP16
            // are the second keys of the pairs GP13/GP14 and GP15/GP16.
            neck1Item = tableRefM.Create();
            neck1Item.ShapeLabel = "SHAPE_2";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "WATERLOZE_TAILLE_1";
            neck1Item.DimensioningMeasureOffsetY = "REF_4";

            neck1Size34DimensioningData1 = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData1.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData1;

            IConcreteDimensioningData neck1Size34Data14 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data14.GradingPoint1Key = "GP14";
            neck1Size34Data14.GradingPoint2Key = "GP16";
            neck1Size34Data14.Xfactor = 35;
            neck1Size34Data14.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data14);

            tableRefM.AddItem(neck1Item);

            #endregion Waterloze Taille_1

            #region Taille_1

            // TAILLE_1 joins GP04 and GP02, the second keys of the pairs GP03/GP04 and GP01/GP02.
            // The higher-numbered key is given as GradingPoint1Key.
            neck1Item = tableRefM.Create();
            neck1Item.ShapeLabel = "SHAPE_1";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "TAILLE_1";
            neck1Item.DimensioningMeasureOffsetY = "REF_5";

            neck1Size34DimensioningData2 = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData2.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData2;
            IConcreteDimensioningData neck1Size34Data15 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data15.GradingPoint1Key = "GP04";
            neck1Size34Data15.GradingPoint2Key = "GP02";
            neck1Size34Data15.Xfactor = 35;
            neck1Size34Data15.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data15);

            tableRefM.AddItem(neck1Item);

            #endregion Taille_1

            #region Waterloze Taille_2

            // This is the SHAPE_2 counterpart of TAILLE_1. It joins GP08 and GP06 in the same
            // descending order and shares REF_5.
            neck1Item = tableRefM.Create();
            neck1Item.ShapeLabel = "SHAPE_2";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "WATERLOZE_TAILLE_2";
            neck1Item.DimensioningMeasureOffsetY = "REF_5";

            neck1Size34DimensioningData1 = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData1.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData1;

            IConcreteDimensioningData neck1Size34Data17 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data17.GradingPoint1Key = "GP08";
            neck1Size34Data17.GradingPoint2Key = "GP06";
            neck1Size34Data17.Xfactor = 35;
            neck1Size34Data17.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data17);

            tableRefM.AddItem(neck1Item);

            #endregion Waterloze Taille_2

            #region Taille_2

            // TAILLE_2 is measured against the X offset REF_6 rather than a Y offset. It is the
            // only SHAPE_1 item with a grading factor and direction. Its keys join GP17 from RUG_1
            // and GP11 from SCHOUDER_1.
            neck1Item = tableRefM.Create();
            neck1Item.ShapeLabel = "SHAPE_1";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "TAILLE_2";
            neck1Item.DimensioningMeasureOffsetX = "REF_6";

            neck1Size34DimensioningData2 = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData2.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Size34DimensioningData2.GradingFactor = 1;
            neck1Size34DimensioningData2.GradingDirection = 16383;
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData2;
            IConcreteDimensioningData neck1Size34Data18 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data18.GradingPoint1Key = "GP17";
            neck1Size34Data18.GradingPoint2Key = "GP11";
            neck1Size34Data18.Xfactor = 35;
            neck1Size34Data18.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data18);

            tableRefM.AddItem(neck1Item);

            #endregion Taille_2

            #region Waterloze Borst_1

            // This last dimensioning item matches TAILLE_2 in its REF_6 X offset and grading
            // settings. It joins GP21 from RUG_2 and GP15 from SCHOUDER_2.
            neck1Item = tableRefM.Create();
            neck1Item.ShapeLabel = "SHAPE_2";
            neck1Item.SizeLabel = "SIZE_REF";
            neck1Item.Identifier = "WATERLOZE_BORST_1";
            neck1Item.DimensioningMeasureOffsetX = "REF_6";

            neck1Size34DimensioningData1 = neck1Item.SizeSpecificDimensioningData;

            neck1Size34DimensioningData1.GradingPointId = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            neck1Size34DimensioningData1.GradingFactor = 1;
            neck1Size34DimensioningData1.GradingDirection = 16383;
            neck1Item.SizeSpecificDimensioningData = neck1Size34DimensioningData1;

            IConcreteDimensioningData neck1Size34Data20 = neck1Item.CreateConcreteDimensioningData();
            neck1Size34Data20.GradingPoint1Key = "GP21";
            neck1Size34Data20.GradingPoint2Key = "GP15";
            neck1Size34Data20.Xfactor = 35;
            neck1Size34Data20.Yfactor = 0;
            neck1Item.AddConcreteDimensioningData(neck1Size34Data20);

            tableRefM.AddItem(neck1Item);

            #endregion Waterloze Borst_1

            #region Grading points

            // The grading-point table gets sixteen entries, GP01 to GP16, eight per shape. Each
            // entry gets one Parallel dependency on the horizontal axis that names its partner,
            // and the partner names it back. This gives eight mutual pairs: GP01/GP02, GP03/GP04,
            // GP09/GP10 and GP11/GP12 on SHAPE_1, and GP05/GP06, GP07/GP08, GP13/GP14 and
            // GP15/GP16 on SHAPE_2.
            ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;

            // Each entry is built completely before AddItem: shape label, dependency, size label
            // and identifier. The dependency is created from the point itself and then attached
            // with AddDependency.
            ITableItemRefGradingPoint gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_1";
            IGradingPointDependencyRef dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            // ReferencedKeywordKey holds the partner's Identifier string. Renaming a point
            // therefore means also changing the reference in its partner's entry, and in any
            // dimensioning entry or line end point that uses the old key.
            dependency.ReferencedKeywordKey = "GP12";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP11";
            tableRefGradingPoint.AddItem(gradingPoint);

            // The SHAPE_1 entries follow the end points of the lines in AddShape1Lines, in the
            // same order. The outer loop gives GP11, GP09, GP03, GP01, and the inner loop gives
            // GP12, GP10, GP04, GP02.
            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_1";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP10";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP09";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_1";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP04";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP03";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_1";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP02";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP01";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_1";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP11";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP12";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_1";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP09";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP10";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_1";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP03";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP04";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_1";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP01";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP02";
            tableRefGradingPoint.AddItem(gradingPoint);

            // The eight SHAPE_2 entries, GP05 to GP08 and GP13 to GP16, follow AddShape2Lines in
            // the same way: GP15, GP13, GP07, GP05, then their partners GP16, GP14, GP08, GP06.
            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_2";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP16";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP15";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_2";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP14";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP13";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_2";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP08";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP07";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_2";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP06";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP05";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_2";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP15";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP16";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_2";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP13";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP14";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_2";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP07";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP08";
            tableRefGradingPoint.AddItem(gradingPoint);

            gradingPoint = tableRefGradingPoint.Create();
            gradingPoint.ShapeLabel = "SHAPE_2";
            dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Parallel);
            dependency.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            dependency.ReferencedKeywordKey = "GP05";
            gradingPoint.AddDependency(dependency);
            gradingPoint.SizeLabel = "SIZE_REF";
            gradingPoint.Identifier = "GP06";
            tableRefGradingPoint.AddItem(gradingPoint);

            #endregion Grading points

            #region Shape size

            // Looks up the size by the GUID selected at the start. FirstOrDefault returns null
            // when no size has that Id, and only then is a size added.
            IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(size => size.Id == new Guid("354e1283-d72b-4725-a406-380192c1ab52"));
            if (shapeSize == null)
            {
                // A missing size is created under the name "34", marked as the base size and given
                // the GUID. A later call then finds it here instead of adding a second size.
                shapeSize = shapeData.AddSize("34");
                shapeSize.IsBase = true;
                shapeSize.Id = new Guid("354e1283-d72b-4725-a406-380192c1ab52");
            }

            #endregion Shape size

            #region Shape 1

            // Metadata key 1 chooses between two paths. If the size has no single shape with that
            // key, a new shape is built with eight fresh point keys. Otherwise the existing shape
            // gains the same eight keys. Both paths finish by calling AddShape1Lines.
            if (!shapeSize.SingleShapes.Any(shape => shape.MetaData.Key.Key == 1))
            {
                // The new shape gets its element, is placed at origin (0, 0), set to manual input,
                // and named with the same SHAPE_1 string used as ShapeLabel by its dimensioning
                // items and grading points.
                ISingleShape shape1 = shapeData.AddSingleShape(shapeSize);
                shape1.CreateShapeElement();
                shape1.SetOrigin(0, 0);
                shape1.ShapeInputType = ShapeInputType.Manual;
                shape1.MetaData.Name = "SHAPE_1";

                IShapeElement shape1Element = shape1.BaseShapeElement;
                // Point keys 1 to 8 are appended in order. The indices 0 to 7 in AddShape1Lines
                // cover eight points: the first four form the outer loop and the next four the
                // inner loop.
                shape1Element.MirrorType = ShapeMirrorType.NotMirrored;
                shape1Element.AddPointKey(new Key16(1));
                shape1Element.AddPointKey(new Key16(2));
                shape1Element.AddPointKey(new Key16(3));
                shape1Element.AddPointKey(new Key16(4));
                shape1Element.AddPointKey(new Key16(5));
                shape1Element.AddPointKey(new Key16(6));
                shape1Element.AddPointKey(new Key16(7));
                shape1Element.AddPointKey(new Key16(8));

                ITableRefShapeLine shape1Lines = shape1.TableShapeLine;
                AddShape1Lines(shape1Lines);
            }
            else
            {
                // Any was true in the test above, so this search finds the shape with metadata key
                // 1.
                ISingleShape shape1 = shapeSize.SingleShapes.FirstOrDefault(shape => shape.MetaData.Key.Key == 1);
                IShapeElement shape1Element = shape1.BaseShapeElement;
                // The anchor is the first existing key whose value divides evenly by 16, such as
                // 16 or 32 (32 % 16 == 0), but not 8 (8 % 16 == 8). Keys 1 to 4 are inserted
                // relative to the anchor, while keys 5 to 8 are appended at the end, so the two
                // halves can sit at different places in the element's point order.
                Key16 anchorKey = shape1Element.GetShapeElementInternalData().FirstOrDefault(key => key.Key % 16 == 0);
                shape1Element.InsertPointKey(new Key16(1), anchorKey, false);
                shape1Element.InsertPointKey(new Key16(2), anchorKey, false);
                shape1Element.InsertPointKey(new Key16(3), anchorKey, false);
                shape1Element.InsertPointKey(new Key16(4), anchorKey, false);
                shape1Element.AddPointKey(new Key16(5));
                shape1Element.AddPointKey(new Key16(6));
                shape1Element.AddPointKey(new Key16(7));
                shape1Element.AddPointKey(new Key16(8));

                // Appends the same eight lines as the new-shape path, with end points GP01 to GP04
                // and GP09 to GP12.
                ITableRefShapeLine shape1Lines = shape1.TableShapeLine;
                AddShape1Lines(shape1Lines);
            }

            #endregion Shape 1

            #region Shape 2

            // Shape 2 uses the same two paths as shape 1, keyed on metadata key 2, with point keys
            // 9 to 16 and the SHAPE_2 name.
            if (!shapeSize.SingleShapes.Any(shape => shape.MetaData.Key.Key == 2))
            {
                ISingleShape shape2 = shapeData.AddSingleShape(shapeSize);
                shape2.CreateShapeElement();
                shape2.SetOrigin(0, 0);
                shape2.ShapeInputType = ShapeInputType.Manual;
                shape2.MetaData.Name = "SHAPE_2";

                IShapeElement shape2Element = shape2.BaseShapeElement;
                shape2Element.MirrorType = ShapeMirrorType.NotMirrored;
                // Keys 9 to 16 continue the numbering after shape 1's keys 1 to 8. Line indices in
                // AddShape2Lines still run from 0 to 7 over these eight points.
                shape2Element.AddPointKey(new Key16(9));
                shape2Element.AddPointKey(new Key16(10));
                shape2Element.AddPointKey(new Key16(11));
                shape2Element.AddPointKey(new Key16(12));
                shape2Element.AddPointKey(new Key16(13));
                shape2Element.AddPointKey(new Key16(14));
                shape2Element.AddPointKey(new Key16(15));
                shape2Element.AddPointKey(new Key16(16));

                ITableRefShapeLine shape2Lines = shape2.TableShapeLine;
                AddShape2Lines(shape2Lines);
            }
            else
            {
                ISingleShape shape2 = shapeSize.SingleShapes.FirstOrDefault(shape => shape.MetaData.Key.Key == 2);
                IShapeElement shape2Element = shape2.BaseShapeElement;
                // Here the anchor is the first key that leaves remainder 8 when divided by 16,
                // such as 8 or 24 (24 % 16 == 8), rather than a multiple of 16 as for shape 1.
                // Keys 9 to 12 are inserted relative to it, and keys 13 to 16 are appended.
                Key16 anchorKey = shape2Element.GetShapeElementInternalData().FirstOrDefault(key => key.Key % 16 == 8);
                shape2Element.InsertPointKey(new Key16(9), anchorKey, false);
                shape2Element.InsertPointKey(new Key16(10), anchorKey, false);
                shape2Element.InsertPointKey(new Key16(11), anchorKey, false);
                shape2Element.InsertPointKey(new Key16(12), anchorKey, false);
                shape2Element.AddPointKey(new Key16(13));
                shape2Element.AddPointKey(new Key16(14));
                shape2Element.AddPointKey(new Key16(15));
                shape2Element.AddPointKey(new Key16(16));

                // The new-shape and existing-shape paths both end with the same AddShape2Lines
                // call.
                ITableRefShapeLine shape2Lines = shape2.TableShapeLine;
                AddShape2Lines(shape2Lines);
            }

            #endregion Shape 2
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Adds the outline of the first shape.
        /// </summary>
        /// <param name="lines">The line table of the shape.</param>
        private static void AddShape1Lines(ITableRefShapeLine lines)
        {
            // Builds two closed loops of four lines each: indices 0→1→2→3→0 and 4→5→6→7→4. In each
            // loop straight lines alternate with curved ones. Only the straight lines set
            // PointCount to 2 and the Contour main line type; the curved lines leave both as
            // Create returns them.
            ITableItemRefShapeLine line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            line.StartIndex = 0;
            line.EndIndex = 1;
            line.PointCount = 2;
            // Color, layer and both offsets are 0 and the pen number is 1 on every line in this
            // method and in AddShape2Lines.
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.ShapeMainLineType = ShapeMainLineType.Contour;
            line.EndPointKey = "GP11";
            // Keyword and description numbers follow the line order. AddShape2Lines reuses LINE_1
            // to LINE_8 in its own shape's table.
            line.KeywordKey = "LINE_1";
            line.Description = "Line 1";
            lines.AddItem(line);

            // The curved line starts at index 1, where the previous line ended, which keeps the
            // loop connected: 0→1, then 1→2.
            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Curved;
            line.StartIndex = 1;
            line.EndIndex = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.EndPointKey = "GP09";
            line.KeywordKey = "LINE_2";
            line.Description = "Line 2";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            line.StartIndex = 2;
            line.EndIndex = 3;
            line.PointCount = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.ShapeMainLineType = ShapeMainLineType.Contour;
            line.EndPointKey = "GP03";
            line.Notch.Count = 1;
            line.KeywordKey = "LINE_3";
            line.Description = "Line 3";
            lines.AddItem(line);

            // EndIndex 0 closes the outer loop back to its first point. Its end point GP01
            // completes the outer set GP11, GP09, GP03, GP01.
            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Curved;
            line.StartIndex = 3;
            line.EndIndex = 0;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.EndPointKey = "GP01";
            line.KeywordKey = "LINE_4";
            line.Description = "Line 4";
            lines.AddItem(line);

            // The inner loop starts at index 4 and sets LineLocation.Inside on all four of its
            // lines. The outer loop never sets LineLocation.
            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            line.LineLocationForMainLine = LineLocation.Inside;
            line.StartIndex = 4;
            line.EndIndex = 5;
            line.PointCount = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.ShapeMainLineType = ShapeMainLineType.Contour;
            line.EndPointKey = "GP12";
            line.KeywordKey = "LINE_5";
            line.Description = "Line 5";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Curved;
            line.LineLocationForMainLine = LineLocation.Inside;
            line.StartIndex = 5;
            line.EndIndex = 6;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.EndPointKey = "GP10";
            line.KeywordKey = "LINE_6";
            line.Description = "Line 6";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            line.LineLocationForMainLine = LineLocation.Inside;
            line.StartIndex = 6;
            line.EndIndex = 7;
            line.PointCount = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.ShapeMainLineType = ShapeMainLineType.Contour;
            line.EndPointKey = "GP04";
            line.Notch.Count = 1;
            line.KeywordKey = "LINE_7";
            line.Description = "Line 7";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Curved;
            line.LineLocationForMainLine = LineLocation.Inside;
            line.StartIndex = 7;
            // EndIndex 4 closes the inner loop back to its first point, just as EndIndex 0 closed
            // the outer loop.
            line.EndIndex = 4;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.EndPointKey = "GP02";
            line.KeywordKey = "LINE_8";
            line.Description = "Line 8";
            lines.AddItem(line);
        }

        /// <summary>
        /// Adds the outline of the second shape.
        /// </summary>
        /// <param name="lines">The line table of the shape.</param>
        private static void AddShape2Lines(ITableRefShapeLine lines)
        {
            // Lays out the same eight lines as AddShape1Lines, with the same indices, curve types,
            // notches and inner-loop settings. Only the end-point keys differ, naming the SHAPE_2
            // grading points.
            ITableItemRefShapeLine line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            line.StartIndex = 0;
            line.EndIndex = 1;
            line.PointCount = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.ShapeMainLineType = ShapeMainLineType.Contour;
            // Outer-loop lines end on GP15, GP13, GP07 and GP05. The inner-loop lines below end on
            // their partners GP16, GP14, GP08 and GP06, matching the order of the SHAPE_2
            // grading-point entries.
            line.EndPointKey = "GP15";
            line.KeywordKey = "LINE_1";
            line.Description = "Line 1";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Curved;
            line.StartIndex = 1;
            line.EndIndex = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.EndPointKey = "GP13";
            line.KeywordKey = "LINE_2";
            line.Description = "Line 2";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            line.StartIndex = 2;
            line.EndIndex = 3;
            line.PointCount = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.ShapeMainLineType = ShapeMainLineType.Contour;
            line.EndPointKey = "GP07";
            // As in AddShape1Lines, the straight 2→3 and 6→7 lines are the only ones with a notch
            // count of 1.
            line.Notch.Count = 1;
            line.KeywordKey = "LINE_3";
            line.Description = "Line 3";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Curved;
            line.StartIndex = 3;
            line.EndIndex = 0;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.EndPointKey = "GP05";
            line.KeywordKey = "LINE_4";
            line.Description = "Line 4";
            lines.AddItem(line);

            // The inner loop over indices 4 to 7 is marked Inside, as in shape 1.
            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            line.LineLocationForMainLine = LineLocation.Inside;
            line.StartIndex = 4;
            line.EndIndex = 5;
            line.PointCount = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.ShapeMainLineType = ShapeMainLineType.Contour;
            line.EndPointKey = "GP16";
            line.KeywordKey = "LINE_5";
            line.Description = "Line 5";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Curved;
            line.LineLocationForMainLine = LineLocation.Inside;
            line.StartIndex = 5;
            line.EndIndex = 6;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.EndPointKey = "GP14";
            line.KeywordKey = "LINE_6";
            line.Description = "Line 6";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
            line.LineLocationForMainLine = LineLocation.Inside;
            line.StartIndex = 6;
            line.EndIndex = 7;
            line.PointCount = 2;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.ShapeMainLineType = ShapeMainLineType.Contour;
            line.EndPointKey = "GP08";
            line.Notch.Count = 1;
            line.KeywordKey = "LINE_7";
            line.Description = "Line 7";
            lines.AddItem(line);

            line = lines.Create();
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Curved;
            line.LineLocationForMainLine = LineLocation.Inside;
            line.StartIndex = 7;
            // EndIndex 4 closes the inner loop. Its end point GP06 completes the inner set GP16,
            // GP14, GP08, GP06.
            line.EndIndex = 4;
            line.Color = 0;
            line.Layer = 0;
            line.StartOffset = 0;
            line.EndOffset = 0;
            line.PenNumber = 1;
            line.EndPointKey = "GP06";
            line.KeywordKey = "LINE_8";
            line.Description = "Line 8";
            lines.AddItem(line);
        }

        #endregion Private methods
    }
}
