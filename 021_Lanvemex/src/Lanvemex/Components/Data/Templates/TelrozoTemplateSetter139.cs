/*
 * Builds one fixed pattern template into a shape's grading data for a single shape size. It
 * appends, in this order: a measurement item, eight formula items, a run of measurement items the
 * shape already carries, thirty-five dimensioning rows, one more carried item, thirty grading
 * point entries, one shape element, thirty-one line records, two marks and a shape size. Every
 * record is made by its table's or the shape's Create method, filled in, and appended with the
 * matching Add call, so order inside each table follows code order. Many six-digit keys recur
 * across sections, which ties lines and marks to grading points by value. The class holds no
 * state, so every effect lands in the passed shapeData.
 */
using Lanvemex.Common;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Diagnostics;
using Dalranix.Cps.Vision.Components.PatternData;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Sealed implementation of ITelrozoTemplateSetter. The GuidAttribute fixes the value that
    /// Type.GUID reports for this class. It declares no fields, so its only effect is what
    /// SetTemplateData writes into the shape data it is given.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f2f19b2b-d95d-481f-855f-39f89406355c")]
    public sealed class TelrozoTemplateSetter139 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Does nothing. With no fields to set up, every instance behaves the same and one instance
        /// can be called any number of times.
        /// </summary>
        public TelrozoTemplateSetter139()
        {
        }

        /// <summary>
        /// Writes the whole template into shapeData in one fixed sequence and returns nothing.
        /// Nothing here clears or checks the tables first, so each call appends another full set of
        /// items. A null shapeData throws NullReferenceException at the first member access. The
        /// dimension rows read shapeData.ShapeElements at indexes 0 to 6 and a mark reads
        /// TextsFromPool[0], so those entries must already exist when this runs.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Precondition checked only in debug builds: the grading's selected size must be the
            // size whose GUID every ShapeSizeId below is set to. Debug.Assert is conditional on
            // DEBUG, so in release builds the comparison is not even evaluated and the data is
            // written for this size whatever is selected.
            Debug.Assert(shapeData.Grading.SelectedShapeSizeId.Equals(new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc")));

            // Single measurement table of the grading; the template's own item and the items
            // carried on shapeData, added further down, all go into it.
            ITableRefMeasurement refMeasurement = shapeData.Grading.TableMeasurement;


            // Only measurement item built by the template itself. CreateItem just constructs it;
            // it joins the table at the AddItem call below, after its size data is attached.
            ITableItemRefMeasurement mnpM32 = refMeasurement.CreateItem();
            mnpM32.IsUsed = (true);
            mnpM32.Description = ("Brustweite vorne");
            mnpM32.Identifier = ("BU");
            mnpM32.Comment = ("Viertel der Brust auf Brusthöhe vorne inklusive des hinteren Abnähers (der gemessene Brustabnäher wird aber nicht mit berücksichtigt)");
            // Holder for one size's value of this measurement. It is bound to a size by
            // ShapeSizeId, and only one holder, for the asserted size, is created here.
            ISizeSpecificMeasurementOrFormulaData mnpM32Data = mnpM32.CreateSizeSpecificMeasurementOrFormulaData();
            mnpM32Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Length for this size, in centimetres as the property name says. If N32 in the
            // formulas below resolves to this item, 188 is the figure they start from.
            mnpM32Data.LengthInCm = 188.0;
            // The holder is attached before the item is added to the table; every measurement and
            // formula item in this method follows the same create, fill, attach, add order.
            mnpM32.AddSizeSpecificMeasurementOrFormulaData(mnpM32Data);

            refMeasurement.AddItem(mnpM32);

            // Formula table of the same grading. Each formula item below follows one pattern:
            // Description, list of used references, IsUsed, Comment, a size holder, the expression
            // text, attach the holder, then AddItem.
            ITableRefFormula refFormula = shapeData.Grading.TableFormula;


            // Formula whose expression doubles N32 and then divides by four.
            ITableItemRefFormula mnpF32 = refFormula.CreateItem();
            mnpF32.Description = ("BrustvorneVollZuBrustvorneHalb");
            // Dependencies are declared as Key16 references, each flagged true, in a plain array
            // that replaces whatever the item held.
            mnpF32.UsedMeasurementOrFormula = (new UsedMeasurementOrFormulaReference[]{ new UsedMeasurementOrFormulaReference(true, new Key16(32)), new UsedMeasurementOrFormulaReference(true, new Key16(87)) });
            mnpF32.IsUsed = (true);
            mnpF32.Comment = ("Brustweite vorne vorher * 2 nun / 4");
            // Unlike the measurement holder, formula holders get a ShapeSizeId but no LengthInCm;
            // their value is given by FormulaExpression instead.
            ISizeSpecificMeasurementOrFormulaData mnpF32Data = mnpF32.CreateSizeSpecificMeasurementOrFormulaData();
            mnpF32Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Worked: with N32 = 188, (188*2)/4 = 376/4 = 94, which is half of N32.
            mnpF32.FormulaExpression = ("(N32*2)/4");
            mnpF32.AddSizeSpecificMeasurementOrFormulaData(mnpF32Data);

            refFormula.AddItem(mnpF32);

            // Formula combining N32 twice with two subtractions.
            ITableItemRefFormula mnpF33 = refFormula.CreateItem();
            mnpF33.Description = ("BrustRuckenMittelteil");
            // The reference list holds one entry per operand occurrence: key 32 appears twice,
            // matching the two N32 terms, followed by 87 and 89 in between.
            mnpF33.UsedMeasurementOrFormula = (new UsedMeasurementOrFormulaReference[]{ new UsedMeasurementOrFormulaReference(true, new Key16(32)), new UsedMeasurementOrFormulaReference(true, new Key16(87)), new UsedMeasurementOrFormulaReference(true, new Key16(89)), new UsedMeasurementOrFormulaReference(true, new Key16(32)) });
            mnpF33.IsUsed = (true);
            mnpF33.Comment = ("Brustweite hinten = halbe Brustweite vorne + 45 mm + 1 Abnäher");
            ISizeSpecificMeasurementOrFormulaData mnpF33Data = mnpF33.CreateSizeSpecificMeasurementOrFormulaData();
            mnpF33Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Worked, evaluated left to right: N32 = 188, N87 = 10, N89 = 20 gives 188 - 10 - 20 +
            // 188 = 346, the same as 2*N32 - N87 - N89.
            mnpF33.FormulaExpression = ("N32-N87-N89+N32");
            mnpF33.AddSizeSpecificMeasurementOrFormulaData(mnpF33Data);

            refFormula.AddItem(mnpF33);

            // Formula subtracting N90 from N32; its references list 32 and 90 in the same order as
            // the expression.
            ITableItemRefFormula mnpF34 = refFormula.CreateItem();
            mnpF34.Description = ("BrustseiteBreiternAbn");
            mnpF34.UsedMeasurementOrFormula = (new UsedMeasurementOrFormulaReference[]{ new UsedMeasurementOrFormulaReference(true, new Key16(32)), new UsedMeasurementOrFormulaReference(true, new Key16(90)) });
            mnpF34.IsUsed = (true);
            mnpF34.Comment = ("Brustseitenähte breiter machen wegen Brustabnähern (hintere Teil wird abgenäht)");
            ISizeSpecificMeasurementOrFormulaData mnpF34Data = mnpF34.CreateSizeSpecificMeasurementOrFormulaData();
            mnpF34Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Worked: N32 = 188 and N90 = 15 give 173.
            mnpF34.FormulaExpression = ("N32-N90");
            mnpF34.AddSizeSpecificMeasurementOrFormulaData(mnpF34Data);

            refFormula.AddItem(mnpF34);

            // Formula subtracting N50 from N33; the Var2 item further down subtracts N50 once more
            // from the same start value.
            ITableItemRefFormula mnpF35 = refFormula.CreateItem();
            mnpF35.Description = ("BrustRuckenMittelSeiteHinten");
            mnpF35.UsedMeasurementOrFormula = (new UsedMeasurementOrFormulaReference[]{ new UsedMeasurementOrFormulaReference(true, new Key16(33)), new UsedMeasurementOrFormulaReference(true, new Key16(50)) });
            mnpF35.IsUsed = (true);
            mnpF35.Comment = ("Abzug Seitenteil hinten (Breite des Abnähers + Abzug einer halben Naht");
            ISizeSpecificMeasurementOrFormulaData mnpF35Data = mnpF35.CreateSizeSpecificMeasurementOrFormulaData();
            mnpF35Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Worked: N33 = 346 and N50 = 10 give 336.
            mnpF35.FormulaExpression = ("N33-N50");
            mnpF35.AddSizeSpecificMeasurementOrFormulaData(mnpF35Data);

            refFormula.AddItem(mnpF35);

            // Formula named by Description Var1; the next two items are named Var2 and Var3 the
            // same way, and the text Var2 also appears in a dimension formula further down.
            ITableItemRefFormula mnpF36 = refFormula.CreateItem();
            mnpF36.Description = ("Var1");
            mnpF36.UsedMeasurementOrFormula = (new UsedMeasurementOrFormulaReference[]{ new UsedMeasurementOrFormulaReference(true, new Key16(34)) });
            mnpF36.IsUsed = (true);
            mnpF36.Comment = (" Variable für halben Seitenteil hinten");
            ISizeSpecificMeasurementOrFormulaData mnpF36Data = mnpF36.CreateSizeSpecificMeasurementOrFormulaData();
            mnpF36Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Halves N34. Worked: N34 = 172 gives 86.
            mnpF36.FormulaExpression = ("N34/2");
            mnpF36.AddSizeSpecificMeasurementOrFormulaData(mnpF36Data);

            refFormula.AddItem(mnpF36);

            ITableItemRefFormula mnpF37 = refFormula.CreateItem();
            mnpF37.Description = ("Var2");
            // N50 is listed twice because the expression subtracts it twice.
            mnpF37.UsedMeasurementOrFormula = (new UsedMeasurementOrFormulaReference[]{ new UsedMeasurementOrFormulaReference(true, new Key16(33)), new UsedMeasurementOrFormulaReference(true, new Key16(50)), new UsedMeasurementOrFormulaReference(true, new Key16(50)) });
            mnpF37.IsUsed = (true);
            mnpF37.Comment = ("Abzug ganzer Seitenteil hinten (Breite des Abnähers + Abzug einer halben Naht + nochmal ganze Naht für Formel unten - Var4 ganze Kimme hinten");
            ISizeSpecificMeasurementOrFormulaData mnpF37Data = mnpF37.CreateSizeSpecificMeasurementOrFormulaData();
            mnpF37Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Worked: N33 = 346, N50 = 10 gives 346 - 10 - 10 = 326, which is always N50 less than
            // the N33-N50 formula above for the same inputs.
            mnpF37.FormulaExpression = ("N33-N50-N50");
            mnpF37.AddSizeSpecificMeasurementOrFormulaData(mnpF37Data);

            refFormula.AddItem(mnpF37);

            ITableItemRefFormula mnpF38 = refFormula.CreateItem();
            mnpF38.Description = ("Var3");
            // Depends on two keys, 35 and 36, and adds them.
            mnpF38.UsedMeasurementOrFormula = (new UsedMeasurementOrFormulaReference[]{ new UsedMeasurementOrFormulaReference(true, new Key16(35)), new UsedMeasurementOrFormulaReference(true, new Key16(36)) });
            mnpF38.IsUsed = (true);
            mnpF38.Comment = ("Variable für Brustweite hinten (ruft Var1 und Var2 auf");
            ISizeSpecificMeasurementOrFormulaData mnpF38Data = mnpF38.CreateSizeSpecificMeasurementOrFormulaData();
            mnpF38Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Worked: N35 = 336 and N36 = 86 give 422.
            mnpF38.FormulaExpression = ("N35+N36");
            mnpF38.AddSizeSpecificMeasurementOrFormulaData(mnpF38Data);

            refFormula.AddItem(mnpF38);

            ITableItemRefFormula mnpF39 = refFormula.CreateItem();
            mnpF39.Description = ("SeitenteilHinten");
            // Single dependency, key 52, plus a constant.
            mnpF39.UsedMeasurementOrFormula = (new UsedMeasurementOrFormulaReference[]{ new UsedMeasurementOrFormulaReference(true, new Key16(52)) });
            mnpF39.IsUsed = (true);
            mnpF39.Comment = ("Rücken ist immer 4 cm breiter als Brust = 20 mm Abnäher für Wespentailenbund plus 2 * 10 mm dünne Nahtsausgaben");
            ISizeSpecificMeasurementOrFormulaData mnpF39Data = mnpF39.CreateSizeSpecificMeasurementOrFormulaData();
            mnpF39Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");
            // Worked: N52 = 200 gives 240; the constant 40 is added as written, in whatever unit
            // N52 carries.
            mnpF39.FormulaExpression = ("N52+40");
            mnpF39.AddSizeSpecificMeasurementOrFormulaData(mnpF39Data);

            refFormula.AddItem(mnpF39);

            // Items carried on shapeData are appended to the same measurement table, after the
            // template's own measurement; their positions in the table follow the order of these
            // calls.
            refMeasurement.AddItem(shapeData.GLocal1);
            refMeasurement.AddItem(shapeData.GLocal2);
            refMeasurement.AddItem(shapeData.GLocal3);
            refMeasurement.AddItem(shapeData.GLocal4);
            refMeasurement.AddItem(shapeData.GLocal5);
            refMeasurement.AddItem(shapeData.GLocal6);
            refMeasurement.AddItem(shapeData.GLocal7);
            refMeasurement.AddItem(shapeData.GLocal8);
            refMeasurement.AddItem(shapeData.GLocal9);
            refMeasurement.AddItem(shapeData.GLocal10);
            refMeasurement.AddItem(shapeData.GLocal11);
            refMeasurement.AddItem(shapeData.GLocal12);
            refMeasurement.AddItem(shapeData.GLocal13);
            refMeasurement.AddItem(shapeData.GLocal14);
            refMeasurement.AddItem(shapeData.GLocal15);
            refMeasurement.AddItem(shapeData.GLocal16);
            refMeasurement.AddItem(shapeData.GLocal17);
            refMeasurement.AddItem(shapeData.GLocal18);
            refMeasurement.AddItem(shapeData.GLocal19);
            refMeasurement.AddItem(shapeData.GLocal20);
            // Global is added between GLocal20 and GLocal21, so it sits at that position in the
            // table rather than first or last.
            refMeasurement.AddItem(shapeData.Global);
            refMeasurement.AddItem(shapeData.GLocal21);

            // Dimensioning table of the grading. Each row below is filled in two parts:
            // size-specific data (generation flags, size GUID, a hash, a point or angle kind) and
            // concrete data (points, fractions or a reference line, plus formula ids), which
            // SetData joins before AddItem.
            ITableRefDimensioning dimensions = shapeData.Grading.TableDimensioning;


            // First of seven rows, up to dim106, whose span is given as the fraction pair 3 and 4
            // instead of grading point keys; all eleven rows up to dim110 share the same caption.
            ITableItemRefDimensioning dim100 = dimensions.CreateItem();

            dim100.IsUsed = true;

            dim100.RowCaption = "Abnäher";

            // TargetMarkIndex is 32 on every dimension row in this method.
            dim100.TargetMarkIndex = 32;

            dim100.Description = ("AbnaeherZuPunkt(3/4BrustschraegenG");

            dim100.Comment = ("Abnäher muss die Spitze des Bruststück noch erreichen");

            var dim100Data = dim100.CreateSizeSpecificDimensioningData();

            // Every dimension row in this method uses CreateWithSetInput.
            dim100Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim100Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // FormulaGuid is the hash code of a text literal, not a Guid. The text is typed
            // separately from Description, so the two can differ and editing one leaves the other
            // unchanged. Equal texts give equal hashes within one process, which matters for rows
            // below that hash the same text.
            dim100Data.FormulaGuid = ("AbnaeherZuPunkt(3/4BrustschraegenG").GetHashCode();

            // Fraction goes with the fraction fields set on the concrete data below; rows using
            // NormalValue set grading point keys instead.
            dim100Data.BetweenPointKind = BetweenPointKind.Fraction;

            // The size data is handed over on its own before CreateConcreteData is called, and
            // again together with the concrete data afterwards; every row that sets a
            // BetweenPointKind uses this two-step order.
            dim100.SetData(dim100Data);

            var dim100cData = dim100.CreateConcreteData();

            // 3 and 4 make the fraction three quarters, the 3/4 written in the row's description.
            dim100cData.StartPoint_1_Fraction = 3;

            dim100cData.EndPoint_2_Fraction = 4;

            // FormulaId and TargetFormulaId name two different ids here; later rows sometimes
            // repeat one id in both or give a whole expression as the target.
            dim100cData.FormulaId = ("l82");

            dim100cData.TargetFormulaId = ("l83");

            dim100.SetData(dim100Data, dim100cData);

            // Added only after the second SetData, so the row enters the table with both parts in
            // place.
            dimensions.AddItem(dim100);

            // Same fraction setup as dim100, with its own id pair l86 and l87 and a different
            // description and hash text.
            ITableItemRefDimensioning dim101 = dimensions.CreateItem();

            dim101.IsUsed = true;

            dim101.RowCaption = "Abnäher";

            dim101.TargetMarkIndex = 32;

            dim101.Description = ("AbnaeherZuPunkt(3/4SchulternackenBrust");

            dim101.Comment = ("Abnäher muss die Spitze des Bruststück noch erreichen");

            var dim101Data = dim101.CreateSizeSpecificDimensioningData();

            dim101Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim101Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim101Data.FormulaGuid = ("AbnaeherZuPunkt(3/4SchulternackenBrust").GetHashCode();

            dim101Data.BetweenPointKind = BetweenPointKind.Fraction;

            dim101.SetData(dim101Data);

            var dim101cData = dim101.CreateConcreteData();

            dim101cData.StartPoint_1_Fraction = 3;

            dim101cData.EndPoint_2_Fraction = 4;

            dim101cData.FormulaId = ("l86");

            dim101cData.TargetFormulaId = ("l87");

            dim101.SetData(dim101Data, dim101cData);

            dimensions.AddItem(dim101);

            ITableItemRefDimensioning dim102 = dimensions.CreateItem();

            dim102.IsUsed = true;

            dim102.RowCaption = "Abnäher";

            dim102.TargetMarkIndex = 32;

            // Description and the text hashed into FormulaGuid differ for this row.
            dim102.Description = ("UnterpunktBzwRauf);98.5(3/4SchulternackenBrust");

            dim102.Comment = ("Abnäher kann länger sein als der schrägen Nackenlinie breit ist, muss aber die Spitze des Bruststück noch erreichen, ist aber kürzer als Bruststückländer");

            var dim102Data = dim102.CreateSizeSpecificDimensioningData();

            dim102Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim102Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // The hashed text here equals the one dim103 hashes, so the two rows carry the same
            // FormulaGuid value even though their descriptions differ.
            dim102Data.FormulaGuid = ("UnterpunktBzwRauf90↑;98.5(3/4SchulternackenBrust").GetHashCode();

            dim102Data.BetweenPointKind = BetweenPointKind.Fraction;

            dim102.SetData(dim102Data);

            var dim102cData = dim102.CreateConcreteData();

            dim102cData.StartPoint_1_Fraction = 3;

            dim102cData.EndPoint_2_Fraction = 4;

            // Ids l90 and l91, the next pair after dim101's l86 and l87 skips two.
            dim102cData.FormulaId = ("l90");

            dim102cData.TargetFormulaId = ("l91");

            dim102.SetData(dim102Data, dim102cData);

            dimensions.AddItem(dim102);

            ITableItemRefDimensioning dim103 = dimensions.CreateItem();

            dim103.IsUsed = true;

            dim103.RowCaption = "Abnäher";

            dim103.TargetMarkIndex = 32;

            dim103.Description = ("UnterpunktBzwRauf90↑;98.5(3/4SchulternackenBrust");

            dim103.Comment = ("Abnäher kann länger sein als der schragen Nackenlinie breit ist, muss aber die Spitze des Bruststück noch erreichen, aber nur bis zur Spitze des Bruststückes, bei kürzeren Größen länger und bei langen kürzer");

            var dim103Data = dim103.CreateSizeSpecificDimensioningData();

            dim103Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim103Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // Hashes the same text as dim102, so both rows share this FormulaGuid.
            dim103Data.FormulaGuid = ("UnterpunktBzwRauf90↑;98.5(3/4SchulternackenBrust").GetHashCode();

            dim103Data.BetweenPointKind = BetweenPointKind.Fraction;

            dim103.SetData(dim103Data);

            var dim103cData = dim103.CreateConcreteData();

            dim103cData.StartPoint_1_Fraction = 3;

            dim103cData.EndPoint_2_Fraction = 4;

            // Ids l92 and l93 for this row.
            dim103cData.FormulaId = ("l92");

            dim103cData.TargetFormulaId = ("l93");

            dim103.SetData(dim103Data, dim103cData);

            dimensions.AddItem(dim103);

            ITableItemRefDimensioning dim104 = dimensions.CreateItem();

            dim104.IsUsed = true;

            dim104.RowCaption = "Abnäher";

            dim104.TargetMarkIndex = 32;

            dim104.Description = ("UnterpunktBzwRauf90;(3/4BrustschraegenG");

            dim104.Comment = ("Abnäher VORLINIE kann noch länger sein als der schrägen Nackenlinie breit ist, muss aber die Spitze des Bruststück noch erreichen");

            var dim104Data = dim104.CreateSizeSpecificDimensioningData();

            dim104Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim104Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // The hashed text carries an arrow character that Description lacks, so this
            // FormulaGuid is not the hash of the Description string.
            dim104Data.FormulaGuid = ("UnterpunktBzwRauf90↑;(3/4BrustschraegenG").GetHashCode();

            dim104Data.BetweenPointKind = BetweenPointKind.Fraction;

            dim104.SetData(dim104Data);

            var dim104cData = dim104.CreateConcreteData();

            dim104cData.StartPoint_1_Fraction = 3;

            dim104cData.EndPoint_2_Fraction = 4;

            dim104cData.FormulaId = ("l94");

            dim104cData.TargetFormulaId = ("l95");

            dim104.SetData(dim104Data, dim104cData);

            dimensions.AddItem(dim104);

            ITableItemRefDimensioning dim105 = dimensions.CreateItem();

            dim105.IsUsed = true;

            dim105.RowCaption = "Abnäher";

            dim105.TargetMarkIndex = 32;

            // Same Description as dim104.
            dim105.Description = ("UnterpunktBzwRauf90;(3/4BrustschraegenG");

            dim105.Comment = ("Abnäher HINTENLINIE kann noch länger sein als der schrägen Nackenlinie breit ist, muss aber die Spitze des Bruststück noch erreichen");

            var dim105Data = dim105.CreateSizeSpecificDimensioningData();

            dim105Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim105Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // Hashes a text with 270 while the Description reads 90, so dim104 and dim105 share a
            // Description but get different FormulaGuid values.
            dim105Data.FormulaGuid = ("UnterpunktBzwRauf270;(3/4BrustschraegenG").GetHashCode();

            dim105Data.BetweenPointKind = BetweenPointKind.Fraction;

            dim105.SetData(dim105Data);

            var dim105cData = dim105.CreateConcreteData();

            dim105cData.StartPoint_1_Fraction = 3;

            dim105cData.EndPoint_2_Fraction = 4;

            dim105cData.FormulaId = ("l98");

            // TargetFormulaId holds an expression rather than an id. Worked: N98 = 40 gives (40 -
            // 27) * 2 = 26; N98 = 40.25 gives 26.5, which INT turns into an integer.
            dim105cData.TargetFormulaId = ("INT((N98-27)*2)");

            dim105.SetData(dim105Data, dim105cData);

            dimensions.AddItem(dim105);

            ITableItemRefDimensioning dim106 = dimensions.CreateItem();

            dim106.IsUsed = true;

            dim106.RowCaption = "Abnäher";

            dim106.TargetMarkIndex = 32;

            dim106.Description = ("UnterpunktBzwRauf90;(3/4WeitereRunde");

            dim106.Comment = ("Vorderlinie mit Abnäher, muss aber die Spitze des Bruststück noch erreichen");

            var dim106Data = dim106.CreateSizeSpecificDimensioningData();

            dim106Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim106Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // FormulaGuid here hashes exactly the Description text, unlike several rows above.
            dim106Data.FormulaGuid = ("UnterpunktBzwRauf90;(3/4WeitereRunde").GetHashCode();

            dim106Data.BetweenPointKind = BetweenPointKind.Fraction;

            dim106.SetData(dim106Data);

            var dim106cData = dim106.CreateConcreteData();

            dim106cData.StartPoint_1_Fraction = 3;

            dim106cData.EndPoint_2_Fraction = 4;

            // Ids l100 and l101, the last fraction row's pair.
            dim106cData.FormulaId = ("l100");

            dim106cData.TargetFormulaId = ("l101");

            dim106.SetData(dim106Data, dim106cData);

            dimensions.AddItem(dim106);

            // From here to dim110 the rows use NormalValue and name two grading point keys taken
            // from ShapeElements; index 6 is read, so at least seven elements must be present.
            ITableItemRefDimensioning dim107 = dimensions.CreateItem();

            dim107.IsUsed = true;

            dim107.RowCaption = "Abnäher";

            dim107.TargetMarkIndex = 32;

            dim107.Description = ("BrustSchraege");

            dim107.Comment = ("Abnäher Schneider");

            var dim107Data = dim107.CreateSizeSpecificDimensioningData();

            dim107Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim107Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim107Data.FormulaGuid = ("AbnaeherZuPunkt(BrustschraegenG").GetHashCode();

            // NormalValue goes with the start and end grading point keys set on the concrete data
            // below, in place of fractions.
            dim107Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim107.SetData(dim107Data);

            var dim107cData = dim107.CreateConcreteData();

            // Start and end come from shapeData.ShapeElements as it is at this moment; the element
            // appended later by AddShapeElement is not among the ones read here.
            dim107cData.StartGradingPointKey = (shapeData.ShapeElements[2].From);

            // Ends at the Middle point of element 6; dim108 uses the To point of the same element
            // with the same start.
            dim107cData.EndGradingPointKey = (shapeData.ShapeElements[6].Middle);

            // The same id, l104, is used as FormulaId and TargetFormulaId.
            dim107cData.FormulaId = ("l104");

            dim107cData.TargetFormulaId = ("l104");

            dim107.SetData(dim107Data, dim107cData);

            dimensions.AddItem(dim107);

            ITableItemRefDimensioning dim108 = dimensions.CreateItem();

            dim108.IsUsed = true;

            dim108.RowCaption = "Abnäher";

            dim108.TargetMarkIndex = 32;

            dim108.Description = ("BrustschraegenGPfeil(Brust);98.5");

            dim108.Comment = ("Spitzenabnäher");

            var dim108Data = dim108.CreateSizeSpecificDimensioningData();

            dim108Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim108Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim108Data.FormulaGuid = ("BrustschraegenGPfeil(Brust);98.5").GetHashCode();

            dim108Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim108.SetData(dim108Data);

            var dim108cData = dim108.CreateConcreteData();

            dim108cData.StartGradingPointKey = (shapeData.ShapeElements[2].From);

            dim108cData.EndGradingPointKey = (shapeData.ShapeElements[6].To);

            // FormulaId and TargetFormulaId use different prefixes, l108 and w143.
            dim108cData.FormulaId = ("l108");

            dim108cData.TargetFormulaId = ("w143");

            dim108.SetData(dim108Data, dim108cData);

            dimensions.AddItem(dim108);

            ITableItemRefDimensioning dim109 = dimensions.CreateItem();

            dim109.IsUsed = true;

            dim109.RowCaption = "Abnäher";

            dim109.TargetMarkIndex = 32;

            dim109.Description = ("98.5Pfeil(BrustschraegenG");

            dim109.Comment = ("Spitzenabnäher Ruecken");

            var dim109Data = dim109.CreateSizeSpecificDimensioningData();

            dim109Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim109Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim109Data.FormulaGuid = ("98.5Pfeil(BrustschraegenG").GetHashCode();

            dim109Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim109.SetData(dim109Data);

            var dim109cData = dim109.CreateConcreteData();

            // Starts on element 5 instead of element 2, with the same end as dim107.
            dim109cData.StartGradingPointKey = (shapeData.ShapeElements[5].From);

            dim109cData.EndGradingPointKey = (shapeData.ShapeElements[6].Middle);

            dim109cData.FormulaId = ("l109");

            dim109cData.TargetFormulaId = ("l110");

            dim109.SetData(dim109Data, dim109cData);

            dimensions.AddItem(dim109);

            ITableItemRefDimensioning dim110 = dimensions.CreateItem();

            dim110.IsUsed = true;

            dim110.RowCaption = "Abnäher";

            dim110.TargetMarkIndex = 32;

            dim110.Description = ("98.5Pfeil90↓(BrustschraegenG");

            dim110.Comment = ("Spitzenabnäher wird bis zur Spitze des Bruststückes gezeichnet");

            var dim110Data = dim110.CreateSizeSpecificDimensioningData();

            dim110Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim110Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim110Data.FormulaGuid = ("98.5Pfeil90↓(BrustschraegenG").GetHashCode();

            dim110Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim110.SetData(dim110Data);

            var dim110cData = dim110.CreateConcreteData();

            // Same points as the previous row except that it ends at element 6's To point.
            dim110cData.StartGradingPointKey = (shapeData.ShapeElements[5].From);

            dim110cData.EndGradingPointKey = (shapeData.ShapeElements[6].To);

            dim110cData.FormulaId = ("l112");

            // Pairs l112 with w145; l112 is also used by dim125 further down.
            dim110cData.TargetFormulaId = ("w145");

            dim110.SetData(dim110Data, dim110cData);

            dimensions.AddItem(dim110);

            // First of four angle rows, up to dim114. They set no BetweenPointKind and make no
            // first SetData call; the size data gets an angle kind and the concrete data only a
            // reference line.
            ITableItemRefDimensioning dim111 = dimensions.CreateItem();

            dim111.IsUsed = true;

            dim111.RowCaption = "Betonung vorn";

            dim111.TargetMarkIndex = 32;

            dim111.Description = ("90;(3/4BrustschraegenG");

            dim111.Comment = ("für die Verlämgerung der Vorderlinie plus Schnitt");

            var dim111Data = dim111.CreateSizeSpecificDimensioningData();

            dim111Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim111Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim111Data.FormulaGuid = ("90↑;(3/4BrustschraegenG").GetHashCode();

            // Degree with 90 as the shown angle.
            dim111Data.AngleKind = AngleKind.Degree;

            dim111Data.AngleForShowing = 90;

            var dim111cData = dim111.CreateConcreteData();

            // The reference line is a whole shape element, ShapeElements[3], rather than one of
            // its points.
            dim111cData.ReferenceLine_ParameterLine = (shapeData.ShapeElements[3]);

            dim111.SetData(dim111Data, dim111cData);

            dimensions.AddItem(dim111);

            ITableItemRefDimensioning dim112 = dimensions.CreateItem();

            dim112.IsUsed = true;

            dim112.RowCaption = "Betonung hinten";

            dim112.TargetMarkIndex = 32;

            dim112.Description = ("BetonungHintenLinie");

            dim112.Comment = ("für die Verlämgerung der Vorderlinie plus Schnitt, nur für die Formel");

            var dim112Data = dim112.CreateSizeSpecificDimensioningData();

            dim112Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim112Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim112Data.FormulaGuid = ("BetonungHintenLinie").GetHashCode();

            // NormalValue as AngleKind and no AngleForShowing, unlike the other three angle rows.
            dim112Data.AngleKind = AngleKind.NormalValue;

            var dim112cData = dim112.CreateConcreteData();

            // Uses element 5 as its reference line.
            dim112cData.ReferenceLine_ParameterLine = (shapeData.ShapeElements[5]);

            dim112.SetData(dim112Data, dim112cData);

            dimensions.AddItem(dim112);

            ITableItemRefDimensioning dim113 = dimensions.CreateItem();

            dim113.IsUsed = true;

            dim113.RowCaption = "Rechter Winkel";

            dim113.TargetMarkIndex = 32;

            dim113.Description = ("274;98.5");

            dim113.Comment = ("ebenfalls nur für die Formel");

            var dim113Data = dim113.CreateSizeSpecificDimensioningData();

            dim113Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim113Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim113Data.FormulaGuid = ("274;98.5").GetHashCode();

            // Degree with 274 as the shown angle.
            dim113Data.AngleKind = AngleKind.Degree;

            dim113Data.AngleForShowing = 274;

            // EdgeLength, EdgeTransform and Restrict are set only on this row in the method: an
            // edge of 100 with Size and Shorten.
            dim113Data.EdgeLength = 100;

            dim113Data.EdgeTransform = TransformLineAction.Size;

            dim113Data.Restrict = LengthRestriction.Shorten;

            var dim113cData = dim113.CreateConcreteData();

            // Reference line is ShapeElements[1]; the other angle rows use elements 2, 3 and 5.
            dim113cData.ReferenceLine_ParameterLine = (shapeData.ShapeElements[1]);

            dim113.SetData(dim113Data, dim113cData);

            dimensions.AddItem(dim113);

            ITableItemRefDimensioning dim114 = dimensions.CreateItem();

            dim114.IsUsed = true;

            dim114.RowCaption = "BetonungAuf90(Brust)";

            dim114.TargetMarkIndex = 32;

            dim114.Description = ("90;Brust");

            dim114.Comment = ("für die Verlämgerung der Vorderlinie plus Schnitt");

            var dim114Data = dim114.CreateSizeSpecificDimensioningData();

            dim114Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim114Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim114Data.FormulaGuid = ("90↑;Brust").GetHashCode();

            dim114Data.AngleKind = AngleKind.Degree;

            dim114Data.AngleForShowing = 90;

            var dim114cData = dim114.CreateConcreteData();

            // Reference line is element 2; the shown angle is 90, as in dim111.
            dim114cData.ReferenceLine_ParameterLine = (shapeData.ShapeElements[2]);

            dim114.SetData(dim114Data, dim114cData);

            dimensions.AddItem(dim114);

            // dim115 and dim116 share caption and points, from element 0's To to element 1's To,
            // and differ in description, hash text and id, l114 versus l115.
            ITableItemRefDimensioning dim115 = dimensions.CreateItem();

            dim115.IsUsed = true;

            dim115.RowCaption = "Viertelbrust";

            dim115.TargetMarkIndex = 32;

            dim115.Description = ("U32/4+Nahtzugabe");

            dim115.Comment = ("Viertel der Brust auf Brusthöhe vorne inklusive des hinteren Abnähers");

            var dim115Data = dim115.CreateSizeSpecificDimensioningData();

            dim115Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim115Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim115Data.FormulaGuid = ("U32/4+Nahtzugabe").GetHashCode();

            // Back to NormalValue with two grading point keys after the angle rows.
            dim115Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim115.SetData(dim115Data);

            var dim115cData = dim115.CreateConcreteData();

            dim115cData.StartGradingPointKey = (shapeData.ShapeElements[0].To);

            dim115cData.EndGradingPointKey = (shapeData.ShapeElements[1].To);

            dim115cData.FormulaId = ("l114");

            // Same id in both formula fields.
            dim115cData.TargetFormulaId = ("l114");

            dim115.SetData(dim115Data, dim115cData);

            dimensions.AddItem(dim115);

            ITableItemRefDimensioning dim116 = dimensions.CreateItem();

            dim116.IsUsed = true;

            dim116.RowCaption = "Viertelbrust";

            dim116.TargetMarkIndex = 32;

            dim116.Description = ("U32/4");

            dim116.Comment = ("Viertel der Brust auf Brusthöhe vorne inklusive des hinteren Abnähers");

            var dim116Data = dim116.CreateSizeSpecificDimensioningData();

            dim116Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim116Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim116Data.FormulaGuid = ("U32/4").GetHashCode();

            dim116Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim116.SetData(dim116Data);

            var dim116cData = dim116.CreateConcreteData();

            dim116cData.StartGradingPointKey = (shapeData.ShapeElements[0].To);

            dim116cData.EndGradingPointKey = (shapeData.ShapeElements[1].To);

            // l115 in both fields.
            dim116cData.FormulaId = ("l115");

            dim116cData.TargetFormulaId = ("l115");

            dim116.SetData(dim116Data, dim116cData);

            dimensions.AddItem(dim116);

            // dim117 and dim118 share caption and points, element 5's To to element 6's Middle,
            // with ids l117 and l116.
            ITableItemRefDimensioning dim117 = dimensions.CreateItem();

            dim117.IsUsed = true;

            dim117.RowCaption = "Viertelrücken";

            dim117.TargetMarkIndex = 32;

            dim117.Description = ("U33/4+Nahtzugabe");

            dim117.Comment = ("Viertel der Brust auf Brusthöhe vorne inklusive mittlerem Seitenteil und 2 * einfache Naht hinten");

            var dim117Data = dim117.CreateSizeSpecificDimensioningData();

            dim117Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim117Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim117Data.FormulaGuid = ("U33/4+Nahtzugabe").GetHashCode();

            dim117Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim117.SetData(dim117Data);

            var dim117cData = dim117.CreateConcreteData();

            dim117cData.StartGradingPointKey = (shapeData.ShapeElements[5].To);

            dim117cData.EndGradingPointKey = (shapeData.ShapeElements[6].Middle);

            dim117cData.FormulaId = ("l117");

            dim117cData.TargetFormulaId = ("l117");

            dim117.SetData(dim117Data, dim117cData);

            dimensions.AddItem(dim117);

            ITableItemRefDimensioning dim118 = dimensions.CreateItem();

            dim118.IsUsed = true;

            dim118.RowCaption = "Viertelrücken";

            dim118.TargetMarkIndex = 32;

            dim118.Description = ("U33/4");

            dim118.Comment = ("Viertel der Brust auf Brusthöhe vorne inklusive mittlerem Seitenteil und 2 * einfache Naht im Seitenteil vorne ergeben auch 1 * hinten");

            var dim118Data = dim118.CreateSizeSpecificDimensioningData();

            dim118Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim118Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // Hashes U33/4, the same text dim119 hashes, so both rows share this FormulaGuid.
            dim118Data.FormulaGuid = ("U33/4").GetHashCode();

            dim118Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim118.SetData(dim118Data);

            var dim118cData = dim118.CreateConcreteData();

            dim118cData.StartGradingPointKey = (shapeData.ShapeElements[5].To);

            dim118cData.EndGradingPointKey = (shapeData.ShapeElements[6].Middle);

            dim118cData.FormulaId = ("l116");

            dim118cData.TargetFormulaId = ("l116");

            dim118.SetData(dim118Data, dim118cData);

            dimensions.AddItem(dim118);

            ITableItemRefDimensioning dim119 = dimensions.CreateItem();

            dim119.IsUsed = true;

            // Caption differs from dim118, but the description and hashed text are the same.
            dim119.RowCaption = "Viertelrückenteil";

            dim119.TargetMarkIndex = 32;

            dim119.Description = ("U33/4");

            dim119.Comment = ("Seitenteil vorne plus 2 * einfache Naht");

            var dim119Data = dim119.CreateSizeSpecificDimensioningData();

            dim119Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim119Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim119Data.FormulaGuid = ("U33/4").GetHashCode();

            dim119Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim119.SetData(dim119Data);

            var dim119cData = dim119.CreateConcreteData();

            // Spans element 6 alone, From to Middle.
            dim119cData.StartGradingPointKey = (shapeData.ShapeElements[6].From);

            dim119cData.EndGradingPointKey = (shapeData.ShapeElements[6].Middle);

            // l118 in both fields.
            dim119cData.FormulaId = ("l118");

            dim119cData.TargetFormulaId = ("l118");

            dim119.SetData(dim119Data, dim119cData);

            dimensions.AddItem(dim119);

            // From here on the captions are short numbers; 5 and 6 each occur twice among the rows
            // below.
            ITableItemRefDimensioning dim120 = dimensions.CreateItem();

            dim120.IsUsed = true;

            dim120.RowCaption = "5";

            dim120.TargetMarkIndex = 32;

            dim120.Description = ("33-26");

            dim120.Comment = ("Halber Hinterkopfabstand ist der Abnähereinschub vom Nacken zum 1/4-Messpunkt, bzw. zum hinteren Abnäher (in Höhe dieses Messpunktes)");

            var dim120Data = dim120.CreateSizeSpecificDimensioningData();

            dim120Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim120Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim120Data.FormulaGuid = ("33-26").GetHashCode();

            dim120Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim120.SetData(dim120Data);

            var dim120cData = dim120.CreateConcreteData();

            // From element 3's To to element 5's To. The pair l26 and w33 here is the pair dim131
            // combines with Var2.
            dim120cData.StartGradingPointKey = (shapeData.ShapeElements[3].To);

            dim120cData.EndGradingPointKey = (shapeData.ShapeElements[5].To);

            dim120cData.FormulaId = ("l26");

            dim120cData.TargetFormulaId = ("w33");

            dim120.SetData(dim120Data, dim120cData);

            dimensions.AddItem(dim120);

            ITableItemRefDimensioning dim121 = dimensions.CreateItem();

            dim121.IsUsed = true;

            dim121.RowCaption = "1";

            dim121.TargetMarkIndex = 32;

            dim121.Description = ("46-29");

            dim121.Comment = ("Ruckenhohe vom Hinterkopfpunkt bis Hinterpunkt mit halben Hkp-Abstand");

            var dim121Data = dim121.CreateSizeSpecificDimensioningData();

            dim121Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim121Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim121Data.FormulaGuid = ("46-29").GetHashCode();

            dim121Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim121.SetData(dim121Data);

            var dim121cData = dim121.CreateConcreteData();

            // From element 0's Middle to element 5's To; dim132 uses the same two points and w46
            // again.
            dim121cData.StartGradingPointKey = (shapeData.ShapeElements[0].Middle);

            dim121cData.EndGradingPointKey = (shapeData.ShapeElements[5].To);

            // FormulaId l29 with TargetFormulaId w46.
            dim121cData.FormulaId = ("l29");

            dim121cData.TargetFormulaId = ("w46");

            dim121.SetData(dim121Data, dim121cData);

            dimensions.AddItem(dim121);

            ITableItemRefDimensioning dim122 = dimensions.CreateItem();

            dim122.IsUsed = true;

            dim122.RowCaption = "2";

            dim122.TargetMarkIndex = 32;

            // The rows dim122, dim123, dim125, dim126, dim130 and dim134 set no BetweenPointKind,
            // yet dim122, dim123, dim125, dim126 and dim134 still name start and end keys.
            dim122.Description = ("UnterpunktBzw90;((HR41-32)-(HR42-34)×1.125×0.75)");

            dim122.Comment = ("Ruckenbreite - halben Kimmeilschnitt");

            var dim122Data = dim122.CreateSizeSpecificDimensioningData();

            dim122Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim122Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim122Data.FormulaGuid = ("UnterpunktBzw90;((HR41-32)-(HR42-34)×1.125×0.75)").GetHashCode();

            // SetData is still called twice for this row, once here and once with the concrete
            // data.
            dim122.SetData(dim122Data);

            var dim122cData = dim122.CreateConcreteData();

            // Spans element 0's To to element 6's To; dim126 and dim133 use the same pair.
            dim122cData.StartGradingPointKey = (shapeData.ShapeElements[0].To);

            dim122cData.EndGradingPointKey = (shapeData.ShapeElements[6].To);

            // ABS keeps the value non-negative: l32 = -12 gives 12.
            dim122cData.FormulaId = ("ABS(l32)");

            // Worked: w41 = 200, w42 = 50 gives (50 - 34) * 1.125 * 0.75 = 13.5 and 200 - 13.5 =
            // 186.5; with w41 = 10 the difference is -3.5 and ABS returns 3.5.
            dim122cData.TargetFormulaId = ("ABS(w41-(w42-34)*1.125*0.75)");

            dim122.SetData(dim122Data, dim122cData);

            dimensions.AddItem(dim122);

            ITableItemRefDimensioning dim123 = dimensions.CreateItem();

            dim123.IsUsed = true;

            dim123.RowCaption = "3";

            dim123.TargetMarkIndex = 32;

            dim123.Description = ("HR41-HR42+15");

            dim123.Comment = ("Schulterlänge ist Schulterschrägendlänge(HR41) minus schulterschrägenanfang(HR42) + 15 für die absteigende Schulterlinie");

            var dim123Data = dim123.CreateSizeSpecificDimensioningData();

            dim123Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim123Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim123Data.FormulaGuid = ("HR41-HR42+15").GetHashCode();

            dim123.SetData(dim123Data);

            var dim123cData = dim123.CreateConcreteData();

            // Starts on element 6 and ends on element 0; dim134 uses the same pair of points.
            dim123cData.StartGradingPointKey = (shapeData.ShapeElements[6].From);

            dim123cData.EndGradingPointKey = (shapeData.ShapeElements[0].From);

            // Worked: l41 = 120 and l42 = 30 give 120 - 30 + 15 = 105; the target expression uses
            // the same arithmetic on w41 and w42.
            dim123cData.FormulaId = ("l41-l42+15");

            dim123cData.TargetFormulaId = ("w41-w42+15");

            dim123.SetData(dim123Data, dim123cData);

            dimensions.AddItem(dim123);

            ITableItemRefDimensioning dim124 = dimensions.CreateItem();

            dim124.IsUsed = true;

            dim124.RowCaption = "4";

            dim124.TargetMarkIndex = 32;

            dim124.Description = ("36");

            dim124.Comment = ("Ruckenweite ist eine halbe Brust plus 45 mm, plus den 10 mm Abnaher und 2 * 10 mm Nahtausgaben");

            var dim124Data = dim124.CreateSizeSpecificDimensioningData();

            dim124Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim124Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim124Data.FormulaGuid = ("36").GetHashCode();

            dim124Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim124.SetData(dim124Data);

            var dim124cData = dim124.CreateConcreteData();

            // From element 5's To to element 6's To.
            dim124cData.StartGradingPointKey = (shapeData.ShapeElements[5].To);

            dim124cData.EndGradingPointKey = (shapeData.ShapeElements[6].To);

            dim124cData.FormulaId = ("l36");

            // l36 in both fields.
            dim124cData.TargetFormulaId = ("l36");

            dim124.SetData(dim124Data, dim124cData);

            dimensions.AddItem(dim124);

            ITableItemRefDimensioning dim125 = dimensions.CreateItem();

            dim125.IsUsed = true;

            dim125.RowCaption = "5";

            dim125.TargetMarkIndex = 32;

            dim125.Description = ("4-40/3");

            dim125.Comment = ("Ruckenweite ist eine halbe Brustbreite plus 45 mm, plus den 10 mm Abnaher und 2 * 10 mm Nahtausgaben");

            var dim125Data = dim125.CreateSizeSpecificDimensioningData();

            dim125Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim125Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // No BetweenPointKind for this row.
            dim125Data.FormulaGuid = ("4-40/3").GetHashCode();

            dim125.SetData(dim125Data);

            var dim125cData = dim125.CreateConcreteData();

            // Both ends are Middle points, of elements 5 and 6.
            dim125cData.StartGradingPointKey = (shapeData.ShapeElements[5].Middle);

            dim125cData.EndGradingPointKey = (shapeData.ShapeElements[6].Middle);

            // l112 in both fields; the same id is the FormulaId of dim110.
            dim125cData.FormulaId = ("l112");

            dim125cData.TargetFormulaId = ("l112");

            dim125.SetData(dim125Data, dim125cData);

            dimensions.AddItem(dim125);

            ITableItemRefDimensioning dim126 = dimensions.CreateItem();

            dim126.IsUsed = true;

            dim126.RowCaption = "6";

            dim126.TargetMarkIndex = 32;

            dim126.Description = ("97");

            dim126.Comment = ("Schneidersschnittschulter ist schulterschrägendlänge(HR41) minus schulterschrägenanfang(HR42) + 15 für die absteigende Schulterlinie");

            var dim126Data = dim126.CreateSizeSpecificDimensioningData();

            dim126Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim126Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            // No BetweenPointKind for this row.
            dim126Data.FormulaGuid = ("97").GetHashCode();

            dim126.SetData(dim126Data);

            var dim126cData = dim126.CreateConcreteData();

            // Same points as dim122.
            dim126cData.StartGradingPointKey = (shapeData.ShapeElements[0].To);

            dim126cData.EndGradingPointKey = (shapeData.ShapeElements[6].To);

            // l97 in both fields; dim128, dim129 and dim130 also use the text l97.
            dim126cData.FormulaId = ("l97");

            dim126cData.TargetFormulaId = ("l97");

            dim126.SetData(dim126Data, dim126cData);

            dimensions.AddItem(dim126);

            ITableItemRefDimensioning dim127 = dimensions.CreateItem();

            dim127.IsUsed = true;

            dim127.RowCaption = "6";

            dim127.TargetMarkIndex = 32;

            // Same caption and comment text as dim126, but its own points and id.
            dim127.Description = ("98.5");

            dim127.Comment = ("Schneidersschnittschulter ist schulterschrägendlänge(HR41) minus schulterschrägenanfang(HR42) + 15 für die absteigende Schulterlinie");

            var dim127Data = dim127.CreateSizeSpecificDimensioningData();

            dim127Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim127Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim127Data.FormulaGuid = ("98.5").GetHashCode();

            dim127Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim127.SetData(dim127Data);

            var dim127cData = dim127.CreateConcreteData();

            // From element 2's From to element 6's To, the same pair as dim108.
            dim127cData.StartGradingPointKey = (shapeData.ShapeElements[2].From);

            dim127cData.EndGradingPointKey = (shapeData.ShapeElements[6].To);

            // l98 in both fields.
            dim127cData.FormulaId = ("l98");

            dim127cData.TargetFormulaId = ("l98");

            dim127.SetData(dim127Data, dim127cData);

            dimensions.AddItem(dim127);

            ITableItemRefDimensioning dim128 = dimensions.CreateItem();

            dim128.IsUsed = true;

            dim128.RowCaption = "7";

            dim128.TargetMarkIndex = 32;

            // Description, hashed text and both ids are all l97; dim129 and dim130 hash the same
            // text, so the three rows share one FormulaGuid.
            dim128.Description = ("l97");

            dim128.Comment = ("Ruckenschulterlänge");

            var dim128Data = dim128.CreateSizeSpecificDimensioningData();

            dim128Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim128Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim128Data.FormulaGuid = ("l97").GetHashCode();

            dim128Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim128.SetData(dim128Data);

            var dim128cData = dim128.CreateConcreteData();

            // Spans element 6 alone, From to To.
            dim128cData.StartGradingPointKey = (shapeData.ShapeElements[6].From);

            dim128cData.EndGradingPointKey = (shapeData.ShapeElements[6].To);

            dim128cData.FormulaId = ("l97");

            dim128cData.TargetFormulaId = ("l97");

            dim128.SetData(dim128Data, dim128cData);

            dimensions.AddItem(dim128);

            ITableItemRefDimensioning dim129 = dimensions.CreateItem();

            dim129.IsUsed = true;

            dim129.RowCaption = "8";

            dim129.TargetMarkIndex = 32;

            dim129.Description = ("l97");

            dim129.Comment = ("Brustschulterlänge");

            var dim129Data = dim129.CreateSizeSpecificDimensioningData();

            dim129Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim129Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim129Data.FormulaGuid = ("l97").GetHashCode();

            dim129Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim129.SetData(dim129Data);

            var dim129cData = dim129.CreateConcreteData();

            // Start and end both take element 0's To.
            dim129cData.StartGradingPointKey = (shapeData.ShapeElements[0].To);

            dim129cData.EndGradingPointKey = (shapeData.ShapeElements[0].To);

            dim129cData.FormulaId = ("l97");

            dim129cData.TargetFormulaId = ("l97");

            dim129.SetData(dim129Data, dim129cData);

            dimensions.AddItem(dim129);

            ITableItemRefDimensioning dim130 = dimensions.CreateItem();

            dim130.IsUsed = true;

            dim130.RowCaption = "9";

            dim130.TargetMarkIndex = 32;

            // Description and hash text l97 as in the two rows above.
            dim130.Description = ("l97");

            dim130.Comment = ("Schneiderschnittschulterlänge");

            var dim130Data = dim130.CreateSizeSpecificDimensioningData();

            dim130Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim130Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim130Data.FormulaGuid = ("l97").GetHashCode();

            // Only size data is set for this row: there is no CreateConcreteData call, so no
            // points or ids are attached before it is added.
            dim130.SetData(dim130Data);

            dimensions.AddItem(dim130);

            ITableItemRefDimensioning dim131 = dimensions.CreateItem();

            dim131.IsUsed = true;

            dim131.RowCaption = "10";

            dim131.TargetMarkIndex = 32;

            // From here to dim134 the formulas combine a Var name with the ids used by earlier
            // rows.
            dim131.Description = ("Var2min5");

            dim131.Comment = ("Halber Hinterkopfabstand ist der Abnähereinschub vom Nacken zum 1/4-Messpunkt, bzw. zum hinteren Abnäher (in Höhe dieses Messpunktes)");

            var dim131Data = dim131.CreateSizeSpecificDimensioningData();

            dim131Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim131Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim131Data.FormulaGuid = ("Var2min5").GetHashCode();

            dim131Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim131.SetData(dim131Data);

            var dim131cData = dim131.CreateConcreteData();

            // Same points as dim120, element 3's To to element 6's Middle.
            dim131cData.StartGradingPointKey = (shapeData.ShapeElements[3].To);

            dim131cData.EndGradingPointKey = (shapeData.ShapeElements[6].Middle);

            // FormulaId subtracts l26 from Var2, the Description given to one of the formula items
            // above.
            dim131cData.FormulaId = ("Var2-l26");

            // Worked: Var2 = 50 and w33 = 20 give INT(30) / 2 = 15; INT is applied before the
            // division by 2.
            dim131cData.TargetFormulaId = ("INT(Var2-w33)/2");

            dim131.SetData(dim131Data, dim131cData);

            dimensions.AddItem(dim131);

            ITableItemRefDimensioning dim132 = dimensions.CreateItem();

            dim132.IsUsed = true;

            dim132.RowCaption = "11";

            dim132.TargetMarkIndex = 32;

            dim132.Description = ("Var4min≥2");

            dim132.Comment = ("Ruckenhohe vom Hinterkopfpunkt bis Hinterpunkt mit halben Hkp-Abstand");

            var dim132Data = dim132.CreateSizeSpecificDimensioningData();

            dim132Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim132Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim132Data.FormulaGuid = ("Var4min≥2").GetHashCode();

            dim132Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim132.SetData(dim132Data);

            var dim132cData = dim132.CreateConcreteData();

            // Same points as dim121.
            dim132cData.StartGradingPointKey = (shapeData.ShapeElements[0].Middle);

            dim132cData.EndGradingPointKey = (shapeData.ShapeElements[5].To);

            // The operands are swapped between the two fields. Worked: Var4 = 30, l46 = 20 gives
            // 10, while w46 = 20 gives 20 - 30 = -10.
            dim132cData.FormulaId = ("Var4-l46");

            dim132cData.TargetFormulaId = ("w46-Var4");

            dim132.SetData(dim132Data, dim132cData);

            dimensions.AddItem(dim132);

            ITableItemRefDimensioning dim133 = dimensions.CreateItem();

            dim133.IsUsed = true;

            dim133.RowCaption = "12";

            dim133.TargetMarkIndex = 32;

            dim133.Description = ("Var6");

            dim133.Comment = ("Ruckenweite - halben Kimmeilschnitt");

            var dim133Data = dim133.CreateSizeSpecificDimensioningData();

            dim133Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim133Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim133Data.FormulaGuid = ("Var6").GetHashCode();

            dim133Data.BetweenPointKind = BetweenPointKind.NormalValue;

            dim133.SetData(dim133Data);

            var dim133cData = dim133.CreateConcreteData();

            dim133cData.StartGradingPointKey = (shapeData.ShapeElements[0].To);

            dim133cData.EndGradingPointKey = (shapeData.ShapeElements[6].To);

            // Subtracts the l and w ids of key 32 from Var6: Var6 = 100, l32 = 40 gives 60.
            dim133cData.FormulaId = ("Var6-l32");

            dim133cData.TargetFormulaId = ("Var6-w32");

            dim133.SetData(dim133Data, dim133cData);

            dimensions.AddItem(dim133);

            ITableItemRefDimensioning dim134 = dimensions.CreateItem();

            dim134.IsUsed = true;

            dim134.RowCaption = "13";

            dim134.TargetMarkIndex = 32;

            dim134.Description = ("Var7");

            dim134.Comment = ("Schulterlänge ist Schulterschrägendlänge(HR41) minus schulterschrägenanfang(HR42) + 15 für die absteigende Schulterlinie + Nahtzugabe");

            var dim134Data = dim134.CreateSizeSpecificDimensioningData();

            dim134Data.GenerationFlags = GenerationFlags.CreateWithSetInput;

            dim134Data.ShapeSizeId = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc");

            dim134Data.FormulaGuid = ("Var7").GetHashCode();

            dim134.SetData(dim134Data);

            var dim134cData = dim134.CreateConcreteData();

            // Same endpoints as dim123, element 6's From to element 0's From.
            dim134cData.StartGradingPointKey = (shapeData.ShapeElements[6].From);

            dim134cData.EndGradingPointKey = (shapeData.ShapeElements[0].From);

            // Subtracts id 53 from Var7 on both sides, l53 and w53.
            dim134cData.FormulaId = ("Var7-l53");

            dim134cData.TargetFormulaId = ("Var7-w53");

            dim134.SetData(dim134Data, dim134cData);

            dimensions.AddItem(dim134);

            // One more carried item, appended only after all dimension rows, so it lands after
            // GLocal21 in the measurement table.
            refMeasurement.AddItem(shapeData.GLocal22);

            // Grading point table. Each entry gets a group key, one or two dependency refs, each
            // with an orientation and the key of the point it depends on, a rule reference, and
            // the id of the point it describes, then AddItem.
            ITableRefGradingPoint refGradingPoints = shapeData.Grading.TableGradingPoint;


            ITableItemRefGradingPoint grd2 = refGradingPoints.CreateItem();
            // Group key 135345 covers grd2 to grd7; later entries switch to 74527, 143017 and
            // 66262.
            grd2.GradingRuleGroupTableLocalKey = (135345);
            var grd2_1 = grd2.CreateRef();

            grd2_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            // grd2 makes point 166164 depend on 165523 horizontally, and grd3 makes 165523 depend
            // on 166164 with Hundred, so the two points are tied both ways.
            grd2_1.DependencyPointTableLocalKey = 165523;
            grd2.AddDependency(grd2_1);

            // 143297 is the rule reference of most entries; grd10 and grd13 use 126929 instead.
            grd2.RelevantRefInRule = 143297;

            grd2.DependencyPointId = 166164;
            refGradingPoints.AddItem(grd2);



            var grd3 = refGradingPoints.CreateItem();
            grd3.GradingRuleGroupTableLocalKey = 135345;
            var grd3_1 = grd3.CreateRef();

            // Hundred instead of an axis orientation; grd6 uses it too.
            grd3_1.Orientation = GradingPointDependencyOrientation.Hundred;


            grd3_1.DependencyPointTableLocalKey = 166164;
            grd3.AddDependency(grd3_1);

            grd3.RelevantRefInRule = 143297;

            grd3.DependencyPointId = 165523;
            refGradingPoints.AddItem(grd3);



            var grd4 = refGradingPoints.CreateItem();
            grd4.GradingRuleGroupTableLocalKey = 135345;
            var grd4_1 = grd4.CreateRef();

            // grd4 and grd5 form a vertical pair: 165505 depends on 165514 and back again.
            grd4_1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;


            grd4_1.DependencyPointTableLocalKey = 165514;
            grd4.AddDependency(grd4_1);

            grd4.RelevantRefInRule = 143297;

            grd4.DependencyPointId = 165505;
            refGradingPoints.AddItem(grd4);



            var grd5 = refGradingPoints.CreateItem();
            grd5.GradingRuleGroupTableLocalKey = 135345;
            var grd5_1 = grd5.CreateRef();

            grd5_1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;


            grd5_1.DependencyPointTableLocalKey = 165505;
            grd5.AddDependency(grd5_1);

            grd5.RelevantRefInRule = 143297;

            grd5.DependencyPointId = 165514;
            refGradingPoints.AddItem(grd5);



            var grd6 = refGradingPoints.CreateItem();
            grd6.GradingRuleGroupTableLocalKey = 135345;
            var grd6_1 = grd6.CreateRef();

            // grd6 ties 165928 to 166316 with Hundred and grd7 ties them back horizontally; pts1
            // and pts2 use these two keys as PenColor.
            grd6_1.Orientation = GradingPointDependencyOrientation.Hundred;


            grd6_1.DependencyPointTableLocalKey = 166316;
            grd6.AddDependency(grd6_1);

            grd6.RelevantRefInRule = 143297;

            grd6.DependencyPointId = 165928;
            refGradingPoints.AddItem(grd6);



            var grd7 = refGradingPoints.CreateItem();
            grd7.GradingRuleGroupTableLocalKey = 135345;
            var grd7_1 = grd7.CreateRef();

            grd7_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd7_1.DependencyPointTableLocalKey = 165928;
            grd7.AddDependency(grd7_1);

            grd7.RelevantRefInRule = 143297;

            grd7.DependencyPointId = 166316;
            refGradingPoints.AddItem(grd7);



            var grd8 = refGradingPoints.CreateItem();
            // Group key 74527 from here to grd15.
            grd8.GradingRuleGroupTableLocalKey = 74527;
            var grd8_1 = grd8.CreateRef();

            grd8_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            // grd8 and grd9 tie 164318 and 164327 to each other horizontally.
            grd8_1.DependencyPointTableLocalKey = 164327;
            grd8.AddDependency(grd8_1);

            grd8.RelevantRefInRule = 143297;

            grd8.DependencyPointId = 164318;
            refGradingPoints.AddItem(grd8);



            var grd9 = refGradingPoints.CreateItem();
            grd9.GradingRuleGroupTableLocalKey = 74527;
            var grd9_1 = grd9.CreateRef();

            grd9_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd9_1.DependencyPointTableLocalKey = 164318;
            grd9.AddDependency(grd9_1);

            grd9.RelevantRefInRule = 143297;
            // Second ref of grd9, depending on 141619; no Orientation is set, so it keeps whatever
            // CreateRef gave it.
            var grd9_2 = grd9.CreateRef();


            grd9_2.DependencyPointTableLocalKey = 141619;
            grd9.AddDependency(grd9_2);

            grd9.DependencyPointId = 164327;
            refGradingPoints.AddItem(grd9);



            var grd10 = refGradingPoints.CreateItem();
            grd10.GradingRuleGroupTableLocalKey = 74527;
            // Rule reference 126929, as in grd13, rather than 143297.
            grd10.RelevantRefInRule = 126929;

            // UpperPunctuation is set true only on grd10, grd16 and grd24.
            grd10.UpperPunctuation = true;
            var grd10_1 = grd10.CreateRef();


            // First ref of grd10 has no Orientation set; the second one is horizontal.
            grd10_1.DependencyPointTableLocalKey = 135585;
            grd10.AddDependency(grd10_1);
            var grd10_2 = grd10.CreateRef();

            grd10_2.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd10_2.DependencyPointTableLocalKey = 164327;
            grd10.AddDependency(grd10_2);

            // grd10 describes 141619, the key grd9 depends on through its second ref; it depends
            // in turn on 135585 and on grd9's own point 164327.
            grd10.DependencyPointId = 141619;
            refGradingPoints.AddItem(grd10);



            var grd11 = refGradingPoints.CreateItem();
            grd11.GradingRuleGroupTableLocalKey = 74527;
            var grd11_1 = grd11.CreateRef();

            grd11_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            // grd11 and grd12 tie 164336 and 164356 to each other horizontally.
            grd11_1.DependencyPointTableLocalKey = 164356;
            grd11.AddDependency(grd11_1);

            grd11.RelevantRefInRule = 143297;

            grd11.DependencyPointId = 164336;
            refGradingPoints.AddItem(grd11);



            var grd12 = refGradingPoints.CreateItem();
            grd12.GradingRuleGroupTableLocalKey = 74527;
            var grd12_1 = grd12.CreateRef();

            grd12_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd12_1.DependencyPointTableLocalKey = 164336;
            grd12.AddDependency(grd12_1);

            grd12.RelevantRefInRule = 143297;
            // Second ref of grd12 depends on 135594, the point grd13 describes.
            var grd12_2 = grd12.CreateRef();


            grd12_2.DependencyPointTableLocalKey = 135594;
            grd12.AddDependency(grd12_2);

            grd12.DependencyPointId = 164356;
            refGradingPoints.AddItem(grd12);



            var grd13 = refGradingPoints.CreateItem();
            grd13.GradingRuleGroupTableLocalKey = 74527;
            grd13.RelevantRefInRule = 126929;
            var grd13_1 = grd13.CreateRef();


            // grd13 depends on 164356, grd12's point, with no Orientation, and on 135585
            // horizontally.
            grd13_1.DependencyPointTableLocalKey = 164356;
            grd13.AddDependency(grd13_1);
            var grd13_2 = grd13.CreateRef();

            grd13_2.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd13_2.DependencyPointTableLocalKey = 135585;
            grd13.AddDependency(grd13_2);

            grd13.DependencyPointId = 135594;
            refGradingPoints.AddItem(grd13);



            var grd14 = refGradingPoints.CreateItem();
            grd14.GradingRuleGroupTableLocalKey = 74527;
            var grd14_1 = grd14.CreateRef();

            grd14_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            // grd14 and grd15 tie 165937 and 166307 to each other; pts5 and pts6 use these keys as
            // PenColor.
            grd14_1.DependencyPointTableLocalKey = 166307;
            grd14.AddDependency(grd14_1);

            grd14.RelevantRefInRule = 143297;

            grd14.DependencyPointId = 165937;
            refGradingPoints.AddItem(grd14);



            var grd15 = refGradingPoints.CreateItem();
            grd15.GradingRuleGroupTableLocalKey = 74527;
            var grd15_1 = grd15.CreateRef();

            grd15_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd15_1.DependencyPointTableLocalKey = 165937;
            grd15.AddDependency(grd15_1);

            grd15.RelevantRefInRule = 143297;

            grd15.DependencyPointId = 166307;
            refGradingPoints.AddItem(grd15);



            var grd16 = refGradingPoints.CreateItem();
            // Group key 143017 from here to grd23.
            grd16.GradingRuleGroupTableLocalKey = 143017;
            grd16.RelevantRefInRule = 143297;

            grd16.UpperPunctuation = true;
            var grd16_1 = grd16.CreateRef();


            grd16_1.DependencyPointTableLocalKey = 143044;
            grd16.AddDependency(grd16_1);

            // grd16 describes 147408 and depends on 143044; grd17 describes 143044 and depends
            // back on 147408 through its second ref.
            grd16.DependencyPointId = 147408;
            refGradingPoints.AddItem(grd16);



            var grd17 = refGradingPoints.CreateItem();
            grd17.GradingRuleGroupTableLocalKey = 143017;
            var grd17_1 = grd17.CreateRef();

            grd17_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd17_1.DependencyPointTableLocalKey = 143055;
            grd17.AddDependency(grd17_1);

            grd17.RelevantRefInRule = 143297;
            var grd17_2 = grd17.CreateRef();


            // Second ref without Orientation, like the other second refs above.
            grd17_2.DependencyPointTableLocalKey = 147408;
            grd17.AddDependency(grd17_2);

            grd17.DependencyPointId = 143044;
            refGradingPoints.AddItem(grd17);



            var grd18 = refGradingPoints.CreateItem();
            grd18.GradingRuleGroupTableLocalKey = 143017;
            var grd18_1 = grd18.CreateRef();

            grd18_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd18_1.DependencyPointTableLocalKey = 143077;
            grd18.AddDependency(grd18_1);

            grd18.RelevantRefInRule = 143297;

            // grd18 and grd20 tie 143066 and 143077 to each other horizontally.
            grd18.DependencyPointId = 143066;
            refGradingPoints.AddItem(grd18);



            var grd19 = refGradingPoints.CreateItem();
            grd19.GradingRuleGroupTableLocalKey = 143017;
            var grd19_1 = grd19.CreateRef();

            grd19_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd19_1.DependencyPointTableLocalKey = 143044;
            grd19.AddDependency(grd19_1);

            grd19.RelevantRefInRule = 143297;

            // grd19 describes 143055 depending on 143044, the reverse of grd17's first ref.
            grd19.DependencyPointId = 143055;
            refGradingPoints.AddItem(grd19);



            var grd20 = refGradingPoints.CreateItem();
            grd20.GradingRuleGroupTableLocalKey = 143017;
            var grd20_1 = grd20.CreateRef();

            grd20_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd20_1.DependencyPointTableLocalKey = 143066;
            grd20.AddDependency(grd20_1);

            grd20.RelevantRefInRule = 143297;

            grd20.DependencyPointId = 143077;
            refGradingPoints.AddItem(grd20);



            var grd21 = refGradingPoints.CreateItem();
            grd21.GradingRuleGroupTableLocalKey = 143017;
            var grd21_1 = grd21.CreateRef();

            grd21_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd21_1.DependencyPointTableLocalKey = 143099;
            grd21.AddDependency(grd21_1);

            grd21.RelevantRefInRule = 143297;

            // grd21 and grd22 tie 143088 and 143099 to each other.
            grd21.DependencyPointId = 143088;
            refGradingPoints.AddItem(grd21);



            var grd22 = refGradingPoints.CreateItem();
            grd22.GradingRuleGroupTableLocalKey = 143017;
            var grd22_1 = grd22.CreateRef();

            grd22_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd22_1.DependencyPointTableLocalKey = 143088;
            grd22.AddDependency(grd22_1);

            grd22.RelevantRefInRule = 143297;

            grd22.DependencyPointId = 143099;
            refGradingPoints.AddItem(grd22);



            var grd23 = refGradingPoints.CreateItem();
            grd23.GradingRuleGroupTableLocalKey = 143017;
            var grd23_1 = grd23.CreateRef();

            grd23_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd23_1.DependencyPointTableLocalKey = 143132;
            grd23.AddDependency(grd23_1);

            grd23.RelevantRefInRule = 143297;

            // One-way tie: 147419 depends on 143132, and pts13 further down uses both keys.
            grd23.DependencyPointId = 147419;
            refGradingPoints.AddItem(grd23);



            var grd24 = refGradingPoints.CreateItem();
            // Group key 66262 from here to the last entry.
            grd24.GradingRuleGroupTableLocalKey = 66262;
            grd24.RelevantRefInRule = 143297;

            grd24.UpperPunctuation = true;
            var grd24_1 = grd24.CreateRef();


            grd24_1.DependencyPointTableLocalKey = 143154;
            grd24.AddDependency(grd24_1);

            // grd24 describes 147430 depending on 143154; grd25 describes 143154 and depends back
            // on 147430 through its second ref.
            grd24.DependencyPointId = 147430;
            refGradingPoints.AddItem(grd24);



            var grd25 = refGradingPoints.CreateItem();
            grd25.GradingRuleGroupTableLocalKey = 66262;
            var grd25_1 = grd25.CreateRef();

            grd25_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd25_1.DependencyPointTableLocalKey = 143165;
            grd25.AddDependency(grd25_1);

            grd25.RelevantRefInRule = 143297;
            var grd25_2 = grd25.CreateRef();


            grd25_2.DependencyPointTableLocalKey = 147430;
            grd25.AddDependency(grd25_2);

            grd25.DependencyPointId = 143154;
            refGradingPoints.AddItem(grd25);



            var grd26 = refGradingPoints.CreateItem();
            grd26.GradingRuleGroupTableLocalKey = 66262;
            var grd26_1 = grd26.CreateRef();

            grd26_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            // grd26 and grd28 tie 143176 and 143187 to each other.
            grd26_1.DependencyPointTableLocalKey = 143187;
            grd26.AddDependency(grd26_1);

            grd26.RelevantRefInRule = 143297;

            grd26.DependencyPointId = 143176;
            refGradingPoints.AddItem(grd26);



            var grd27 = refGradingPoints.CreateItem();
            grd27.GradingRuleGroupTableLocalKey = 66262;
            var grd27_1 = grd27.CreateRef();

            grd27_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd27_1.DependencyPointTableLocalKey = 143154;
            grd27.AddDependency(grd27_1);

            grd27.RelevantRefInRule = 143297;

            grd27.DependencyPointId = 143165;
            refGradingPoints.AddItem(grd27);



            var grd28 = refGradingPoints.CreateItem();
            grd28.GradingRuleGroupTableLocalKey = 66262;
            var grd28_1 = grd28.CreateRef();

            grd28_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd28_1.DependencyPointTableLocalKey = 143176;
            grd28.AddDependency(grd28_1);

            grd28.RelevantRefInRule = 143297;

            grd28.DependencyPointId = 143187;
            refGradingPoints.AddItem(grd28);



            var grd29 = refGradingPoints.CreateItem();
            grd29.GradingRuleGroupTableLocalKey = 66262;
            var grd29_1 = grd29.CreateRef();

            grd29_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            // grd29 and grd30 tie 143198 and 143209 to each other.
            grd29_1.DependencyPointTableLocalKey = 143209;
            grd29.AddDependency(grd29_1);

            grd29.RelevantRefInRule = 143297;

            grd29.DependencyPointId = 143198;
            refGradingPoints.AddItem(grd29);



            var grd30 = refGradingPoints.CreateItem();
            grd30.GradingRuleGroupTableLocalKey = 66262;
            var grd30_1 = grd30.CreateRef();

            grd30_1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd30_1.DependencyPointTableLocalKey = 143198;
            grd30.AddDependency(grd30_1);

            grd30.RelevantRefInRule = 143297;

            grd30.DependencyPointId = 143209;
            refGradingPoints.AddItem(grd30);



            var grd32 = refGradingPoints.CreateItem();
            grd32.GradingRuleGroupTableLocalKey = 66262;
            // The entry's variable is grd32 and its ref is named grd31; there is no separate grd31
            // entry. It makes 143286 depend on 143220.
            var grd31 = grd32.CreateRef();

            grd31.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;


            grd31.DependencyPointTableLocalKey = 143220;
            grd32.AddDependency(grd31);

            grd32.RelevantRefInRule = 143297;

            grd32.DependencyPointId = 143286;
            refGradingPoints.AddItem(grd32);



            // Appends one shape element, made through the constructor plus an object initializer.
            // It is bound to the template's size GUID and takes coordinate input. Its Key and
            // Previous are both 1 and its Successor is 2. From and To are 3 and 6, RefMeasurement
            // is 32, the same key the formulas read as N32, RefLine is 5 and RefPoint is 41. Its
            // single split point has an empty first key. The two Position values and the comment
            // are stored as given, and the element is mirrored on the vertical axis. It is added
            // after the dimension rows have already read ShapeElements.
            shapeData.AddShapeElement(new ShapeElement(true,new Key16(32),new Key16(0))
            {

                InputType = ShapeInputType.CoordinateInput,

                Guid = new Guid("3accac69-98f5-45b9-998e-ab69c45e5ebc"),


                SplitPoints = new SplitPoint[]{new SplitPoint(Key16.Empty,new Key16(80),false)},


                Key = new Key16(1),


                Previous = new Key16(1),

                Successor = new Key16(2),


                HalfSquareweight = new Position<double>(315.3002,1394.7069),


                FromWeight = new Position<double>(493.1328,1285.0485),


                Comment = "Brustschräge",


                From = new Key16(3),

                To = new Key16(6),


                RefMeasurement = new Key16(32),


                RefLine = new Key16(5),

                RefPoint = new Key16(41),


                MirrorType = ShapeMirrorType.MirrorOnVerticalAxis
            });



            // Line records, each made by CreateLineShapeData, filled in and appended with AddLine
            // in creation order. Most of the numeric values set on them equal keys used by the
            // grading entries above.
            ITableItemRefShapeLine pts1 = shapeData.CreateLineShapeData();
            pts1.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // PenColor 165928 is the point grd6 describes; pts2 below takes 166316, grd7's point.
            pts1.PenColor = (165928);
            // Every line in this method sets this property to CCWAngleCalc.
            pts1.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts1);

            ITableItemRefShapeLine pts2 = shapeData.CreateLineShapeData();
            pts2.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // OppositeEdge is set on roughly every other line from here on; lines without it keep
            // the value CreateLineShapeData gave them.
            pts2.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts2.PenColor = (166316);
            pts2.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts2);

            ITableItemRefShapeLine pts3 = shapeData.CreateLineShapeData();
            pts3.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // SecondControlPoint_Placement is 51 here, while later lines put six-digit keys into
            // the same property.
            pts3.SecondControlPoint_Placement = 51;
            pts3.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts3);

            ITableItemRefShapeLine pts4 = shapeData.CreateLineShapeData();
            pts4.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts4.LineLocationForMainLine = LineLocation.OppositeEdge;

            // 165514 is grd5's point.
            pts4.PenColor = (165514);
            pts4.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts4);

            ITableItemRefShapeLine pts5 = shapeData.CreateLineShapeData();
            pts5.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts5.PenColor = (165937);
            // PenColor 165937 is grd14's point and PenWidth 166164 is grd2's point.
            pts5.PenWidth = (166164);
            pts5.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts5);

            ITableItemRefShapeLine pts6 = shapeData.CreateLineShapeData();
            pts6.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts6.LineLocationForMainLine = LineLocation.OppositeEdge;

            // 166307 is grd15's point, the partner of pts5's PenColor.
            pts6.PenColor = (166307);
            pts6.PenWidth = (166337);
            pts6.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts6);

            ITableItemRefShapeLine pts7 = shapeData.CreateLineShapeData();
            pts7.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // 143044 is the point grd17 describes.
            pts7.PenColor = (143044);
            pts7.PenWidth = (141905);
            pts7.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts7);

            ITableItemRefShapeLine pts8 = shapeData.CreateLineShapeData();
            pts8.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts8.PenColor = (143066);
            // Visibility is set explicitly only on pts8 and pts10.
            pts8.Visibility = (true);
            pts8.PenWidth = (141965);
            pts8.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts8);

            ITableItemRefShapeLine pts9 = shapeData.CreateLineShapeData();
            pts9.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts9.LineLocationForMainLine = LineLocation.OppositeEdge;

            // 143055 is grd19's point; pts9 and pts10 share PenWidth and
            // SecondControlPoint_Placement.
            pts9.PenColor = (143055);
            pts9.PenWidth = (141935);
            pts9.SecondControlPoint_Placement = (141946);
            pts9.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts9);

            ITableItemRefShapeLine pts10 = shapeData.CreateLineShapeData();
            pts10.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts10.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts10.PenColor = (143077);
            pts10.Visibility = (true);
            pts10.PenWidth = (141935);
            pts10.SecondControlPoint_Placement = (141946);
            pts10.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts10);

            ITableItemRefShapeLine pts11 = shapeData.CreateLineShapeData();
            pts11.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // pts11 and pts12 take the grd21 and grd22 points as PenColor.
            pts11.PenColor = (143088);
            pts11.PenWidth = (144173);
            pts11.SecondControlPoint_Placement = (135659);
            pts11.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts11);

            ITableItemRefShapeLine pts12 = shapeData.CreateLineShapeData();
            pts12.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts12.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts12.PenColor = (143099);
            pts12.PenWidth = (144203);
            pts12.SecondControlPoint_Placement = (135719);
            pts12.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts12);

            ITableItemRefShapeLine pts13 = shapeData.CreateLineShapeData();
            pts13.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // MainLine_LineType and SplitJoinPoint take 143132 and 147419, the two keys grd23 ties
            // together; this line sets no PenColor.
            pts13.MainLine_LineType = new UnionKeyOrId(143132);

            pts13.SplitJoinPoint = (147419);

            pts13.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts13);

            ITableItemRefShapeLine pts14 = shapeData.CreateLineShapeData();
            pts14.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // 147408 is grd16's point.
            pts14.PenColor = (147408);
            pts14.PenWidth = (145664);
            pts14.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts14);

            ITableItemRefShapeLine pts15 = shapeData.CreateLineShapeData();
            pts15.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts15.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts15.PenColor = (143165);
            // MinLengths_Both 145686 is also the ReferencedPart of the second mark below.
            pts15.MinLengths_Both = (145686);

            pts15.SecondControlPoint_Placement = (143055);
            pts15.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts15);

            ITableItemRefShapeLine pts16 = shapeData.CreateLineShapeData();
            pts16.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // From here on several lines get fixed Guids; pts19 and pts20 leave Guid at the value
            // CreateLineShapeData gave them.
            pts16.Guid = new Guid("7be6b89f-c72d-4c5c-841d-069c64d67fcd");

            pts16.PenColor = (143154);

            pts16.MinLengths_Both = (147408);

            // pts16 to pts19 share SecondControlPoint_Placement 135340.
            pts16.SecondControlPoint_Placement = (135340);

            pts16.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts16);

            ITableItemRefShapeLine pts17 = shapeData.CreateLineShapeData();
            pts17.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts17.Guid = new Guid("0985e973-d879-443d-8ac9-f9957fad94f4");

            pts17.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts17.PenColor = (143187);

            pts17.SecondControlPoint_Placement = (135340);

            pts17.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts17);

            ITableItemRefShapeLine pts18 = shapeData.CreateLineShapeData();
            pts18.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts18.Guid = new Guid("e9f72fa8-72d7-4985-87b8-2ca0cb53d959");

            // Thresholdlength is set only on this line.
            pts18.Thresholdlength = 1;

            pts18.PenColor = (143198);

            pts18.SecondControlPoint_Placement = (135340);

            pts18.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts18);

            ITableItemRefShapeLine pts19 = shapeData.CreateLineShapeData();
            pts19.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts19.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts19.PenColor = (143209);

            pts19.SecondControlPoint_Placement = (135340);

            pts19.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts19);

            ITableItemRefShapeLine pts20 = shapeData.CreateLineShapeData();
            pts20.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            // Same PenColor as pts16, 143154, with MinLengths_Both 141619, grd10's point.
            pts20.PenColor = (143154);

            pts20.MinLengths_Both = (141619);

            pts20.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts20);

            ITableItemRefShapeLine pts21 = shapeData.CreateLineShapeData();
            pts21.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts21.Guid = new Guid("14d55d50-b1b6-43ad-9e93-672fc93ecd10");

            pts21.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts21.PenColor = (141619);

            pts21.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts21);

            ITableItemRefShapeLine pts22 = shapeData.CreateLineShapeData();
            pts22.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts22.Guid = new Guid("46e00694-ab0c-490f-bc46-688b907c746c");

            // No PenColor here; MinLengths_Both and SecondControlPoint_Placement take 135585 and
            // 126929.
            pts22.MinLengths_Both = (135585);

            pts22.SecondControlPoint_Placement = (126929);

            pts22.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts22);

            ITableItemRefShapeLine pts23 = shapeData.CreateLineShapeData();
            pts23.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts23.Guid = new Guid("c179fb07-ca90-46f1-89cf-806e01c075cc");

            pts23.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts23.PenColor = (135585);

            pts23.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts23);

            ITableItemRefShapeLine pts24 = shapeData.CreateLineShapeData();
            pts24.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts24.Guid = new Guid("3f2225be-fb66-4954-9e2c-b5ee8185e8f8");

            // pts24 to pts29 use the keys tied together by grd11, grd12 and grd13.
            pts24.PenColor = (164356);

            pts24.MinLengths_Both = (135594);

            pts24.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts24);

            ITableItemRefShapeLine pts25 = shapeData.CreateLineShapeData();
            pts25.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts25.Guid = new Guid("05298f34-d3d9-43c1-921c-abe7aecc4869");

            pts25.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts25.PenColor = (135594);

            pts25.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts25);

            ITableItemRefShapeLine pts26 = shapeData.CreateLineShapeData();
            pts26.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts26.Guid = new Guid("4e159dad-5a6c-401e-8ceb-850d0d1d4dfa");

            pts26.PenColor = (135585);

            pts26.MinLengths_Both = (164356);

            pts26.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts26);

            ITableItemRefShapeLine pts27 = shapeData.CreateLineShapeData();
            pts27.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts27.Guid = new Guid("f45e84f7-9e56-4c12-b991-b6834ab40f55");

            pts27.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts27.PenColor = (164356);

            pts27.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts27);

            ITableItemRefShapeLine pts28 = shapeData.CreateLineShapeData();
            pts28.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts28.Guid = new Guid("ae478ed7-dafb-4baf-8426-d85e52194160");

            pts28.PenColor = (164336);

            pts28.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts28);

            ITableItemRefShapeLine pts29 = shapeData.CreateLineShapeData();
            pts29.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;


            pts29.Guid = new Guid("b53145f9-13ea-4124-965c-ecaf2270aff3");

            pts29.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts29.PenColor = (164336);

            pts29.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts29);

            ITableItemRefShapeLine pts30 = shapeData.CreateLineShapeData();

            pts30.ShapeCurveTypeForMainLine = ShapeCurveType.AccordingToQuadrants;

            pts30.Guid = new Guid("f6061f8e-828d-4cf7-ab75-d6c3f052e562");

            // 143220 is the key grd32 depends on.
            pts30.PenColor = (143220);

            pts30.MinLengths_Both = (135601);

            pts30.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts30);

            ITableItemRefShapeLine pts31 = shapeData.CreateLineShapeData();

            // ElasticConnection instead of AccordingToQuadrants, only on this last line, which
            // also sets no PenColor.
            pts31.ShapeCurveTypeForMainLine = ShapeCurveType.ElasticConnection;

            pts31.Guid = new Guid("8e372ffb-096d-463a-9e5c-22b75097b0c4");

            pts31.LineLocationForMainLine = LineLocation.OppositeEdge;

            pts31.ThresholdDifferenceOppLengthsBoth = Lanvemex.Components.Data.PatternData.AngleCalcWay.CCWAngleCalc;

            shapeData.AddLine(pts31);

            // Marks are made by CreateMarkShapeData and added with AddMark, though their variables
            // keep the pts prefix used for lines.
            ITableItemRefShapeMark pts32 = shapeData.CreateMarkShapeData();

            pts32.MarkSide = ShapeSide.OppositeEdge;

            // AngleControlPoint_Placement is -1 on both marks.
            pts32.AngleControlPoint_Placement = -1;

            pts32.SecondControlPoint_Placement = (135618);

            pts32.MarkContentKind = MarkContentKind.Font;

            // Takes the first text of the pool, so TextsFromPool must hold at least one entry.
            pts32.Text = (shapeData.TextsFromPool[0]);

            // Both marks set FlitOperatorType to 165523, the point grd3 describes.
            pts32.FlitOperatorType = (165523);

            pts32.BoundingRectangle_Placement = new Position<int>(70, -130);

            // ShapeMarkIndex 141619 is grd10's point.
            pts32.ShapeMarkIndex = (141619);

            shapeData.AddMark(pts32);

            ITableItemRefShapeMark pts33 = shapeData.CreateMarkShapeData();

            pts33.MarkSide = ShapeSide.OppositeEdge;

            pts33.AngleControlPoint_Placement = -1;

            // This mark holds a dynamic length field instead of font text.
            pts33.MarkContentKind = MarkContentKind.DynamicLengthField;

            pts33.ShapeMarkIndex = (164336);

            // 145686 as a UnionKeyOrId, the same value pts15 uses as MinLengths_Both.
            pts33.ReferencedPart = new UnionKeyOrId(145686);

            // Line length fixed at 400 for this mark.
            pts33.UniformMarkLineLength = 400;

            pts33.SectsOrFuncFormU33 = new Position<double>(-14, 42);

            pts33.FlitOperatorType = (165523);

            pts33.ShapeMarkKind = ShapeMarkKind.Line;

            pts33.PositionAtShapeLine = ShapeMarkLinePos.LeaveDouble;

            // Fixed placement offsets, stored as given.
            pts33.BBoxControlPoint_Placement = new Position<int>(68, 55);

            shapeData.AddMark(pts33);

            // Appends the shape size last, after all other records exist. RefGradingPoints lists
            // five keys; 126929 is the rule reference of grd10 and grd13, and 135345 and 143017
            // are group keys above. LeftDownPartner 143297 is the rule reference most grading
            // entries use, and the other partner keys take 2 and 6.
            shapeData.AddShapeSize(new ShapeSize(shapeData)
            {

                RefGradingPoints = new Key16[]{new Key16(126929),new Key16(135345),new Key16(143017),new Key16(143296),new Key16(165342)},

                ReferencedPart1 = new Key16(143042),

                Part4Partner = new Key16(2),
                HalfQuarterSplitPoint = new Key16(136030),

                RightUpPartner = new Key16(6),
                LeftDownPartner = new Key16(143297),
                RightDownPartner = new Key16(2),
                LeftUpPartner = new Key16(6)
            });
        }
    }
}
