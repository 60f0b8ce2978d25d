/*
 * Fills a pattern shape's grading data with a fixed template for one shape size. It adds twelve
 * sizing-table entries, fifteen grading-point entries and the outline lines of one or two single
 * shapes. Everything runs in SetTemplateData, which writes into tables reached through the
 * IShapeData it receives, so those tables and the shape-size list are shared with any other code
 * that edits the same object. The GUID on the class attribute is reused as the sizing records'
 * ShapeSizeId, as the lookup key for the shape size and as the RefSizingShapeID string. The
 * geometry step branches on whether single shape key 2 already exists.
 */
namespace Lanvemex.Components.Data.Templates
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    ///     Implements the <see cref="ITelrozoTemplateSetter"/> for the type 116.
    /// </summary>
    [Guid("354E1283-D72B-4725-A406-380192C1AB52")]
    public sealed class TelrozoTemplateSetter116 : ITelrozoTemplateSetter
    {
        #region Public Methods and Operators

        #region ITelrozoTemplateSetter Members

        /// <summary>
        /// Writes the whole template into shapeData in a fixed order: sizing entries first, then
        /// grading points, then the shape size and its single shapes. The method appends the sizing
        /// and grading entries without checking for earlier ones. Only the shape-size and
        /// single-shape steps look for existing data before they add anything. shapeData and its
        /// Grading, table and ShapeSizes properties are used without null checks, so a null
        /// argument throws at the first member access. Nothing is returned, and every effect is a
        /// change to the objects reached through shapeData.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // sizing table 1
            ITableRefDimensioning tableRefDimensioning = shapeData.Grading.TableDimensioning;
            // Each sizing entry follows the same recipe. The parameterless AddTableItemRef() hands
            // out an entry, and its fields and SetS values are filled in. One size-specific record
            // and one or two concrete records are then created from the entry and attached to it.
            // Finally the entry is passed back through the AddTableItemRef overload that takes an
            // item. Keys run from 1 to 12 in insertion order, and each key is added exactly once
            // by this method.
            ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            // 1 > 0 is a constant comparison that evaluates to true, so IsUsed is set to true.
            // Entries 2 to 6 write 2 > 0 through 6 > 0, which are all true as well. Entries 7 to
            // 12 never assign IsUsed, so they keep whatever value AddTableItemRef gave them.
            tableItemRefDimensioning.IsUsed = 1 > 0;
            // Sizing keys are built by an explicit cast from int to Key16. The grading-point
            // section below uses the same cast for its item keys and the constructor form new
            // Key16(n) for dependency targets.
            tableItemRefDimensioning.Key = (Key16)1;
            // Two base shape-size GUIDs alternate by key. This one goes on the odd keys 1, 3, 5, 7
            // and 11, and the one starting 8FB04F45 goes on the even keys 2, 4, 6, 8 and 12. Keys
            // 9 and 10 set no BaseShapeSizeGuid.
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("4A643E2F-2786-4E58-9EE4-279E0EC293AB");
            // GradingPointTableNumber and MaterialNumberInternal are passed by name through SetS
            // rather than assigned as properties. Across keys 1 to 12 the grading table number
            // runs 1, 2, 2, 2, 3, 3, 3, 3, 3, 3, 4, 4. The material number runs 2, 2, 3, 3, 4, 4,
            // 5, 5, 5, 5, 6, 6. So entries 1 and 2 share material 2 but point at different grading
            // tables, and entries 3 and 4 keep table 2 while moving to material 3.
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 1);
            tableItemRefDimensioning.Description = "Fläche 1 / GV+3.0-KGV Seite links oben";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 2);
            // The size-specific record is created through the entry, tagged with the shape size id
            // and handed back with SetSizeSpecificDimensioningData. Every entry uses the same id.
            // That id equals the class's Guid attribute and the id that the shape-size lookup near
            // the end of the method searches for.
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            // Entries 1 to 6 attach two concrete records with identical settings, built one after
            // another through the same variable. Entries 7 to 12 attach only one. The variable is
            // simply reassigned for the second record after the first has been passed to
            // SetConcreteDimensioningData.
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            // The values are symmetric, +10 and -10. The two SetS flags that follow set
            // UseUpperTolerance to false and UseLowerTolerance to true. This same four-value
            // combination repeats on every concrete record in the table.
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            // Second concrete record for entry 1, with the same TolerancePlus, ToleranceMinus and
            // flag values as the first.
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            // Handing the configured entry back through the item-taking overload closes the recipe
            // that the parameterless AddTableItemRef call opened. Every sizing and grading entry
            // in the method uses this pair of calls in the same order.
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entry 2 pairs with entry 1. It uses the second base GUID, grading table 2 and the
            // same material 2. Like every even key, it adds extra settings to its size-specific
            // record.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.IsUsed = 2 > 0;
            tableItemRefDimensioning.Key = (Key16)2;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("8FB04F45-B99C-40E7-A8BA-5AFA51E1A898");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 2);
            tableItemRefDimensioning.Description = "Fläche 2 / GV+3.0-KGV Seite links unten";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 2);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            // Every even-keyed sizing entry sets MaterialConsumptionFactorInternal to 2 and
            // UpperTolerance to 10 on its size-specific record. Odd-keyed entries set neither.
            // This UpperTolerance is stored on the size-specific record and is written separately
            // from the TolerancePlus value on the concrete records, even though both are 10.
            sizeSpecificDimensioningData.SetS("MaterialConsumptionFactorInternal", 2);
            sizeSpecificDimensioningData.UpperTolerance = 10;
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entry 3 returns to the first base GUID, stays on grading table 2 and moves to
            // material 3.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.IsUsed = 3 > 0;
            tableItemRefDimensioning.Key = (Key16)3;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("4A643E2F-2786-4E58-9EE4-279E0EC293AB");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 2);
            tableItemRefDimensioning.Description = "Fläche 1 / GV+3.0-KGV Seite rechts oben";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 3);
            // MaterialNumberInternalAdditional and PatternPieceGroupNumberInternal, both set to 1,
            // appear only on entries 3, 4, 7 and 8. The other eight entries never set them.
            tableItemRefDimensioning.SetS("MaterialNumberInternalAdditional", 1);
            tableItemRefDimensioning.SetS("PatternPieceGroupNumberInternal", 1);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entry 4 is the even partner of entry 3. It uses the second base GUID and the same
            // grading table, material, additional material and piece-group values, plus the
            // even-key size-specific settings.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.IsUsed = 4 > 0;
            tableItemRefDimensioning.Key = (Key16)4;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("8FB04F45-B99C-40E7-A8BA-5AFA51E1A898");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 2);
            tableItemRefDimensioning.Description = "Fläche 2 / GV+3.0-KGV Seite rechts unten";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 3);
            tableItemRefDimensioning.SetS("MaterialNumberInternalAdditional", 1);
            tableItemRefDimensioning.SetS("PatternPieceGroupNumberInternal", 1);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            sizeSpecificDimensioningData.SetS("MaterialConsumptionFactorInternal", 2);
            sizeSpecificDimensioningData.UpperTolerance = 10;
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entries 5 to 10 all use grading table 3. Entries 5 and 6 use material 4, and they
            // are the last two entries that attach two concrete records each.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.IsUsed = 5 > 0;
            tableItemRefDimensioning.Key = (Key16)5;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("4A643E2F-2786-4E58-9EE4-279E0EC293AB");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 3);
            tableItemRefDimensioning.Description = "Fläche 1 / Ende KGV - NK Seite links oben";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 4);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entry 6 is the even partner of entry 5. It takes the second base GUID and the
            // consumption factor and upper tolerance on its size-specific record.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.IsUsed = 6 > 0;
            tableItemRefDimensioning.Key = (Key16)6;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("8FB04F45-B99C-40E7-A8BA-5AFA51E1A898");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 3);
            tableItemRefDimensioning.Description = "Fläche 2 / Ende KGV - NK Seite links unten";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 4);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            sizeSpecificDimensioningData.SetS("MaterialConsumptionFactorInternal", 2);
            sizeSpecificDimensioningData.UpperTolerance = 10;
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // From key 7 on, IsUsed is not assigned and only one concrete record is attached per
            // entry. Entries 7 and 8 use material 5 and repeat the additional material and
            // piece-group values of entries 3 and 4.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.Key = (Key16)7;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("4A643E2F-2786-4E58-9EE4-279E0EC293AB");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 3);
            tableItemRefDimensioning.Description = "Fläche 1 / Ende KGV - NK Seite rechts oben";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 5);
            tableItemRefDimensioning.SetS("MaterialNumberInternalAdditional", 1);
            tableItemRefDimensioning.SetS("PatternPieceGroupNumberInternal", 1);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entry 8 is the even partner of entry 7. It has the second base GUID, the same
            // material and extra values, and the even-key size-specific settings.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.Key = (Key16)8;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("8FB04F45-B99C-40E7-A8BA-5AFA51E1A898");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 3);
            tableItemRefDimensioning.Description = "Fläche 2 / Ende KGV - NK Seite rechts unten";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 5);
            tableItemRefDimensioning.SetS("MaterialNumberInternalAdditional", 1);
            tableItemRefDimensioning.SetS("PatternPieceGroupNumberInternal", 1);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            sizeSpecificDimensioningData.SetS("MaterialConsumptionFactorInternal", 2);
            sizeSpecificDimensioningData.UpperTolerance = 10;
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entries 9 and 10 are the only entries without a BaseShapeSizeGuid. They share
            // grading table 3 and material 5 with entries 7 and 8, but they set no additional
            // material or piece group.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.Key = (Key16)9;
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 3);
            tableItemRefDimensioning.Description = "Spiegelnaht Fläche 1 / NK innen links";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 5);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entry 10 still follows the even-key rule for its size-specific record, setting the
            // consumption factor to 2 and UpperTolerance to 10, even though it has no base GUID.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.Key = (Key16)10;
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 3);
            tableItemRefDimensioning.Description = "Spiegelnaht Fläche 2 / NK innen links";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 5);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            sizeSpecificDimensioningData.SetS("MaterialConsumptionFactorInternal", 2);
            sizeSpecificDimensioningData.UpperTolerance = 10;
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Entries 11 and 12 close the table on grading table 4 and material 6, again split
            // between the first and second base GUIDs.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.Key = (Key16)11;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("4A643E2F-2786-4E58-9EE4-279E0EC293AB");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 4);
            tableItemRefDimensioning.Description = "Fläche 1 / NK - unterer Abschluss Seite links oben";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 6);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // Last sizing entry. After it, keys 1 to 12 have each been added once by this method,
            // in ascending order.
            tableItemRefDimensioning = tableRefDimensioning.AddTableItemRef();
            tableItemRefDimensioning.Key = (Key16)12;
            tableItemRefDimensioning.BaseShapeSizeGuid = new Guid("8FB04F45-B99C-40E7-A8BA-5AFA51E1A898");
            tableItemRefDimensioning.SetS("GradingPointTableNumber", 4);
            tableItemRefDimensioning.Description = "Fläche 2 / NK - unterer Abschluss Seite links unten";
            tableItemRefDimensioning.SetS("MaterialNumberInternal", 6);
            sizeSpecificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            sizeSpecificDimensioningData.SetS("MaterialConsumptionFactorInternal", 2);
            sizeSpecificDimensioningData.UpperTolerance = 10;
            tableItemRefDimensioning.SetSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            concreteDimensioningData = tableItemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.TolerancePlus = 10;
            concreteDimensioningData.ToleranceMinus = -10;
            concreteDimensioningData.SetS("UseUpperTolerance", false);
            concreteDimensioningData.SetS("UseLowerTolerance", true);
            tableItemRefDimensioning.SetConcreteDimensioningData(concreteDimensioningData);
            tableRefDimensioning.AddTableItemRef(tableItemRefDimensioning);

            // grading point table 1
            ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;
            // Each grading-point entry uses the same add, configure and add-back recipe as the
            // sizing table, with exactly one dependency per entry. CreateDependency makes a
            // dependency of the chosen kind, its orientation and target key are set, and
            // AddDependency attaches it. Keys are added in the order 9, 11, 10, 8, 7, 3, 2, 5, 4,
            // 17, 15, 16, 6, 21, 22, not in numeric order.
            ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            // Eight entries take a horizontal source (keys 9, 8, 7, 5, 4, 17, 15 and 6) and seven
            // take a vertical source (keys 11, 10, 3, 2, 16, 21 and 22). Key 9 depends, with
            // negative orientation, on key 11, which is only added in the next block. Dependencies
            // can therefore name keys that appear later in the table.
            IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Negative;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(11);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            // Every grading-point entry sets GradingRuleGroupTableLocalKey to the same value, 1.
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            // The entry's own key is assigned only after its dependency is attached. Every
            // grading-point block uses this same order.
            tableItemRefGradingPoint.Key = (Key16)9;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Key 11 depends vertically, with positive orientation, on key 10. Key 10 depends on
            // key 9 and key 9 on key 11. The first three entries therefore point at each other in
            // a cycle 9, 11, 10, 9.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Positive;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(10);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)11;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Negative;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(9);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)10;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Key 8 takes a horizontal source from key 7 with positive orientation.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Positive;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(7);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)8;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Key 7 takes a horizontal source from key 8 with negative orientation, so keys 7 and
            // 8 reference each other in opposite directions.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Negative;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(8);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)7;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Keys 3, 2, 5 and 4 draw on earlier targets. Key 3 takes a vertical source from 11,
            // key 2 a vertical source from 8, key 5 a horizontal source from 10 and key 4 a
            // horizontal source from 1. Their orientations alternate positive, negative, positive,
            // negative.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Positive;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(11);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)3;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Negative;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(8);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)2;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Positive;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(10);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)5;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Key 4 is the only entry whose dependency targets key 1. No grading-point entry in
            // this method has key 1 as its own key.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Negative;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(1);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)4;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Keys 17, 15, 16, 21 and 22 write IsUsed as 2 > 0, and key 6 writes 1 > 0. Both
            // evaluate to true, so every grading-point entry is marked used. Keys 17 and 15 mirror
            // the 8 and 7 pair: a horizontal source from 7 with positive orientation and from 8
            // with negative orientation.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 2 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Positive;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(7);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)17;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 2 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Negative;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(8);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)15;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Key 16 takes a vertical source from key 11 with negative orientation, the opposite
            // orientation to key 3's source from the same key.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 2 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Negative;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(11);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)16;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Key 6 takes a horizontal source from key 9 with positive orientation.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 1 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Positive;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(9);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)6;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // Keys 21 and 22 close the table with vertical sources from keys 7 and 9, with
            // negative and positive orientation respectively.
            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 2 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Negative;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(7);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)21;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoint.AddTableItemRef();
            tableItemRefGradingPoint.IsUsed = 2 > 0;
            gradingPointDependencyRef = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.Positive;
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(9);
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRef);
            tableItemRefGradingPoint.GradingRuleGroupTableLocalKey = 1;
            tableItemRefGradingPoint.Key = (Key16)22;
            tableRefGradingPoint.AddTableItemRef(tableItemRefGradingPoint);

            // The shape size is looked up by the same GUID that the sizing records use as
            // ShapeSizeId. The lambda builds a Guid from the string on each comparison, and Guid
            // equality compares values. FirstOrDefault returns null when no size has that id, and
            // that null sends control into the creation block.
            IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(s => s.Id == new Guid("354E1283-D72B-4725-A406-380192C1AB52"));
            if (shapeSize == null)
            {
                // A new size is created, flagged and then given the id that the lookup above
                // searches for. A later call on the same shapeData can therefore match it by id.
                shapeSize = shapeData.CreateShapeSize("Größe 1");
                // 2 > 0 evaluates to true, so DxfScalingFactorY is passed through SetS as the
                // boolean true.
                shapeSize.SetS("DxfScalingFactorY", 2 > 0);
                shapeSize.Id = new Guid("354E1283-D72B-4725-A406-380192C1AB52");
            }

            // Any returns false for a size with no single shapes, so a newly created size always
            // takes this branch and gets two new shapes. When a single shape whose
            // MetaData.Key.Key equals 2 already exists, the else branch extends that shape
            // instead.
            if (!shapeSize.SingleShapes.Any(s => s.MetaData.Key.Key == 2))
            {
                // First new shape: an outlined single shape with external and internal connection
                // numbers 1. ShapeElement() supplies its root element. A child element created
                // from the root receives the point keys, and the lines are attached to the root
                // element.
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                IShapeElement shapeElement = singleShape.ShapeElement();
                singleShape.SetS("ConnectionNumberExternal", 1);
                singleShape.SetS("ConnectionNumberInternal", 1);
                singleShape.ShapeInputType = ShapeInputType.Outline;
                // RefSizingShapeID is passed as the GUID's string form, not as a Guid value. It is
                // the same id the sizing records carry as ShapeSizeId.
                singleShape.SetS("RefSizingShapeID", "354E1283-D72B-4725-A406-380192C1AB52");
                // The child element is not mirrored and receives point keys in this order: 1, 6,
                // 8, 12, 15, 3, 17, 22.
                IShapeElement shapeElement2 = shapeElement.CreateShapeElement();
                shapeElement2.MirrorType = ShapeMirrorType.NotMirrored;
                shapeElement2.AddKey(1);
                shapeElement2.AddKey(6);
                shapeElement2.AddKey(8);
                shapeElement2.AddKey(12);
                shapeElement2.AddKey(15);
                shapeElement2.AddKey(3);
                shapeElement2.AddKey(17);
                shapeElement2.AddKey(22);
                // Each line of this first shape takes three steps. AddTableItemRef() is called on
                // the root element, CreateTableItemRef() is called on its result and replaces the
                // variable, and after setup the line goes back through the AddTableItemRef
                // overload that takes a line. The second shape below skips the CreateTableItemRef
                // step and works directly on its single shape's TableShapeLine.
                ITableItemRefShapeLine tableItemRefShapeLine = shapeElement.AddTableItemRef();
                tableItemRefShapeLine = tableItemRefShapeLine.CreateTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                // The six lines of this shape run, by start and end key, 9 to 7, 10 to 8, 1 to 9,
                // 7 to 10, 10 to 1 and 8 to 7. All are straight Line curves on layer 2 with color
                // 0 and connection number 1.
                tableItemRefShapeLine.StartPointRefKey = 9;
                tableItemRefShapeLine.EndPointRefKey = 7;
                tableItemRefShapeLine.Layer = 2;
                // Length is 1 on every line of the first shape. The second shape's lines mostly
                // use 2, with 1 only on its 14 to 8 and 9 to 6 lines.
                tableItemRefShapeLine.Length = 1;
                // ExactLength false and EndTolerance 0 are set by name on every line in all three
                // groups of lines in this method.
                tableItemRefShapeLine.SetS("ExactLength", false);
                tableItemRefShapeLine.SetS("EndTolerance", 0);
                tableItemRefShapeLine.Color = 0;
                // Main function numbers follow the line type here. The MainLine entries carry 5, 7
                // and 6, the horizontal seam allowance carries 1, and the two vertical seam
                // allowances carry 3 and 2. Across the whole method, horizontal seam allowances
                // always use 1 and notch lines always use 5.
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine.SetS("GradingPointMainFunction", 5);
                tableItemRefShapeLine.SetS("ConnectionNumber", 1);
                // DxfAttributes is a comma-separated list of Name=Value pairs ending with
                // BEZIER=0;0 on every line. Slave entries, where present, come before it, and a
                // line may carry one or two of them.
                tableItemRefShapeLine.SetS("DxfAttributes", "Slave=Bottom Labels,BEZIER=0;0");
                // Passing the configured line back to the root element completes it. This is the
                // overload with an argument, which is different from the parameterless call that
                // started the line.
                shapeElement.AddTableItemRef(tableItemRefShapeLine);
                tableItemRefShapeLine = shapeElement.AddTableItemRef();
                tableItemRefShapeLine = tableItemRefShapeLine.CreateTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.StartPointRefKey = 10;
                tableItemRefShapeLine.EndPointRefKey = 8;
                tableItemRefShapeLine.Layer = 2;
                tableItemRefShapeLine.Length = 1;
                tableItemRefShapeLine.SetS("ExactLength", false);
                tableItemRefShapeLine.SetS("EndTolerance", 0);
                tableItemRefShapeLine.Color = 0;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine.SetS("GradingPointMainFunction", 7);
                tableItemRefShapeLine.SetS("ConnectionNumber", 1);
                tableItemRefShapeLine.SetS("DxfAttributes", "BEZIER=0;0");
                shapeElement.AddTableItemRef(tableItemRefShapeLine);
                tableItemRefShapeLine = shapeElement.AddTableItemRef();
                tableItemRefShapeLine = tableItemRefShapeLine.CreateTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.StartPointRefKey = 1;
                tableItemRefShapeLine.EndPointRefKey = 9;
                tableItemRefShapeLine.Layer = 2;
                tableItemRefShapeLine.Length = 1;
                tableItemRefShapeLine.SetS("ExactLength", false);
                tableItemRefShapeLine.SetS("EndTolerance", 0);
                tableItemRefShapeLine.Color = 0;
                // The horizontal seam allowance runs 1 to 9.
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.HorzSeamAllowance;
                // This is the only line in the first shape that gets a Name, and the same text
                // reappears as the Slave value in its DxfAttributes. The two strings are written
                // separately, so they only stay equal if both are edited together.
                tableItemRefShapeLine.Name = "Labels 13.01.2016-15_07_11";
                tableItemRefShapeLine.SetS("GradingPointMainFunction", 1);
                tableItemRefShapeLine.SetS("ConnectionNumber", 1);
                tableItemRefShapeLine.SetS("DxfAttributes", "Slave=Labels 13.01.2016-15_07_11,BEZIER=0;0");
                shapeElement.AddTableItemRef(tableItemRefShapeLine);
                tableItemRefShapeLine = shapeElement.AddTableItemRef();
                tableItemRefShapeLine = tableItemRefShapeLine.CreateTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.StartPointRefKey = 7;
                tableItemRefShapeLine.EndPointRefKey = 10;
                tableItemRefShapeLine.Layer = 2;
                tableItemRefShapeLine.Length = 1;
                tableItemRefShapeLine.SetS("ExactLength", false);
                tableItemRefShapeLine.SetS("EndTolerance", 0);
                tableItemRefShapeLine.Color = 0;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.VertSeamAllowance;
                tableItemRefShapeLine.SetS("GradingPointMainFunction", 3);
                tableItemRefShapeLine.SetS("ConnectionNumber", 1);
                tableItemRefShapeLine.SetS("DxfAttributes", "BEZIER=0;0");
                shapeElement.AddTableItemRef(tableItemRefShapeLine);
                // The two vertical seam-allowance lines meet at key 10. One runs 7 to 10 with main
                // function 3, and this one runs 10 to 1 with main function 2.
                tableItemRefShapeLine = shapeElement.AddTableItemRef();
                tableItemRefShapeLine = tableItemRefShapeLine.CreateTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.StartPointRefKey = 10;
                tableItemRefShapeLine.EndPointRefKey = 1;
                tableItemRefShapeLine.Layer = 2;
                tableItemRefShapeLine.Length = 1;
                tableItemRefShapeLine.SetS("ExactLength", false);
                tableItemRefShapeLine.SetS("EndTolerance", 0);
                tableItemRefShapeLine.Color = 0;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.VertSeamAllowance;
                tableItemRefShapeLine.SetS("GradingPointMainFunction", 2);
                tableItemRefShapeLine.SetS("ConnectionNumber", 1);
                tableItemRefShapeLine.SetS("DxfAttributes", "BEZIER=0;0");
                shapeElement.AddTableItemRef(tableItemRefShapeLine);
                // Last line of the first shape, running 8 to 7. It carries the same single Slave
                // entry as the 9 to 7 line.
                tableItemRefShapeLine = shapeElement.AddTableItemRef();
                tableItemRefShapeLine = tableItemRefShapeLine.CreateTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.StartPointRefKey = 8;
                tableItemRefShapeLine.EndPointRefKey = 7;
                tableItemRefShapeLine.Layer = 2;
                tableItemRefShapeLine.Length = 1;
                tableItemRefShapeLine.SetS("ExactLength", false);
                tableItemRefShapeLine.SetS("EndTolerance", 0);
                tableItemRefShapeLine.Color = 0;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine.SetS("GradingPointMainFunction", 6);
                tableItemRefShapeLine.SetS("ConnectionNumber", 1);
                tableItemRefShapeLine.SetS("DxfAttributes", "Slave=Bottom Labels,BEZIER=0;0");
                shapeElement.AddTableItemRef(tableItemRefShapeLine);

                // Second new shape on the same size, with connection number 2 on the shape and on
                // every one of its lines. It is also outlined and references the same sizing id.
                ISingleShape singleShape2 = shapeData.CreateSingleShape(shapeSize);
                IShapeElement shapeElement3 = singleShape2.ShapeElement();
                singleShape2.SetS("ConnectionNumberExternal", 2);
                singleShape2.SetS("ConnectionNumberInternal", 2);
                singleShape2.ShapeInputType = ShapeInputType.Outline;
                singleShape2.SetS("RefSizingShapeID", "354E1283-D72B-4725-A406-380192C1AB52");
                // The non-mirrored child element receives keys 2, 6, 9, 7, 16, 19, 22 and 21 in
                // that order.
                IShapeElement shapeElement4 = shapeElement3.CreateShapeElement();
                shapeElement4.MirrorType = ShapeMirrorType.NotMirrored;
                shapeElement4.AddKey(2);
                shapeElement4.AddKey(6);
                shapeElement4.AddKey(9);
                shapeElement4.AddKey(7);
                shapeElement4.AddKey(16);
                shapeElement4.AddKey(19);
                shapeElement4.AddKey(22);
                shapeElement4.AddKey(21);
                // Lines for this shape go into the owning single shape's TableShapeLine, reached
                // back through shapeElement3.SingleShape. Each line is added, configured and added
                // back on that table, without the CreateTableItemRef step the first shape uses.
                ITableRefShapeLine tableRefShapeLine2 = shapeElement3.SingleShape.TableShapeLine;
                ITableItemRefShapeLine tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                // Ten lines follow, by start and end key: 14-8, 16-14, 21-16, 9-6, 6-14, 14-19,
                // 8-9, 22-21, 16-9 and 7-8. Key 14 is the endpoint shared by the most lines, four
                // of them.
                tableItemRefShapeLine2.StartPointRefKey = 14;
                tableItemRefShapeLine2.EndPointRefKey = 8;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 1;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                // As in the first shape, exactly one line gets a Name, and that text is also its
                // Slave value.
                tableItemRefShapeLine2.Name = "Labels 05.01.2016-09_45_59";
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 1);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 05.01.2016-09_45_59,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 16;
                tableItemRefShapeLine2.EndPointRefKey = 14;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 7);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 07.01.2016-10_22_09,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 21;
                tableItemRefShapeLine2.EndPointRefKey = 16;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                // NotchLines appear only in this shape and in the else branch, always with main
                // function 5. In this shape the notch lines are 21-16 and 22-21, and both carry
                // the same Slave entry.
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.NotchLines;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 5);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 04.01.2016-07_54_39,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 9;
                tableItemRefShapeLine2.EndPointRefKey = 6;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 1;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                // Horizontal seam allowance 9-6 with main function 1. It is one of the two Length
                // 1 lines in this shape and has no Slave entry.
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.HorzSeamAllowance;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 1);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 6;
                tableItemRefShapeLine2.EndPointRefKey = 14;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.VertSeamAllowance;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 3);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                // Vertical seam allowances 6-14 (function 3) and 14-19 (function 2) meet at key
                // 14, the same pairing of functions as the first shape's 7-10 and 10-1 lines.
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 14;
                tableItemRefShapeLine2.EndPointRefKey = 19;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.VertSeamAllowance;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 2);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                // Two Slave entries precede BEZIER on this 14-19 line and on the 8-9, 16-9 and 7-8
                // main lines below. All four share the same second Slave entry.
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 07.01.2016-10_16_13,Slave=Labels 06.01.2016-06_32_26,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 8;
                tableItemRefShapeLine2.EndPointRefKey = 9;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                // Main functions 6 and 7 each go to two lines here: 6 to 8-9 and 16-9, and 7 to
                // 16-14 and 7-8. The 14-8 line alone uses function 1.
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 6);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 07.01.2016-10_28_30,Slave=Labels 06.01.2016-06_32_26,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 22;
                tableItemRefShapeLine2.EndPointRefKey = 21;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.NotchLines;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 5);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 04.01.2016-07_54_39,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 16;
                tableItemRefShapeLine2.EndPointRefKey = 9;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 6);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 02.01.2016-11_06_26,Slave=Labels 06.01.2016-06_32_26,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                // Last line of the second new shape, running 7 to 8. After it the if branch ends
                // without touching the first shape again.
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 7;
                tableItemRefShapeLine2.EndPointRefKey = 8;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 7);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 02.01.2016-10_53_38,Slave=Labels 06.01.2016-06_32_26,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
            }
            else
            {
                // Shape key 2 already exists here, so the branch extends that shape instead of
                // building new ones. FirstOrDefault uses the same predicate as the Any test above,
                // so it finds the shape that test saw, and the result is used without a null
                // check.
                ISingleShape singleShape2 = shapeSize.SingleShapes.FirstOrDefault(s => s.MetaData.Key.Key == 2);
                // No child element is created in this branch. The new point keys and lines go onto
                // the root element returned by ShapeElement() and onto its single shape's line
                // table.
                IShapeElement shapeElement3 = singleShape2.ShapeElement();
                // The anchor is the first entry of GetShapeElementInternalData whose numeric Key
                // is an exact multiple of 30. For example, 30 or 60 would match but 45 would not,
                // and 0 also passes the remainder test. If no entry matches, FirstOrDefault yields
                // the default value of Key16.
                Key16 key16 = shapeElement3.GetShapeElementInternalData().FirstOrDefault(k => k.Key % 30 == 0);
                // Keys 1 to 4 are inserted one after another at that anchor, in ascending order,
                // each call passing false as the third argument.
                shapeElement3.InsertPointKey(new Key16(1), key16, false);
                shapeElement3.InsertPointKey(new Key16(2), key16, false);
                shapeElement3.InsertPointKey(new Key16(3), key16, false);
                shapeElement3.InsertPointKey(new Key16(4), key16, false);
                // Keys 5, 22, 24 and 27 are appended with AddKey instead of being inserted at the
                // anchor.
                shapeElement3.AddKey(5);
                shapeElement3.AddKey(22);
                shapeElement3.AddKey(24);
                shapeElement3.AddKey(27);
                // Twelve lines are added to the existing shape's TableShapeLine, all with
                // connection number 2. By start and end key they are 10-8, 14-10, 18-14, 6-8,
                // 8-14, 14-18, 5-6, 22-18, 10-5, 24-22, 8-5 and 6-7.
                ITableRefShapeLine tableRefShapeLine2 = shapeElement3.SingleShape.TableShapeLine;
                ITableItemRefShapeLine tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 10;
                tableItemRefShapeLine2.EndPointRefKey = 8;
                tableItemRefShapeLine2.Layer = 2;
                // Length 1 is used only on 10-8, 6-8 and 8-5. The other nine lines in this branch
                // use 2.
                tableItemRefShapeLine2.Length = 1;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                // 10-8 is the only main line in this branch with main function 1. Main function 6
                // goes to 5-6 and 10-5, and function 7 to 14-10, 8-5 and 6-7.
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 1);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 02.01.2016-12_56_57,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 14;
                tableItemRefShapeLine2.EndPointRefKey = 10;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                // The 14-10 line carries the same Name string as the first new shape's 1 to 9
                // seam-allowance line, and that name opens its DxfAttributes Slave list.
                tableItemRefShapeLine2.Name = "Labels 13.01.2016-15_07_11";
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 7);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 13.01.2016-15_07_11,Slave=Labels 07.01.2016-09_48_47,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 18;
                tableItemRefShapeLine2.EndPointRefKey = 14;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.NotchLines;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 5);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 04.01.2016-07_54_39,Slave=Labels 07.01.2016-09_48_47,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                // The only horizontal seam allowance in this branch runs 6-8 with main function 1,
                // as every horizontal seam allowance in the method does.
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 6;
                tableItemRefShapeLine2.EndPointRefKey = 8;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 1;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.HorzSeamAllowance;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 1);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                // Vertical seam allowances 8-14 (function 3) and 14-18 (function 2) meet at key
                // 14, as the second new shape's 6-14 and 14-19 pair does.
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 8;
                tableItemRefShapeLine2.EndPointRefKey = 14;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.VertSeamAllowance;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 3);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 14;
                tableItemRefShapeLine2.EndPointRefKey = 18;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.VertSeamAllowance;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 2);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 04.01.2016-07_20_16,Slave=Labels 07.01.2016-09_53_21,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                // Key 5, appended with AddKey above, is used by three lines here: 5-6, 10-5 and
                // 8-5.
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 5;
                tableItemRefShapeLine2.EndPointRefKey = 6;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 6);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 04.01.2016-07_20_16,Slave=Labels 07.01.2016-09_53_21,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 22;
                tableItemRefShapeLine2.EndPointRefKey = 18;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.NotchLines;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 5);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 04.01.2016-07_54_39,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 10;
                tableItemRefShapeLine2.EndPointRefKey = 5;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 6);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 04.01.2016-07_54_39,Slave=Labels 07.01.2016-09_53_21,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                // Key 24, also appended with AddKey above, appears only as the start of this notch
                // line.
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 24;
                tableItemRefShapeLine2.EndPointRefKey = 22;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.NotchLines;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 5);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 04.01.2016-07_54_39,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                // 8-5 is one of only three lines in this branch whose DxfAttributes hold just
                // BEZIER=0;0 with no Slave entry. The other two are 6-8 and 8-14.
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 8;
                tableItemRefShapeLine2.EndPointRefKey = 5;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 1;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 7);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
                // Last line added by the method, running 6 to 7. After it control leaves
                // SetTemplateData, and all of the method's results exist only as changes inside
                // shapeData.
                tableItemRefShapeLine2 = tableRefShapeLine2.AddTableItemRef();
                tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine2.StartPointRefKey = 6;
                tableItemRefShapeLine2.EndPointRefKey = 7;
                tableItemRefShapeLine2.Layer = 2;
                tableItemRefShapeLine2.Length = 2;
                tableItemRefShapeLine2.SetS("ExactLength", false);
                tableItemRefShapeLine2.SetS("EndTolerance", 0);
                tableItemRefShapeLine2.Color = 0;
                tableItemRefShapeLine2.ShapeMainLineType = ShapeMainLineType.MainLine;
                tableItemRefShapeLine2.SetS("GradingPointMainFunction", 7);
                tableItemRefShapeLine2.SetS("ConnectionNumber", 2);
                tableItemRefShapeLine2.SetS("DxfAttributes", "Slave=Labels 02.01.2016-10_35_42,Slave=Labels 07.01.2016-09_53_21,BEZIER=0;0");
                tableRefShapeLine2.AddTableItemRef(tableItemRefShapeLine2);
            }
        }

        #endregion

        #endregion
    }
}
