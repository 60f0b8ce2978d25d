/*
 * Loads one fixed set of sizing data into the grading tables of a shape. It first hands a GUID to
 * SubvertBaseID, then fills three tables reached through shapeData.Grading in a fixed order:
 * formula items in TableFormula, dimensionings in TableDimensioning, and grading points in
 * TableGradingPoint. The entries in these tables point at each other only through Key16 numbers.
 * For example, key 3620 is written as a dimensioning's MeasurementKey and later named by a grading
 * point's dependency. The class holds no fields, so each call depends only on the shape passed in.
 */
using System;
using System.Runtime.InteropServices;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Templates;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Class <see cref="TelrozoTemplateSetter94"/>
    /// </summary>
    [Guid("bf5c992a-ab76-48c0-87c7-228cec613797")]
    public sealed class TelrozoTemplateSetter94 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Takes no arguments and does nothing, because the class has no fields to set up. Every
        /// value SetTemplateData writes comes from literals in that method or from its shapeData
        /// argument, so any two instances behave alike.
        /// </summary>
        public TelrozoTemplateSetter94()
        {

        }

        /// <summary>
        /// Writes the whole template into shapeData in three phases that the code keeps in order:
        /// formulas, then dimensionings, then grading points. shapeData, shapeData.Grading and the
        /// three tables must not be null. A null at any of them throws NullReferenceException at
        /// the first member access on it, and this method does not undo the steps that already ran.
        /// Nothing is returned; all results go into the tables of the passed shape.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            //Required, Shape-ID für korrekte Skalierung, da nicht
            //alle gradierten Werte Werte haben, alle müssen diesen
            //Wert aber haben.
            shapeData.SubvertBaseID(new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797"));

            //Required, MeasurementFormula
            ITableRefFormula RefFormula = shapeData.Grading.TableFormula;
            // Holds the formula item being built. Each block reassigns it, but each block also
            // passes it to RefFormula.Append before the next AppendFormula call replaces it, so
            // reusing the variable loses no item.
            ITableItemRefFormula item;

            // Formular-Wert für BL C
            item = RefFormula.AppendFormula();
            // subitem refers to the same object as item, so setting UsedMeasurementOrFormula
            // through it is the same as setting it on item. The numbered subitem variables in the
            // later formula blocks repeat this pattern one for one.
            ITableItemRefFormula subitem = item;
            // Each reference pairs a flag with a key, and both come from one number n. The flag is
            // (n & 1) == 1, which is true exactly when n is odd. Here 3016 is even, so the flag is
            // false and the key is Key16(3016). The expression is a constant, so the compiler
            // works it out.
            subitem.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3016 & 1) == 1, new Key16((ushort)3016)) };
            item.Identifier = "BL C";
            item.Description = "Back width";
            // 66254 is larger than ushort.MaxValue (65535). A constant conversion out of range is
            // a compile error unless it is wrapped in unchecked, and with unchecked the value
            // wraps to 66254 − 65536 = 718. All 28 formula items in this method get this base key.
            // The first thirty dimensionings use 718 as their FormulaKey, and several grading
            // points depend on it.
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            // Adds a size-specific record to the item. Each formula block in this method adds
            // exactly one, tied to the template GUID and holding that item's length in
            // centimetres.
            ISizeSpecificMeasurementOrFormulaData subsubitem = item.AppendSizeSpecificMeasurementOrFormulaData();
            // The GUID literal is the same as in the class's Guid attribute and the SubvertBaseID
            // call. Each ShapeSizeId assignment spells out the literal instead of sharing a
            // constant, so changing the template's identity means editing every occurrence.
            subsubitem.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // The BL C length is negative, −2.0 cm, and BrW below gets −4.0. Code that reads these
            // lengths cannot assume they are positive.
            subsubitem.LengthInCm = -2.0;
            // The item reaches Append only after its references, identifier, description, base key
            // and size record are all set.
            RefFormula.Append(item);

            // Formular-Wert für BW
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem1 = item;
            // Four references, kept in the order written: 4030 is even (false), 6038 is even
            // (false), 5034 is even (false), and 6035 is odd (true). The BW dimensioning further
            // down takes 4030, the first of these, as its MeasurementKey.
            subitem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference((4030 & 1) == 1, new Key16((ushort)4030)),
                new UsedMeasurementOrFormulaReference((6038 & 1) == 1, new Key16((ushort)6038)),
                new UsedMeasurementOrFormulaReference((5034 & 1) == 1, new Key16((ushort)5034)),
                new UsedMeasurementOrFormulaReference((6035 & 1) == 1, new Key16((ushort)6035))
            };
            item.Identifier = "BW";
            item.Description = "Half back width (engl.)";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem1 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem1.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // 16.9 cm for BW. Lengths are double literals, so a value like 16.9 is stored as the
            // nearest binary double rather than exactly.
            subsubitem1.LengthInCm = 16.9;
            RefFormula.Append(item);

            // Formular-Wert für BBC
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem2 = item;
            // 3049, 6057 and 5041 are all odd, so all three flags are true. In BBLE next, every
            // key is even and every flag is false.
            subitem2.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference((3049 & 1) == 1, new Key16((ushort)3049)),
                new UsedMeasurementOrFormulaReference((6057 & 1) == 1, new Key16((ushort)6057)),
                new UsedMeasurementOrFormulaReference((5041 & 1) == 1, new Key16((ushort)5041))
            };
            item.Identifier = "BBC";
            item.Description = "Back waist width";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem2 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem2.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // 36.4 cm for BBC. The identifier BBC appears again on several dimensionings and
            // grading points below with different keys, so the string alone does not pick out one
            // entry.
            subsubitem2.LengthInCm = 36.4;
            RefFormula.Append(item);

            // Formular-Wert für BBLE
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem3 = item;
            // 3070, 6078 and 5060 are all even, so each flag is false. Key 3070 comes back as the
            // MeasurementKey of two BBLE dimensionings and as a position dependency of a BBC
            // grading point.
            subitem3.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference((3070 & 1) == 1, new Key16((ushort)3070)),
                new UsedMeasurementOrFormulaReference((6078 & 1) == 1, new Key16((ushort)6078)),
                new UsedMeasurementOrFormulaReference((5060 & 1) == 1, new Key16((ushort)5060))
            };
            item.Identifier = "BBLE";
            item.Description = "Back length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem3 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem3.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // 62.0 cm. FBLE below has the same length but a different reference key, 3136, so the
            // two items differ by key.
            subsubitem3.LengthInCm = 62.0;
            RefFormula.Append(item);

            // Formular-Wert für BShL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem4 = item;
            // 3085 is odd, so the single flag is true. The BShL dimensioning uses 3085 as its
            // MeasurementKey.
            subitem4.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3085 & 1) == 1, new Key16((ushort)3085)) };
            item.Identifier = "BShL";
            item.Description = "Shoulder length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem4 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem4.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // 11.6 cm, the same length ShL gets further down. The two items differ in identifier
            // and in reference key (3085 versus 3375).
            subsubitem4.LengthInCm = 11.6;
            RefFormula.Append(item);

            // Formular-Wert für ASh
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem5 = item;
            // 3119, 5093 and 6101 are all odd, so all three flags are true. The ASh dimensioning
            // takes 3119, the first of them.
            subitem5.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference((3119 & 1) == 1, new Key16((ushort)3119)),
                new UsedMeasurementOrFormulaReference((5093 & 1) == 1, new Key16((ushort)5093)),
                new UsedMeasurementOrFormulaReference((6101 & 1) == 1, new Key16((ushort)6101))
            };
            item.Identifier = "ASh";
            item.Description = "Armscye seam";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem5 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem5.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // 41.7 cm for ASh, like the other lengths tied only to the template GUID.
            subsubitem5.LengthInCm = 41.7;
            RefFormula.Append(item);

            // Formular-Wert für FBLE
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem6 = item;
            // 3136 is even, so the flag is false. 3136 is also the MeasurementKey of the first
            // FBLE dimensioning.
            subitem6.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3136 & 1) == 1, new Key16((ushort)3136)) };
            item.Identifier = "FBLE";
            item.Description = "Front length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem6 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem6.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem6.LengthInCm = 62.0;
            RefFormula.Append(item);

            // Formular-Wert für AshL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem7 = item;
            // 3160 is even, so the flag is false. 3160 is also the FormulaKey of an FShL
            // dimensioning and a position dependency of the FShL and BShL grading points.
            // Renumbering it here without changing those entries would leave them naming a
            // different key.
            subitem7.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3160 & 1) == 1, new Key16((ushort)3160)) };
            item.Identifier = "AshL";
            item.Description = "Armhole length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem7 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem7.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem7.LengthInCm = 20.0;
            RefFormula.Append(item);

            // Formular-Wert für BFC
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem8 = item;
            // 3176 is even, so the flag is false. The second FShL dimensioning below uses 3176 as
            // its FormulaKey.
            subitem8.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3176 & 1) == 1, new Key16((ushort)3176)) };
            item.Identifier = "BFC";
            item.Description = "Breast width";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem8 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem8.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem8.LengthInCm = 17.4;
            RefFormula.Append(item);

            // Formular-Wert für FBW
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem9 = item;
            // 4045 and 6053 are both odd, so both flags are true. The FBW dimensioning takes 4045,
            // the first of them, as its MeasurementKey.
            subitem9.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference((4045 & 1) == 1, new Key16((ushort)4045)),
                new UsedMeasurementOrFormulaReference((6053 & 1) == 1, new Key16((ushort)6053))
            };
            item.Identifier = "FBW";
            item.Description = "Half front width";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem9 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem9.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem9.LengthInCm = 17.0;
            RefFormula.Append(item);

            // Formular-Wert für BrL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem10 = item;
            // 3196 is even, so the flag is false.
            subitem10.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3196 & 1) == 1, new Key16((ushort)3196)) };
            item.Identifier = "BrL";
            item.Description = "Bra length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem10 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem10.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem10.LengthInCm = 7.6;
            RefFormula.Append(item);

            // Formular-Wert für BV
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem11 = item;
            // Four references: 3212, 5096 and 6104 are even and get false, and 4021 is odd and
            // gets true. The BV dimensioning uses 3212 but comes before AshL in the dimensioning
            // list, so the two tables list their entries in different orders.
            subitem11.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference((3212 & 1) == 1, new Key16((ushort)3212)),
                new UsedMeasurementOrFormulaReference((5096 & 1) == 1, new Key16((ushort)5096)),
                new UsedMeasurementOrFormulaReference((6104 & 1) == 1, new Key16((ushort)6104)),
                new UsedMeasurementOrFormulaReference((4021 & 1) == 1, new Key16((ushort)4021))
            };
            item.Identifier = "BV";
            item.Description = "Neack Width";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem11 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem11.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // 4.5 cm, the same length NeckW gets further down.
            subsubitem11.LengthInCm = 4.5;
            RefFormula.Append(item);

            // Formular-Wert für BrW
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem12 = item;
            // 3233 is odd, so the flag is true.
            subitem12.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3233 & 1) == 1, new Key16((ushort)3233)) };
            item.Identifier = "BrW";
            item.Description = "Bra width";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem12 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem12.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // −4.0 cm, the second negative length in this method after BL C.
            subsubitem12.LengthInCm = -4.0;
            RefFormula.Append(item);

            // Formular-Wert für NeckC
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem13 = item;
            // 3255 is odd (true), 6088 is even (false), and 5071 is odd (true). These keys come
            // back later. 3255 is the FormulaKey of the BNL, BRDp and BHpW dimensionings and a key
            // of several grading points. 6088 is the FormulaKey of an FHL dimensioning, and 5071
            // of an FHW dimensioning.
            subitem13.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference((3255 & 1) == 1, new Key16((ushort)3255)),
                new UsedMeasurementOrFormulaReference((6088 & 1) == 1, new Key16((ushort)6088)),
                new UsedMeasurementOrFormulaReference((5071 & 1) == 1, new Key16((ushort)5071))
            };
            item.Identifier = "NeckC";
            // NeckC and NeckW both have the description "Neck width". Descriptions are not unique
            // here; only identifiers and keys tell the two apart.
            item.Description = "Neck width";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem13 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem13.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem13.LengthInCm = 40.3;
            RefFormula.Append(item);

            // Formular-Wert für NeckRL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem14 = item;
            // 3270 is even, so the flag is false.
            subitem14.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3270 & 1) == 1, new Key16((ushort)3270)) };
            item.Identifier = "NeckRL";
            item.Description = "Neck rim length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem14 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem14.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem14.LengthInCm = 14.8;
            RefFormula.Append(item);

            // Formular-Wert für NeckW
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem15 = item;
            // 3289 is odd, so the flag is true.
            subitem15.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3289 & 1) == 1, new Key16((ushort)3289)) };
            item.Identifier = "NeckW";
            item.Description = "Neck width";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem15 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem15.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem15.LengthInCm = 4.5;
            RefFormula.Append(item);

            // Formular-Wert für NeckL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem16 = item;
            // 3304 is even, so the flag is false.
            subitem16.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3304 & 1) == 1, new Key16((ushort)3304)) };
            item.Identifier = "NeckL";
            item.Description = "Neck length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem16 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem16.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem16.LengthInCm = 6.5;
            RefFormula.Append(item);

            // Formular-Wert für NeckVL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem17 = item;
            // 3328 is even, so the flag is false.
            subitem17.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3328 & 1) == 1, new Key16((ushort)3328)) };
            item.Identifier = "NeckVL";
            item.Description = "Neck filling length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem17 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem17.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem17.LengthInCm = 12.3;
            RefFormula.Append(item);

            // Formular-Wert für FSh
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem18 = item;
            // 3350 is even (false), 6194 is even (false), 5177 is odd (true), and 4072 is even
            // (false). 6194, 5177 and 4072 are also the FormulaKeys of the FDpL, FDpShW and FDH
            // dimensionings, and 4072 is a position dependency of two grading points.
            subitem18.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference((3350 & 1) == 1, new Key16((ushort)3350)),
                new UsedMeasurementOrFormulaReference((6194 & 1) == 1, new Key16((ushort)6194)),
                new UsedMeasurementOrFormulaReference((5177 & 1) == 1, new Key16((ushort)5177)),
                new UsedMeasurementOrFormulaReference((4072 & 1) == 1, new Key16((ushort)4072))
            };
            item.Identifier = "FSh";
            item.Description = "Front shoulder width";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem18 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem18.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem18.LengthInCm = 14.4;
            RefFormula.Append(item);

            // Formular-Wert für ShL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem19 = item;
            // 3375 is odd, so the flag is true.
            subitem19.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3375 & 1) == 1, new Key16((ushort)3375)) };
            item.Identifier = "ShL";
            item.Description = "Shoulder length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem19 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem19.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem19.LengthInCm = 11.6;
            RefFormula.Append(item);

            // Formular-Wert für BSt
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem20 = item;
            // 3395 is odd, so the flag is true. BSt's length of 0.7 cm is the smallest positive
            // length in this list.
            subitem20.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3395 & 1) == 1, new Key16((ushort)3395)) };
            item.Identifier = "BSt";
            item.Description = "Back shift";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem20 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem20.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem20.LengthInCm = 0.7;
            RefFormula.Append(item);

            // Formular-Wert für FNL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem21 = item;
            // 3416 is even, so the flag is false. This is the first of two formula items with the
            // identifier FNL. The second uses key 3482, so only the key tells them apart.
            subitem21.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3416 & 1) == 1, new Key16((ushort)3416)) };
            item.Identifier = "FNL";
            item.Description = "Front Neck Width (engl.)";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem21 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem21.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem21.LengthInCm = 20.2;
            RefFormula.Append(item);

            // Formular-Wert für FNLt2
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem22 = item;
            // 3437 is odd, so the flag is true.
            subitem22.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3437 & 1) == 1, new Key16((ushort)3437)) };
            item.Identifier = "FNLt2";
            item.Description = "Front Neckline length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem22 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem22.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem22.LengthInCm = 15.0;
            RefFormula.Append(item);

            // Formular-Wert für FNW
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem23 = item;
            // 3455 is odd, so the flag is true. The FNW dimensioning keyed 3455 matches it; a
            // second FNW dimensioning below uses 3617.
            subitem23.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3455 & 1) == 1, new Key16((ushort)3455)) };
            item.Identifier = "FNW";
            item.Description = "Front Neck Width (incl 0.5)";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem23 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem23.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem23.LengthInCm = 4.7;
            RefFormula.Append(item);

            // Formular-Wert für FNL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem24 = item;
            // 3482 is even, so the flag is false. This is the second FNL item, with its own key,
            // description and length (7.3 cm against 20.2 cm).
            subitem24.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3482 & 1) == 1, new Key16((ushort)3482)) };
            item.Identifier = "FNL";
            item.Description = "Front neckline length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem24 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem24.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem24.LengthInCm = 7.3;
            RefFormula.Append(item);

            // Formular-Wert für FDL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem25 = item;
            // 3501 is odd, so the flag is true.
            subitem25.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3501 & 1) == 1, new Key16((ushort)3501)) };
            item.Identifier = "FDL";
            item.Description = "Front drop length";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem25 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem25.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem25.LengthInCm = 55.0;
            RefFormula.Append(item);

            // Formular-Wert für FSt
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem26 = item;
            // 3517 is odd, so the flag is true.
            subitem26.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3517 & 1) == 1, new Key16((ushort)3517)) };
            item.Identifier = "FSt";
            item.Description = "Front shift";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem26 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem26.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem26.LengthInCm = 1.0;
            RefFormula.Append(item);

            // Formular-Wert für StL
            item = RefFormula.AppendFormula();
            ITableItemRefFormula subitem27 = item;
            // 3536 is even, so the flag is false. StL is the last formula item; the dimensioning
            // phase starts right after it is appended.
            subitem27.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[] { new UsedMeasurementOrFormulaReference((3536 & 1) == 1, new Key16((ushort)3536)) };
            item.Identifier = "StL";
            item.Description = "Stitching line";
            item.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificMeasurementOrFormulaData subsubitem27 = item.AppendSizeSpecificMeasurementOrFormulaData();
            subsubitem27.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            subsubitem27.LengthInCm = 2.0;
            RefFormula.Append(item);

            // Required, ConcreteDimensionings

            ITableRefDimensioning DimRefs = shapeData.Grading.TableDimensioning;
            // Reused for each dimensioning the same way item was reused above: each value goes to
            // DimRefs.Append before the next AppendDimensioning call reassigns it. A dimensioning
            // links a MeasurementKey to a FormulaKey and takes a hidden flag from the parity of a
            // constant. It also gets one size-specific record that holds only the template GUID,
            // with no length.
            ITableItemRefDimensioning dimensioning;

            // The first 28 dimensionings match the 28 formula items. Each MeasurementKey equals
            // the first reference key of the formula with the same identifier (3016 for BL C
            // here), and each FormulaKey is 718, the formulas' shared base key.
            dimensioning = DimRefs.AppendDimensioning();
            // 10707 is odd, so this dimensioning is hidden. The flag is the lowest bit of the
            // constant, so 10739 below is hidden and 10786 is not.
            dimensioning.IsHidden = (10707 & 1) == 1;
            dimensioning.Identifier = "BL C";
            dimensioning.MeasurementKey = new Key16((ushort)3016);
            // OriginalMeasureAbbreviation is "BL" while Identifier is "BL C". This is the only
            // dimensioning here where the two strings differ.
            dimensioning.OriginalMeasureAbbreviation = "BL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            // Append on the dimensioning returns a size-specific record. Only ShapeSizeId is set
            // on it, unlike the formula records, which also get LengthInCm.
            ISizeSpecificDimensioningData subitem28 = dimensioning.Append();
            subitem28.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            // Appended once the record has its GUID; the next block then reassigns dimensioning.
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 10739 is odd, so the BW dimensioning is hidden. It is keyed 4030 to match the BW
            // formula's first reference.
            dimensioning.IsHidden = (10739 & 1) == 1;
            dimensioning.Identifier = "BW";
            dimensioning.MeasurementKey = new Key16((ushort)4030);
            dimensioning.OriginalMeasureAbbreviation = "BW";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem29 = dimensioning.Append();
            subitem29.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 10786 is even, so IsHidden is false. A second BBC entry further down has the same
            // keys but an odd constant.
            dimensioning.IsHidden = (10786 & 1) == 1;
            dimensioning.Identifier = "BBC";
            dimensioning.MeasurementKey = new Key16((ushort)3049);
            dimensioning.OriginalMeasureAbbreviation = "BBC";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem30 = dimensioning.Append();
            subitem30.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 10810 is even, so IsHidden is false. The same constant is used again for the
            // repeated BBLE entry further down.
            dimensioning.IsHidden = (10810 & 1) == 1;
            dimensioning.Identifier = "BBLE";
            dimensioning.MeasurementKey = new Key16((ushort)3070);
            dimensioning.OriginalMeasureAbbreviation = "BBLE";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem31 = dimensioning.Append();
            subitem31.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 10853 is odd, so BShL is hidden.
            dimensioning.IsHidden = (10853 & 1) == 1;
            dimensioning.Identifier = "BShL";
            dimensioning.MeasurementKey = new Key16((ushort)3085);
            dimensioning.OriginalMeasureAbbreviation = "BShL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem32 = dimensioning.Append();
            subitem32.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 10907 is odd, so ASh is hidden.
            dimensioning.IsHidden = (10907 & 1) == 1;
            dimensioning.Identifier = "ASh";
            dimensioning.MeasurementKey = new Key16((ushort)3119);
            dimensioning.OriginalMeasureAbbreviation = "ASh";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem33 = dimensioning.Append();
            subitem33.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 10984 is even, so FBLE is not hidden.
            dimensioning.IsHidden = (10984 & 1) == 1;
            dimensioning.Identifier = "FBLE";
            dimensioning.MeasurementKey = new Key16((ushort)3136);
            dimensioning.OriginalMeasureAbbreviation = "FBLE";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem34 = dimensioning.Append();
            subitem34.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11007 is odd, so BV is hidden.
            dimensioning.IsHidden = (11007 & 1) == 1;
            dimensioning.Identifier = "BV";
            dimensioning.MeasurementKey = new Key16((ushort)3212);
            dimensioning.OriginalMeasureAbbreviation = "BV";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem35 = dimensioning.Append();
            subitem35.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11078 is even, so AshL is not hidden.
            dimensioning.IsHidden = (11078 & 1) == 1;
            dimensioning.Identifier = "AshL";
            dimensioning.MeasurementKey = new Key16((ushort)3160);
            dimensioning.OriginalMeasureAbbreviation = "AshL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem36 = dimensioning.Append();
            subitem36.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11122 is even, so BFC is not hidden.
            dimensioning.IsHidden = (11122 & 1) == 1;
            dimensioning.Identifier = "BFC";
            dimensioning.MeasurementKey = new Key16((ushort)3176);
            dimensioning.OriginalMeasureAbbreviation = "BFC";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem37 = dimensioning.Append();
            subitem37.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11198 is even, so FBW is not hidden.
            dimensioning.IsHidden = (11198 & 1) == 1;
            dimensioning.Identifier = "FBW";
            dimensioning.MeasurementKey = new Key16((ushort)4045);
            dimensioning.OriginalMeasureAbbreviation = "FBW";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem38 = dimensioning.Append();
            subitem38.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11232 is even, so BrL is not hidden.
            dimensioning.IsHidden = (11232 & 1) == 1;
            dimensioning.Identifier = "BrL";
            dimensioning.MeasurementKey = new Key16((ushort)3196);
            dimensioning.OriginalMeasureAbbreviation = "BrL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem39 = dimensioning.Append();
            subitem39.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11258 is even, so BrW is not hidden.
            dimensioning.IsHidden = (11258 & 1) == 1;
            dimensioning.Identifier = "BrW";
            dimensioning.MeasurementKey = new Key16((ushort)3233);
            dimensioning.OriginalMeasureAbbreviation = "BrW";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem40 = dimensioning.Append();
            subitem40.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11288 is even, so NeckC is not hidden. Its key 3255 is also used as a FormulaKey in
            // later entries.
            dimensioning.IsHidden = (11288 & 1) == 1;
            dimensioning.Identifier = "NeckC";
            dimensioning.MeasurementKey = new Key16((ushort)3255);
            dimensioning.OriginalMeasureAbbreviation = "NeckC";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem41 = dimensioning.Append();
            subitem41.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11328 is even, so NeckRL is not hidden.
            dimensioning.IsHidden = (11328 & 1) == 1;
            dimensioning.Identifier = "NeckRL";
            dimensioning.MeasurementKey = new Key16((ushort)3270);
            dimensioning.OriginalMeasureAbbreviation = "NeckRL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem42 = dimensioning.Append();
            subitem42.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11368 is even, so NeckW is not hidden.
            dimensioning.IsHidden = (11368 & 1) == 1;
            dimensioning.Identifier = "NeckW";
            dimensioning.MeasurementKey = new Key16((ushort)3289);
            dimensioning.OriginalMeasureAbbreviation = "NeckW";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem43 = dimensioning.Append();
            subitem43.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11399 is odd, so NeckL is hidden.
            dimensioning.IsHidden = (11399 & 1) == 1;
            dimensioning.Identifier = "NeckL";
            dimensioning.MeasurementKey = new Key16((ushort)3304);
            dimensioning.OriginalMeasureAbbreviation = "NeckL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem44 = dimensioning.Append();
            subitem44.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11435 is odd, so NeckVL is hidden.
            dimensioning.IsHidden = (11435 & 1) == 1;
            dimensioning.Identifier = "NeckVL";
            dimensioning.MeasurementKey = new Key16((ushort)3328);
            dimensioning.OriginalMeasureAbbreviation = "NeckVL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem45 = dimensioning.Append();
            subitem45.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11492 is even, so FSh is not hidden.
            dimensioning.IsHidden = (11492 & 1) == 1;
            dimensioning.Identifier = "FSh";
            dimensioning.MeasurementKey = new Key16((ushort)3350);
            dimensioning.OriginalMeasureAbbreviation = "FSh";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem46 = dimensioning.Append();
            subitem46.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11574 is even, so ShL is not hidden.
            dimensioning.IsHidden = (11574 & 1) == 1;
            dimensioning.Identifier = "ShL";
            dimensioning.MeasurementKey = new Key16((ushort)3375);
            dimensioning.OriginalMeasureAbbreviation = "ShL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem47 = dimensioning.Append();
            subitem47.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11642 is even, so BSt is not hidden.
            dimensioning.IsHidden = (11642 & 1) == 1;
            dimensioning.Identifier = "BSt";
            dimensioning.MeasurementKey = new Key16((ushort)3395);
            dimensioning.OriginalMeasureAbbreviation = "BSt";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem48 = dimensioning.Append();
            subitem48.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11717 is odd, so this first FNL dimensioning (key 3416) is hidden.
            dimensioning.IsHidden = (11717 & 1) == 1;
            dimensioning.Identifier = "FNL";
            dimensioning.MeasurementKey = new Key16((ushort)3416);
            dimensioning.OriginalMeasureAbbreviation = "FNL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem49 = dimensioning.Append();
            subitem49.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11765 is odd, so FNLt2 is hidden.
            dimensioning.IsHidden = (11765 & 1) == 1;
            dimensioning.Identifier = "FNLt2";
            dimensioning.MeasurementKey = new Key16((ushort)3437);
            dimensioning.OriginalMeasureAbbreviation = "FNLt2";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem50 = dimensioning.Append();
            subitem50.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11811 is odd, so FNW with key 3455 is hidden.
            dimensioning.IsHidden = (11811 & 1) == 1;
            dimensioning.Identifier = "FNW";
            dimensioning.MeasurementKey = new Key16((ushort)3455);
            dimensioning.OriginalMeasureAbbreviation = "FNW";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem51 = dimensioning.Append();
            subitem51.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11861 is odd, so the second FNL dimensioning (key 3482) is hidden as well. The two
            // differ only by key.
            dimensioning.IsHidden = (11861 & 1) == 1;
            dimensioning.Identifier = "FNL";
            dimensioning.MeasurementKey = new Key16((ushort)3482);
            dimensioning.OriginalMeasureAbbreviation = "FNL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem52 = dimensioning.Append();
            subitem52.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11903 is odd, so FDL is hidden.
            dimensioning.IsHidden = (11903 & 1) == 1;
            dimensioning.Identifier = "FDL";
            dimensioning.MeasurementKey = new Key16((ushort)3501);
            dimensioning.OriginalMeasureAbbreviation = "FDL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem53 = dimensioning.Append();
            subitem53.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11941 is odd, so FSt is hidden.
            dimensioning.IsHidden = (11941 & 1) == 1;
            dimensioning.Identifier = "FSt";
            dimensioning.MeasurementKey = new Key16((ushort)3517);
            dimensioning.OriginalMeasureAbbreviation = "FSt";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem54 = dimensioning.Append();
            subitem54.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 11979 is odd, so StL is hidden. StL closes the run that matches the formula items
            // one for one.
            dimensioning.IsHidden = (11979 & 1) == 1;
            dimensioning.Identifier = "StL";
            dimensioning.MeasurementKey = new Key16((ushort)3536);
            dimensioning.OriginalMeasureAbbreviation = "StL";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem55 = dimensioning.Append();
            subitem55.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            // A second BBC dimensioning with the same MeasurementKey 3049 and FormulaKey 718 as
            // the earlier one. 10759 is odd, so this one is hidden, while the earlier one (10786,
            // even) is not. Both are passed to DimRefs.Append.
            dimensioning = DimRefs.AppendDimensioning();
            dimensioning.IsHidden = (10759 & 1) == 1;
            dimensioning.Identifier = "BBC";
            dimensioning.MeasurementKey = new Key16((ushort)3049);
            dimensioning.OriginalMeasureAbbreviation = "BBC";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem56 = dimensioning.Append();
            subitem56.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            // Repeats the earlier BBLE dimensioning field for field: the same constant 10810
            // (even, so not hidden), key 3070 and FormulaKey 718.
            dimensioning = DimRefs.AppendDimensioning();
            dimensioning.IsHidden = (10810 & 1) == 1;
            dimensioning.Identifier = "BBLE";
            dimensioning.MeasurementKey = new Key16((ushort)3070);
            dimensioning.OriginalMeasureAbbreviation = "BBLE";
            dimensioning.FormulaKey = new Key16(unchecked((ushort)66254));
            ISizeSpecificDimensioningData subitem57 = dimensioning.Append();
            subitem57.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            // From here the FormulaKeys vary instead of being 718, and several MeasurementKeys
            // from 3612 up also key grading points in the last phase. For BNW, 3612 is the first
            // key given to the first grading point. 12014 is even, so it is not hidden.
            dimensioning = DimRefs.AppendDimensioning();
            dimensioning.IsHidden = (12014 & 1) == 1;
            dimensioning.Identifier = "BNW";
            dimensioning.MeasurementKey = new Key16((ushort)3612);
            dimensioning.OriginalMeasureAbbreviation = "BNW";
            // The Nullable<Key16> wrapper holds a value, just like the plain Key16 assigned in the
            // earlier blocks, and no dimensioning in this method leaves FormulaKey null. 3197 is
            // the FormulaKey here and for ten dimensionings in all.
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem58 = dimensioning.Append();
            subitem58.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12018 is even, so it is not hidden. FNW appears again here with key 3617, separate
            // from the FNW dimensioning keyed 3455 above.
            dimensioning.IsHidden = (12018 & 1) == 1;
            dimensioning.Identifier = "FNW";
            dimensioning.MeasurementKey = new Key16((ushort)3617);
            dimensioning.OriginalMeasureAbbreviation = "FNW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem59 = dimensioning.Append();
            subitem59.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12024 is even, so it is not hidden. Key 3620 is the one the first grading point
            // names as its position dependency, and FormulaKey 3255 is a reference of the NeckC
            // formula.
            dimensioning.IsHidden = (12024 & 1) == 1;
            dimensioning.Identifier = "BNL";
            dimensioning.MeasurementKey = new Key16((ushort)3620);
            dimensioning.OriginalMeasureAbbreviation = "BNL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3255));
            ISizeSpecificDimensioningData subitem60 = dimensioning.Append();
            subitem60.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12029 is odd, so it is hidden. This is a third FNL entry, keyed 3631, which the FNW
            // grading point later names as a dependency.
            dimensioning.IsHidden = (12029 & 1) == 1;
            dimensioning.Identifier = "FNL";
            dimensioning.MeasurementKey = new Key16((ushort)3631);
            dimensioning.OriginalMeasureAbbreviation = "FNL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem61 = dimensioning.Append();
            subitem61.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12035 is odd, so it is hidden. FormulaKey 6088 is the second reference of the NeckC
            // formula.
            dimensioning.IsHidden = (12035 & 1) == 1;
            dimensioning.Identifier = "FHL";
            dimensioning.MeasurementKey = new Key16((ushort)3640);
            dimensioning.OriginalMeasureAbbreviation = "FHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)6088));
            ISizeSpecificDimensioningData subitem62 = dimensioning.Append();
            subitem62.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12046 is even, so it is not hidden. FormulaKey 5071 is the third reference of the
            // NeckC formula.
            dimensioning.IsHidden = (12046 & 1) == 1;
            dimensioning.Identifier = "FHW";
            dimensioning.MeasurementKey = new Key16((ushort)3657);
            dimensioning.OriginalMeasureAbbreviation = "FHW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)5071));
            ISizeSpecificDimensioningData subitem63 = dimensioning.Append();
            subitem63.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12056 is even, so it is not hidden. This second FHL dimensioning differs from the
            // one above in key (3667) and FormulaKey (3197).
            dimensioning.IsHidden = (12056 & 1) == 1;
            dimensioning.Identifier = "FHL";
            dimensioning.MeasurementKey = new Key16((ushort)3667);
            dimensioning.OriginalMeasureAbbreviation = "FHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem64 = dimensioning.Append();
            subitem64.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12062 is even, so it is not hidden. FormulaKey 6194 is a reference of the FSh
            // formula.
            dimensioning.IsHidden = (12062 & 1) == 1;
            dimensioning.Identifier = "FDpL";
            dimensioning.MeasurementKey = new Key16((ushort)3675);
            dimensioning.OriginalMeasureAbbreviation = "FDpL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)6194));
            ISizeSpecificDimensioningData subitem65 = dimensioning.Append();
            subitem65.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12069 is odd, so it is hidden. FormulaKey 5177 is another FSh formula reference.
            dimensioning.IsHidden = (12069 & 1) == 1;
            dimensioning.Identifier = "FDpShW";
            dimensioning.MeasurementKey = new Key16((ushort)3682);
            dimensioning.OriginalMeasureAbbreviation = "FDpShW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)5177));
            ISizeSpecificDimensioningData subitem66 = dimensioning.Append();
            subitem66.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12079 is odd, so it is hidden. This second FDpL entry uses key 3692 and FormulaKey
            // 3197.
            dimensioning.IsHidden = (12079 & 1) == 1;
            dimensioning.Identifier = "FDpL";
            dimensioning.MeasurementKey = new Key16((ushort)3692);
            dimensioning.OriginalMeasureAbbreviation = "FDpL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem67 = dimensioning.Append();
            subitem67.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12086 is even, so it is not hidden. FormulaKey 4072 is the last FSh formula
            // reference and a dependency of two grading points.
            dimensioning.IsHidden = (12086 & 1) == 1;
            dimensioning.Identifier = "FDH";
            dimensioning.MeasurementKey = new Key16((ushort)3699);
            dimensioning.OriginalMeasureAbbreviation = "FDH";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)4072));
            ISizeSpecificDimensioningData subitem68 = dimensioning.Append();
            subitem68.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12096 is even, so it is not hidden. A third FDpL entry, keyed 3709.
            dimensioning.IsHidden = (12096 & 1) == 1;
            dimensioning.Identifier = "FDpL";
            dimensioning.MeasurementKey = new Key16((ushort)3709);
            dimensioning.OriginalMeasureAbbreviation = "FDpL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem69 = dimensioning.Append();
            subitem69.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12106 is even, so it is not hidden. FormulaKey 3160 is the AshL formula's reference
            // key.
            dimensioning.IsHidden = (12106 & 1) == 1;
            dimensioning.Identifier = "FShL";
            dimensioning.MeasurementKey = new Key16((ushort)3726);
            dimensioning.OriginalMeasureAbbreviation = "FShL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3160));
            ISizeSpecificDimensioningData subitem70 = dimensioning.Append();
            subitem70.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12116 is even, so it is not hidden. This second FShL uses the BFC formula's key 3176
            // as its FormulaKey.
            dimensioning.IsHidden = (12116 & 1) == 1;
            dimensioning.Identifier = "FShL";
            dimensioning.MeasurementKey = new Key16((ushort)3736);
            dimensioning.OriginalMeasureAbbreviation = "FShL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3176));
            ISizeSpecificDimensioningData subitem71 = dimensioning.Append();
            subitem71.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12129 is odd, so it is hidden. FormulaKey 3255 is the same as for the BNL
            // dimensioning keyed 3620.
            dimensioning.IsHidden = (12129 & 1) == 1;
            dimensioning.Identifier = "BRDp";
            dimensioning.MeasurementKey = new Key16((ushort)3749);
            dimensioning.OriginalMeasureAbbreviation = "BRDp";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3255));
            ISizeSpecificDimensioningData subitem72 = dimensioning.Append();
            subitem72.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12137 is odd, so it is hidden.
            dimensioning.IsHidden = (12137 & 1) == 1;
            dimensioning.Identifier = "BRL";
            dimensioning.MeasurementKey = new Key16((ushort)3756);
            dimensioning.OriginalMeasureAbbreviation = "BRL";
            // 66591 also exceeds ushort.MaxValue, and unchecked wraps it to 66591 − 65536 = 1055,
            // a second wrapped key different from 718. 1055 is the FormulaKey here and for
            // nineteen dimensionings in all.
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem73 = dimensioning.Append();
            subitem73.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12147 is odd, so it is hidden. BShL appears again with key 3767 and FormulaKey 3197.
            dimensioning.IsHidden = (12147 & 1) == 1;
            dimensioning.Identifier = "BShL";
            dimensioning.MeasurementKey = new Key16((ushort)3767);
            dimensioning.OriginalMeasureAbbreviation = "BShL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem74 = dimensioning.Append();
            subitem74.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12155 is odd, so it is hidden. FormulaKey 1055 comes from the wrapped 66591.
            dimensioning.IsHidden = (12155 & 1) == 1;
            dimensioning.Identifier = "BShL";
            dimensioning.MeasurementKey = new Key16((ushort)3772);
            dimensioning.OriginalMeasureAbbreviation = "BShL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem75 = dimensioning.Append();
            subitem75.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12167 is odd, so it is hidden. This BBLE entry, keyed 3784, uses FormulaKey 1055.
            dimensioning.IsHidden = (12167 & 1) == 1;
            dimensioning.Identifier = "BBLE";
            dimensioning.MeasurementKey = new Key16((ushort)3784);
            dimensioning.OriginalMeasureAbbreviation = "BBLE";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem76 = dimensioning.Append();
            subitem76.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12178 is even, so it is not hidden. Key 3795 is named as a position dependency of
            // the BBC grading point keyed 3806.
            dimensioning.IsHidden = (12178 & 1) == 1;
            dimensioning.Identifier = "BBC";
            dimensioning.MeasurementKey = new Key16((ushort)3795);
            dimensioning.OriginalMeasureAbbreviation = "BBC";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem77 = dimensioning.Append();
            subitem77.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12184 is even, so it is not hidden.
            dimensioning.IsHidden = (12184 & 1) == 1;
            dimensioning.Identifier = "BBC";
            dimensioning.MeasurementKey = new Key16((ushort)3801);
            dimensioning.OriginalMeasureAbbreviation = "BBC";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem78 = dimensioning.Append();
            subitem78.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12189 is odd, so it is hidden. FormulaKey 4115 is also a base key given to the BBC
            // grading point keyed 3806.
            dimensioning.IsHidden = (12189 & 1) == 1;
            dimensioning.Identifier = "BBLE";
            dimensioning.MeasurementKey = new Key16((ushort)3806);
            dimensioning.OriginalMeasureAbbreviation = "BBLE";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)4115));
            ISizeSpecificDimensioningData subitem79 = dimensioning.Append();
            subitem79.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12219 is odd, so it is hidden. It shares FormulaKey 4115 with the BBLE entry above.
            dimensioning.IsHidden = (12219 & 1) == 1;
            dimensioning.Identifier = "BBC";
            dimensioning.MeasurementKey = new Key16((ushort)3822);
            dimensioning.OriginalMeasureAbbreviation = "BBC";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)4115));
            ISizeSpecificDimensioningData subitem80 = dimensioning.Append();
            subitem80.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12228 is even, so it is not hidden.
            dimensioning.IsHidden = (12228 & 1) == 1;
            dimensioning.Identifier = "BBC";
            dimensioning.MeasurementKey = new Key16((ushort)3829);
            dimensioning.OriginalMeasureAbbreviation = "BBC";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem81 = dimensioning.Append();
            subitem81.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12235 is odd, so it is hidden.
            dimensioning.IsHidden = (12235 & 1) == 1;
            dimensioning.Identifier = "FBC";
            dimensioning.MeasurementKey = new Key16((ushort)3836);
            dimensioning.OriginalMeasureAbbreviation = "FBC";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem82 = dimensioning.Append();
            subitem82.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12242 is even, so it is not hidden.
            dimensioning.IsHidden = (12242 & 1) == 1;
            dimensioning.Identifier = "FBHL";
            dimensioning.MeasurementKey = new Key16((ushort)3843);
            dimensioning.OriginalMeasureAbbreviation = "FBHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem83 = dimensioning.Append();
            subitem83.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12250 is even, so it is not hidden.
            dimensioning.IsHidden = (12250 & 1) == 1;
            dimensioning.Identifier = "FBWp";
            dimensioning.MeasurementKey = new Key16((ushort)3851);
            dimensioning.OriginalMeasureAbbreviation = "FBWp";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem84 = dimensioning.Append();
            subitem84.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12258 is even, so it is not hidden. This FBLE entry is keyed 3859, apart from the
            // formula-matched FBLE entry keyed 3136.
            dimensioning.IsHidden = (12258 & 1) == 1;
            dimensioning.Identifier = "FBLE";
            dimensioning.MeasurementKey = new Key16((ushort)3859);
            dimensioning.OriginalMeasureAbbreviation = "FBLE";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem85 = dimensioning.Append();
            subitem85.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12267 is odd, so it is hidden. FormulaKey 3197 equals the dependency of the BRL
            // grading point keyed 3868.
            dimensioning.IsHidden = (12267 & 1) == 1;
            dimensioning.Identifier = "BRL";
            dimensioning.MeasurementKey = new Key16((ushort)3868);
            dimensioning.OriginalMeasureAbbreviation = "BRL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem86 = dimensioning.Append();
            subitem86.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12272 is even, so it is not hidden. FormulaKey 3273 equals the dependency the BRW
            // grading point keyed 3873 adds.
            dimensioning.IsHidden = (12272 & 1) == 1;
            dimensioning.Identifier = "BRW";
            dimensioning.MeasurementKey = new Key16((ushort)3873);
            dimensioning.OriginalMeasureAbbreviation = "BRW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3273));
            ISizeSpecificDimensioningData subitem87 = dimensioning.Append();
            subitem87.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12277 is odd, so it is hidden.
            dimensioning.IsHidden = (12277 & 1) == 1;
            dimensioning.Identifier = "BRL";
            dimensioning.MeasurementKey = new Key16((ushort)3882);
            dimensioning.OriginalMeasureAbbreviation = "BRL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3197));
            ISizeSpecificDimensioningData subitem88 = dimensioning.Append();
            subitem88.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12280 is even, so it is not hidden. Key 3881 comes after 3882, so the keys in this
            // list do not rise steadily.
            dimensioning.IsHidden = (12280 & 1) == 1;
            dimensioning.Identifier = "BRW";
            dimensioning.MeasurementKey = new Key16((ushort)3881);
            dimensioning.OriginalMeasureAbbreviation = "BRW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem89 = dimensioning.Append();
            subitem89.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12284 is even, so it is not hidden. FormulaKey 3287 equals the dependency of the BNL
            // grading point keyed 3888.
            dimensioning.IsHidden = (12284 & 1) == 1;
            dimensioning.Identifier = "BNL";
            dimensioning.MeasurementKey = new Key16((ushort)3888);
            dimensioning.OriginalMeasureAbbreviation = "BNL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3287));
            ISizeSpecificDimensioningData subitem90 = dimensioning.Append();
            subitem90.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12289 is odd, so it is hidden. FormulaKey 3255 is the NeckC formula's first
            // reference.
            dimensioning.IsHidden = (12289 & 1) == 1;
            dimensioning.Identifier = "BHpW";
            dimensioning.MeasurementKey = new Key16((ushort)3895);
            dimensioning.OriginalMeasureAbbreviation = "BHpW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3255));
            ISizeSpecificDimensioningData subitem91 = dimensioning.Append();
            subitem91.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12297 is odd, so it is hidden. FormulaKey 718 returns here, the formulas' shared
            // base key.
            dimensioning.IsHidden = (12297 & 1) == 1;
            dimensioning.Identifier = "BHL";
            dimensioning.MeasurementKey = new Key16((ushort)3904);
            dimensioning.OriginalMeasureAbbreviation = "BHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66254)));
            ISizeSpecificDimensioningData subitem92 = dimensioning.Append();
            subitem92.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12308 is even, so it is not hidden.
            dimensioning.IsHidden = (12308 & 1) == 1;
            dimensioning.Identifier = "BHL";
            dimensioning.MeasurementKey = new Key16((ushort)3915);
            dimensioning.OriginalMeasureAbbreviation = "BHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3287));
            ISizeSpecificDimensioningData subitem93 = dimensioning.Append();
            subitem93.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12316 is even, so it is not hidden. FormulaKey 3371 is shared with the FHW entry
            // keyed 3987.
            dimensioning.IsHidden = (12316 & 1) == 1;
            dimensioning.Identifier = "BHW";
            dimensioning.MeasurementKey = new Key16((ushort)3923);
            dimensioning.OriginalMeasureAbbreviation = "BHW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3371));
            ISizeSpecificDimensioningData subitem94 = dimensioning.Append();
            subitem94.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12325 is odd, so it is hidden.
            dimensioning.IsHidden = (12325 & 1) == 1;
            dimensioning.Identifier = "BHL";
            dimensioning.MeasurementKey = new Key16((ushort)3932);
            dimensioning.OriginalMeasureAbbreviation = "BHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3287));
            ISizeSpecificDimensioningData subitem95 = dimensioning.Append();
            subitem95.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12333 is odd, so it is hidden. FormulaKey 3411 is shared with the FHW entry keyed
            // 3994, and both are grading point dependencies.
            dimensioning.IsHidden = (12333 & 1) == 1;
            dimensioning.Identifier = "BHL";
            dimensioning.MeasurementKey = new Key16((ushort)3940);
            dimensioning.OriginalMeasureAbbreviation = "BHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3411));
            ISizeSpecificDimensioningData subitem96 = dimensioning.Append();
            subitem96.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12341 is odd, so it is hidden.
            dimensioning.IsHidden = (12341 & 1) == 1;
            dimensioning.Identifier = "BHW";
            dimensioning.MeasurementKey = new Key16((ushort)3947);
            dimensioning.OriginalMeasureAbbreviation = "BHW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem97 = dimensioning.Append();
            subitem97.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12352 is even, so it is not hidden.
            dimensioning.IsHidden = (12352 & 1) == 1;
            dimensioning.Identifier = "BHL";
            dimensioning.MeasurementKey = new Key16((ushort)3958);
            dimensioning.OriginalMeasureAbbreviation = "BHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem98 = dimensioning.Append();
            subitem98.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12357 is odd, so it is hidden.
            dimensioning.IsHidden = (12357 & 1) == 1;
            dimensioning.Identifier = "BHW";
            dimensioning.MeasurementKey = new Key16((ushort)3963);
            dimensioning.OriginalMeasureAbbreviation = "BHW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem99 = dimensioning.Append();
            subitem99.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12361 is odd, so it is hidden. FormulaKey 718 again.
            dimensioning.IsHidden = (12361 & 1) == 1;
            dimensioning.Identifier = "FHL";
            dimensioning.MeasurementKey = new Key16((ushort)3970);
            dimensioning.OriginalMeasureAbbreviation = "FHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66254)));
            ISizeSpecificDimensioningData subitem100 = dimensioning.Append();
            subitem100.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12370 is even, so it is not hidden. FormulaKey 3287 equals the dependency the FHL
            // grading point keyed 3979 adds.
            dimensioning.IsHidden = (12370 & 1) == 1;
            dimensioning.Identifier = "FHL";
            dimensioning.MeasurementKey = new Key16((ushort)3979);
            dimensioning.OriginalMeasureAbbreviation = "FHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3287));
            ISizeSpecificDimensioningData subitem101 = dimensioning.Append();
            subitem101.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12378 is even, so it is not hidden. FormulaKey 3371 equals the dependency of the FHW
            // grading point keyed 3987.
            dimensioning.IsHidden = (12378 & 1) == 1;
            dimensioning.Identifier = "FHW";
            dimensioning.MeasurementKey = new Key16((ushort)3987);
            dimensioning.OriginalMeasureAbbreviation = "FHW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3371));
            ISizeSpecificDimensioningData subitem102 = dimensioning.Append();
            subitem102.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12385 is odd, so it is hidden. FormulaKey 3411 equals the dependency of the FHW
            // grading point keyed 3994.
            dimensioning.IsHidden = (12385 & 1) == 1;
            dimensioning.Identifier = "FHW";
            dimensioning.MeasurementKey = new Key16((ushort)3994);
            dimensioning.OriginalMeasureAbbreviation = "FHW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3411));
            ISizeSpecificDimensioningData subitem103 = dimensioning.Append();
            subitem103.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12392 is even, so it is not hidden.
            dimensioning.IsHidden = (12392 & 1) == 1;
            dimensioning.Identifier = "FHL";
            dimensioning.MeasurementKey = new Key16((ushort)4001);
            dimensioning.OriginalMeasureAbbreviation = "FHL";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem104 = dimensioning.Append();
            subitem104.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12396 is even, so it is not hidden.
            dimensioning.IsHidden = (12396 & 1) == 1;
            dimensioning.Identifier = "FHW";
            dimensioning.MeasurementKey = new Key16((ushort)4005);
            dimensioning.OriginalMeasureAbbreviation = "FHW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem105 = dimensioning.Append();
            subitem105.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12400 is even, so it is not hidden. FormulaKey 3335 equals the dependency of the BNW
            // grading point keyed 4009.
            dimensioning.IsHidden = (12400 & 1) == 1;
            dimensioning.Identifier = "BNW";
            dimensioning.MeasurementKey = new Key16((ushort)4009);
            dimensioning.OriginalMeasureAbbreviation = "BNW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3335));
            ISizeSpecificDimensioningData subitem106 = dimensioning.Append();
            subitem106.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12406 is even, so it is not hidden. FormulaKey 718 equals the dependency of the BNL
            // grading point keyed 4016.
            dimensioning.IsHidden = (12406 & 1) == 1;
            dimensioning.Identifier = "BNLp";
            dimensioning.MeasurementKey = new Key16((ushort)4016);
            dimensioning.OriginalMeasureAbbreviation = "BNLp";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66254)));
            ISizeSpecificDimensioningData subitem107 = dimensioning.Append();
            subitem107.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12414 is even, so it is not hidden. FormulaKey 3287 equals the dependency of the BNL
            // grading point keyed 4023.
            dimensioning.IsHidden = (12414 & 1) == 1;
            dimensioning.Identifier = "BNLp";
            dimensioning.MeasurementKey = new Key16((ushort)4023);
            dimensioning.OriginalMeasureAbbreviation = "BNLp";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16((ushort)3287));
            ISizeSpecificDimensioningData subitem108 = dimensioning.Append();
            subitem108.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12420 is even, so it is not hidden.
            dimensioning.IsHidden = (12420 & 1) == 1;
            dimensioning.Identifier = "BHpW";
            dimensioning.MeasurementKey = new Key16((ushort)4028);
            dimensioning.OriginalMeasureAbbreviation = "BHpW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem109 = dimensioning.Append();
            subitem109.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12424 is even, so it is not hidden.
            dimensioning.IsHidden = (12424 & 1) == 1;
            dimensioning.Identifier = "FHWp";
            dimensioning.MeasurementKey = new Key16((ushort)4031);
            dimensioning.OriginalMeasureAbbreviation = "FHWp";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem110 = dimensioning.Append();
            subitem110.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12429 is odd, so it is hidden. FormulaKey 718 equals the dependency of the FHLp
            // grading point keyed 4035.
            dimensioning.IsHidden = (12429 & 1) == 1;
            dimensioning.Identifier = "FHLp";
            dimensioning.MeasurementKey = new Key16((ushort)4035);
            dimensioning.OriginalMeasureAbbreviation = "FHLp";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66254)));
            ISizeSpecificDimensioningData subitem111 = dimensioning.Append();
            subitem111.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12434 is even, so it is not hidden.
            dimensioning.IsHidden = (12434 & 1) == 1;
            dimensioning.Identifier = "FBHW";
            dimensioning.MeasurementKey = new Key16((ushort)4040);
            dimensioning.OriginalMeasureAbbreviation = "FBHW";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem112 = dimensioning.Append();
            subitem112.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            dimensioning = DimRefs.AppendDimensioning();
            // 12439 is odd, so this last dimensioning is hidden. The grading point phase follows.
            dimensioning.IsHidden = (12439 & 1) == 1;
            dimensioning.Identifier = "FBLE";
            dimensioning.MeasurementKey = new Key16((ushort)4044);
            dimensioning.OriginalMeasureAbbreviation = "FBLE";
            dimensioning.FormulaKey = new Nullable<Key16>(new Key16(unchecked((ushort)66591)));
            ISizeSpecificDimensioningData subitem113 = dimensioning.Append();
            subitem113.ShapeSizeId = new System.Guid("bf5c992a-ab76-48c0-87c7-228cec613797");
            DimRefs.Append(dimensioning);


            // Third phase: grading points. Each gets a base key, a hidden flag, an identifier and
            // a description, plus zero or more position dependencies that name other entries by
            // Key16.
            ITableRefGradingPoint GpRef = shapeData.Grading.TableGradingPoint;
            // Every dependency created in this method is of kind
            // GradingPointDependendyKind.Position. The variable is reused, but each result is
            // appended before it is reassigned, so the reuse drops no earlier dependency.
            IGradingPointDependencyRef dependencyRef;

            // Reused across blocks like item and dimensioning. Each block calls GpRef.Append on it
            // before AppendRef supplies the next one.
            ITableItemRefGradingPoint gradingPoint;

            // Starts with key 3612, the same as the BNW dimensioning. 12453 is odd, so IsHidden is
            // true.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3612);
            gradingPoint.IsHidden = (12453 & 1) == 1;
            gradingPoint.Identifier = "BNW";
            gradingPoint.Description = "Back neckline width";

            // The dependency is created from gradingPoint and then added back to that same point.
            // Its key, 3620, is the MeasurementKey of the BNL dimensioning.
            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3620);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3255);
            gradingPoint.Identifier = "BNL";
            gradingPoint.Description = "Back Neckline length";
            GpRef.Append(gradingPoint);


            // 12482 is even, so it is not hidden. This point gets two dependencies before Append.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3617);
            gradingPoint.IsHidden = (12482 & 1) == 1;
            gradingPoint.Identifier = "FNW";
            gradingPoint.Description = "Front Neck Width (incl 0.5)";

            // 3631 is the key of the FNL grading point appended next and of the third FNL
            // dimensioning.
            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3631);
            gradingPoint.AddDependency(dependencyRef);

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // The second dependency uses the wrapped key 718 (66254 − 65536), the base key the
            // formula items share.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3197);
            gradingPoint.Identifier = "BNL";
            gradingPoint.Description = "Back Neckline length";
            GpRef.Append(gradingPoint);


            // 12521 is odd, so it is hidden. This point is appended with no dependency at all, so
            // dependencies are optional.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3631);
            gradingPoint.IsHidden = (12521 & 1) == 1;
            gradingPoint.Identifier = "FNL";
            gradingPoint.Description = "Front Neckline length";
            GpRef.Append(gradingPoint);


            // 12534 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3640);
            gradingPoint.IsHidden = (12534 & 1) == 1;
            gradingPoint.Identifier = "FHL";
            gradingPoint.Description = "Length of Front Half (incl. 0.5)";
            GpRef.Append(gradingPoint);


            // 12570 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3657);
            gradingPoint.IsHidden = (12570 & 1) == 1;
            gradingPoint.Identifier = "FHW";
            gradingPoint.Description = "Front Half Width (incl. 0.5)";
            GpRef.Append(gradingPoint);


            // 12607 is odd, so it is hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3667);
            gradingPoint.IsHidden = (12607 & 1) == 1;
            gradingPoint.Identifier = "FHL";
            gradingPoint.Description = "Length of Front Half";
            GpRef.Append(gradingPoint);


            // 12636 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3675);
            gradingPoint.IsHidden = (12636 & 1) == 1;
            gradingPoint.Identifier = "FDpL";
            gradingPoint.Description = "Front half - dart position - length";

            // Depends on 4072, a reference key of the FSh formula and the FormulaKey of the FDH
            // dimensioning.
            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)4072);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3197);
            gradingPoint.Identifier = "FHL";
            gradingPoint.Description = "Length of Front Half";
            GpRef.Append(gradingPoint);


            // 12693 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3682);
            gradingPoint.IsHidden = (12693 & 1) == 1;
            gradingPoint.Identifier = "FDpShW";
            gradingPoint.Description = "Front half - dart position - width from shoulder";

            // Depends on 4072, the same key as the point before.
            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)4072);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3197);
            gradingPoint.Identifier = "FDpL";
            gradingPoint.Description = "Front half - dart position - length";
            GpRef.Append(gradingPoint);


            // 12723 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3692);
            gradingPoint.IsHidden = (12723 & 1) == 1;
            gradingPoint.Identifier = "FDpL";
            gradingPoint.Description = "Front half - dart position - length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on the wrapped key 718.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 12762 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3709);
            gradingPoint.IsHidden = (12762 & 1) == 1;
            gradingPoint.Identifier = "FDH";
            gradingPoint.Description = "Front half - height of dart position from shoulder";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3197, the same key the dimensioning keyed 3709 has as its FormulaKey.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3197);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4072);
            gradingPoint.Identifier = "FShL";
            gradingPoint.Description = "Front shoulder length";
            GpRef.Append(gradingPoint);


            // 12800 is even, so it is not hidden at this point in the block.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3726);
            gradingPoint.IsHidden = (12800 & 1) == 1;
            gradingPoint.Identifier = "FShL";
            gradingPoint.Description = "Front shoulder length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3160, the AshL formula's reference key.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3160);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3255);
            gradingPoint.Identifier = "BNpDH";
            gradingPoint.Description = "Back neck - position of dart - height from shoulder";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3287, the FormulaKey of five dimensionings (BNL, BHL twice, FHL and
            // BNLp).
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3287);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3756);
            // 12829 is odd, so this assignment, made after both dependencies, sets IsHidden to
            // true.
            gradingPoint.IsHidden = (12829 & 1) == 1;
            gradingPoint.Identifier = "BRL";
            gradingPoint.Description = "Back neckline radius length";
            GpRef.Append(gradingPoint);


            // 12844 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3767);
            gradingPoint.IsHidden = (12844 & 1) == 1;
            gradingPoint.Identifier = "BShL";
            gradingPoint.Description = "Back shoulder length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on the wrapped key 718.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 12873 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3772);
            gradingPoint.IsHidden = (12873 & 1) == 1;
            gradingPoint.Identifier = "BShL";
            gradingPoint.Description = "Back shoulder length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3160, the AshL formula key, as the FShL point above does.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3160);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            gradingPoint.Identifier = "BBLE";
            gradingPoint.Description = "Back body length - end";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3197.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3197);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3784);
            // 12891 is odd, so this later assignment also sets IsHidden to true.
            gradingPoint.IsHidden = (12891 & 1) == 1;
            gradingPoint.Identifier = "BBLE";
            gradingPoint.Description = "Back body length - end";
            GpRef.Append(gradingPoint);


            // 12910 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3801);
            gradingPoint.IsHidden = (12910 & 1) == 1;
            gradingPoint.Identifier = "BBC";
            gradingPoint.Description = "Back body circumference";
            GpRef.Append(gradingPoint);


            // 12936 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3806);
            gradingPoint.IsHidden = (12936 & 1) == 1;
            gradingPoint.Identifier = "BBC";
            gradingPoint.Description = "Back body circumference";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3070 is the BBLE formula's first reference and the MeasurementKey of two BBLE
            // dimensionings.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3070);
            gradingPoint.AddDependency(dependencyRef);

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3795 is the MeasurementKey of the BBC dimensioning whose FormulaKey is 3197.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3795);
            gradingPoint.AddDependency(dependencyRef);
            // 4115 is also the FormulaKey of the BBLE dimensioning keyed 3806 and the BBC
            // dimensioning keyed 3822.
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4115);
            gradingPoint.Identifier = "BAshL";
            gradingPoint.Description = "Back armhole length";
            GpRef.Append(gradingPoint);


            // 12956 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3822);
            gradingPoint.IsHidden = (12956 & 1) == 1;
            gradingPoint.Identifier = "BBC";
            gradingPoint.Description = "Back body circumference";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on the wrapped key 718.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3829);
            // 12990 is even, so this later assignment keeps IsHidden false.
            gradingPoint.IsHidden = (12990 & 1) == 1;
            gradingPoint.Identifier = "BBC";
            gradingPoint.Description = "Back body circumference";
            GpRef.Append(gradingPoint);


            // 13024 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3836);
            gradingPoint.IsHidden = (13024 & 1) == 1;
            gradingPoint.Identifier = "FBC";
            gradingPoint.Description = "Front body circumference";
            GpRef.Append(gradingPoint);


            // 13051 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3843);
            gradingPoint.IsHidden = (13051 & 1) == 1;
            gradingPoint.Identifier = "FBHL";
            gradingPoint.Description = "Front body hip length";
            GpRef.Append(gradingPoint);


            // 13075 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3851);
            gradingPoint.IsHidden = (13075 & 1) == 1;
            gradingPoint.Identifier = "FBWp";
            gradingPoint.Description = "Front body waist position";
            GpRef.Append(gradingPoint);


            // 13098 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3859);
            gradingPoint.IsHidden = (13098 & 1) == 1;
            gradingPoint.Identifier = "FBLE";
            gradingPoint.Description = "Length front body - end";
            GpRef.Append(gradingPoint);


            // 13117 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3868);
            gradingPoint.IsHidden = (13117 & 1) == 1;
            gradingPoint.Identifier = "BRL";
            gradingPoint.Description = "Bra Band - Length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3197 equals the FormulaKey of the BRL dimensioning keyed 3868.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3197);
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13128 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3873);
            gradingPoint.IsHidden = (13128 & 1) == 1;
            gradingPoint.Identifier = "BRW";
            gradingPoint.Description = "Bra waist Width";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3273 equals the FormulaKey of the BRW dimensioning keyed 3873.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3273);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3882);
            // 13140 is even, so IsHidden stays false.
            gradingPoint.IsHidden = (13140 & 1) == 1;
            gradingPoint.Identifier = "BRL";
            gradingPoint.Description = "Bra Band - Length";
            GpRef.Append(gradingPoint);


            // 13164 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3881);
            gradingPoint.IsHidden = (13164 & 1) == 1;
            gradingPoint.Identifier = "BRW";
            gradingPoint.Description = "Bra waist Width";
            GpRef.Append(gradingPoint);


            // 13177 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3888);
            gradingPoint.IsHidden = (13177 & 1) == 1;
            gradingPoint.Identifier = "BNL";
            gradingPoint.Description = "Back Neck Line";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3287 equals the FormulaKey of the BNL dimensioning keyed 3888.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3287);
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13196 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3895);
            gradingPoint.IsHidden = (13196 & 1) == 1;
            gradingPoint.Identifier = "BHpW";
            gradingPoint.Description = "Breast Half Point - Width";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3255, the NeckC formula's first reference and the FormulaKey of the BHpW
            // dimensioning.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3255);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16(unchecked((ushort)66254));
            gradingPoint.Identifier = "BHL";
            gradingPoint.Description = "Bodice Half Length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3287.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3287);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3904);
            // 13204 is even, so IsHidden stays false.
            gradingPoint.IsHidden = (13204 & 1) == 1;
            gradingPoint.Identifier = "BHL";
            gradingPoint.Description = "Bodice Half Length";
            GpRef.Append(gradingPoint);


            // 13213 is odd, so it is hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3915);
            gradingPoint.IsHidden = (13213 & 1) == 1;
            gradingPoint.Identifier = "BHL";
            gradingPoint.Description = "Bodice Half Length";
            GpRef.Append(gradingPoint);


            // 13218 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3923);
            gradingPoint.IsHidden = (13218 & 1) == 1;
            gradingPoint.Identifier = "BHW";
            gradingPoint.Description = "Bodice Half Width";
            GpRef.Append(gradingPoint);


            // 13227 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3932);
            gradingPoint.IsHidden = (13227 & 1) == 1;
            gradingPoint.Identifier = "BHL";
            gradingPoint.Description = "Bodice Half Length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3287, the FormulaKey of the BHL dimensioning keyed 3932.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3287);
            gradingPoint.AddDependency(dependencyRef);
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3940);
            // 13233 is odd, so IsHidden remains true.
            gradingPoint.IsHidden = (13233 & 1) == 1;
            gradingPoint.Identifier = "BHL";
            gradingPoint.Description = "Bodice Half Length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on 3411, the FormulaKey of the BHL dimensioning keyed 3940.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3411);
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13241 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3947);
            gradingPoint.IsHidden = (13241 & 1) == 1;
            gradingPoint.Identifier = "BHW";
            gradingPoint.Description = "Bodice Half Width (incl. 0.25)";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on the wrapped key 718.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13252 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3958);
            gradingPoint.IsHidden = (13252 & 1) == 1;
            gradingPoint.Identifier = "BHL";
            gradingPoint.Description = "Bodice Half Length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on the wrapped key 718.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13257 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3963);
            gradingPoint.IsHidden = (13257 & 1) == 1;
            gradingPoint.Identifier = "BHW";
            gradingPoint.Description = "Bodice Half Width";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on the wrapped key 718.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13261 is odd, so it is hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3970);
            gradingPoint.IsHidden = (13261 & 1) == 1;
            gradingPoint.Identifier = "FHL";
            gradingPoint.Description = "Front Half Length";
            GpRef.Append(gradingPoint);


            // 13270 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3979);
            gradingPoint.IsHidden = (13270 & 1) == 1;
            gradingPoint.Identifier = "FHL";
            gradingPoint.Description = "Front Half Length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3287 matches the FormulaKey of the FHL dimensioning with the same key, 3979.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3287);
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13278 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3987);
            gradingPoint.IsHidden = (13278 & 1) == 1;
            gradingPoint.Identifier = "FHW";
            gradingPoint.Description = "Front Half Width (incl. 0.25)";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3371 matches the FormulaKey of the FHW dimensioning keyed 3987.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3371);
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13285 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)3994);
            gradingPoint.IsHidden = (13285 & 1) == 1;
            gradingPoint.Identifier = "FHW";
            gradingPoint.Description = "Front Half Width";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3411 matches the FormulaKey of the FHW dimensioning keyed 3994.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3411);
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13292 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4001);
            gradingPoint.IsHidden = (13292 & 1) == 1;
            gradingPoint.Identifier = "FHL";
            gradingPoint.Description = "Front Half Length";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on the wrapped key 718.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13296 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4005);
            gradingPoint.IsHidden = (13296 & 1) == 1;
            gradingPoint.Identifier = "FHW";
            gradingPoint.Description = "Front Half Width";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // Depends on the wrapped key 718.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13300 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4009);
            gradingPoint.IsHidden = (13300 & 1) == 1;
            gradingPoint.Identifier = "BNW";
            gradingPoint.Description = "Back Neck width";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3335 matches the FormulaKey of the BNW dimensioning keyed 4009.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3335);
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13306 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4016);
            gradingPoint.IsHidden = (13306 & 1) == 1;
            gradingPoint.Identifier = "BNL";
            gradingPoint.Description = "Back Neck Line";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 718 matches the FormulaKey of the BNLp dimensioning keyed 4016.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13314 is even, so it is not hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4023);
            gradingPoint.IsHidden = (13314 & 1) == 1;
            gradingPoint.Identifier = "BNL";
            gradingPoint.Description = "Back Neck Line";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 3287 matches the FormulaKey of the BNLp dimensioning keyed 4023.
            dependencyRef.KindPositionGradingPoint = new Key16((ushort)3287);
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13320 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4028);
            gradingPoint.IsHidden = (13320 & 1) == 1;
            gradingPoint.Identifier = "BHpW";
            gradingPoint.Description = "Bodice Half Point Width";
            GpRef.Append(gradingPoint);


            // 13324 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4031);
            gradingPoint.IsHidden = (13324 & 1) == 1;
            gradingPoint.Identifier = "FHWp";
            gradingPoint.Description = "Front Half Waist Position";
            GpRef.Append(gradingPoint);


            // 13329 is odd, so it is hidden.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4035);
            gradingPoint.IsHidden = (13329 & 1) == 1;
            gradingPoint.Identifier = "FHLp";
            gradingPoint.Description = "Front Half Length Position";

            dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            // 718 matches the FormulaKey of the FHLp dimensioning keyed 4035.
            dependencyRef.KindPositionGradingPoint = new Key16(unchecked((ushort)66254));
            gradingPoint.AddDependency(dependencyRef);
            GpRef.Append(gradingPoint);


            // 13334 is even, so it is not hidden. No dependencies.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4040);
            gradingPoint.IsHidden = (13334 & 1) == 1;
            gradingPoint.Identifier = "FBHW";
            gradingPoint.Description = "Front Body Hip Width";
            GpRef.Append(gradingPoint);


            // 13339 is odd, so this last grading point is hidden. After it is appended the method
            // returns, with all three tables filled.
            gradingPoint = GpRef.AppendRef();
            gradingPoint.BaseMeasurementKey = new Key16((ushort)4044);
            gradingPoint.IsHidden = (13339 & 1) == 1;
            gradingPoint.Identifier = "FBLE";
            gradingPoint.Description = "Length of Front Body End";
            GpRef.Append(gradingPoint);

        }

    }
}
