/*
 * Fills an IShapeData with one grading template keyed "B": a formula-table item, four dimensioning
 * items, four grading points, and then a shape size holding a shape with six line items.
 * SetTemplateData works the same way throughout: it asks shapeData, or a table it returns, for a
 * new item, configures it, attaches its child records, and only then calls Add on the owning
 * table. The dimensioning items and grading points are linked only by shared name IDs such as
 * 136138 and 136147. The shape part is find-or-create: an existing size "B" and an existing shape
 * with type key 201 are reused and extended rather than built again.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Implements the template-setter contract and keeps no fields or state of its own. The Guid
    /// attribute gives the type a fixed GUID, exposed through Type.GUID, so changing it changes the
    /// identity of the type for anything that looks it up that way.
    /// </summary>
    [Guid("583c4123-a389-413c-8f71-7e63eecb51ba")]
    public sealed class TelrozoTemplateSetter28 : ITelrozoTemplateSetter
    {

        #region ITelrozoTemplateSetter

        /// <summary>
        /// Writes straight into the tables supplied by shapeData and returns nothing. Only the
        /// shape section reads what is already there. Its size and shape lookups decide whether a
        /// later call creates new shape objects or reuses earlier ones, while the table sections
        /// before it call GetNew… and Add every time.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            {
                #region Horizontal A
                // The formula table gets a single item under key "B", the same key used by the
                // dimensioning items and by the shape size below.
                ITableRefFormula measurementTableReference = shapeData.GetTableRefFormula();
                ITableItemRefFormula measurementTableItemReference = measurementTableReference.GetNewTableItemRefFormula("B");

                measurementTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));
                // Both references are flagged true and point at Key16 values 101 and 102. The
                // array is handed over as a whole, so adding a reference means extending this
                // initializer.
                measurementTableItemReference.SetUsedMeasurementOrFormulaReferences(new[]
                {
                    new UsedMeasurementOrFormulaReference(true, new Key16(101)),
                    new UsedMeasurementOrFormulaReference(true, new Key16(102)),
                });
                // The item carries both a numeric name ID and a separate name string; the
                // dimensioning items further down set only the numeric ID.
                measurementTableItemReference.SetNameID(136230);
                measurementTableItemReference.SetName("8fecefda-dc98-4507-a9eb-de81841da94d");

                // The size-specific data is created from the item, configured, and attached with
                // Add before the item itself is added to the table. Every section of this method
                // keeps the same build-then-register order.
                var measurementSizeSpecificData = measurementTableItemReference.GetNewSizeSpecificMeasurementOrFormulaData();

                measurementSizeSpecificData.SetCategoryKey(new Guid("{5C95875A-768D-478c-9F04-BC09A76DA175}"));
                measurementSizeSpecificData.SetSize(116);
                measurementTableItemReference.Add(measurementSizeSpecificData);

                measurementTableReference.Add(measurementTableItemReference);

                // Four dimensioning items follow, each built the same way. Each is a "B" item with
                // level of detail 101 and key type 202, holding one size-specific record with its
                // own category key and one concrete record. The concrete record stores min/max
                // name IDs and the decrease/increase steps "10" and "8" as strings.
                ITableRefDimensioning dimensioningForSizes = shapeData.GetTableRefDimensioning();

                {
                    #region Larger or Smaller (left => right)

                    {

                        // The first two items are marked as using a maximum value. The last two
                        // never call SetUsesAsMaximumValue, so they keep whatever default the item
                        // has.
                        var dimensioningTableItemReference = dimensioningForSizes.GetNewTableItemRefDimensioning("B");

                        dimensioningTableItemReference.SetUsesAsMaximumValue(true);
                        dimensioningTableItemReference.SetLevelOfDetail(101);
                        dimensioningTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));
                        dimensioningTableItemReference.SetKeyType(202);

                        dimensioningTableItemReference.SetNameID(136394);


                        var dimensioningSizeSpecificData = dimensioningTableItemReference.GetNewDimensioningSizeSpecificData();
                        dimensioningSizeSpecificData.SetCategoryKey(new Guid("{58796ECC-E630-4416-B15E-7E0B40C8FF95}"));

                        dimensioningTableItemReference.Add(dimensioningSizeSpecificData);

                        // The concrete record is created from the same item as the size-specific
                        // record and added after it, so each dimensioning item ends up holding
                        // both records.
                        var concreteDimensioningData = dimensioningTableItemReference.GetNewConcreteDimensioningData();

                        // Min 136138 and max 136147 are the NameIDs of the first and third grading
                        // points below. Each of those points also refers to the other through its
                        // dependency, so changing one of these numbers means changing all four
                        // places.
                        concreteDimensioningData.SetMinValueNameId(136138);
                        concreteDimensioningData.SetMaxValueNameId(136147);
                        concreteDimensioningData.SetDecreaseByValue("10");
                        concreteDimensioningData.SetIncreaseByValue("8");
                        dimensioningTableItemReference.Add(concreteDimensioningData);

                        dimensioningForSizes.Add(dimensioningTableItemReference);
                    }


                    {

                        var dimensioningTableItemReference = dimensioningForSizes.GetNewTableItemRefDimensioning("B");

                        dimensioningTableItemReference.SetUsesAsMaximumValue(true);
                        dimensioningTableItemReference.SetLevelOfDetail(101);
                        dimensioningTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));
                        dimensioningTableItemReference.SetKeyType(202);
                        dimensioningTableItemReference.SetNameID(136120);

                        var dimensioningSizeSpecificData = dimensioningTableItemReference.GetNewDimensioningSizeSpecificData();
                        dimensioningSizeSpecificData.SetCategoryKey(new Guid("{85B5B09E-E12D-4693-84D8-E20E8F4CC97A}"));
                        // Only this size-specific record sets a refinement type and a size offset.
                        // "K08" is the same key that the second and fourth line items use as their
                        // reference origin, and -2 is the only size offset in this file.
                        dimensioningSizeSpecificData.SetRefinementType("K08");
                        dimensioningSizeSpecificData.SetSizeOffset(-2);

                        dimensioningTableItemReference.Add(dimensioningSizeSpecificData);

                        var concreteDimensioningData = dimensioningTableItemReference.GetNewConcreteDimensioningData();

                        // Min 136156 and max 136165 pair with the second and fourth grading
                        // points, cross-referenced in the same way as the first item's
                        // 136138/136147.
                        concreteDimensioningData.SetMinValueNameId(136156);
                        concreteDimensioningData.SetMaxValueNameId(136165);
                        concreteDimensioningData.SetDecreaseByValue("10");
                        concreteDimensioningData.SetIncreaseByValue("8");
                        dimensioningTableItemReference.Add(concreteDimensioningData);

                        dimensioningForSizes.Add(dimensioningTableItemReference);
                    }


                    {

                        var dimensioningTableItemReference = dimensioningForSizes.GetNewTableItemRefDimensioning("B");

                        dimensioningTableItemReference.SetLevelOfDetail(101);
                        dimensioningTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));
                        dimensioningTableItemReference.SetKeyType(202);
                        dimensioningTableItemReference.SetNameID(147684);

                        var dimensioningSizeSpecificData = dimensioningTableItemReference.GetNewDimensioningSizeSpecificData();
                        dimensioningSizeSpecificData.SetCategoryKey(new Guid("{08C05F0C-65F3-4B34-8011-C8255381F5A3}"));

                        dimensioningTableItemReference.Add(dimensioningSizeSpecificData);

                        var concreteDimensioningData = dimensioningTableItemReference.GetNewConcreteDimensioningData();

                        // Min 135450 appears nowhere else in this file, while max 136165 is the
                        // fourth grading point's NameID, the same upper bound as the second item.
                        concreteDimensioningData.SetMinValueNameId(135450);
                        concreteDimensioningData.SetMaxValueNameId(136165);
                        concreteDimensioningData.SetDecreaseByValue("10");
                        concreteDimensioningData.SetIncreaseByValue("8");
                        dimensioningTableItemReference.Add(concreteDimensioningData);

                        dimensioningForSizes.Add(dimensioningTableItemReference);
                    }


                    {

                        var dimensioningTableItemReference = dimensioningForSizes.GetNewTableItemRefDimensioning("B");

                        dimensioningTableItemReference.SetLevelOfDetail(101);
                        dimensioningTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));
                        dimensioningTableItemReference.SetKeyType(202);

                        dimensioningTableItemReference.SetNameID(136219);

                        var dimensioningSizeSpecificData = dimensioningTableItemReference.GetNewDimensioningSizeSpecificData();
                        dimensioningSizeSpecificData.SetCategoryKey(new Guid("{0C1A873D-3125-46a0-8C44-B9A4C5A61BE8}"));

                        dimensioningTableItemReference.Add(dimensioningSizeSpecificData);

                        var concreteDimensioningData = dimensioningTableItemReference.GetNewConcreteDimensioningData();

                        // Min 135441 appears nowhere else in this file, while max 136138 is the
                        // first grading point's NameID, so this item's upper bound equals the
                        // first item's lower bound.
                        concreteDimensioningData.SetMinValueNameId(135441);
                        concreteDimensioningData.SetMaxValueNameId(136138);
                        concreteDimensioningData.SetDecreaseByValue("10");
                        concreteDimensioningData.SetIncreaseByValue("8");
                        dimensioningTableItemReference.Add(concreteDimensioningData);

                        dimensioningForSizes.Add(dimensioningTableItemReference);
                    }

                    #endregion
                }

                #endregion
                #region Horizontal B
                // Four grading points follow. All share the key "point1", one category key, the
                // dependency group "group" of kind GradingTableValueB, and one DependsOnNameID
                // string. They differ only in orientation, in the dimension name ID they refer to,
                // and in their own NameID.
                ITableRefGradingPoint gradingForPointsInSizes = shapeData.GetTableRefGradingPoint();

                {
                    #region From Zero to Larger and Smaller
                    var gradingPointTableItemReference = gradingForPointsInSizes.GetNewTableItemRefGradingPoint("point1");

                    gradingPointTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));

                    // Positive orientation. This point names itself 136138 and refers to 136147,
                    // which are the first dimensioning item's min and max.
                    var gradingPointDependencyRef = gradingPointTableItemReference.GetNewGradingPointDependencyRef("group", GradingPointDependendyKind.GradingTableValueB, GradingPointDependencyOrientation.Positive);

                    gradingPointDependencyRef.SetTableValueDimRefNameId(136147);
                    gradingPointTableItemReference.Add(gradingPointDependencyRef);

                    // The dependency string is identical in all four points, so all four depend on
                    // the same name.
                    gradingPointTableItemReference.SetDependsOnNameID("2f01240f-e7a0-47a2-89ad-78667d0ccd21");
                    // The NameID is set after the dependency is attached; this number is what the
                    // dimensioning items use as a min or max.
                    gradingPointTableItemReference.SetNameID(136138);
                    gradingForPointsInSizes.Add(gradingPointTableItemReference);
                    #endregion
                }



                {
                    #region From Larger to Smaller

                    var gradingPointTableItemReference = gradingForPointsInSizes.GetNewTableItemRefGradingPoint("point1");

                    gradingPointTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));

                    // Refers to 136165 while naming itself 136156, which spans the second
                    // dimensioning item's range in the same way the first point spans the first
                    // item's.
                    var gradingPointDependencyRef = gradingPointTableItemReference.GetNewGradingPointDependencyRef("group", GradingPointDependendyKind.GradingTableValueB, GradingPointDependencyOrientation.Positive);

                    gradingPointDependencyRef.SetTableValueDimRefNameId(136165);
                    gradingPointTableItemReference.Add(gradingPointDependencyRef);

                    gradingPointTableItemReference.SetDependsOnNameID("2f01240f-e7a0-47a2-89ad-78667d0ccd21");
                    gradingPointTableItemReference.SetNameID(136156);
                    gradingForPointsInSizes.Add(gradingPointTableItemReference);
                    #endregion
                }





                {
                    #region From Smaller to Larger

                    var gradingPointTableItemReference = gradingForPointsInSizes.GetNewTableItemRefGradingPoint("point1");

                    gradingPointTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));

                    // This is the only Negative orientation of the four. This point, NameID
                    // 136147, refers back to 136138, so the first and third points refer to each
                    // other in opposite directions.
                    var gradingPointDependencyRef = gradingPointTableItemReference.GetNewGradingPointDependencyRef("group", GradingPointDependendyKind.GradingTableValueB, GradingPointDependencyOrientation.Negative);

                    gradingPointDependencyRef.SetTableValueDimRefNameId(136138);
                    gradingPointTableItemReference.Add(gradingPointDependencyRef);

                    gradingPointTableItemReference.SetDependsOnNameID("2f01240f-e7a0-47a2-89ad-78667d0ccd21");
                    gradingPointTableItemReference.SetNameID(136147);
                    gradingForPointsInSizes.Add(gradingPointTableItemReference);
                    #endregion
                }



                {
                    #region From Larger to Zero

                    var gradingPointTableItemReference = gradingForPointsInSizes.GetNewTableItemRefGradingPoint("point1");

                    gradingPointTableItemReference.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));

                    // Positive, completing the second pair: this point goes from 136165 to 136156,
                    // the reverse of the second point's 136156 to 136165.
                    var gradingPointDependencyRef = gradingPointTableItemReference.GetNewGradingPointDependencyRef("group", GradingPointDependendyKind.GradingTableValueB, GradingPointDependencyOrientation.Positive);

                    gradingPointDependencyRef.SetTableValueDimRefNameId(136156);
                    gradingPointTableItemReference.Add(gradingPointDependencyRef);

                    gradingPointTableItemReference.SetDependsOnNameID("2f01240f-e7a0-47a2-89ad-78667d0ccd21");
                    gradingPointTableItemReference.SetNameID(136165);
                    gradingForPointsInSizes.Add(gradingPointTableItemReference);
                    #endregion
                }

                #endregion

                #region Add Shape

                // Looks up an existing size by key "B" first, so that repeated calls reuse it
                // instead of creating a second size with the same key.
                var shapeSize = shapeData.GetShapeSizes().FirstOrDefault(a => a.GetKey().Equals("B"));

                if (shapeSize == null)
                {
                    // Mirroring and the category key are set only when the size is created here; a
                    // size "B" found above keeps the mirroring and category it already had.
                    shapeSize = shapeData.GetNewShapeSize("B");

                    shapeSize.SetIsMirrored(true);
                    shapeSize.SetCategoryKey(new Guid("B01E34CC-B865-40bb-925D-00F8378ED8BB"));
                }

                // Shape type key 201 picks the branch. Without such a shape, a full shape is
                // built; with one, that shape is extended with key refs and the same line items.
                if (!shapeSize.GetShapes().Any(a => a.GetShapeElement().GetShapeTypeKey().Key == 201))
                {
                    // The new shape is created against the size found or created above. Its color
                    // property 12, 13, its input type, its template name ID and its mirror type
                    // are set only in this branch.
                    var shape = shapeData.GetNewShape(shapeSize);

                    var shapeElement = shape.GetShapeElement();

                    shape.SetShapeColorProperty(12, 13);

                    shape.SetShapeInputType(ShapeInputType.InputBoth);

                    shape.SetShapeTemplateNameID(135345);

                    var shapeElementRef = shape.GetShapeRef();

                    // The shape reference is marked not mirrored even though a newly created size
                    // is marked mirrored. Category keys 203 to 208 are all added here as plain
                    // keys, whereas the other branch treats 203 to 205 differently.
                    shapeElementRef.SetMirrorType(ShapeMirrorType.NotMirrored);
                    shapeElementRef.AddCategoryKey(203);
                    shapeElementRef.AddCategoryKey(204);
                    shapeElementRef.AddCategoryKey(205);
                    shapeElementRef.AddCategoryKey(206);
                    shapeElementRef.AddCategoryKey(207);
                    shapeElementRef.AddCategoryKey(208);


                    // Six line items with key "C" are added in order, with curve markers Begin,
                    // none, End, none, Begin, End. Every item gets start and end offsets of 2, an
                    // extra length of -2, and head and tail extra-length formula references of 4.
                    var shapeElementLineRef = shape.GetShapeElementLineRef();

                    var shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");

                    // Begin here and End on the third item bracket the first curve; the fifth and
                    // sixth items form a second Begin/End pair.
                    shapeElementLineRefItem.SetCurveType(ShapeCurveType.Begin);

                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);

                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);

                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetMainLineType(ShapeMainLineType.ConnectionLine);
                    shapeElementLineRefItem.SetNameID(136274);
                    // SetAbsoluteValueFormulaData() is called once per property. A head value of 6
                    // and a user-changeable default of 6 are given only to the first and third
                    // items.
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetHeadAbsoluteValue(6);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetAllowHeadAsFormula(true);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetAllowTailAsFormula(true);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetDefaultValueChangeableByUser(6);
                    // In every line item the Name is its NameID plus 11, here 136274 → 136285. The
                    // six pairs are identical in both branches.
                    shapeElementLineRefItem.SetName(136285);

                    // The item variable is reused for the next line item, so each item has to be
                    // added before the next GetNewTableItemRefShapeLine call replaces the
                    // reference.
                    shapeElementLineRef.Add(shapeElementLineRefItem);






                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");
                    shapeElementLineRefItem.SetMainLineType(ShapeMainLineType.ConnectionLine);
                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    // The second and fourth items take "K08", the second dimensioning record's
                    // refinement type, as their reference origin. They set head-as-formula
                    // directly on the item rather than through the absolute-value data, and they
                    // have no curve marker.
                    shapeElementLineRefItem.SetReferenceOriginKey("K08");
                    shapeElementLineRefItem.SetIsUseReferenceOnly(false);
                    shapeElementLineRefItem.SetAllowHeadAsFormula(true);
                    shapeElementLineRefItem.SetNameID(137129);
                    shapeElementLineRefItem.SetName(137140);

                    shapeElementLineRef.Add(shapeElementLineRefItem);


                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");
                    shapeElementLineRefItem.SetCurveType(ShapeCurveType.End);
                    // Items 3, 4 and 6 are placed on the negative side; items 1, 2 and 5 leave the
                    // line location unset.
                    shapeElementLineRefItem.SetLineLocation(LineLocation.Negative);
                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetMainLineType(ShapeMainLineType.ConnectionLine);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetHeadAbsoluteValue(6);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetAllowHeadAsFormula(true);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetAllowTailAsFormula(true);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetDefaultValueChangeableByUser(6);
                    shapeElementLineRefItem.SetNameID(136304);
                    shapeElementLineRefItem.SetName(136315);

                    shapeElementLineRef.Add(shapeElementLineRefItem);

                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");
                    shapeElementLineRefItem.SetLineLocation(LineLocation.Negative);

                    shapeElementLineRefItem.SetMainLineType(ShapeMainLineType.ConnectionLine);
                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetReferenceOriginKey("K08");
                    shapeElementLineRefItem.SetIsUseReferenceOnly(false);
                    shapeElementLineRefItem.SetAllowHeadAsFormula(true);
                    shapeElementLineRefItem.SetNameID(137159);
                    shapeElementLineRefItem.SetName(137170);

                    shapeElementLineRef.Add(shapeElementLineRefItem);


                    // Items 5 and 6 set no main line type and no absolute-value data, unlike the
                    // first four; item 5 opens the second curve.
                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");

                    shapeElementLineRefItem.SetCurveType(ShapeCurveType.Begin);

                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetNameID(136334);
                    shapeElementLineRefItem.SetName(136345);

                    shapeElementLineRef.Add(shapeElementLineRefItem);

                    // This closes the second curve on the negative side, mirroring how the third
                    // item closes the first.
                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");
                    shapeElementLineRefItem.SetCurveType(ShapeCurveType.End);
                    shapeElementLineRefItem.SetLineLocation(LineLocation.Negative);
                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetNameID(136364);
                    shapeElementLineRefItem.SetName(136375);

                    shapeElementLineRef.Add(shapeElementLineRefItem);
                }
                else
                {
                    // Uses the same predicate as the Any check that led here, so it picks the
                    // first shape of type 201 in this size.
                    var shape = shapeSize.GetShapes().FirstOrDefault(a => a.GetShapeElement().GetShapeTypeKey().Key == 201);

                    var shapeElement = shape.GetShapeRef();

                    // Takes the existing key ref with key 128 and assigns it to keys 203, 204 and
                    // 205, so those three share that one ref instead of being added as plain
                    // category keys.
                    var shapeElementRef = shapeElement.GetKeyRefs().FirstOrDefault(a => a.Key == 128);

                    shapeElement.SetKeyRef(203, shapeElementRef);
                    shapeElement.SetKeyRef(204, shapeElementRef);
                    shapeElement.SetKeyRef(205, shapeElementRef);

                    // Keys 206 to 208 are added as plain category keys, as in the new-shape
                    // branch.
                    shapeElement.AddCategoryKey(206);
                    shapeElement.AddCategoryKey(207);
                    shapeElement.AddCategoryKey(208);


                    // The same six line items as in the new-shape branch go into the existing
                    // shape's line table, with the same settings and NameID/Name pairs. Color,
                    // input type, template name ID and mirror type stay as the existing shape has
                    // them.
                    var shapeElementLineRef = shape.GetShapeElementLineRef();


                    // The first item opens the first curve and carries the head value 6 and a
                    // user-changeable default of 6, as in the other branch.
                    var shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");

                    shapeElementLineRefItem.SetCurveType(ShapeCurveType.Begin);

                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetMainLineType(ShapeMainLineType.ConnectionLine);
                    shapeElementLineRefItem.SetNameID(136274);

                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetHeadAbsoluteValue(6);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetAllowHeadAsFormula(true);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetAllowTailAsFormula(true);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetDefaultValueChangeableByUser(6);
                    shapeElementLineRefItem.SetName(136285);

                    shapeElementLineRef.Add(shapeElementLineRefItem);


                    // The second item again uses reference origin "K08" with head-as-formula set
                    // on the item itself.
                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");
                    shapeElementLineRefItem.SetMainLineType(ShapeMainLineType.ConnectionLine);
                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetReferenceOriginKey("K08");
                    shapeElementLineRefItem.SetIsUseReferenceOnly(false);
                    shapeElementLineRefItem.SetAllowHeadAsFormula(true);
                    shapeElementLineRefItem.SetNameID(137129);
                    shapeElementLineRefItem.SetName(137140);
                    shapeElementLineRef.Add(shapeElementLineRefItem);


                    // The third item closes the first curve on the negative side and carries the
                    // same absolute-value settings as the first.
                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");
                    shapeElementLineRefItem.SetCurveType(ShapeCurveType.End);

                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetLineLocation(LineLocation.Negative);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);

                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetMainLineType(ShapeMainLineType.ConnectionLine);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetHeadAbsoluteValue(6);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetAllowHeadAsFormula(true);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetAllowTailAsFormula(true);
                    shapeElementLineRefItem.SetAbsoluteValueFormulaData().SetDefaultValueChangeableByUser(6);
                    shapeElementLineRefItem.SetNameID(136304);
                    shapeElementLineRefItem.SetName(136315);

                    shapeElementLineRef.Add(shapeElementLineRefItem);



                    // The fourth item, like the second, references "K08" and lies on the negative
                    // side.
                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");

                    shapeElementLineRefItem.SetLineLocation(LineLocation.Negative);

                    shapeElementLineRefItem.SetMainLineType(ShapeMainLineType.ConnectionLine);
                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);

                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetReferenceOriginKey("K08");
                    shapeElementLineRefItem.SetIsUseReferenceOnly(false);
                    shapeElementLineRefItem.SetAllowHeadAsFormula(true);
                    shapeElementLineRefItem.SetNameID(137159);
                    shapeElementLineRefItem.SetName(137170);

                    shapeElementLineRef.Add(shapeElementLineRefItem);


                    // Items 5 and 6 again form a Begin/End pair without a main line type or
                    // absolute-value data; only item 6 is placed on the negative side.
                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");


                    shapeElementLineRefItem.SetCurveType(ShapeCurveType.Begin);

                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetNameID(136334);
                    shapeElementLineRefItem.SetName(136345);

                    shapeElementLineRef.Add(shapeElementLineRefItem);

                    shapeElementLineRefItem = shapeElementLineRef.GetNewTableItemRefShapeLine("C");
                    shapeElementLineRefItem.SetCurveType(ShapeCurveType.End);

                    shapeElementLineRefItem.SetEndOffsetAbsoluteValue(2);
                    shapeElementLineRefItem.SetLineLocation(LineLocation.Negative);
                    shapeElementLineRefItem.SetStartOffsetAbsoluteValue(2);

                    shapeElementLineRefItem.SetExtraLength(-2);
                    shapeElementLineRefItem.SetExtraLengthToHeadFormulaReference(4);
                    shapeElementLineRefItem.SetExtraLengthToTailFormulaReference(4);
                    shapeElementLineRefItem.SetNameID(136364);
                    shapeElementLineRefItem.SetName(136375);

                    shapeElementLineRef.Add(shapeElementLineRefItem);
                }

                #endregion
            }
        }

        #endregion
    }
}
