/*
 * Fills a shape's template tables with fixed rows, one setter class per template, each used
 * through ITelrozoTemplateSetter. Setters 120 to 123 each add one predefined measurement row to
 * SkirtsTubing and one calculated formula row to Bodices; they differ only in the row's
 * description and code and in how many used references the formula row lists. Setters 124 and 125
 * add dimensioning rows to ShapeDimensioning instead. Every method first calls
 * EnsureReferenceOrThrow with the same Guid, then casts the shape data to ITelrozoTableReferencer,
 * creates each row from its table, sets all its fields, and only then adds it. Nothing in these
 * classes checks whether a row is already present, so each call asks the tables to add the rows
 * again.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Runtime.InteropServices;
namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// GuidAttribute from System.Runtime.InteropServices gives the class a fixed identifier; each
    /// setter in this file carries a different one.
    /// </summary>
    [Guid("4b7a4df5-5712-45aa-ae3e-c081199bf123")]
    public sealed class TelrozoTemplateSetter120 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// The class has no fields, so the constructor has nothing to set up and every instance
        /// behaves the same.
        /// </summary>
        public TelrozoTemplateSetter120()
        {
        }

        /// <summary>
        /// Adds measurement code 22 to SkirtsTubing and a Bodices formula row whose used references
        /// are keys 2036 and 2038.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            //
            // table SkirtsTubing------------------------------------------------------
            //
            shapeData                   .EnsureReferenceOrThrow<ITableLogic>(new Guid("55813c12-1e96-445b-a157-17d8f13f2fa9")); ;
            // The cast throws InvalidCastException if the shape data does not implement
            // ITelrozoTableReferencer. EnsureReferenceOrThrow runs first, so a shape without the table
            // logic fails before any row is added.
            ITableRefMeasurement sk = ((ITelrozoTableReferencer)shapeData).SkirtsTubing;

            // NewItemReference only creates the row from the table; it joins the table at
            // AddMeasurementItemRef below, after every field is set.
            ITableItemRefMeasurement item = sk.NewItemReference();
            // true == true evaluates to true, so FromAcd is set to true; the same form is used for
            // every bool in this file.
            item.FromAcd = true == true;
                                                        item.Description = "Grand total skirts and tubing";
            // Each measurement setter uses its own code: 22 here, then 23, 24 and 25 in setters
            // 121 to 123.
            item.Code = 22;
                                            item.Notes = "Fixed";
            item.UomForTablePool = Lanvemex.Components.Data.WellKnownData.UoM.Length_cm;
            // Every row in this file gets this same When Guid.
            item.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");
            // SizeValuesData must be replaced before the next two lines, which set fields on it;
            // without this step they would act on whatever object the row already held, if any.
            item.SizeValuesData =             IShapeDataHelper.NewSizeSpecificMeasurementOrFormulaData();
            item.SizeValuesData.SizeType = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            // Measurement rows are marked Predefined; the formula rows below are marked
            // Calculated.
            item.SizeValuesData.ValueType = Lanvemex.Components.Data.WellKnownData.ValueType.Predefined;

            // Measurement rows are added with AddMeasurementItemRef; formula rows use
            // AddFormulaItemReference on their own table type.
            sk.AddMeasurementItemRef(item);

            //
            // table Bodices-----------------------------------------------------------
            //
            ITableRefFormula bdc = ((ITelrozoTableReferencer)shapeData).Bodices;

            // The Bodices row is built the same way: created from its table, filled in, and added
            // last.
            ITableItemRefFormula item1 = bdc.NewItemReference();
            item1.Identifier = "Grand total bodices";
                  item1.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");
                                                            // Setters 120 to 123 all use this same expression;
                                                            // the used-reference array below is set separately
                                                            // and this code does not derive it from the
                                                            // expression text.
                                                            item1.FormulaExpression =
                                                                  "[CN11a]+[CN13a]";
            item1.Notes = "Fixed";
            item1.UoM = Lanvemex.Components.Data.WellKnownData.UoM.Length_cm;

            //// set ctx refs

            var used1 = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[2];
            // formula references
            used1[0] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2036));

            // The array length must match the slots filled here, since any slot left unassigned
            // keeps its default value.
            used1[1] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2038));

            // Two references are listed for this setter; 121 lists four, 122 one, 123 three.
            item1.UsedMeasurementOrFormula = used1;

            //// fill size values

            item1.SizeValuesData = IShapeDataHelper.NewSizeSpecificMeasurementOrFormulaData();
            // As with the measurement row, the fresh size data object must be in place before its
            // fields are set.
            item1.SizeValuesData.SizeType = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            item1.SizeValuesData.ValueType = Lanvemex.Components.Data.WellKnownData.ValueType.Calculated;

            // Adding the row last means an exception while filling its fields leaves the Bodices
            // table without it.
            bdc.AddFormulaItemReference(item1);

        }
    }
    [Guid("7b6c9449-6138-4461-802b-64582aaa4269")]
    public sealed class TelrozoTemplateSetter121 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// No fields, so every instance behaves the same.
        /// </summary>
        public TelrozoTemplateSetter121()
        {
        }

        /// <summary>
        /// Same steps as setter 120, but with code 23 and four used references, keys 2036 through
        /// 2039 in order.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {

            //
            // table SkirtsTubing------------------------------------------------------
            //
            shapeData                   .EnsureReferenceOrThrow<ITableLogic>(new Guid("55813c12-1e96-445b-a157-17d8f13f2fa9")); ;
            ITableRefMeasurement sk = ((ITelrozoTableReferencer)shapeData).SkirtsTubing;

            // The row is created from SkirtsTubing and joins it only at the add call after its
            // fields are set.
            ITableItemRefMeasurement measurementItem = sk.NewItemReference();
            measurementItem.FromAcd = true == true;
            measurementItem.Description = "Moulded Undercup UB";
            measurementItem.Code = 23;
            measurementItem.Notes = "Fixed";
            measurementItem.UomForTablePool = Lanvemex.Components.Data.WellKnownData.UoM.Length_cm;
            measurementItem.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");
            // Replaced before the two lines below set its size type and value type.
            measurementItem.SizeValuesData =             IShapeDataHelper.NewSizeSpecificMeasurementOrFormulaData();
            measurementItem.SizeValuesData.SizeType = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            measurementItem.SizeValuesData.ValueType = Lanvemex.Components.Data.WellKnownData.ValueType.Predefined;
            // The measurement row is added before the Bodices table is touched, so if the Bodices
            // cast or its setup throws, this row is already in place.
            sk.AddMeasurementItemRef(measurementItem);

            //
            // table Bodices-----------------------------------------------------------
            //
            ITableRefFormula bdc = ((ITelrozoTableReferencer)shapeData).Bodices;

            // The formula row has the same identifier, expression, notes and unit as in setters
            // 120, 122 and 123.
            ITableItemRefFormula item = bdc.NewItemReference();
            item.Identifier = "Grand total bodices";
            item.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");
            item.FormulaExpression =
                                                  "[CN11a]+[CN13a]";
            item.Notes = "Fixed";
            item.UoM = Lanvemex.Components.Data.WellKnownData.UoM.Length_cm;

            //// set ctx refs

            var used = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[4];
            // formula references
            used[0] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2036));

            // Slots are filled in key order 2036, 2037, 2038, 2039, one per array index.
            used[1] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2037));

            used[2] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2038));

            used[3] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2039));

            // All four slots are filled before the array is assigned, so none keeps its default
            // value.
            item.UsedMeasurementOrFormula = used;

            //// fill size values

            item.SizeValuesData = IShapeDataHelper.NewSizeSpecificMeasurementOrFormulaData();
            item.SizeValuesData.SizeType = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            item.SizeValuesData.ValueType = Lanvemex.Components.Data.WellKnownData.ValueType.Calculated;

            // Added after its size data is set, as in every setter here.
            bdc.AddFormulaItemReference(item);
        }
    }
    [Guid("89363914-5582-45e2-a170-0534c9687521")]
    public sealed class TelrozoTemplateSetter122 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// No fields, so every instance behaves the same.
        /// </summary>
        public TelrozoTemplateSetter122()
        {
        }

        /// <summary>
        /// Same steps as setter 120, but with code 24 and a single used reference, key 2036.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            //
            // table SkirtsTubing------------------------------------------------------
            //
            shapeData                   .EnsureReferenceOrThrow<ITableLogic>(new Guid("55813c12-1e96-445b-a157-17d8f13f2fa9")); ;
            ITableRefMeasurement sk = ((ITelrozoTableReferencer)shapeData).SkirtsTubing;

            // Created from SkirtsTubing; it joins the table only at the add call below.
            ITableItemRefMeasurement item = sk.NewItemReference();
            item.FromAcd = true == true;
                                                        item.Description = "Moulded Rib UB";
                                                            item.Code = 24;
                                            item.Notes = "Fixed";
            item.UomForTablePool = Lanvemex.Components.Data.WellKnownData.UoM.Length_cm;
            item.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");
            // Must be assigned before the next two lines set fields on it.
            item.SizeValuesData =             IShapeDataHelper.NewSizeSpecificMeasurementOrFormulaData();
            item.SizeValuesData.SizeType = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            item.SizeValuesData.ValueType = Lanvemex.Components.Data.WellKnownData.ValueType.Predefined;
            sk.AddMeasurementItemRef(item);

            //
            // table Bodices-----------------------------------------------------------
            //
            ITableRefFormula bdc = ((ITelrozoTableReferencer)shapeData).Bodices;

            // Bodices formula row, built and added as in the other setters.
            ITableItemRefFormula item1 = bdc.NewItemReference();
            item1.Identifier = "Grand total bodices";
                  item1.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");
                                                                    item1.FormulaExpression =
                  "[CN11a]+[CN13a]";
            item1.Notes = "Fixed";
            item1.UoM = Lanvemex.Components.Data.WellKnownData.UoM.Length_cm;

            //// set ctx refs

            var used1 = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[1];
            // formula references
            used1[0] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2036));

            // An array of length one, holding only key 2036.
            item1.UsedMeasurementOrFormula = used1;

            //// fill size values

            item1.SizeValuesData = IShapeDataHelper.NewSizeSpecificMeasurementOrFormulaData();
            item1.SizeValuesData.SizeType = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            item1.SizeValuesData.ValueType = Lanvemex.Components.Data.WellKnownData.ValueType.Calculated;

            // The formula row is added last, after the measurement row.
            bdc.AddFormulaItemReference(item1);
        }
    }
    [Guid("eee045f4-37b7-48dd-9a25-3ed016680287")]
    public sealed class TelrozoTemplateSetter123 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// No fields, so every instance behaves the same.
        /// </summary>
        public TelrozoTemplateSetter123()
        {
        }

        /// <summary>
        /// Same steps as setter 120, but with code 25 and three used references, keys 2036, 2037
        /// and 2038.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            //
            // table SkirtsTubing------------------------------------------------------
            //
            shapeData                   .EnsureReferenceOrThrow<ITableLogic>(new Guid("55813c12-1e96-445b-a157-17d8f13f2fa9")); ;
            ITableRefMeasurement sk = ((ITelrozoTableReferencer)shapeData).SkirtsTubing;

            // Created from SkirtsTubing and added only after all its fields are set.
            ITableItemRefMeasurement item = sk.NewItemReference();
            item.FromAcd = true == true;
                                    item.Description = "Bronze Rib UB average";
                                                    item.Code = 25;
                                            item.Notes = "Fixed";
            item.UomForTablePool = Lanvemex.Components.Data.WellKnownData.UoM.Length_cm;
            item.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");
            // Must be assigned before its size type and value type are set.
            item.SizeValuesData =             IShapeDataHelper.NewSizeSpecificMeasurementOrFormulaData();
            item.SizeValuesData.SizeType = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            item.SizeValuesData.ValueType = Lanvemex.Components.Data.WellKnownData.ValueType.Predefined;
            sk.AddMeasurementItemRef(item);

            //
            // table Bodices-----------------------------------------------------------
            //
            ITableRefFormula bdc = ((ITelrozoTableReferencer)shapeData).Bodices;

            // Bodices formula row with the same expression as the other three setters.
            ITableItemRefFormula item1 = bdc.NewItemReference();
            item1.Identifier = "Grand total bodices";
                  item1.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");
                                                                    item1.FormulaExpression =
                  "[CN11a]+[CN13a]";
            item1.Notes = "Fixed";
            item1.UoM = Lanvemex.Components.Data.WellKnownData.UoM.Length_cm;

            //// set ctx refs

            var used1 = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[3];
            // formula references
            used1[0] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2036));

            // Index 1 holds 2037 and index 2 holds 2038, so the array lists the three keys in
            // order.
            used1[1] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2037));

            used1[2] = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(
                    true == true,
                    new Key16((ushort)2038));

            // All three slots are filled before the array is assigned.
            item1.UsedMeasurementOrFormula = used1;

            //// fill size values

            item1.SizeValuesData = IShapeDataHelper.NewSizeSpecificMeasurementOrFormulaData();
            item1.SizeValuesData.SizeType = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            item1.SizeValuesData.ValueType = Lanvemex.Components.Data.WellKnownData.ValueType.Calculated;

            // Added after its size data is set.
            bdc.AddFormulaItemReference(item1);
        }
    }
    [Guid("2280399c-7787-4468-8c4b-e03020f18fec")]
    public sealed class TelrozoTemplateSetter124 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// No fields, so every instance behaves the same.
        /// </summary>
        public TelrozoTemplateSetter124()
        {
        }

        /// <summary>
        /// Adds one ShapeDimensioning row with one size-specific entry and four concrete
        /// dimensioning entries.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {

            //
            // table ShapeDimensioning-------------------------------------------------
            //
            shapeData                   .EnsureReferenceOrThrow<ITableLogic>(new Guid("55813c12-1e96-445b-a157-17d8f13f2fa9")); ;
            ITableRefDimensioning sd = ((ITelrozoTableReferencer)shapeData).ShapeDimensioning;

             // The row is created from the ShapeDimensioning table and added only at the end of
             // the method, after all its entries are attached.
             ITableItemRefDimensioning item1 = sd.NewItemReference();
            item1.FromAcd = true == true;
              // IsaTextrule 1984, RefIsa 1987 and EntitlementDistance 1986 are the same in every
              // dimensioning row of this file.
              item1.IsaTextrule = 1984;
            item1.RefIsa = 1987;
            item1.Notes = "Fixed";
                item1.EntitlementDistance = 1986;
            item1.EntitlementDirection = Lanvemex.Components.Data.WellKnownData.EntitlementDirection.Unknown;
            // The reference item id is set to null explicitly, and the direction is Unknown.
            item1.EntitlementReferenceMeasurementItemId = null;
            item1.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");

            // The size-specific entry comes from the row, gets the Body size type, and has the
            // VerticalEasy dimension it returns set to 0 before it is attached.
            Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData isd1 = item1.NewSizeSpecificDimensioning();
            isd1.ShapeSizeId = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            isd1.ConcreteDimensioning(Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.VerticalEasy).DimensionValue = 0;
            // Attached to the row before the concrete entries, which are then created from and
            // attached to the same row.
            item1.AddSizeSpecificDimensioning(isd1);

            // The measure type is set twice to HorizontalMidpoint, so the entry ends as
            // HorizontalMidpoint; lower ledger 2011 and upper ledger 2010 are stored as given, and
            // this code does not compare them.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData cd = item1.NewConcreteDimensioning();
            cd.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
                        cd.LowerLimitLedger = 2011;
            cd.UpperLimitLedger = 2010;
            cd.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
            cd.DimensionValue = 0;
            item1.AddConcreteDimensioning(cd);

            // Set twice to VerticalMidpoint, with lower ledger 2505 and upper 2503.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData cd2 = item1.NewConcreteDimensioning();
            cd2.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.VerticalMidpoint;
            cd2.LowerLimitLedger = 2505;
            cd2.UpperLimitLedger = 2503;
            cd2.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.VerticalMidpoint;
            cd2.DimensionValue = 0;
            item1.AddConcreteDimensioning(cd2);

            // HorizontalMidpoint with ledgers 10001 and 10002; setter 125 moves this entry onto a
            // second row of its own.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData cd3 = item1.NewConcreteDimensioning();
            cd3.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
            cd3.LowerLimitLedger = 10001;
            cd3.UpperLimitLedger = 10002;
            cd3.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
            cd3.DimensionValue = 0;
            item1.AddConcreteDimensioning(cd3);

            // Starts as HorizontalMidpoint, but the assignment near the end of this block runs
            // later, so unless the setter does more than store the value, the entry ends as
            // VerticalMidpoint with ledgers 1603 and 1602.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData cd4 = item1.NewConcreteDimensioning();
            cd4.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
            cd4.LowerLimitLedger = 1603;
            cd4.UpperLimitLedger = 1602;
            cd4.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.VerticalMidpoint;
            cd4.DimensionValue = 0;
            item1.AddConcreteDimensioning(cd4);

            // Adding the row last means an exception while building its entries leaves the table
            // unchanged by this method.
            sd                 .AddDimensioningItemReference(item1);
        }
    }
    [Guid("d115c49f-2e8e-4ee5-a3a4-161e27e8738f")]
    public sealed class TelrozoTemplateSetter125 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// No fields, so every instance behaves the same.
        /// </summary>
        public TelrozoTemplateSetter125()
        {
        }

        /// <summary>
        /// Splits setter 124's content over two ShapeDimensioning rows: the first carries three
        /// concrete entries, the second the 10001/10002 entry.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {

            //
            // table ShapeDimensioning-------------------------------------------------
            //
            shapeData                   .EnsureReferenceOrThrow<ITableLogic>(new Guid("55813c12-1e96-445b-a157-17d8f13f2fa9")); ;
            ITableRefDimensioning sd = ((ITelrozoTableReferencer)shapeData).ShapeDimensioning;

             // Same header fields as the row in setter 124.
             ITableItemRefDimensioning firstItem = sd.NewItemReference();
            firstItem.FromAcd = true == true;
              firstItem.IsaTextrule = 1984;
            firstItem.RefIsa = 1987;
            firstItem.Notes = "Fixed";
                firstItem.EntitlementDistance = 1986;
            firstItem.EntitlementDirection = Lanvemex.Components.Data.WellKnownData.EntitlementDirection.Unknown;
            firstItem.EntitlementReferenceMeasurementItemId = null;
            firstItem.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");

            // As in setter 124, the VerticalEasy dimension of this size-specific entry is set to 0
            // before it is attached.
            Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData isd2 = firstItem.NewSizeSpecificDimensioning();
            isd2.ShapeSizeId = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            isd2.ConcreteDimensioning(Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.VerticalEasy).DimensionValue = 0;
            firstItem.AddSizeSpecificDimensioning(isd2);

            // HorizontalMidpoint with ledgers 2011 and 2010, matching setter 124's first concrete
            // entry.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData cd5 = firstItem.NewConcreteDimensioning();
            cd5.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
                        cd5.LowerLimitLedger = 2011;
            cd5.UpperLimitLedger = 2010;
            cd5.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
            cd5.DimensionValue = 0;
            firstItem.AddConcreteDimensioning(cd5);

            // VerticalMidpoint with ledgers 2505 and 2503.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData cd6 = firstItem.NewConcreteDimensioning();
            cd6.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.VerticalMidpoint;
            cd6.LowerLimitLedger = 2505;
            cd6.UpperLimitLedger = 2503;
            cd6.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.VerticalMidpoint;
            cd6.DimensionValue = 0;
            firstItem.AddConcreteDimensioning(cd6);

            // As in setter 124, the type set at the end of this block runs last, so the entry ends
            // as VerticalMidpoint with ledgers 1603 and 1602.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData cd8 = firstItem.NewConcreteDimensioning();
            cd8.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
            cd8.LowerLimitLedger = 1603;
            cd8.UpperLimitLedger = 1602;
            cd8.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.VerticalMidpoint;
            cd8.DimensionValue = 0;
            firstItem.AddConcreteDimensioning(cd8);

            // The first row is added to the table before the second is created.
            sd                 .AddDimensioningItemReference(firstItem);

             // The second row repeats the first row's header fields.
             ITableItemRefDimensioning item = sd.NewItemReference();
            item.FromAcd = true == true;
              item.IsaTextrule = 1984;
            item.RefIsa = 1987;
            item.Notes = "Fixed";
                item.EntitlementDistance = 1986;
            item.EntitlementDirection = Lanvemex.Components.Data.WellKnownData.EntitlementDirection.Unknown;
            item.EntitlementReferenceMeasurementItemId = null;
            item.When = new Guid("fcb3e72a-9296-4b61-b74a-13aef2415563");

            // Unlike the first row, this size-specific entry is attached without setting its
            // VerticalEasy dimension, so that value stays as NewSizeSpecificDimensioning produced
            // it.
            Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData isd = item.NewSizeSpecificDimensioning();
            isd.ShapeSizeId = Lanvemex.Components.Data.WellKnownData.SizeType.Body;
            item.AddSizeSpecificDimensioning(isd);

            // The row's only concrete entry: HorizontalMidpoint with ledgers 10001 and 10002.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData cd2 = item.NewConcreteDimensioning();
            cd2.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
            cd2.LowerLimitLedger = 10001;
            cd2.UpperLimitLedger = 10002;
            cd2.DimensioningMeasureType = Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType.HorizontalMidpoint;
            cd2.DimensionValue = 0;
            item.AddConcreteDimensioning(cd2);

            // Added after the first row, once its entries are attached.
            sd                 .AddDimensioningItemReference(item);
        }
    }
}
