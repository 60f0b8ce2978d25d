/*
 * Fills one shape record with a fixed template. First it writes a naming rule, one measurement,
 * three formulas, eleven dimensions, twelve grading points and one fabric piece into the grading
 * tables, then it sets up a size and the single shapes in it. Apart from the alternative pattern
 * IDs read from shapeData, every value it writes is a literal. Per-size records carry the GUID
 * that also marks the class, and the closing size lookup uses that same GUID, which ties those
 * records to the size it finds or creates. The shape part depends on whether that size already
 * holds a shape with key 142147: if not, it adds one new shape with two lines; if so, it extends
 * shapes 46003 and 45995, which must then exist.
 */
namespace Lanvemex.Components.Data.Templates {
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// GuidAttribute fixes the GUID reported for this type. The same literal appears below as the
    /// ShapeSizeId of every per-size record and as the Id of the size the method looks up, so
    /// changing it here alone would separate the type's GUID from the data keys.
    /// </summary>
    [Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235")]
    public sealed class TelrozoTemplateSetter109 : ITelrozoTemplateSetter {
        /// <summary>
        /// Sets nothing; the instance only carries SetTemplateData.
        /// </summary>
        public TelrozoTemplateSetter109() { }

        /// <summary>
        /// Writes the template in a fixed order: the measurement, formula, dimensioning,
        /// grading-point and fabric-piece tables first, then the size and its shapes. The table
        /// part runs on every call and does not check what the tables already hold, while the shape
        /// part picks a path from the ShapeKey test near the end. A null shapeData throws
        /// NullReferenceException before anything is written. A null Grading throws only after
        /// NameRule has already been set.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData) {
            // The same text is written separately as the measurement Identifier and as GroupName1
            // of the fabric piece, and it appears inside the description strings, so a rename has
            // to touch each copy.
            shapeData.NameRule = "飾り";

            // The measurement table gets one visible item, and its Description text is repeated
            // word for word on all twelve grading points below.
            var measurementsTable = shapeData.Grading.TableMeasurement;

            // Like every table section here, the item is created, filled field by field and only
            // then handed to AddItem at the end of its block.
            var measurementsItem = measurementsTable.CreateItem();
            measurementsItem.IsHidden = false;
            // Identifier and Description are plain strings; nothing in this method parses the rule
            // text inside Description.
            measurementsItem.Identifier = "飾り";
            measurementsItem.Description = "all_dim: 飾り{金型()}";
            // SetS assigns a property by its name given as a string, so a misspelt name is not
            // caught at compile time. ParamNo is 129 here and 131, 134 and 135 on the three
            // formulas, four distinct values.
            measurementsItem.SetS("ParamNo", 129);
            // NewSizeSpecificData gives the item its record for one size; the ShapeSizeId set next
            // is the GUID of the size the method finds or creates at the end.
            var measurementsSizeSpecific = measurementsItem.NewSizeSpecificData();
            measurementsSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // A length of 0 cm is the only per-size value the measurement receives.
            measurementsSizeSpecific.LengthInCm = 0d;
            measurementsTable.AddItem(measurementsItem);

            // The formula table gets three items, 総ヒダ少数, 総ヒダ and 総ヒダall. A single local is reused
            // for each, which works because every item reaches AddItem before the next CreateItem
            // reassigns the variable.
            var formulasTable = shapeData.Grading.TableFormula;
            ITableItemRefFormula formulaItem;

            formulaItem = formulasTable.CreateItem();
            formulaItem.Identifier = "総ヒダ少数";
            // UsedMeasurementOrFormula lists the keys this formula depends on, each with the flag
            // true: 8, 9 and 1, in that order.
            formulaItem.UsedMeasurementOrFormula = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[] {
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, new Key16((ushort)8)),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, new Key16((ushort)9)),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, new Key16((ushort)1)),
            };
            formulaItem.IsHidden = false;
            // The description keeps the rule in 'all_calc:' form: when both inputs are 0, 0.5 or
            // 1, the value is fix() of their sum, and the alternative after the semicolon adds
            // 0.5. With inputs 0.5 and 1, the sum passed to fix() is 1.5.
            formulaItem.Description = "all_calc: 金型(①⑨) == 0|0.5|1 & 金型(②⑩) == 0|0.5|1 |-> 総ヒダ少数=fix(金型(①⑨) + 金型(②⑩)){;fix(金型(①⑨) + 金型(②⑩))+0.5}";
            formulaItem.SetS("ParamNo", 131);
            // Each formula gets its own per-size record under the same size GUID;
            // formulaSizeSpecific is reused across the three items.
            var formulaSizeSpecific = formulaItem.NewSizeSpecificData();
            formulaSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // The stored expression is one term: fix() of the two inputs' sum plus 0*0.5. Read as
            // ordinary arithmetic, that added product is 0, so inputs 0.5 and 1 give fix(1.5) + 0.
            formulaItem.FormulaExpression = "fix(金型(①⑨) + 金型(②⑩))+0*0.5";
            formulasTable.AddItem(formulaItem);

            // 総ヒダ depends on keys 16 and 9. The condition written in its description is not part
            // of FormulaExpression; only the two alternatives are stored.
            formulaItem = formulasTable.CreateItem();
            // The hidden grading point's mark expression further down multiplies by this
            // identifier, so renaming it here leaves that mark text pointing at a name that no
            // longer exists.
            formulaItem.Identifier = "総ヒダ";
            formulaItem.UsedMeasurementOrFormula = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[] {
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, new Key16((ushort)16)),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, new Key16((ushort)9)),
            };
            formulaItem.IsHidden = false;
            formulaItem.Description = "all_calc: (金型(①?) !== () | 金型(②?) !== ()) & 金型(金型2) != () |-> 総ヒダ=金型(金型2){;金型(金型2) * 0.5}";
            formulaItem.SetS("ParamNo", 134);
            formulaSizeSpecific = formulaItem.NewSizeSpecificData();
            formulaSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // The text inside the braces is passed through as written. The second alternative
            // halves ⑯, as the description gives it.
            formulaItem.FormulaExpression = "金型(⑯){;金型(⑯) * 0.5}";
            formulasTable.AddItem(formulaItem);

            formulaItem = formulasTable.CreateItem();
            // 総ヒダall lists only key 16 as its dependency.
            formulaItem.Identifier = "総ヒダall";
            formulaItem.UsedMeasurementOrFormula = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[] {
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, new Key16((ushort)16)),
            };
            formulaItem.IsHidden = false;
            formulaItem.Description = "all_calc: 金型(肌) != 1 |-> 総ヒダall=金型(肌){;金型(肌)}";
            formulaItem.SetS("ParamNo", 135);
            formulaSizeSpecific = formulaItem.NewSizeSpecificData();
            formulaSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // Two alternatives: ⑯ unchanged and ⑯ doubled. With ⑯ = 3 they give 3 and 6, where 総ヒダ
            // above gives 3 and 1.5 for the same input.
            formulaItem.FormulaExpression = "金型(⑯){;金型(⑯) * 2}";
            formulasTable.AddItem(formulaItem);

            // The dimensioning table gets eleven items. Each points LinkRef1 at an alternative
            // pattern ID taken from shapeData, points LinkRef2 and BackgroundLinkRef at fixed
            // keys, and receives two entries through SetConcreteData. The first item uses
            // AP_GENERAL and the other ten AP_SIDE; the first seven are visible and the last four
            // hidden.
            var dimensionsTable = shapeData.Grading.TableDimensioning;
            ITableItemRefDimensioning dimensionItem;

            dimensionItem = dimensionsTable.CreateItem();
            // AlternativePatternID is called again for every item, so each item gets whatever
            // shapeData returns for that name at that moment.
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_GENERAL"));
            dimensionItem.IsHidden = false;
            dimensionItem.SetS("LinkRef2", new Key16((ushort)22));
            // BackgroundLinkRef is stored as Nullable<Key16>, so the key is wrapped explicitly;
            // all eleven items set a non-null key.
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)21)));
            // In every dimension item the per-size record is created before the SetConcreteData
            // calls, and apart from the DimensionNo item, only its ShapeSizeId is set.
            var dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // Each SetConcreteData call passes the calculation method, two keys, horizontal text
            // and a LineMove terminator. This first item uses SFFV5 with the pairs 25/18 and
            // 26/25; the visible AP_SIDE items after it use SFFV4.
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)25), new Key16((ushort)18), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)26), new Key16((ushort)25), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // This item has the same two key pairs as the first, 25/18 and 26/25, but uses SFFV4
            // and AP_SIDE, with LinkRef2 20 instead of 22 and background 21 unchanged.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.IsHidden = false;
            dimensionItem.SetS("LinkRef2", new Key16((ushort)20));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)21)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)25), new Key16((ushort)18), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)26), new Key16((ushort)25), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // The third and fourth items share both pairs, 18/5 and 8/17. They differ in LinkRef2
            // (17 or 18), in background (14 or 12), and in that only the third sets
            // DisplayOriginSwap.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.IsHidden = false;
            dimensionItem.SetS("LinkRef2", new Key16((ushort)17));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)14)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // DisplayOriginSwap is set to false on two of the eleven items only, this one and the
            // item that carries DimensionNo; the rest leave it unset.
            dimensionItem.SetS("DisplayOriginSwap", false);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)18), new Key16((ushort)5), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)8), new Key16((ushort)17), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.IsHidden = false;
            dimensionItem.SetS("LinkRef2", new Key16((ushort)18));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)12)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)18), new Key16((ushort)5), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)8), new Key16((ushort)17), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // Pairs 18/1 and 2/18, with background 13, which the sixth item also uses.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.IsHidden = false;
            dimensionItem.SetS("LinkRef2", new Key16((ushort)18));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)13)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // Only this item fills OriginalPatternID and DimensionNo on its per-size record.
            // OriginalPatternID refers to the AP_GENERAL pattern although LinkRef1 is AP_SIDE, and
            // DimensionNo 18 equals this item's LinkRef2 key.
            dimensionSizeSpecific.SetS("OriginalPatternID", shapeData.AlternativePatternID("AP_GENERAL"));
            dimensionSizeSpecific.SetS("DimensionNo", 18);
            dimensionItem.SetS("DisplayOriginSwap", false);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)18), new Key16((ushort)1), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)2), new Key16((ushort)18), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // Pairs 17/1 and 2/19 with LinkRef2 19. Unlike the item before, it sets no per-size
            // extras and no DisplayOriginSwap.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.IsHidden = false;
            dimensionItem.SetS("LinkRef2", new Key16((ushort)19));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)13)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)17), new Key16((ushort)1), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)2), new Key16((ushort)19), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // Background 11 with pairs 18/5 and 5/19: key 5 ends the first pair and starts the
            // second.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.IsHidden = false;
            dimensionItem.SetS("LinkRef2", new Key16((ushort)18));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)11)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)18), new Key16((ushort)5), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV4, new Key16((ushort)5), new Key16((ushort)19), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // The four hidden items set IsHidden before LinkRef1 and set LinkRef2 only after the
            // per-size record. All four use SFFV5 and start with the pair 25/6. This one ends with
            // 26/1, while the other three end with 25 and their own LinkRef2 key: 17, 18 and 19.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.IsHidden = true;
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)10)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            dimensionItem.SetS("LinkRef2", new Key16((ushort)17));
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)25), new Key16((ushort)6), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)26), new Key16((ushort)1), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // Same LinkRef1, background 10 and LinkRef2 17 as the item before; only the second
            // pair changes, to 25/17.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.IsHidden = true;
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)10)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            dimensionItem.SetS("LinkRef2", new Key16((ushort)17));
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)25), new Key16((ushort)6), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)25), new Key16((ushort)17), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // LinkRef2 18 with second pair 25/18; background stays 10.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.IsHidden = true;
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)10)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            dimensionItem.SetS("LinkRef2", new Key16((ushort)18));
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)25), new Key16((ushort)6), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)25), new Key16((ushort)18), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // The last dimension switches to background 13, with LinkRef2 19 and second pair
            // 25/19.
            dimensionItem = dimensionsTable.CreateItem();
            dimensionItem.IsHidden = true;
            dimensionItem.SetS("LinkRef1", shapeData.AlternativePatternID("AP_SIDE"));
            dimensionItem.SetS("BackgroundLinkRef", new System.Nullable<Key16>(new Key16((ushort)13)));
            dimensionSizeSpecific = dimensionItem.NewSizeSpecificData();
            dimensionSizeSpecific.ShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            dimensionItem.SetS("LinkRef2", new Key16((ushort)19));
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)25), new Key16((ushort)6), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionItem.SetConcreteData(DimensionCalculationMethod.SFFV5, new Key16((ushort)25), new Key16((ushort)19), DimensionTextRotation.Horizontal, DimensionTerminatorType.LineMove);
            dimensionsTable.AddItem(dimensionItem);

            // The grading-point table gets twelve items, all with the measurement's description.
            // The first two are visible and depend on both axes (RelativeBoth) of parent points 25
            // and 26. The other ten are hidden and depend on X only.
            var gradingpointsTable = shapeData.Grading.TableGradingPoint;
            ITableItemRefGradingPoint gradingpointItem;

            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            IGradingPointDependencyRef gradingpointDependency;
            // The overload taking kind, orientation and parent key returns the new dependency, and
            // that reference is then passed to the one-argument overload. Only the first two items
            // make this second call; the later items use only the three-argument form.
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeBoth, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)25)));
            gradingpointItem.AddGradingPointDependency(gradingpointDependency);
            gradingpointItem.IsHidden = false;
            // Every item except the third sets MarkRulePrefix through SetS; the third gets a named
            // mark through SetMark instead.
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            IGradingPointDependencyRef gradingpointDependency2;
            // Parent key 26 instead of 25, held in a second local; otherwise identical to the
            // first item.
            gradingpointDependency2 = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeBoth, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)26)));
            gradingpointItem.AddGradingPointDependency(gradingpointDependency2);
            gradingpointItem.IsHidden = false;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            // The third item is hidden and depends on X of parent 9, with IndependentNum 17 set on
            // the dependency after it is created.
            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)9)));
            gradingpointDependency.SetS("IndependentNum", new System.Nullable<Key16>(new Key16((ushort)17)));
            gradingpointItem.IsHidden = true;
            // SetMark names the point ダーツ後 and gives it an expression that reads the formula 総ヒダ
            // defined above. Read as arithmetic, it places the point between 前面 and 終点メモリ by that
            // fraction: with 前面 = 10, 終点メモリ = 20 and 総ヒダ = 0.5 it gives 10 + (20 − 10) * 0.5 = 15.
            gradingpointItem.SetMark("ダーツ後", "all_gp: [ダーツ後=前面+(終点メモリ-前面)*総ヒダ]");
            gradingpointsTable.AddItem(gradingpointItem);

            // The fourth item chains two X dependencies. The first has parent 24 with
            // IndependentNum 9; the second has parent 25 with IndependentNum 24, which is the
            // first dependency's parent key.
            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)24)));
            gradingpointDependency.SetS("IndependentNum", new System.Nullable<Key16>(new Key16((ushort)9)));
            // gradingpointDependency2 is reused here for the second dependency of the same item,
            // not for a separate point.
            gradingpointDependency2 = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)25)));
            gradingpointDependency2.SetS("IndependentNum", new System.Nullable<Key16>(new Key16((ushort)24)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            // The last eight items differ only in their parent key: 17, 18, 19, 13, 18, 17, 22 and
            // 9. Keys 17 and 18 each occur twice, and this method adds each repeat as its own
            // item.
            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)17)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            // Parent 18 here; the same key comes back in the ninth grading point.
            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)18)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)19)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            // Parent 13 also serves as background key for two dimensions above, but nothing in
            // this method links the two tables.
            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)13)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)18)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)17)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            // Parent 22, also the LinkRef2 key of the first dimension item.
            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)22)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            // The last grading point depends on parent 9, like the third item, but without
            // IndependentNum or a named mark.
            gradingpointItem = gradingpointsTable.CreateItem();
            gradingpointItem.Description = "all_dim: 飾り{金型()}";
            gradingpointDependency = gradingpointItem.AddGradingPointDependency(GradingPointDependendyKind.RelativeX, GradingPointDependencyOrientation.ParentGradingPointOrigin, new System.Nullable<Key16>(new Key16((ushort)9)));
            gradingpointItem.IsHidden = true;
            gradingpointItem.SetS("MarkRulePrefix", "all_gp: 飾り");
            gradingpointsTable.AddItem(gradingpointItem);

            // The fabric-piece table gets one Line-kind item that names two groups and carries two
            // hidden protection rows with 'all_step:' texts.
            var fabricpiecesTable = shapeData.Grading.TableFabricPiece;
            ITableItemRefFabricPiece fabricpiecesItem;

            fabricpiecesItem = fabricpiecesTable.CreateItem();
            fabricpiecesItem.ShapeKind = SingleShapeKind.Line;
            // GroupName1 repeats the NameRule text, and GroupName2 is the 'local' variant of 総ヒダ.
            fabricpiecesItem.SetS("GroupName1", "飾り");
            fabricpiecesItem.SetS("GroupName2", "総ヒダlocal");
            // LineDirectionKind receives an enum value through SetS rather than through a typed
            // property.
            fabricpiecesItem.SetS("LineDirectionKind", LinkingRowPositionKind.Value);
            // Each AddProtectionRows call returns a row that is then configured through the
            // returned reference: the first gets GroupName, the second IndependentGroupName, and
            // both are set not visible.
            var protectionRows = fabricpiecesItem.AddProtectionRows();
            protectionRows.Visible = false;
            protectionRows.GroupName = "all_step: 総ヒダ_2";
            var protectionRows2 = fabricpiecesItem.AddProtectionRows();
            protectionRows2.Visible = false;
            protectionRows2.IndependentGroupName = "all_step: 総ヒダ";
            // ShapeColorKind and GenericProperties2 receive 'all_step:' strings with the suffixes
            // _1 and _3. The first protection row carries _2 and the second the plain 総ヒダ.
            fabricpiecesItem.SetS("ShapeColorKind", "all_step: 総ヒダ_1");
            fabricpiecesItem.SetS("GenericProperties2", "all_step: 総ヒダ_3");
            fabricpiecesTable.AddItem(fabricpiecesItem);

            // Finds the size whose Id is the template GUID. FirstOrDefault yields null when
            // nothing matches, including when ShapeSizes is empty, and the block below handles
            // that case.
            var firstOrDefault = Enumerable.FirstOrDefault(shapeData.ShapeSizes, v => v.Id == new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235"));
            if (firstOrDefault == null) {
                // AddSize creates a size named 標準サイズ, and the returned size is the one the shape
                // code below works on.
                firstOrDefault = shapeData.AddSize("標準サイズ");
                // Grading selects the template GUID and the new size takes it as its Id, so the
                // per-size records written above refer to this size, which is now the selected
                // one. When a matching size already exists, neither the selection nor the Id
                // changes.
                shapeData.Grading.SelectedShapeSizeId = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
                firstOrDefault.Id = new System.Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            }
            // ShapeKey 142147 chooses the branch. If it is absent, one new shape is built. If it
            // is present, shapes 46003 and 45995 are extended instead, and no further 142147-keyed
            // shape is added.
            if (!firstOrDefault.SingleShapes.Any(v => v.ShapeKey == 142147)) {
                // AddSingleShape attaches a new shape to the chosen size; its lines go into its
                // TableShapeLine and also onto its base element.
                var singleShape = shapeData.AddSingleShape(firstOrDefault);
                var shapeElement = singleShape.CreateBaseShapeElement();
                // Places the shape in the FabricPieceOthers group with order number 108.
                singleShape.SetShapeOrderAndGroup(ShapeGroupOrderNo.FabricPieceOthers, 108);
                singleShape.ShapeInputType = ShapeInputType.CenterBackfront;
                // CustomNoteText stores an 'all_calc:' text with comma-separated settings, as
                // written.
                singleShape.SetS("CustomNoteText", "all_calc: [t19] v=1,n=1,c=red,l=0.5,s=-0.5");
                // The element is read back through BaseShapeElement after CreateBaseShapeElement,
                // and every later element setting goes through this reference.
                var shapeElement2 = singleShape.BaseShapeElement;
                // MirrorType is set directly to NotMirrored here, while the existing shapes in the
                // other branch take theirs through InheritMirrorType.
                shapeElement2.MirrorType = ShapeMirrorType.NotMirrored;
                // Tags 10 and 12; the existing shapes in the other branch get tags 1 to 5 instead.
                shapeElement2.AddTag(new Key16((ushort)10));
                shapeElement2.AddTag(new Key16((ushort)12));
                var tableRefShapeLine = singleShape.TableShapeLine;
                // The first line has a Z curve, marks 105 and 106 and is visible. The second line
                // uses marks 107 and 108, sits at Center and is hidden. Shape 45995 in the other
                // branch receives two lines with these same settings.
                var tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Z;
                tableItemRefShapeLine.SetS("MarkType1", 105);
                tableItemRefShapeLine.SetS("MarkType2", 106);
                tableItemRefShapeLine.SetS("LineStyle", 1);
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.MainLine;
                // Dotted names such as LineGroupingLineStyle.ItemKey2 reach nested values through
                // SetS. Every line item in this method sets ItemKey2 1, the same ExtensionData
                // GUID, ColorKind 2 and the color values 0, 0 and 0.
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ItemKey2", 1);
                // Guid.Parse receives a constant in the standard hyphenated form, so it does not
                // throw; the constant is parsed again for each line.
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine.Visibility = true;
                // Every line item in this method carries the same 'all_corner_meas:' tag text.
                tableItemRefShapeLine.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ColorValue3", 0);
                // GenericProperties is set to null explicitly, and GenericProperties2 carries the
                // total_hida text. The lines with MarkType1 0 in the other branch set only the
                // null.
                tableItemRefShapeLine.SetS("GenericProperties", null);
                tableItemRefShapeLine.SetS("GenericProperties2", "total_hida: 【飾り】");
                // The item is added to the shape's line table and then to the element. The lines
                // of the existing shapes in the other branch go into the line table only.
                tableRefShapeLine.AddItem(tableItemRefShapeLine);
                shapeElement2.AddItem(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.CreateItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Z;
                // Only this second line sets LineLocationForMainLine, to Center; the first leaves
                // it unset.
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Center;
                tableItemRefShapeLine.SetS("MarkType1", 107);
                tableItemRefShapeLine.SetS("MarkType2", 108);
                tableItemRefShapeLine.SetS("LineStyle", 1);
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine.Visibility = false;
                tableItemRefShapeLine.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine.SetS("GenericProperties", null);
                tableItemRefShapeLine.SetS("GenericProperties2", "total_hida: 【飾り】");
                tableRefShapeLine.AddItem(tableItemRefShapeLine);
                // The new-shape path ends here and adds no marks, while the other branch adds six
                // marks to each existing shape.
                shapeElement2.AddItem(tableItemRefShapeLine);
            } else {
                // FirstOrDefault returns null when the size has no shape with key 46003, and the
                // next line then throws NullReferenceException; the same holds for 45995 below. So
                // this branch needs both shapes present alongside 142147.
                var singleShape2 = firstOrDefault.SingleShapes.FirstOrDefault(v => v.ShapeKey == 46003);
                var shapeElement3 = singleShape2.BaseShapeElement;
                // InheritMirrorType takes the mirror type from the shape passed in, here the shape
                // that owns the element, with false as the second argument.
                shapeElement3.InheritMirrorType(singleShape2, false);
                // Tags 1 to 5, one AddTag call each; shape 45995 below gets the same five.
                shapeElement3.AddTag(new Key16((ushort)1));
                shapeElement3.AddTag(new Key16((ushort)2));
                shapeElement3.AddTag(new Key16((ushort)3));
                shapeElement3.AddTag(new Key16((ushort)4));
                shapeElement3.AddTag(new Key16((ushort)5));
                // Shape 46003 gets ten lines in this order. First a Z line with marks 81/82. Then
                // four C half-lines with the pairs 80/81, 81/80, 84/80 and 84/83, alternating
                // LeftHalf and RightHalf. Then five lines with MarkType1 0 and MarkType2 148 to
                // 152.
                var tableRefShapeLine2 = singleShape2.TableShapeLine;
                var tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                // Like the first line of the new shape, this first line sets no
                // LineLocationForMainLine.
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Z;
                tableItemRefShapeLine2.SetS("MarkType1", 81);
                tableItemRefShapeLine2.SetS("MarkType2", 82);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = true;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableItemRefShapeLine2.SetS("GenericProperties2", "total_hida: 【飾り】");
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                // None of the four C half-lines sets ShapeMainLineType, unlike the Z lines. Their
                // location alternates between LeftHalf and RightHalf.
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.C;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine2.SetS("MarkType1", 80);
                tableItemRefShapeLine2.SetS("MarkType2", 81);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = true;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableItemRefShapeLine2.SetS("GenericProperties2", "total_hida: 【飾り】");
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                // Mark pair reversed from the line before, 81 then 80, on the right half.
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.C;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine2.SetS("MarkType1", 81);
                tableItemRefShapeLine2.SetS("MarkType2", 80);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = true;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableItemRefShapeLine2.SetS("GenericProperties2", "total_hida: 【飾り】");
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.C;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine2.SetS("MarkType1", 84);
                tableItemRefShapeLine2.SetS("MarkType2", 80);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = true;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableItemRefShapeLine2.SetS("GenericProperties2", "total_hida: 【飾り】");
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                // Marks 84/83 close the four half-lines; mark 84 starts both of the last two
                // half-lines.
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.C;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine2.SetS("MarkType1", 84);
                tableItemRefShapeLine2.SetS("MarkType2", 83);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = true;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableItemRefShapeLine2.SetS("GenericProperties2", "total_hida: 【飾り】");
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                // From here on, MarkType1 is 0 and MarkType2 runs from 148 to 152 across five
                // lines, none of which sets GenericProperties2.
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.C;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine2.SetS("MarkType1", 0);
                tableItemRefShapeLine2.SetS("MarkType2", 148);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = true;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                // A hidden Z line at Center; the Z line after it, at RightHalf, is hidden too.
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Z;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Center;
                tableItemRefShapeLine2.SetS("MarkType1", 0);
                tableItemRefShapeLine2.SetS("MarkType2", 149);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = false;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Z;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine2.SetS("MarkType1", 0);
                tableItemRefShapeLine2.SetS("MarkType2", 150);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = false;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                // Of the last five lines, those with MarkType2 148 and 151 are visible and those
                // with 149, 150 and 152 are hidden. The C lines with 151 and 152 set no
                // ShapeMainLineType.
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.C;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Center;
                tableItemRefShapeLine2.SetS("MarkType1", 0);
                tableItemRefShapeLine2.SetS("MarkType2", 151);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = true;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.C;
                tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine2.SetS("MarkType1", 0);
                tableItemRefShapeLine2.SetS("MarkType2", 152);
                tableItemRefShapeLine2.SetS("LineStyle", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine2.Visibility = false;
                tableItemRefShapeLine2.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine2.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine2.SetS("GenericProperties", null);
                tableRefShapeLine2.AddItem(tableItemRefShapeLine2);
                // Mark table of shape 46003: six marks, all with MarkID 101, Invariable content
                // and not hidden. The first is aligned to the front side and has no position. The
                // other five are LeftMove marks with a Position<double> under ImageID and a
                // Position<int> under ZOrderInFigure.
                var tableRefShapeMark = singleShape2.TableShapeMark;
                var tableItemRefShapeMark = tableRefShapeMark.CreateItem();
                tableItemRefShapeMark.KnittingElementAlignment = ShapeSide.Front;
                tableItemRefShapeMark.SetS("MarkID", 101);
                tableItemRefShapeMark.Hidden = false;
                tableItemRefShapeMark.MarkContentKind = MarkContentKind.Invariable;
                // The ExtensionData GUID differs from mark to mark. This first one is the only
                // GUID shared with the matching mark of shape 45995.
                tableItemRefShapeMark.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("85bd6a13-ffa4-4081-b4c9-cec48a01af14"));
                tableRefShapeMark.AddItem(tableItemRefShapeMark);
                tableItemRefShapeMark = tableRefShapeMark.CreateItem();
                tableItemRefShapeMark.SetS("LineStyleValue", 1);
                tableItemRefShapeMark.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                // The coordinates go through SetS under the name ImageID. The positioned marks of
                // 45995 use the same five coordinate pairs in the same order.
                tableItemRefShapeMark.SetS("ImageID", new Position<double>(83475.0, 85922.0));
                tableItemRefShapeMark.SetS("MarkID", 101);
                tableItemRefShapeMark.Hidden = false;
                tableItemRefShapeMark.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("732cbc77-f72d-4e42-a570-111974850912"));
                // ZOrderInFigure runs (4,1), (7,3), (6,2), (12,0) and (13,1) over the five
                // positioned marks, here and again for 45995.
                tableItemRefShapeMark.SetS("ZOrderInFigure", new Position<int>(4, 1));
                tableRefShapeMark.AddItem(tableItemRefShapeMark);
                tableItemRefShapeMark = tableRefShapeMark.CreateItem();
                tableItemRefShapeMark.SetS("LineStyleValue", 1);
                tableItemRefShapeMark.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark.SetS("ImageID", new Position<double>(83544.0, 85690.0));
                tableItemRefShapeMark.SetS("MarkID", 101);
                tableItemRefShapeMark.Hidden = false;
                tableItemRefShapeMark.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("95d00f52-856b-489d-8e86-62b0cc6a53d3"));
                tableItemRefShapeMark.SetS("ZOrderInFigure", new Position<int>(7, 3));
                tableRefShapeMark.AddItem(tableItemRefShapeMark);
                tableItemRefShapeMark = tableRefShapeMark.CreateItem();
                tableItemRefShapeMark.SetS("LineStyleValue", 1);
                tableItemRefShapeMark.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark.SetS("ImageID", new Position<double>(75562.0, 85832.0));
                tableItemRefShapeMark.SetS("MarkID", 101);
                tableItemRefShapeMark.Hidden = false;
                tableItemRefShapeMark.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("c5df7100-d924-472d-8507-13ab1cb41d54"));
                tableItemRefShapeMark.SetS("ZOrderInFigure", new Position<int>(6, 2));
                tableRefShapeMark.AddItem(tableItemRefShapeMark);
                tableItemRefShapeMark = tableRefShapeMark.CreateItem();
                tableItemRefShapeMark.SetS("LineStyleValue", 1);
                tableItemRefShapeMark.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark.SetS("ImageID", new Position<double>(75631.0, 85680.0));
                tableItemRefShapeMark.SetS("MarkID", 101);
                tableItemRefShapeMark.Hidden = false;
                tableItemRefShapeMark.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("4c3541c2-cb10-4059-a113-1b0948b0421c"));
                tableItemRefShapeMark.SetS("ZOrderInFigure", new Position<int>(12, 0));
                tableRefShapeMark.AddItem(tableItemRefShapeMark);
                tableItemRefShapeMark = tableRefShapeMark.CreateItem();
                tableItemRefShapeMark.SetS("LineStyleValue", 1);
                tableItemRefShapeMark.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark.SetS("ImageID", new Position<double>(79158.0, 85834.0));
                tableItemRefShapeMark.SetS("MarkID", 101);
                tableItemRefShapeMark.Hidden = false;
                tableItemRefShapeMark.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("79c62894-3bfc-41a6-840d-09043151a63a"));
                tableItemRefShapeMark.SetS("ZOrderInFigure", new Position<int>(13, 1));
                tableRefShapeMark.AddItem(tableItemRefShapeMark);
                // Shape 45995 gets the same mirror handling and tags 1 to 5 as 46003, but only two
                // lines, marked 105/106 and 107/108 like the new shape in the other branch.
                var singleShape3 = firstOrDefault.SingleShapes.FirstOrDefault(v => v.ShapeKey == 45995);
                var shapeElement4 = singleShape3.BaseShapeElement;
                shapeElement4.InheritMirrorType(singleShape3, false);
                shapeElement4.AddTag(new Key16((ushort)1));
                shapeElement4.AddTag(new Key16((ushort)2));
                shapeElement4.AddTag(new Key16((ushort)3));
                shapeElement4.AddTag(new Key16((ushort)4));
                shapeElement4.AddTag(new Key16((ushort)5));
                var tableRefShapeLine3 = singleShape3.TableShapeLine;
                var tableItemRefShapeLine3 = tableRefShapeLine3.CreateItem();
                tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Z;
                tableItemRefShapeLine3.SetS("MarkType1", 105);
                tableItemRefShapeLine3.SetS("MarkType2", 106);
                tableItemRefShapeLine3.SetS("LineStyle", 1);
                tableItemRefShapeLine3.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine3.Visibility = true;
                tableItemRefShapeLine3.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine3.SetS("GenericProperties", null);
                tableItemRefShapeLine3.SetS("GenericProperties2", "total_hida: 【飾り】");
                tableRefShapeLine3.AddItem(tableItemRefShapeLine3);
                // As on the new shape, only this second line sets a location, Center, and it is
                // hidden.
                tableItemRefShapeLine3 = tableRefShapeLine3.CreateItem();
                tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Z;
                tableItemRefShapeLine3.LineLocationForMainLine = LineLocation.Center;
                tableItemRefShapeLine3.SetS("MarkType1", 107);
                tableItemRefShapeLine3.SetS("MarkType2", 108);
                tableItemRefShapeLine3.SetS("LineStyle", 1);
                tableItemRefShapeLine3.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ItemKey2", 1);
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ExtensionData", Guid.Parse("32a4a53a-7eff-46c5-8392-aa70c0b52fe4"));
                tableItemRefShapeLine3.Visibility = false;
                tableItemRefShapeLine3.SetS("Tag", "all_corner_meas: v=正,l=0.3");
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ColorKind", 2);
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ColorValue1", 0);
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ColorValue2", 0);
                tableItemRefShapeLine3.SetS("LineGroupingLineStyle.ColorValue3", 0);
                tableItemRefShapeLine3.SetS("GenericProperties", null);
                tableItemRefShapeLine3.SetS("GenericProperties2", "total_hida: 【飾り】");
                tableRefShapeLine3.AddItem(tableItemRefShapeLine3);
                // Six marks again, equal to those of 46003 in every value except the ExtensionData
                // GUID of the five positioned ones.
                var tableRefShapeMark2 = singleShape3.TableShapeMark;
                var tableItemRefShapeMark2 = tableRefShapeMark2.CreateItem();
                tableItemRefShapeMark2.KnittingElementAlignment = ShapeSide.Front;
                tableItemRefShapeMark2.SetS("MarkID", 101);
                tableItemRefShapeMark2.Hidden = false;
                tableItemRefShapeMark2.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark2.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("85bd6a13-ffa4-4081-b4c9-cec48a01af14"));
                tableRefShapeMark2.AddItem(tableItemRefShapeMark2);
                tableItemRefShapeMark2 = tableRefShapeMark2.CreateItem();
                tableItemRefShapeMark2.SetS("LineStyleValue", 1);
                tableItemRefShapeMark2.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark2.SetS("ImageID", new Position<double>(83475.0, 85922.0));
                tableItemRefShapeMark2.SetS("MarkID", 101);
                tableItemRefShapeMark2.Hidden = false;
                tableItemRefShapeMark2.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark2.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("65efc4b3-df2c-4043-a397-f146f956359b"));
                tableItemRefShapeMark2.SetS("ZOrderInFigure", new Position<int>(4, 1));
                tableRefShapeMark2.AddItem(tableItemRefShapeMark2);
                tableItemRefShapeMark2 = tableRefShapeMark2.CreateItem();
                tableItemRefShapeMark2.SetS("LineStyleValue", 1);
                tableItemRefShapeMark2.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark2.SetS("ImageID", new Position<double>(83544.0, 85690.0));
                tableItemRefShapeMark2.SetS("MarkID", 101);
                tableItemRefShapeMark2.Hidden = false;
                tableItemRefShapeMark2.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark2.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("f97bd14d-86c2-493a-b987-9c74ab588780"));
                tableItemRefShapeMark2.SetS("ZOrderInFigure", new Position<int>(7, 3));
                tableRefShapeMark2.AddItem(tableItemRefShapeMark2);
                tableItemRefShapeMark2 = tableRefShapeMark2.CreateItem();
                tableItemRefShapeMark2.SetS("LineStyleValue", 1);
                tableItemRefShapeMark2.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark2.SetS("ImageID", new Position<double>(75562.0, 85832.0));
                tableItemRefShapeMark2.SetS("MarkID", 101);
                tableItemRefShapeMark2.Hidden = false;
                tableItemRefShapeMark2.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark2.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("40084943-3310-41f1-ac73-76436d500005"));
                tableItemRefShapeMark2.SetS("ZOrderInFigure", new Position<int>(6, 2));
                tableRefShapeMark2.AddItem(tableItemRefShapeMark2);
                tableItemRefShapeMark2 = tableRefShapeMark2.CreateItem();
                tableItemRefShapeMark2.SetS("LineStyleValue", 1);
                tableItemRefShapeMark2.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark2.SetS("ImageID", new Position<double>(75631.0, 85680.0));
                tableItemRefShapeMark2.SetS("MarkID", 101);
                tableItemRefShapeMark2.Hidden = false;
                tableItemRefShapeMark2.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark2.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("35ccb929-42e8-44ec-b582-fee1ac3ce756"));
                tableItemRefShapeMark2.SetS("ZOrderInFigure", new Position<int>(12, 0));
                tableRefShapeMark2.AddItem(tableItemRefShapeMark2);
                tableItemRefShapeMark2 = tableRefShapeMark2.CreateItem();
                tableItemRefShapeMark2.SetS("LineStyleValue", 1);
                tableItemRefShapeMark2.PositionAtShapeLine = PatternData.Shape.ShapeMarkLinePos.LeftMove;
                tableItemRefShapeMark2.SetS("ImageID", new Position<double>(79158.0, 85834.0));
                tableItemRefShapeMark2.SetS("MarkID", 101);
                tableItemRefShapeMark2.Hidden = false;
                tableItemRefShapeMark2.MarkContentKind = MarkContentKind.Invariable;
                tableItemRefShapeMark2.SetS("ShapeMarkValueData.ExtensionData", Guid.Parse("19ca1056-349f-46bf-ae29-67e20d67215c"));
                tableItemRefShapeMark2.SetS("ZOrderInFigure", new Position<int>(13, 1));
                // Adding the last mark ends the method. Nothing is returned, so callers see the
                // result only through shapeData.
                tableRefShapeMark2.AddItem(tableItemRefShapeMark2);
            }
        }
    }
}
