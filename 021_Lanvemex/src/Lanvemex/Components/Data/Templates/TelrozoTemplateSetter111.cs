/*
 * Builds a full template in three stages: reference tables for measurements, formulas,
 * dimensioning, grading points and fabric pieces; an entry appended to the properties metadata;
 * then three shapes at indices 1 to 3 and two marks on the sample size. The table and metadata
 * stages have no existence check, so each call adds another set of tables and another "-" to the
 * properties list. Each shape and mark, by contrast, is created only when absent. Table items
 * carry the class's own GUID, while the shape size and its marks use the separate sample size
 * GUID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The class has no fields, so SetTemplateData keeps nothing between calls; all state lives in
    /// the IShapeData passed in.
    /// </summary>
    [Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC")]
    public sealed class TelrozoTemplateSetter111 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // All five table kinds are created through this one container, each by an Add call
            // that returns a new table to fill.
            var tables = shapeData.GetTables();

            // Measurement table: one item, created by AddTableItemRefMeasurement, configured, then
            // handed back through AddTableMeasurementOrFormulaItemRef.
            ITableRefMeasurement refMeasurement = tables.AddTableRefMeasurement();
            ITableItemRefMeasurement refMeasurementItem = refMeasurement.AddTableItemRefMeasurement();
            refMeasurementItem.IsUsed = true;
            refMeasurementItem.Description = "Standard Measurements";
            refMeasurementItem.Description = "Set of measurement values used in patterns";
            refMeasurementItem.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            // Size-specific data follows a create, fill, store pattern:
            // AddSizeSpecificMeasurementOrFormulaData returns an entry, ShapeSizeId and LengthInCm
            // are filled in, and SetSizeSpecificMeasurementOrFormulaData stores it on the item.
            // The formulas below repeat this pattern.
            var meaurementKey = refMeasurementItem.AddSizeSpecificMeasurementOrFormulaData();
            meaurementKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            meaurementKey.LengthInCm = 25.4;
            refMeasurementItem.SetSizeSpecificMeasurementOrFormulaData(meaurementKey);
            // The measurement item is passed to its table only after its size-specific data has
            // been stored.
            refMeasurement.AddTableMeasurementOrFormulaItemRef(refMeasurementItem);

            // One formula table holds four formulas. Each formula gets its name, enabled flag,
            // table id and size specific entry once it is added.
            ITableRefFormula refFormula = tables.AddTableRefFormula();
            ITableItemRefFormula formula = refFormula.AddTableItemRefFormula();
            formula.Description = "Angle90ToRad";
            // The array length must equal the number of references filled in: 3 here, then 4, 1
            // and 2 for the following formulas. Writing an index past the length would throw
            // IndexOutOfRangeException.
            formula.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[3];
            // Keys 2000, 3000 and 2700 reappear below as the second fabric piece's JunctionEdgeId
            // and FeedEdgeId and as the first piece's RunFeedLength.
            formula.UsedMeasurementOrFormula[0] = new UsedMeasurementOrFormulaReference(true, new Key16(2000));
            formula.UsedMeasurementOrFormula[1] = new UsedMeasurementOrFormulaReference(true, new Key16(3000));
            formula.UsedMeasurementOrFormula[2] = new UsedMeasurementOrFormulaReference(true, new Key16(2700));
            refFormula.AddTableItemRefFormula(formula);
            formula.IsUsed = true;
            formula.Identifier = "Angle90ToRad";
            formula.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            var formulaKey = formula.AddSizeSpecificMeasurementOrFormulaData();
            formulaKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            // 1.5707963267948966 is π/2, the radian value of 90 degrees, which matches the
            // formula's Angle90ToRad name.
            formulaKey.LengthInCm = 1.5707963267948966;
            formula.SetSizeSpecificMeasurementOrFormulaData(formulaKey);
            // Reassigning the locals formula and formulaKey does not touch the objects already
            // passed on; it only starts the next entry.
            formula = refFormula.AddTableItemRefFormula();
            formula.Description = "StraightPartNeededForCutting";
            formula.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[4];
            // StraightPartNeededForCutting refers to four keys: 1100, 1050, 2300 and 1400. Key
            // 1100 is also the first fabric piece's JunctionEdgeId.
            formula.UsedMeasurementOrFormula[0] = new UsedMeasurementOrFormulaReference(true, new Key16(1100));
            formula.UsedMeasurementOrFormula[1] = new UsedMeasurementOrFormulaReference(true, new Key16(1050));
            formula.UsedMeasurementOrFormula[2] = new UsedMeasurementOrFormulaReference(true, new Key16(2300));
            formula.UsedMeasurementOrFormula[3] = new UsedMeasurementOrFormulaReference(true, new Key16(1400));
            refFormula.AddTableItemRefFormula(formula);
            formula.IsUsed = true;
            formula.Identifier = "StraightPartNeededForCutting";
            formula.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            formulaKey = formula.AddSizeSpecificMeasurementOrFormulaData();
            formulaKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            formulaKey.LengthInCm = 73.00673398775622;
            formula.SetSizeSpecificMeasurementOrFormulaData(formulaKey);
            formula = refFormula.AddTableItemRefFormula();
            formula.Description = "CutPointFoldlength";
            formula.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[1];
            // CutPointFoldlength depends on the single key 2100 and stores 8000 as its
            // size-specific LengthInCm.
            formula.UsedMeasurementOrFormula[0] = new UsedMeasurementOrFormulaReference(true, new Key16(2100));
            refFormula.AddTableItemRefFormula(formula);
            formula.IsUsed = true;
            formula.Identifier = "CutPointFoldlength";
            formula.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            formulaKey = formula.AddSizeSpecificMeasurementOrFormulaData();
            formulaKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            formulaKey.LengthInCm = 8000;
            formula.SetSizeSpecificMeasurementOrFormulaData(formulaKey);
            formula = refFormula.AddTableItemRefFormula();
            formula.Description = "RadialPartLength";
            formula.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[2];
            // RadialPartLength refers to keys 1200 and 3100.
            formula.UsedMeasurementOrFormula[0] = new UsedMeasurementOrFormulaReference(true, new Key16(1200));
            formula.UsedMeasurementOrFormula[1] = new UsedMeasurementOrFormulaReference(true, new Key16(3100));
            refFormula.AddTableItemRefFormula(formula);
            formula.IsUsed = true;
            formula.Identifier = "RadialPartLength";
            formula.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            formulaKey = formula.AddSizeSpecificMeasurementOrFormulaData();
            formulaKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            formulaKey.LengthInCm = 339.4112549695428;
            formula.SetSizeSpecificMeasurementOrFormulaData(formulaKey);

            // Dimensioning table: seven items. Each is built by AddTableItemRefDimensioning, gets
            // size-specific data through Add/SetSizeSpecificDimensioningData and one or more
            // concrete entries through the two AddConcreteDimensioningData overloads, and is then
            // passed back to AddTableItemRefDimensioning.
            ITableRefDimensioning refDimensioning = tables.AddTableRefDimensioning();
            ITableItemRefDimensioning dimensioning = refDimensioning.AddTableItemRefDimensioning();
            dimensioning.IsUsed = true;
            dimensioning.Description = "View";
            dimensioning.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            // The size-specific entry holds only ShapeSizeId unless more is set, as Autoangle and
            // decimals are for the second Construction item and Symbol is for External Lines and
            // Seam Allowance.
            var dimensioningKey = dimensioning.AddSizeSpecificDimensioningData();
            dimensioningKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioning.SetSizeSpecificDimensioningData(dimensioningKey);
            // The parameterless AddConcreteDimensioningData returns an entry to fill, and the
            // overload that takes the entry stores it on the item. Each entry pairs a LineTypeRef
            // with a TextTypeRef.
            var concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(30000);
            concreteDimensioning.TextTypeRef = new Key16(71000);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            // The View item's second entry swaps the first one's keys: 71000 as line and 30000 as
            // text.
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(71000);
            concreteDimensioning.TextTypeRef = new Key16(30000);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            refDimensioning.AddTableItemRefDimensioning(dimensioning);
            dimensioning = refDimensioning.AddTableItemRefDimensioning();
            dimensioning.IsUsed = true;
            dimensioning.Description = "Construction";
            dimensioning.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey = dimensioning.AddSizeSpecificDimensioningData();
            dimensioningKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioning.SetSizeSpecificDimensioningData(dimensioningKey);
            // Construction uses 30001 and 71001 in the same swapped pair as View.
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(30001);
            concreteDimensioning.TextTypeRef = new Key16(71001);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(71001);
            concreteDimensioning.TextTypeRef = new Key16(30001);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            refDimensioning.AddTableItemRefDimensioning(dimensioning);
            dimensioning = refDimensioning.AddTableItemRefDimensioning();
            dimensioning.IsUsed = true;
            dimensioning.Description = "Notes";
            dimensioning.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey = dimensioning.AddSizeSpecificDimensioningData();
            dimensioningKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioning.SetSizeSpecificDimensioningData(dimensioningKey);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(30009);
            concreteDimensioning.TextTypeRef = new Key16(71009);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            // Notes keeps line key 30009 in both entries and changes only the text key, 71009 then
            // 71008.
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(30009);
            concreteDimensioning.TextTypeRef = new Key16(71008);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            refDimensioning.AddTableItemRefDimensioning(dimensioning);
            // A second item with the description "Construction". It differs from the first by
            // Autoangle 90 and three decimal places on its size-specific data and by three
            // concrete entries.
            dimensioning = refDimensioning.AddTableItemRefDimensioning();
            dimensioning.IsUsed = true;
            dimensioning.Description = "Construction";
            dimensioning.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey = dimensioning.AddSizeSpecificDimensioningData();
            dimensioningKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey.Autoangle = 90;
            dimensioningKey.NumberOfDecimalPlaces = 3;
            dimensioning.SetSizeSpecificDimensioningData(dimensioningKey);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            // The three entries pair 30012 with 65011, then 65012 with 30012, then 29999 with
            // 65000.
            concreteDimensioning.LineTypeRef = new Key16(30012);
            concreteDimensioning.TextTypeRef = new Key16(65011);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65012);
            concreteDimensioning.TextTypeRef = new Key16(30012);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(29999);
            concreteDimensioning.TextTypeRef = new Key16(65000);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            refDimensioning.AddTableItemRefDimensioning(dimensioning);
            // External Lines sets NumberOfDecimalPlaces 6 on the item itself, not on the
            // size-specific data as the second Construction item does, and it uses Symbol 3.
            dimensioning = refDimensioning.AddTableItemRefDimensioning();
            dimensioning.IsUsed = true;
            dimensioning.Description = "External Lines";
            dimensioning.NumberOfDecimalPlaces = 6;
            dimensioning.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey = dimensioning.AddSizeSpecificDimensioningData();
            dimensioningKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey.Symbol = 3;
            dimensioning.SetSizeSpecificDimensioningData(dimensioningKey);
            // Ten concrete entries follow, all with line key 65001, each with its own text key:
            // 30013, 30000, 30014, 71999, 72000, 72001, 72002, 65002, 65003 and 65004.
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(30013);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(30000);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(30014);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(71999);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(72000);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(72001);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(72002);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(65002);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(65003);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65001);
            concreteDimensioning.TextTypeRef = new Key16(65004);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            refDimensioning.AddTableItemRefDimensioning(dimensioning);
            dimensioning = refDimensioning.AddTableItemRefDimensioning();
            dimensioning.IsUsed = true;
            dimensioning.Description = "Angle Connection";
            dimensioning.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey = dimensioning.AddSizeSpecificDimensioningData();
            dimensioningKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioning.SetSizeSpecificDimensioningData(dimensioningKey);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65005);
            concreteDimensioning.TextTypeRef = new Key16(71003);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            refDimensioning.AddTableItemRefDimensioning(dimensioning);
            dimensioning = refDimensioning.AddTableItemRefDimensioning();
            // Seam Allowance is the only item here that sets DimensioningType, to 3, with
            // DimensioningTypeEnabled true. It also sets two decimal places on the item and Symbol
            // 1 on its size-specific data.
            dimensioning.DimensioningType = 3;
            dimensioning.DimensioningTypeEnabled = true;
            dimensioning.IsUsed = true;
            dimensioning.Description = "Seam Allowance";
            dimensioning.NumberOfDecimalPlaces = 2;
            dimensioning.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey = dimensioning.AddSizeSpecificDimensioningData();
            dimensioningKey.ShapeSizeId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            dimensioningKey.Symbol = 1;
            dimensioning.SetSizeSpecificDimensioningData(dimensioningKey);
            concreteDimensioning = dimensioning.AddConcreteDimensioningData();
            concreteDimensioning.LineTypeRef = new Key16(65008);
            concreteDimensioning.TextTypeRef = new Key16(71008);
            concreteDimensioning.LineType = 0;
            concreteDimensioning.LineType = 1;
            dimensioning.AddConcreteDimensioningData(concreteDimensioning);
            refDimensioning.AddTableItemRefDimensioning(dimensioning);

            // Grading point table: three items identified by the strings "75°", "90°" and "120°".
            // Each collects dependency refs through Add calls and may adjust slots by index with
            // Set calls.
            ITableRefGradingPoint refGradingPoint = tables.AddTableRefGradingPoint();
            ITableItemRefGradingPoint gradingPoint = refGradingPoint.AddTableItemRefGradingPoint();
            gradingPoint.IsUsed = true;
            gradingPoint.Identifier = "75°";
            // The 75° item adds one ref, 75, then sets slots 0 to 3 with PRGPT and SEGPT kinds
            // alternating, all oriented Left, with values 90, 200, 110 and 210.
            gradingPoint.AddGradingPointDependencyRef(75);
            gradingPoint.SetGradingPointDependencyRef(0, GradingPointDependendyKind.PRGPT, GradingPointDependencyOrientation.Left, 90);
            gradingPoint.SetGradingPointDependencyRef(1, GradingPointDependendyKind.SEGPT, GradingPointDependencyOrientation.Left, 200);
            gradingPoint.SetGradingPointDependencyRef(2, GradingPointDependendyKind.PRGPT, GradingPointDependencyOrientation.Left, 110);
            gradingPoint.SetGradingPointDependencyRef(3, GradingPointDependendyKind.SEGPT, GradingPointDependencyOrientation.Left, 210);
            gradingPoint.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            refGradingPoint.AddTableItemRefGradingPoint(gradingPoint);
            gradingPoint = refGradingPoint.AddTableItemRefGradingPoint();
            gradingPoint.IsUsed = true;
            gradingPoint.Identifier = "90°";
            // The 90° item adds three refs, 75, 90 and 200, then sets slots 2 and 3 to PRGPT 100
            // and SEGPT 200.
            gradingPoint.AddGradingPointDependencyRef(75);
            gradingPoint.AddGradingPointDependencyRef(90);
            gradingPoint.AddGradingPointDependencyRef(200);
            gradingPoint.SetGradingPointDependencyRef(2, GradingPointDependendyKind.PRGPT, GradingPointDependencyOrientation.Left, 100);
            gradingPoint.SetGradingPointDependencyRef(3, GradingPointDependendyKind.SEGPT, GradingPointDependencyOrientation.Left, 200);
            gradingPoint.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            refGradingPoint.AddTableItemRefGradingPoint(gradingPoint);
            gradingPoint = refGradingPoint.AddTableItemRefGradingPoint();
            gradingPoint.IsUsed = true;
            gradingPoint.Identifier = "120°";
            // The 120° item only adds refs, 75, 90, 120 and 200, and sets no slot.
            gradingPoint.AddGradingPointDependencyRef(75);
            gradingPoint.AddGradingPointDependencyRef(90);
            gradingPoint.AddGradingPointDependencyRef(120);
            gradingPoint.AddGradingPointDependencyRef(200);
            gradingPoint.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            refGradingPoint.AddTableItemRefGradingPoint(gradingPoint);

            // Fabric piece table: two Simple pieces with ShapeRow linking. Both have RunFeedStart
            // and RunFeedEnd false and protection row slot 0 at key 74.
            ITableRefFabricPiece refFabricPiece = tables.AddTableRefFabricPiece();
            ITableItemRefFabricPiece fabricPiece = refFabricPiece.AddTableItemRefFabricPiece();
            fabricPiece.IsUsed = true;
            fabricPiece.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            // JunctionEdgeId 1100 matches a key used by the StraightPartNeededForCutting formula;
            // this piece's edge numbers are 144 at the start and 72 at the end.
            fabricPiece.JunctionEdgeId = new Key16(1100);
            fabricPiece.ShapeKind = SingleShapeKind.Simple;
            fabricPiece.JunctionEdgeNoStart = new Key16(144);
            fabricPiece.JunctionEdgeNoEnd = new Key16(72);
            fabricPiece.LinkingRowPosition = LinkingRowPositionKind.ShapeRow;
            fabricPiece.RunFeedStart = false;
            // SetProtectionRowsRef takes a slot index: slot 0 gets 74 and slot 1 gets 76 here, and
            // 78 for the second piece.
            fabricPiece.SetProtectionRowsRef(0, new UnionKeyOrId(74));
            fabricPiece.RunFeedEnd = false;
            fabricPiece.SetProtectionRowsRef(1, new UnionKeyOrId(76));
            fabricPiece.RunFeedLength = new UnionKeyOrId(2700);
            refFabricPiece.AddTableItemRefFabricPiece(fabricPiece);
            // The second piece differs by JunctionEdgeId 2000, an added FeedEdgeId of 3000 given
            // as a plain int, start number 274, protection row 78 and RunFeedLength 2900.
            fabricPiece = refFabricPiece.AddTableItemRefFabricPiece();
            fabricPiece.IsUsed = true;
            fabricPiece.ShapeTypeControlId = new System.Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC");
            fabricPiece.JunctionEdgeId = new Key16(2000);
            fabricPiece.ShapeKind = SingleShapeKind.Simple;
            fabricPiece.FeedEdgeId = 3000;
            fabricPiece.JunctionEdgeNoStart = new Key16(274);
            fabricPiece.JunctionEdgeNoEnd = new Key16(72);
            fabricPiece.LinkingRowPosition = LinkingRowPositionKind.ShapeRow;
            fabricPiece.RunFeedStart = false;
            fabricPiece.SetProtectionRowsRef(0, new UnionKeyOrId(74));
            fabricPiece.RunFeedEnd = false;
            fabricPiece.SetProtectionRowsRef(1, new UnionKeyOrId(78));
            fabricPiece.RunFeedLength = new UnionKeyOrId(2900);
            refFabricPiece.AddTableItemRefFabricPiece(fabricPiece);

            // Properties metadata under Globals.PROPERTIES_KEY: when none exists, a duplicatable
            // CustomMetaData holding one empty element is built. Either way its value is read as a
            // list of strings, "-" is appended, and the list is stored back under the same key.
            var eigenschaftenWdh = shapeData.GetMetaData(Globals.PROPERTIES_KEY);

            if (eigenschaftenWdh == null)
            {
                eigenschaftenWdh = new CustomMetaData();

                eigenschaftenWdh.IsDuplicatable = true;

                eigenschaftenWdh.AddElement(String.Empty);
            }

            var properties = eigenschaftenWdh.GetValue() as List<string>;
            properties.AddRange(new String[] { "-" });

            // The new CustomMetaData wraps the same list object that GetValue returned, with
            // IsDuplicatable set to true.
            shapeData.SetMetaData(new CustomMetaData { IsDuplicatable = true, Value = properties }, Globals.PROPERTIES_KEY);

            // Looked up by Id, with CreateShapeSize as fallback under the same GUID, so the marks
            // at the end have a size to attach to whether or not one existed before.
            var shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == new Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32") /*"Sample Size"*/) ?? shapeData.CreateShapeSize("Sample Size",false, new System.Guid("7dc9f8be-d92a-4ff0-8ab2-a8c12f664f32"));

            // Each of the three shape blocks tests its own index across all groups. Data holding
            // shape 2 but not shape 1 therefore gets only shapes 1 and 3 added.
            if (!shapeData.GetSingleShapesOfAllGroups().Any(s => s.Index == 1))
            {
                // Shape 1 alone receives area labels, the $SETUP area text and a B mark; shapes 2
                // and 3 set only the element, line and rule.
                ISingleShape shape = shapeData.CreateShape(101101, 1);

                var shapeElement = shape.BaseShapeElement;

                shape.SetAreaLabels(1, 1);
                shape.AreaLabelText = "$SETUP";
                shape.SectionNameMap = SectionNameMap.Unknown;

                var shapeElement1 = shape.BaseShapeElement;


                shapeElement1.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;

                var shapeLine = shape.ShapeLine;

                shapeLine.Type = 100;
                shapeLine.LineChar = 49;
                shapeLine.Color = 7;
                shapeLine.Thickness = 1;
                shapeLine.LineOffset = 0;
                shapeLine.Intransparency = 100;
                shapeLine.Curvature = 0;
                shapeLine.LineWidth = 0;
                shapeLine.ToleranceMode = ShapeLineToleranceMode.Domain;
                // Shape 1 draws its keys from 8051 to 8054: 8051 for tolerance domain, DgLength
                // and OdbgLength, 8052 for shrink, Og and Wg, 8053 for IdbgLength, and 8054 for
                // limit.
                shapeLine.ToleranceDomainRef = new UnionKeyOrId(8051);
                shapeLine.MainLineType = ShapeMainLineType.untouchable;
                var shapeRule = shapeLine.FigureRule;

                // A type 1 rule with Fix adjustment: FixLength 3 and RefLength 0, where the type 2
                // and 3 rules in the other setters give a RefLength instead.
                shapeRule.RuleType = 1;
                shapeRule.RefLength = 0;
                shapeRule.FixLength = 3;
                shapeRule.SectionNameMap = SectionNameMap.Unknown;
                shapeRule.IsDgLength = false;
                shapeRule.DgLength = new UnionKeyOrId(8051);
                shapeRule.AdjustmentTypeValue = ShapeAdjustmentTypeValue.Fix;
                shapeRule.AdjustAmount = 0;
                shapeRule.Tolerance = 0.2;
                shapeRule.ShrinkDgRef = new UnionKeyOrId(8052);
                shapeRule.ShrinkValue = 1000;
                shapeRule.ShrinkDoRounding = false;
                shapeRule.LimitDgRef = new UnionKeyOrId(8054);
                shapeRule.LimitValue = 2;
                shapeRule.LimitDoRounding = false;
                shapeRule.DuRuleVort = null;
                shapeRule.DlRuleVort = null;
                shapeRule.OgRuleVort = new UnionKeyOrId(8052);
                shapeRule.WgRuleVort = new UnionKeyOrId(8052);
                shapeRule.IdbgLength = new UnionKeyOrId(8053);
                shapeRule.OdbgLength = new UnionKeyOrId(8051);
                var shapeMarkB = shape.ShapeMarkB;

                shapeMarkB.IsRight = false;
                // This B mark is StandardText "A" at LinePos Pos with MarkIndex 0, unlike the
                // FigureRule marks of the single-shape setters.
                shapeMarkB.LinePos = ShapeMarkLinePos.Pos;
                shapeMarkB.ContentKind = MarkContentKind.StandardText;
                shapeMarkB.Text = "A";
                shapeMarkB.Position = new Position<int>(30,30);
                shapeMarkB.MarkIndex = 0;

            }

            if (!shapeData.GetSingleShapesOfAllGroups().Any(s => s.Index == 2))
            {
                ISingleShape shape = shapeData.CreateShape(101102, 2);

                var shapeElement = shape.BaseShapeElement;


                shapeElement.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;

                var shapeLine = shape.ShapeLine;

                shapeLine.Type = 100;
                shapeLine.LineChar = 49;
                shapeLine.Color = 7;
                shapeLine.Thickness = 1;
                shapeLine.LineOffset = 0;
                shapeLine.Intransparency = 100;
                shapeLine.Curvature = 0;
                shapeLine.LineWidth = 0;
                shapeLine.ToleranceMode = ShapeLineToleranceMode.Domain;
                // Shape 2 uses the same layout of keys shifted to 8955 to 8958: 8955 for
                // tolerance, DgLength and OdbgLength, 8956 for shrink, Du and Og, 8957 for
                // IdbgLength, and 8958 for limit.
                shapeLine.ToleranceDomainRef = new UnionKeyOrId(8955);
                shapeLine.MainLineType = ShapeMainLineType.untouchable;
                var shapeRule = shapeLine.FigureRule;

                shapeRule.RuleType = 1;
                shapeRule.RefLength = 0;
                // Type 1 with Fix adjustment as for shape 1, but with FixLength 4 and DuRuleVort
                // set in place of WgRuleVort.
                shapeRule.FixLength = 4;
                shapeRule.SectionNameMap = SectionNameMap.Unknown;
                shapeRule.IsDgLength = false;
                shapeRule.DgLength = new UnionKeyOrId(8955);
                shapeRule.AdjustmentTypeValue = ShapeAdjustmentTypeValue.Fix;
                shapeRule.AdjustAmount = 0;
                shapeRule.Tolerance = 0.2;
                shapeRule.ShrinkDgRef = new UnionKeyOrId(8956);
                shapeRule.ShrinkValue = 1000;
                shapeRule.ShrinkDoRounding = false;
                shapeRule.LimitDgRef = new UnionKeyOrId(8958);
                shapeRule.LimitValue = 2;
                shapeRule.LimitDoRounding = false;
                shapeRule.DuRuleVort = new UnionKeyOrId(8956);
                shapeRule.OgRuleVort = new UnionKeyOrId(8956);
                shapeRule.IdbgLength = new UnionKeyOrId(8957);
                shapeRule.OdbgLength = new UnionKeyOrId(8955);

            }

            if (!shapeData.GetSingleShapesOfAllGroups().Any(s => s.Index == 3))
            {
                ISingleShape shape = shapeData.CreateShape(101103, 3);

                var shapeElement = shape.BaseShapeElement;


                shapeElement.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;

                var shapeLine = shape.ShapeLine;

                shapeLine.Type = 100;
                shapeLine.LineChar = 49;
                shapeLine.Color = 7;
                shapeLine.Thickness = 1;
                shapeLine.LineOffset = 0;
                shapeLine.Intransparency = 100;
                shapeLine.Curvature = 0;
                shapeLine.LineWidth = 0;
                shapeLine.ToleranceMode = ShapeLineToleranceMode.Domain;
                // Shape 3 takes 8959 for tolerance and DgLength and reuses shape 2's keys: 8955
                // for shrink, Du and Og, and 8956 for limit.
                shapeLine.ToleranceDomainRef = new UnionKeyOrId(8959);
                shapeLine.MainLineType = ShapeMainLineType.untouchable;
                var shapeRule = shapeLine.FigureRule;

                // Type 2 rule on the RightVolume section with Fix adjustment, RefLength and
                // FixLength both 0, and HightValue 50 set at the end.
                shapeRule.RuleType = 2;
                shapeRule.RefLength = 0;
                shapeRule.FixLength = 0;
                shapeRule.SectionNameMap = SectionNameMap.RightVolume;
                shapeRule.IsDgLength = false;
                shapeRule.DgLength = new UnionKeyOrId(8959);
                shapeRule.AdjustmentTypeValue = ShapeAdjustmentTypeValue.Fix;
                shapeRule.AdjustAmount = 0;
                shapeRule.Tolerance = 0.2;
                shapeRule.ShrinkDgRef = new UnionKeyOrId(8955);
                shapeRule.ShrinkValue = 1000;
                shapeRule.ShrinkDoRounding = false;
                shapeRule.LimitDgRef = new UnionKeyOrId(8956);
                shapeRule.LimitValue = 2;
                shapeRule.LimitDoRounding = false;
                shapeRule.DuRuleVort = new UnionKeyOrId(8955);
                shapeRule.OgRuleVort = new UnionKeyOrId(8955);

                shapeRule.HightValue = 50;
                shapeRule.HightDoRounding = false;
            }

            // Marks are found by side on the sample size and created only when that side has none;
            // an existing mark keeps its own MarkEnabled value.
            var shapeMarkX1 = shapeSize.ShapeMarks.FirstOrDefault(m => m.ShapeSide == ShapeSide.Left);
            if (shapeMarkX1 == null)
            {
                shapeMarkX1 = shapeSize.CreateShapeMark(ShapeSide.Left);

                shapeMarkX1.LinePos = ShapeMarkLinePos.StartEnd;
                shapeMarkX1.ContentKind = MarkContentKind.StandardText;
                shapeMarkX1.Text = "<LENGTH>";
                shapeMarkX1.Position = new Position<int>(60, 40);
                // The direction components are ±√2/2, a unit vector on a 45 degree diagonal.
                shapeMarkX1.Direction = new Position<double>(0.7071067811865475, -0.7071067811865476);
                // MarkEnabled false is set on both new marks; the 101 setter creates the same two
                // marks without setting MarkEnabled.
                shapeMarkX1.MarkEnabled = false;
            }

            var shapeMarkY1 = shapeSize.ShapeMarks.FirstOrDefault(m => m.ShapeSide == ShapeSide.Right);
            if (shapeMarkY1 == null)
            {
                shapeMarkY1 = shapeSize.CreateShapeMark(ShapeSide.Right);

                shapeMarkY1.LinePos = ShapeMarkLinePos.StartEnd;
                shapeMarkY1.ContentKind = MarkContentKind.StandardText;
                shapeMarkY1.Text = "<WIDTH>";
                shapeMarkY1.Position = new Position<int>(60, 40);
                shapeMarkY1.Direction = new Position<double>(0.7071067811865475, -0.7071067811865476);
                shapeMarkY1.MarkEnabled = false;
            }
        }
    }
}
