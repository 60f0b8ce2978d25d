/*
 * Fills an IShapeData with one fixed template: reference measurements, formulas, dimensionings and
 * grading points, three fabric pieces, the "fabricGroups" key list in model metadata, and several
 * single shapes held by the shape size whose group key is the c51d1e00 Guid. Apart from keys
 * already stored under "fabricGroups", every value written is a literal; the only content read
 * back from shapeData is existing sizes, shapes, line items and metadata. The table sections add
 * rows without checking what is already there. The shape section finds each shape by metadata key
 * and then either creates it or appends the line segments it lacks.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Template setter behind ITelrozoTemplateSetter with no fields, so nothing carries over
    /// between calls; all of its work happens inside SetTemplateData, on the shapeData that is
    /// passed in.
    /// </summary>
    public sealed class TelrozoTemplateSetter113basicData : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Empty constructor; the class keeps no state, so there is nothing to initialize.
        /// </summary>
        public TelrozoTemplateSetter113basicData()
        {
        }

        /// <summary>
        /// Writes the template in a fixed order: measurement table, formula table, dimensioning
        /// table, grading-point table, fabric-piece table, fabricGroups metadata, then the shapes
        /// of the group size. The order matters. basicSize is read before the shape size may be
        /// created, and later shape lookups see shapes added by earlier blocks in the same call.
        /// shapeData must not be null, and its table getters must return tables, because every
        /// result is dereferenced without a check.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Takes the first shape size whose GroupKey equals the template's group Guid;
            // FirstOrDefault gives null when none matches. The value is read only here and is
            // never refreshed afterwards, so a size created further down in this call is not seen
            // through basicSize. new Guid(string) parses the literal again on every evaluation,
            // including once per size inside the lambda.
            IShapeSize basicSize = shapeData.GetShapeSizes().FirstOrDefault(a => a.GroupKey == new Guid("c51d1e00-136e-458c-9017-9325c28fae66"));
            // Fetched once and reused for all 41 measurement rows below. The formula,
            // dimensioning, grading-point and fabric-piece tables are fetched the same way later,
            // each just before its own rows.
            ITableRefMeasurement refMeasurement = shapeData.GetTableRefMeasurement();

            // Every measurement row follows the same steps. The row is created from the table and
            // given a print flag and the group key. It gets a basic measurement name, plus the
            // next number as its header name. One size-specific value for the group Guid is
            // attached. Only then is the row passed to AddItem, so each row is complete before it
            // is added.
            ITableItemRefMeasurement refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            // PrintOnMS is true for the 36 rows that carry a basic measurement name (1004 to
            // 1074). It is false only for the five rows at the end, which carry just a header
            // name.
            refMeasurementItem1.PrintOnMS = true;
            // This Guid literal is written as GroupKey and ShapeSizeId on every row of every table
            // and is also the key of the shape size; no constant holds it, so changing the group
            // means editing each occurrence by hand.
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // Basic name and header name come in even/odd pairs: 1004/1005 here, 1006/1007 next,
            // and so on up to 1074/1075. The even number is the one the formulas cite through
            // Key16; for example, 1004 is the first reference of the b/2 formula below.
            refMeasurementItem1.SetBasicMeasurementName(1004);
            refMeasurementItem1.SetRefHeaderName(1005);
            // The value lives in a size-specific entry bound to the group Guid through
            // ShapeSizeId; the row itself holds no length, only names, flags and this entry.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 22.5 is the number that the b/2 formula's stored result of 11.25 is half of.
            sizeSpecificMeasurement.LengthInCm = 22.5;
            // The row is added only after all of its fields are set. The same local variables are
            // then reassigned for the next row, so a row that was not added by this point would no
            // longer be reachable.
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1006 and 1008 are cited only by the b/2 formula. There 1006 is the one reference in
            // the whole formula table built with the flag true; every other reference passes
            // false.
            refMeasurementItem1.SetBasicMeasurementName(1006);
            refMeasurementItem1.SetRefHeaderName(1007);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 4;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1008);
            refMeasurementItem1.SetRefHeaderName(1009);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 0.75;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1010);
            refMeasurementItem1.SetRefHeaderName(1011);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 2.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1012);
            refMeasurementItem1.SetRefHeaderName(1013);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 6.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1014);
            refMeasurementItem1.SetRefHeaderName(1015);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 0.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1016);
            refMeasurementItem1.SetRefHeaderName(1017);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 12.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1018);
            refMeasurementItem1.SetRefHeaderName(1019);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 7.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1020);
            refMeasurementItem1.SetRefHeaderName(1021);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 14;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1022);
            refMeasurementItem1.SetRefHeaderName(1023);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 179;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1024);
            refMeasurementItem1.SetRefHeaderName(1025);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 20.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1026);
            refMeasurementItem1.SetRefHeaderName(1027);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 20.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1028);
            refMeasurementItem1.SetRefHeaderName(1029);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 13.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1030);
            refMeasurementItem1.SetRefHeaderName(1031);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 3.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1032 is the sole reference of the formula printed as "g". It is also listed by the
            // two formulas whose texts add g to, or subtract from g, the sum s_1/2+s_2/2.
            refMeasurementItem1.SetBasicMeasurementName(1032);
            refMeasurementItem1.SetRefHeaderName(1033);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 35.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1034 is listed by every formula whose print text contains h'. That runs from the
            // aspect_ratio formulas through the ratio formulas to the last one with tan(alpha_1).
            refMeasurementItem1.SetBasicMeasurementName(1034);
            refMeasurementItem1.SetRefHeaderName(1035);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 6;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1036 is the only reference of the s_2/2 formula, whose stored 41.75 is half of this
            // 83.5. Every formula that mentions s_2 lists it.
            refMeasurementItem1.SetBasicMeasurementName(1036);
            refMeasurementItem1.SetRefHeaderName(1037);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 83.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1038 alone backs the s_1/2 formula, whose stored 9.75 is half of this 19.5. Every
            // formula that mentions s_1 lists it next to 1036.
            refMeasurementItem1.SetBasicMeasurementName(1038);
            refMeasurementItem1.SetRefHeaderName(1039);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 19.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1040);
            refMeasurementItem1.SetRefHeaderName(1041);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 7.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1042 is listed only by the three formulas whose print text adds "+h*" (headers 1087,
            // 1097 and 1099). It is not listed by the formulas that only subtract h* inside
            // (h'-h"-h*).
            refMeasurementItem1.SetBasicMeasurementName(1042);
            refMeasurementItem1.SetRefHeaderName(1043);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 19;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1044);
            refMeasurementItem1.SetRefHeaderName(1045);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 20;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1046 is referenced only by the formula whose text starts with (d/4), header 1098,
            // where it is appended as the last reference.
            refMeasurementItem1.SetBasicMeasurementName(1046);
            refMeasurementItem1.SetRefHeaderName(1047);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 0.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1048, together with 1064 further down, is listed by each formula containing the term
            // (h'-h"-h*). Neither is listed by the formula that uses h' alone, header 1095.
            refMeasurementItem1.SetBasicMeasurementName(1048);
            refMeasurementItem1.SetRefHeaderName(1049);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1050);
            refMeasurementItem1.SetRefHeaderName(1051);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 9.3;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1052);
            refMeasurementItem1.SetRefHeaderName(1053);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 9.2;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1054 is referenced only by the last formula, the one multiplied by tan(alpha_1),
            // where it is appended after all the other keys.
            refMeasurementItem1.SetBasicMeasurementName(1054);
            refMeasurementItem1.SetRefHeaderName(1055);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 128.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1056);
            refMeasurementItem1.SetRefHeaderName(1057);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 10.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1058);
            refMeasurementItem1.SetRefHeaderName(1059);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 22.25;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1060);
            refMeasurementItem1.SetRefHeaderName(1061);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 48.25;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1062);
            refMeasurementItem1.SetRefHeaderName(1063);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 6.25;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1064);
            refMeasurementItem1.SetRefHeaderName(1065);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 65;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1066);
            refMeasurementItem1.SetRefHeaderName(1067);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 51.25;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1068);
            refMeasurementItem1.SetRefHeaderName(1069);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 5.75;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 1070, and 1072 and 1074 after it, reappear below. The dimensioning rows use them as
            // CanBeFittedAfterStyleReceipt keys, and 1074 is also the ShapeReferenceId of every
            // grading point.
            refMeasurementItem1.SetBasicMeasurementName(1070);
            refMeasurementItem1.SetRefHeaderName(1071);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 57.75;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1072);
            refMeasurementItem1.SetRefHeaderName(1073);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 3.75;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = true;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetBasicMeasurementName(1074);
            refMeasurementItem1.SetRefHeaderName(1075);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 4.15;
            refMeasurement.AddItem(refMeasurementItem1);

            // The last five measurement rows differ from the rest: PrintOnMS is false and no basic
            // measurement name is set, only a header name. Their headers 1085, 1083, 1079, 1081
            // and 1077 are added out of numeric order. Four of them, 1079, 1081, 1083 and 1085,
            // are the same numbers the dimensioning rows use as point ids and the grading points
            // use as formula or reference keys.
            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = false;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // No formula reference list cites any of these five header numbers; the formulas refer
            // only to the even basic names of the printed rows.
            refMeasurementItem1.SetRefHeaderName(1085);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // The two 20.5 values here repeat the values given to 1024 and 1026 above, but each
            // row still owns a separate size-specific entry.
            sizeSpecificMeasurement.LengthInCm = 20.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = false;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetRefHeaderName(1083);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 20.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = false;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetRefHeaderName(1079);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 5.5;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = false;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetRefHeaderName(1081);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 2;
            refMeasurement.AddItem(refMeasurementItem1);

            refMeasurementItem1 = refMeasurement.AddNewRefMeasurementItem();
            refMeasurementItem1.PrintOnMS = false;
            refMeasurementItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refMeasurementItem1.SetRefHeaderName(1077);
            sizeSpecificMeasurement = refMeasurementItem1.AddNewSpecificMeasurementItem();
            sizeSpecificMeasurement.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecificMeasurement.LengthInCm = 0.5;
            refMeasurement.AddItem(refMeasurementItem1);

            // Each formula row pairs a print text with the list of measurement keys it reads and a
            // stored result. Nothing in this method evaluates PrintInfo. LengthInCm is a literal,
            // so editing a measurement above leaves every formula result as it is until that
            // literal is recomputed and replaced by hand.
            ITableRefFormula refFormula = shapeData.GetTableRefFormula();
            ITableItemRefFormula refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            // PrintInfo is only a string here. The symbols in it (b, h', s_1, g and so on) are not
            // resolved by this method; the Key16 list is what ties the formula to measurement
            // rows.
            refFormulaItem1.PrintInfo = "b/2";
            // Each reference is a flag plus a Key16 whose number matches a basic measurement name
            // above. This list is the only one in the table with a true flag, on 1006.
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1004)),
                new UsedMeasurementOrFormulaReference(true, new Key16(1006)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1008)),
            };
            // Every formula row is printed; the only unprinted rows in this method are the last
            // five measurement rows.
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // Formula headers are 1084, then 1086 through 1099 in steps of one, fifteen rows in
            // all. 1085 is not used here; it is the header of one of the unprinted measurement
            // rows.
            refFormulaItem1.SetRefHeaderName(1084);
            // As with the measurements, each formula carries one size-specific entry for the group
            // Guid, and that entry holds its result.
            ISizeSpecificMeasurementOrFormulaData sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 11.25 is half of the 22.5 stored for 1004, the first key in this reference list.
            sizeSpecific.LengthInCm = 11.25;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            // The backslash escapes a double quote, so the stored text is (h'-h"-h*)*aspect_ratio.
            // The reference list names 1034, 1048 and 1064.
            refFormulaItem1.PrintInfo = "(h'-h\"-h*)*aspect_ratio";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1034)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1048)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1064)),
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1086);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // A precomputed literal at full double precision. No line here derives it, so it must
            // be replaced as a whole if any input changes.
            sizeSpecific.LengthInCm = 1130.2536928860953;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            // The text extends the previous formula by +h*; the only reference added to the list
            // is 1042, placed second.
            refFormulaItem1.PrintInfo = "(h'-h\"-h*)*aspect_ratio+h*";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false,new Key16(1034)),
                new UsedMeasurementOrFormulaReference(false,new Key16(1042)),
                new UsedMeasurementOrFormulaReference(false,new Key16(1048)),
                new UsedMeasurementOrFormulaReference(false,new Key16(1064)),
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1087);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 1138.0050192731145;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            refFormulaItem1.PrintInfo = "s_2/2";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036))
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1088);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 41.75 = 83.5 / 2, the value stored for 1036.
            sizeSpecific.LengthInCm = 41.75;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            refFormulaItem1.PrintInfo = "s_1/2";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1038))
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // Header 1089 is one of the point ids the dimensioning rows measure to or from. The
            // same holds for the formula headers 1087, 1091, 1093, 1097 and 1099.
            refFormulaItem1.SetRefHeaderName(1089);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 9.75;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            refFormulaItem1.PrintInfo = "s_1/2+s_2/2";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038))
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1090);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 51.5 = 9.75 + 41.75, the two stored halves of the s_1/2 and s_2/2 rows above.
            sizeSpecific.LengthInCm = 51.5;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            refFormulaItem1.PrintInfo = "s_1/2-s_2/2";
            // Same two references as the sum above; only the operator in the print text differs.
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038))
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1091);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 32;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            refFormulaItem1.PrintInfo = "g";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1032))
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1092);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // The g formula reads one key, 1032. Its stored 58 is one of the two addends of the
            // 109.5 two rows below.
            sizeSpecific.LengthInCm = 58;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            refFormulaItem1.PrintInfo = "s_1/2+s_2/2+g";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1032))
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1093);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            // 109.5 = 51.5 + 58, the stored results of the s_1/2+s_2/2 and g rows.
            sizeSpecific.LengthInCm = 109.5;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            refFormulaItem1.PrintInfo = "g-(s_1/2+s_2/2)";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1032))
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1094);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 38.25;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            // The reference list holds 1036, 1038 and 1034 in that order, which is not the order
            // the symbols appear in the text. Array order here does not mirror PrintInfo.
            refFormulaItem1.PrintInfo = "((s_1/2+s_2/2)/(s_1+s_2/2))*h'";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1034)),
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1095);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 84.34079045501237;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            // Replaces h' in the previous text with (h'-h"-h*), and 1048 and 1064 join the
            // reference list accordingly.
            refFormulaItem1.PrintInfo = "((s_1/2+s_2/2)/(s_1+s_2/2))*(h'-h\"-h*)";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1034)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1048)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1064)),
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1096);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 78.61377294415971;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            // Adds h* to the previous term; 1042 is inserted fourth in the list, between 1034 and
            // 1048.
            refFormulaItem1.PrintInfo = "((s_1/2+s_2/2)/(s_1+s_2/2))*(h'-h\"-h*)+h*";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1034)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1042)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1048)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1064)),
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1097);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 91.22848474643608;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            // Scales the term of header 1096 by (d/4); 1046 is appended last in the reference
            // list.
            refFormulaItem1.PrintInfo = "(d/4)*((s_1/2+s_2/2)/(s_1+s_2/2))*(h'-h\"-h*)";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1034)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1048)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1064)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1046)),
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1098);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 17.652696923218843;
            refFormula.AddItem(refFormulaItem1);

            refFormulaItem1 = refFormula.AddNewRefFormulaItem();
            // The longest formula: the term of header 1097 multiplied by tan(alpha_1), with 1054
            // appended. Its header, 1099, is the second point of one dimensioning row and the
            // FormulaKey of the last horizontal grading point.
            refFormulaItem1.PrintInfo = "(((s_1/2+s_2/2)/(s_1+s_2/2))*(h'-h\"-h*)+h*)*tan(alpha_1)";
            refFormulaItem1.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
            {
                new UsedMeasurementOrFormulaReference(false, new Key16(1036)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1038)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1034)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1042)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1048)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1064)),
                new UsedMeasurementOrFormulaReference(false, new Key16(1054)),
            };
            refFormulaItem1.PrintOnMS = true;
            refFormulaItem1.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refFormulaItem1.SetRefHeaderName(1099);
            sizeSpecific = refFormulaItem1.AddNewSpecificMeasurementItem();
            sizeSpecific.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            sizeSpecific.LengthInCm = 229.48604857823006;
            refFormula.AddItem(refFormulaItem1);

            // Each dimensioning row measures between two point ids along a chosen axis. Every row
            // is built in the same order: header, panorama key, id, fit key, then an empty
            // size-specific entry for the group Guid. Next comes a concrete dimensioning with two
            // points, an align type and a coordinate type, and finally AddItem.
            ITableRefDimensioning tableRefDimensioning = shapeData.GetTableRefDimensioning();
            ITableItemRefDimensioning refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            // 135345 is the header name only on this first row, and it is also the ShapeMirrorId
            // of the first fabric piece below. The later rows use header names from 1103 upward.
            refDimItem1.SetRefHeaderName(135345);
            // 126929 is passed to SetIsUsedForPanorama on every dimensioning row and every grading
            // point. It is also the header name of all three fabric pieces.
            refDimItem1.SetIsUsedForPanorama(126929);
            // Ids are set explicitly, not taken from the row's position: they run 1099 to 1105,
            // then 1107, 1108 and 1111.
            refDimItem1.SetId(1099);
            // 1070 is the basic name of the measurement holding 57.75. Later rows switch to 1072
            // (3.75) or 1074 (4.15).
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1070);
            // The size-specific entry gets only a ShapeSizeId; unlike measurement and formula
            // entries, no length is assigned. It is created from the row and then handed back
            // through SetSpecificDimensioningData.
            ISizeSpecificDimensioningData refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            // Horizontal alignment with PositiveX is the setting of the first seven rows. Points
            // 1079 and 1081 match two of the unprinted measurement headers.
            IConcreteDimensioningData refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            // In every row the second point id is larger than the first, and the first is always
            // one of 1079, 1081, 1087 or 1089.
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1079);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1081);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.PositiveX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            refDimItem1.SetRefHeaderName(1103);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1100);
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1070);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1081);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1083);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.PositiveX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            // This row and the next both have header name 1104; they differ in id (1101, 1102) and
            // in second point (1085, 1087).
            refDimItem1.SetRefHeaderName(1104);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1101);
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1070);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1079);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1085);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.PositiveX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            refDimItem1.SetRefHeaderName(1104);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1102);
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1070);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1079);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1087);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.PositiveX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            refDimItem1.SetRefHeaderName(1105);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1103);
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1070);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1079);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1089);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.PositiveX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            refDimItem1.SetRefHeaderName(1106);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1104);
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1070);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1079);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1091);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.PositiveX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            refDimItem1.SetRefHeaderName(1107);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1105);
            // Fit key 1072 instead of 1070. The row measures from 1087 to 1099, the headers of the
            // aspect_ratio+h* formula and of the tan(alpha_1) formula.
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1072);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1087);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1099);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.PositiveX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            refDimItem1.SetRefHeaderName(1109);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1107);
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1070);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1079);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1093);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            // NegativeX is used on two rows, this one and id 1108; the last row, id 1111, uses
            // NonNegative.
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.NegativeX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            refDimItem1.SetRefHeaderName(1110);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1108);
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1072);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1087);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1097);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.NegativeX;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            // The last row measures from 1089 to 1091, the s_1/2 and s_1/2-s_2/2 formula headers,
            // with fit key 1074 and NonNegative coordinates.
            refDimItem1 = tableRefDimensioning.AddNewRefDimensioningItem();
            refDimItem1.SetRefHeaderName(1113);
            refDimItem1.SetIsUsedForPanorama(126929);
            refDimItem1.SetId(1111);
            refDimItem1.CanBeFittedAfterStyleReceipt = new Key16(1074);
            refDim = refDimItem1.AddNewSpecificDimensioningData();
            refDim.ShapeSizeId = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            refDimItem1.SetSpecificDimensioningData(refDim);
            refConcreteDimensioning = refDimItem1.AddNewRefConcreteDimensioning();
            refConcreteDimensioning.FirstPointReferenceId = new Key16(1089);
            refConcreteDimensioning.SecondPointReferenceId = new Key16(1091);
            refConcreteDimensioning.AlignType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign.Horizontal;
            refConcreteDimensioning.CoordinateType = Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate.NonNegative;
            refDimItem1.SetConcreteDimensioning(refConcreteDimensioning);
            tableRefDimensioning.AddItem(refDimItem1);

            // Grading points are added in two runs: ids 1110 to 1129 each carry one HorzFormula
            // dependency, and ids 1130 to 1144 each carry one VertFormula dependency. All 35 share
            // ShapeReferenceId 1074, IsHorizontalDimensionRight false and panorama key 126929.
            // They differ in header name and in how the dependency points at its target.
            ITableRefGradingPoint tableRefGradingPoint = shapeData.GetTableRefGradingPoint();
            ITableItemRefGradingPoint gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            // Header names run from 1099 upward but are not unique across the table: 1117, 1107
            // and 1130 each appear twice.
            gpItem.SetRefHeaderName(1099);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            //   Set of dependences at the grading point: GP-Dimensions
            IGradingPointDependencyRef gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1079);
            gpItem.AddDependency(gpDependency);
            // SetId is called after the dependency is attached. Ids rise by one per item from 1110
            // to 1144 with no gaps, even where header names repeat.
            gpItem.SetId(1110);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1100);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1081);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1111);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1101);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1083);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1112);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1102);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            // This variant sets RefLinePosition to None and a ReferenceId instead of a FormulaKey;
            // 1079 is again one of the unprinted measurement header numbers.
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.None;
            gpDependency.ReferenceId = new Key16(1079);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1113);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1103);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1085);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1114);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1104);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.None;
            gpDependency.ReferenceId = new Key16(1079);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1115);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1105);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1083);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1116);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1106);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.None;
            gpDependency.ReferenceId = new Key16(1089);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1117);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1107);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.None;
            gpDependency.ReferenceId = new Key16(1093);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1118);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1108);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1097);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1119);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1109);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.None;
            gpDependency.ReferenceId = new Key16(1093);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1120);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1110);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            // NonNegative orientation first appears here. In the horizontal run it is used with
            // reference ids 1079, 1085, 1089, 1091 and 1093.
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1079);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1121);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1111);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1089);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1122);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1112);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1079);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1123);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1113);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1085);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1124);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1114);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1089);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1125);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1115);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1097);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1126);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1116);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1093);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1127);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1117);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1091);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1128);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1117);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.HorzFormula, DependencyType.Positive);
            // The last horizontal item points by FormulaKey at 1099, the header of the
            // tan(alpha_1) formula.
            gpDependency.FormulaKey = new Key16(1099);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1129);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1118);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            // First vertical item: the kind switches to VertFormula. The type here is Positive;
            // the next four items use Negative.
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1083);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1130);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1119);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Negative);
            // OnHorizontalAxis appears only in the vertical run, for references 1079, 1081, 1083
            // and 1085.
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnHorizontalAxis;
            gpDependency.ReferenceId = new Key16(1079);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1131);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1120);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Negative);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnHorizontalAxis;
            gpDependency.ReferenceId = new Key16(1081);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1132);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1121);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Negative);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnHorizontalAxis;
            gpDependency.ReferenceId = new Key16(1083);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1133);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1122);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Negative);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnHorizontalAxis;
            gpDependency.ReferenceId = new Key16(1085);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1134);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1123);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Positive);
            gpDependency.FormulaKey = new Key16(1091);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1135);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1124);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Negative);
            // OnVerticalAxis is paired with Negative for 1093, 1095 and 1097. For 1099 there is
            // one item of each sign: Positive, then Negative.
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnVerticalAxis;
            gpDependency.ReferenceId = new Key16(1093);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1136);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1125);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Negative);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnVerticalAxis;
            gpDependency.ReferenceId = new Key16(1095);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1137);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1126);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Negative);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnVerticalAxis;
            gpDependency.ReferenceId = new Key16(1097);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1138);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1127);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnVerticalAxis;
            gpDependency.ReferenceId = new Key16(1099);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1139);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1128);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Negative);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.OnVerticalAxis;
            gpDependency.ReferenceId = new Key16(1099);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1140);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1129);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1085);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1141);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            // Header name 1107 is the same one used in the horizontal run, by id 1118.
            gpItem.SetRefHeaderName(1107);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1097);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1142);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            gpItem.SetRefHeaderName(1130);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Positive);
            // KneeHeight orientation is used only on this item, with reference 1079.
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.KneeHeight;
            gpDependency.ReferenceId = new Key16(1079);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1143);
            tableRefGradingPoint.AddItem(gpItem);

            gpItem = tableRefGradingPoint.AddNewRefGradingPointItem();
            // Shares header name 1130 with the previous item; this is the last grading point, id
            // 1144, with NonNegative orientation and reference 1085.
            gpItem.SetRefHeaderName(1130);
            gpItem.ShapeReferenceId = new Key16(1074);
            gpItem.IsHorizontalDimensionRight = false;
            gpItem.SetIsUsedForPanorama(126929);
            gpDependency = gpItem.AddDependency(GradingPointDependendyKind.VertFormula, DependencyType.Positive);
            gpDependency.RefLinePosition = GradingPointDependencyOrientation.NonNegative;
            gpDependency.ReferenceId = new Key16(1085);
            gpItem.AddDependency(gpDependency);
            gpItem.SetId(1144);
            tableRefGradingPoint.AddItem(gpItem);

            // Three fabric pieces, all of kind Outline with header 126929. Each names a shape
            // reference and a mirror shape id, and they are added in this order.
            ITableRefFabricPiece tableRefFabricPart = shapeData.GetTableRefFabricPiece();
            ITableItemRefFabricPiece refFabricPartItem = tableRefFabricPart.AddNewRefFabricPieceItem();
            refFabricPartItem.ShapeKind = Lanvemex.Components.Data.PatternData.Tables.SingleShapeKind.Outline;
            refFabricPartItem.SetRefHeaderName(126929);
            refFabricPartItem.ShapeReferenceId = new Key16(1093);
            // 135345 is the same number given as header name to the first dimensioning row.
            refFabricPartItem.ShapeMirrorId = new Key16(135345);
            tableRefFabricPart.AddItem(refFabricPartItem);

            refFabricPartItem = tableRefFabricPart.AddNewRefFabricPieceItem();
            refFabricPartItem.ShapeKind = Lanvemex.Components.Data.PatternData.Tables.SingleShapeKind.Outline;
            refFabricPartItem.SetRefHeaderName(126929);
            refFabricPartItem.ShapeReferenceId = new Key16(74527);
            refFabricPartItem.ShapeMirrorId = new Key16(141735);
            tableRefFabricPart.AddItem(refFabricPartItem);

            refFabricPartItem = tableRefFabricPart.AddNewRefFabricPieceItem();
            refFabricPartItem.ShapeKind = Lanvemex.Components.Data.PatternData.Tables.SingleShapeKind.Outline;
            refFabricPartItem.SetRefHeaderName(126929);
            refFabricPartItem.ShapeReferenceId = new Key16(1103);
            refFabricPartItem.ShapeMirrorId = new Key16(136733);
            // Only this third piece calls SetPieceOrder; the other two do not.
            refFabricPartItem.SetPieceOrder(1);
            tableRefFabricPart.AddItem(refFabricPartItem);

            // Reads the existing "fabricGroups" entry. When none exists, a new enabled entry
            // holding an empty List<Key16> is used instead. Either way the list is taken from
            // Value and extended, so keys already stored stay in front of the ones added here.
            CustomMetaData cmData = shapeData.GetModelMetaData().ReadCustomMetaDataIfExists("fabricGroups");
            if (cmData == null)
            {
                cmData = CustomMetaData.CreateNew();
                cmData.IsEnabled = true;
                cmData.Value = new List<Key16>();
            }
            // Value must hold a List<Key16>: the as cast gives null for any other type, and the
            // Add calls below use the result directly.
            List<Key16> physModelShape = cmData.Value as List<Key16>;

            // Adds 38 keys, the even numbers 1128 through 1202. List.Add keeps duplicates, so if
            // the list read back already holds these keys, it holds them twice after this call.
            physModelShape.Add(new Key16(1128));
            physModelShape.Add(new Key16(1130));
            physModelShape.Add(new Key16(1132));
            physModelShape.Add(new Key16(1134));
            physModelShape.Add(new Key16(1136));
            physModelShape.Add(new Key16(1138));
            physModelShape.Add(new Key16(1140));
            physModelShape.Add(new Key16(1142));
            physModelShape.Add(new Key16(1144));
            physModelShape.Add(new Key16(1146));
            physModelShape.Add(new Key16(1148));
            physModelShape.Add(new Key16(1150));
            physModelShape.Add(new Key16(1152));
            physModelShape.Add(new Key16(1154));
            physModelShape.Add(new Key16(1156));
            physModelShape.Add(new Key16(1158));
            physModelShape.Add(new Key16(1160));
            physModelShape.Add(new Key16(1162));
            physModelShape.Add(new Key16(1164));
            physModelShape.Add(new Key16(1166));
            physModelShape.Add(new Key16(1168));
            physModelShape.Add(new Key16(1170));
            physModelShape.Add(new Key16(1172));
            physModelShape.Add(new Key16(1174));
            physModelShape.Add(new Key16(1176));
            physModelShape.Add(new Key16(1178));
            physModelShape.Add(new Key16(1180));
            physModelShape.Add(new Key16(1182));
            physModelShape.Add(new Key16(1184));
            physModelShape.Add(new Key16(1186));
            physModelShape.Add(new Key16(1188));
            physModelShape.Add(new Key16(1190));
            physModelShape.Add(new Key16(1192));
            physModelShape.Add(new Key16(1194));
            physModelShape.Add(new Key16(1196));
            physModelShape.Add(new Key16(1198));
            physModelShape.Add(new Key16(1200));
            physModelShape.Add(new Key16(1202));

            // Stores the list under "fabricGroups", wrapped in a new CustomMetaData created with
            // true. When the entry was created above, that object is never passed here; only its
            // list is.
            shapeData.SetModelMetaData(
                "fabricGroups",
                CustomMetaData.CreateNew(true, physModelShape));

            // The same query that produced basicSize. When a size with the group Guid existed at
            // the start, both variables come from identical lookups.
            IShapeSize idle = shapeData.GetShapeSizes().FirstOrDefault(
                (IShapeSize a) => a.GroupKey == new Guid("c51d1e00-136e-458c-9017-9325c28fae66"));

            // When no such size exists, one is created with the name "idle", marked NaturalSize
            // and given the group Guid. basicSize was read before this point and stays null. So on
            // this call every RefMirrorPieceShapeGroupKey set below from basicSize becomes
            // Guid.Empty, even though the new size is a natural size.
            if (idle == null)
            {
                idle = shapeData.AddNewShapeSize("idle");
                idle.NaturalSize = true;
                idle.GroupKey = new Guid("c51d1e00-136e-458c-9017-9325c28fae66");
            }

            // The first outline shape is built only when idle holds no single shape with metadata
            // key Key16(124004). The key it writes comes from NameKey("idle") instead. So on a
            // later call this guard recognizes the shape only if the two produce equal Key16
            // values. The idleShape112 lookup below tests the same 124004 key.
            if (!idle.GetSingleShapes().Any(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124004))))
            {
                {
                    // Each path string holds two comma-separated coordinate pairs separated by a
                    // space and is stored whole as EndPoint. The back-fill blocks further down
                    // repeat these literals and find existing segments by exact string equality,
                    // so an edit here must be copied to every repetition.
                    const string idle_shape_name = "idle";
                    const string path1 = "0.0,90.940476190476204 90.940476190476204,90.940476190476204";
                    const string path2 = "90.940476190476204,90.940476190476204 195.512119883953,90.940476190476204";
                    const string path3 = "195.512119883953,90.940476190476204 322.813920829219,90.940476190476204";
                    const string path4 = "322.813920829219,90.940476190476204 434.715084313397,90.940476190476218";
                    const string path5 = "434.715084313397,90.940476190476218 553.740476190476,90.940476190476204";
                    const string path6 = "553.740476190476,90.940476190476204 637.777227547118,90.9404761904762";
                    const string path7 = "637.777227547118,90.9404761904762 742.348871440595,90.940476190476304";
                    const string path8 = "742.348871440595,90.940476190476304 718.124345122187,-90.6730361951738";
                    const string path9 = "718.124345122186,-90.6730361951738 667.819643955952,-261.422554492234";
                    const string path10 = "667.819643955952,-261.422554492234 265.053563187858,-261.422554492233";
                    const string path11 = "265.053563187858,-261.422554492233 0.0,-261.422554492233";
                    const string path12 = "0.0,-261.422554492233 -45.4857520253936,-298.407128027192";
                    const string path13 = "-45.4857520253936,-298.407128027192 -230.501051096278,298.407128027192";
                    const string path14 = "-230.501051096278,298.407128027192 -501.520706950722,70.6911415058327";
                    const string path15 = "-501.520706950722,70.6911415058327 -335.692541911967,-93.7468635230478";
                    const string path16 = "-335.692541911967,-93.7468635230478 -282.968240909048,-134.475424101388";
                    const string path17 = "-282.968240909048,-134.475424101388 -161.642627330952,-181.939573770327";
                    const string path18 = "-161.642627330952,-181.939573770327 0.000000000000005408231843274128,-181.939573770927";

                    // The list order is the order in which segments are added to the element.
                    var shapes = new List<string>
                    {
                        path1,
                        path2,
                        path3,
                        path4,
                        path5,
                        path6,
                        path7,
                        path8,
                        path9,
                        path10,
                        path11,
                        path12,
                        path13,
                        path14,
                        path15,
                        path16,
                        path17,
                        path18,
                    };

                    // Unlike the other shapes, this one comes from shapeData.AddNewShape() and is
                    // attached to idle only at the end, through idle.AddSingleShape. The others
                    // are created directly against idle with AddNewSingleShape.
                    ISingleShape idleShape = shapeData.AddNewShape();
                    IShapeGeometry geometry = idleShape.AddNewShapeGeometry();
                    IShapeElement shapeElement = geometry.AddNewElement();

                    // The geometry is marked as kind Outline, and the shape's input type is
                    // Outline as well.
                    geometry.SingleShapeKind = Lanvemex.Components.Data.PatternData.Tables.SingleShapeKind.Outline;
                    idleShape.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.Outline;
                    // NameKey("idle").Id is cast to ushort before the Key16 is built; in the
                    // default unchecked context that keeps only the low 16 bits of the id.
                    idleShape.MetaData.Key = new Key16((ushort)(new NameKey(idle_shape_name)).Id);

                    // The line table is fetched once, outside the loop. Each pass creates one row
                    // from it and passes that row to the element's AddItem, not to the table's
                    // AddItem.
                    ITableRefShapeLine autoGeneratedShapeItemsTable = geometry.GetTableRefShapeLine();
                    for (int index = 0; index < shapes.Count; index++)
                    {
                        ITableItemRefShapeLine autoGeneratedShapeItem = autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();
                        // EndPoint receives the whole two-pair string, and StartPoint is
                        // explicitly set to null. Both go through SetS by property name, so a
                        // misspelled name is not caught at compile time.
                        autoGeneratedShapeItem.SetS("EndPoint", shapes[index]);
                        autoGeneratedShapeItem.SetS("StartPoint", null);

                        autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                        // Every segment is a straight Line with zero offset and zero extensions on
                        // both ends.
                        autoGeneratedShapeItem.Offset = 0;
                        autoGeneratedShapeItem.ExtensionA = 0;
                        autoGeneratedShapeItem.ExtensionB = 0;

                        // Both objects are created inside the loop, so each segment gets its own
                        // pair of metadata instances rather than sharing one.
                        Lanvemex.Components.Data.PatternData.CustomMetaData defaultMD2 = Lanvemex.Components.Data.PatternData.CustomMetaData.CreateNew();
                        Lanvemex.Components.Data.PatternData.CustomMetaData pnow = Lanvemex.Components.Data.PatternData.CustomMetaData.CreateNew();

                        defaultMD2.IsEnabled = true;
                        // BulgeParams carries ShapeBulgeDefaults.CreateForAdd(true) and
                        // BulgeChangeParams the default ShapeBulgeParams; both entries are
                        // enabled.
                        defaultMD2.Value = Lanvemex.Components.Data.PatternData.ShapeBulgeDefaults.CreateForAdd(true);

                        pnow.IsEnabled = true;
                        pnow.Value = Lanvemex.Components.Data.PatternData.ShapeBulgeParams.CreateDefault();

                        autoGeneratedShapeItem.BulgeParams = defaultMD2;
                        autoGeneratedShapeItem.BulgeChangeParams = pnow;

                        // Every segment of this shape gets the same name, reference, reference
                        // location and location ids (124100, 124010, 124012, 124015). These ids
                        // therefore do not tell segments apart; only EndPoint differs between
                        // them.
                        autoGeneratedShapeItem.SetS("Name", new Key16(124100));
                        autoGeneratedShapeItem.ReferenceId = new Key16(124010);
                        autoGeneratedShapeItem.ReferenceLocationId = new Key16(124012);
                        // ThirdPoint vertex style is set on every segment in this method, even
                        // though every curve type set here is Line.
                        autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                        autoGeneratedShapeItem.SetLocationId(124015);
                        // Segments get Key16.Empty as CextraId, whereas the marks below get a
                        // global key string.
                        autoGeneratedShapeItem.CextraId = Key16.Empty;
                        shapeElement.AddItem(autoGeneratedShapeItem);
                    }

                    // One mark is added: left side, zero offset, reference 124014, simple content,
                    // the global key string for 141987 as extra id, and name 66254. The marks of
                    // idleShape112 and idleShape113 repeat these settings with their own reference
                    // ids.
                    ITableRefShapeMark autoGeneratedShapeItemsTableForMark = idleShape.GetTableRefShapeMarks();
                    ITableItemRefShapeMark autoGeneratedMarkItem = autoGeneratedShapeItemsTableForMark.AddNewRefItems();
                    autoGeneratedMarkItem.SideName = Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left;
                    // Offset is passed through SetS as 0u, an unsigned int rather than an int.
                    autoGeneratedMarkItem.SetS("Offset", 0u);
                    autoGeneratedMarkItem.ReferenceId = new Key16(124014);
                    autoGeneratedMarkItem.MarkContentKind = Lanvemex.Components.Data.PatternData.Tables.MarkContentKind.Simple;
                    autoGeneratedMarkItem.CextraId = NameKey.GetGlobalKeyString(141987);
                    autoGeneratedMarkItem.SetS("Name", new Key16(66254));
                    autoGeneratedShapeItemsTableForMark.AddItem(autoGeneratedMarkItem);
                    // Only now is the finished shape attached to the idle size. The lookups below
                    // query idle.GetSingleShapes(), which is where this call puts it.
                    idle.AddSingleShape(idleShape);
                }
            }

            // Shape with key 124004. If it is present, its geometry 77777 is back-filled with
            // missing segments; if it is absent, it is created with a single seed segment.
            ISingleShape idleShape112 = idle.GetSingleShapes().FirstOrDefault(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124004)));

            // Back-fill branch. It expects the shape to hold a geometry with Id 77777 that has at
            // least one element, because the FirstOrDefault results are dereferenced directly.
            // path1 is not in this list, so only the 17 segments from path2 onward are checked.
            if (idleShape112 != null)
            {
                const string path2 = "90.940476190476204,90.940476190476204 195.512119883953,90.940476190476204";
                const string path3 = "195.512119883953,90.940476190476204 322.813920829219,90.940476190476204";
                const string path4 = "322.813920829219,90.940476190476204 434.715084313397,90.940476190476218";
                const string path5 = "434.715084313397,90.940476190476218 553.740476190476,90.940476190476204";
                const string path6 = "553.740476190476,90.940476190476204 637.777227547118,90.9404761904762";
                const string path7 = "637.777227547118,90.9404761904762 742.348871440595,90.940476190476304";
                const string path8 = "742.348871440595,90.940476190476304 718.124345122187,-90.6730361951738";
                const string path9 = "718.124345122186,-90.6730361951738 667.819643955952,-261.422554492234";
                const string path10 = "667.819643955952,-261.422554492234 265.053563187858,-261.422554492233";
                const string path11 = "265.053563187858,-261.422554492233 0.0,-261.422554492233";
                const string path12 = "0.0,-261.422554492233 -45.4857520253936,-298.407128027192";
                const string path13 = "-45.4857520253936,-298.407128027192 -230.501051096278,298.407128027192";
                const string path14 = "-230.501051096278,298.407128027192 -501.520706950722,70.6911415058327";
                const string path15 = "-501.520706950722,70.6911415058327 -335.692541911967,-93.7468635230478";
                const string path16 = "-335.692541911967,-93.7468635230478 -282.968240909048,-134.475424101388";
                const string path17 = "-282.968240909048,-134.475424101388 -161.642627330952,-181.939573770327";
                const string path18 = "-161.642627330952,-181.939573770327 0.000000000000005408231843274128,-181.939573770927";
                var shapes = new List<string>
                {
                    path2,
                    path3,
                    path4,
                    path5,
                    path6,
                    path7,
                    path8,
                    path9,
                    path10,
                    path11,
                    path12,
                    path13,
                    path14,
                    path15,
                    path16,
                    path17,
                    path18,
                };

                // The geometry is looked up again for each path, and three times when a row has to
                // be added.
                foreach (string myPath in shapes)
                {
                    // Finds a row whose EndPoint, read through TemplatePropertyBag, equals the
                    // path string. string.Equals(object) compares ordinally and returns false when
                    // the stored value is not a string, so a differently formatted value counts as
                    // missing.
                    ITableItemRefShapeLine sublineItem = idleShape112.GetShapeGeometries().FirstOrDefault(
                        (IShapeGeometry a) => a.Id.Equals(new Key16(77777)))
                        .GetTableRefShapeLine().FirstOrDefault(
                        (ITableItemRefShapeLine a) => myPath.Equals(TemplatePropertyBag.Get(a, "EndPoint")));

                    // When the segment is missing, a new row is created from geometry 77777's line
                    // table with the straight-line settings used elsewhere and ids 55001 to 55007.
                    if (sublineItem == null)
                    {
                        ITableRefShapeLine autoGeneratedShapeItemsTable =
                            idleShape112.GetShapeGeometries().FirstOrDefault(
                                (IShapeGeometry a) => a.Id.Equals(new Key16(77777))).GetTableRefShapeLine();

                        ITableItemRefShapeLine autoGeneratedShapeItem =
                            autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();

                        autoGeneratedShapeItem.SetS("EndPoint", myPath);
                        autoGeneratedShapeItem.SetS("StartPoint", null);

                        autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                        autoGeneratedShapeItem.Offset = 0;
                        autoGeneratedShapeItem.ExtensionA = 0;
                        autoGeneratedShapeItem.ExtensionB = 0;

                        autoGeneratedShapeItem.BulgeParams = CustomMetaData.CreateNew(true, ShapeBulgeDefaults.CreateForAdd(true));

                        autoGeneratedShapeItem.BulgeChangeParams =
                            CustomMetaData.CreateNew(true, ShapeBulgeParams.CreateDefault());

                        // The (ushort) casts only fix the argument type; 55001 to 55007 fit in 16
                        // bits, so the values are unchanged.
                        autoGeneratedShapeItem.SetS("Name", new Key16((ushort)55001));
                        autoGeneratedShapeItem.ReferenceId = new Key16((ushort)55003);
                        autoGeneratedShapeItem.ReferenceLocationId = new Key16((ushort)55005);
                        autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                        autoGeneratedShapeItem.SetLocationId(55007);
                        autoGeneratedShapeItem.CextraId = Key16.Empty;

                        // GetElements().FirstOrDefault() picks the first element of the geometry;
                        // the else branch below creates exactly one element when it builds
                        // geometry 77777.
                        idleShape112.GetShapeGeometries().FirstOrDefault(
                            (IShapeGeometry a) => a.Id.Equals(new Key16(77777))).
                            GetElements().FirstOrDefault().AddItem(autoGeneratedShapeItem);
                    }
                }
            }
            else
            {
                // Create branch: the shape is made under idle with input type Line, key 124004 and
                // one seed segment. The 17 path segments are not added on this call; the branch
                // above appends them on a later call that finds this shape.
                idleShape112 = shapeData.AddNewSingleShape(idle);
                idleShape112.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.Line;
                idleShape112.MetaData.Key = new Key16(124004);
                // The mirror group key is the group Guid only when basicSize was found at the
                // start and is a natural size; otherwise it is Guid.Empty.
                idleShape112.RefMirrorPieceShapeGroupKey = basicSize != null && basicSize.NaturalSize ? new Guid("c51d1e00-136e-458c-9017-9325c28fae66") : Guid.Empty;

                IShapeGeometry geometry = idleShape112.AddNewShapeGeometry();
                // 77777 is the id the back-fill branch searches for; the two must stay equal or
                // later calls reach a null geometry.
                geometry.Id = new Key16(77777);

                IShapeElement shapeElement = geometry.AddNewElement();

                ITableRefShapeLine autoGeneratedShapeItemsTable = geometry.GetTableRefShapeLine();
                ITableItemRefShapeLine autoGeneratedShapeItem = autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();
                // The seed EndPoint is a single coordinate pair, unlike the two-pair path strings.
                // The same seed string is used for the 124020 and 124128 shapes.
                autoGeneratedShapeItem.SetS("EndPoint", "617.188476190476,-135.48214285714298");
                autoGeneratedShapeItem.SetS("StartPoint", null);

                autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                autoGeneratedShapeItem.Offset = 0;
                autoGeneratedShapeItem.ExtensionA = 0;
                autoGeneratedShapeItem.ExtensionB = 0;

                autoGeneratedShapeItem.BulgeParams = CustomMetaData.CreateNew(true, ShapeBulgeDefaults.CreateForAdd(true));

                autoGeneratedShapeItem.BulgeChangeParams =
                    CustomMetaData.CreateNew(true, ShapeBulgeParams.CreateDefault());

                autoGeneratedShapeItem.SetS("Name", new Key16((ushort)55001));
                autoGeneratedShapeItem.ReferenceId = new Key16((ushort)55003);
                autoGeneratedShapeItem.ReferenceLocationId = new Key16((ushort)55005);
                autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                autoGeneratedShapeItem.SetLocationId(55007);
                autoGeneratedShapeItem.CextraId = Key16.Empty;

                shapeElement.AddItem(autoGeneratedShapeItem);

                ITableRefShapeMark autoGeneratedShapeItemsTableForMark =
                    idleShape112.GetTableRefShapeMarks();

                ITableItemRefShapeMark autoGeneratedMarkItem = autoGeneratedShapeItemsTableForMark.AddNewRefItems();
                autoGeneratedMarkItem.SideName = Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left;
                autoGeneratedMarkItem.SetS("Offset", 0u);
                // Mark reference 55009 continues the 55001 to 55007 numbering of this shape's
                // segment ids; the other mark settings match the first outline shape's mark.
                autoGeneratedMarkItem.ReferenceId = new Key16((ushort)55009);
                autoGeneratedMarkItem.MarkContentKind = Lanvemex.Components.Data.PatternData.Tables.MarkContentKind.Simple;
                autoGeneratedMarkItem.CextraId = NameKey.GetGlobalKeyString(141987);
                autoGeneratedMarkItem.SetS("Name", new Key16(66254));

                autoGeneratedShapeItemsTableForMark.AddItem(autoGeneratedMarkItem);
            }

            // Shape with key 124006. It is created once, with input type Line, geometry 79999 and
            // one seed segment with ids 57001 to 57007. There is no back-fill branch, so an
            // existing shape is left untouched.
            ISingleShape idleShape113 = idle.GetSingleShapes().FirstOrDefault(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124006)));

            if (idleShape113 == null)
            {
                idleShape113 = shapeData.AddNewSingleShape(idle);
                idleShape113.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.Line;
                idleShape113.MetaData.Key = new Key16(124006);
                // Same mirror-key rule as for key 124004: the Guid only when basicSize exists and
                // is a natural size.
                idleShape113.RefMirrorPieceShapeGroupKey = basicSize != null && basicSize.NaturalSize ? new Guid("c51d1e00-136e-458c-9017-9325c28fae66") : Guid.Empty;

                IShapeGeometry geometry = idleShape113.AddNewShapeGeometry();
                geometry.Id = new Key16(79999);

                IShapeElement shapeElement = geometry.AddNewElement();

                ITableRefShapeLine autoGeneratedShapeItemsTable = geometry.GetTableRefShapeLine();
                ITableItemRefShapeLine autoGeneratedShapeItem = autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();
                // The seed segment ends at a single pair that differs from the seed used by the
                // 124004, 124020 and 124128 shapes.
                autoGeneratedShapeItem.SetS("EndPoint", "323.408526248256,-79.3522299096151");
                autoGeneratedShapeItem.SetS("StartPoint", null);

                autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                autoGeneratedShapeItem.Offset = 0;
                autoGeneratedShapeItem.ExtensionA = 0;
                autoGeneratedShapeItem.ExtensionB = 0;

                autoGeneratedShapeItem.BulgeParams = CustomMetaData.CreateNew(true, ShapeBulgeDefaults.CreateForAdd(true));

                autoGeneratedShapeItem.BulgeChangeParams =
                    CustomMetaData.CreateNew(true, ShapeBulgeParams.CreateDefault());

                autoGeneratedShapeItem.SetS("Name", new Key16((ushort)57001));
                autoGeneratedShapeItem.ReferenceId = new Key16((ushort)57003);
                autoGeneratedShapeItem.ReferenceLocationId = new Key16((ushort)57005);
                autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                autoGeneratedShapeItem.SetLocationId(57007);
                autoGeneratedShapeItem.CextraId = Key16.Empty;

                shapeElement.AddItem(autoGeneratedShapeItem);

                ITableRefShapeMark autoGeneratedShapeItemsTableForMark =
                    idleShape113.GetTableRefShapeMarks();

                ITableItemRefShapeMark autoGeneratedMarkItem = autoGeneratedShapeItemsTableForMark.AddNewRefItems();
                autoGeneratedMarkItem.SideName = Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left;
                autoGeneratedMarkItem.SetS("Offset", 0u);
                // Mark reference 57009 follows this shape's 57001 to 57007 segment ids.
                autoGeneratedMarkItem.ReferenceId = new Key16((ushort)57009);
                autoGeneratedMarkItem.MarkContentKind = Lanvemex.Components.Data.PatternData.Tables.MarkContentKind.Simple;
                autoGeneratedMarkItem.CextraId = NameKey.GetGlobalKeyString(141987);
                autoGeneratedMarkItem.SetS("Name", new Key16(66254));

                autoGeneratedShapeItemsTableForMark.AddItem(autoGeneratedMarkItem);
            }

            // The full-outline shape is built when no shape with key 124020 exists. Its key is
            // written from NameKey("idle", 'v'), not 124020, and the lookup right after searches
            // for 124020. Whether that lookup finds this shape therefore depends on the two keys
            // being equal.
            if (!idle.GetSingleShapes().Any(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124020))))
            {
                {
                    // shape_name is used only for the NameKey below; the path constants repeat
                    // those of the first outline block.
                    const string shape_name = "idle";
                    const string path1 = "0.0,90.940476190476204 90.940476190476204,90.940476190476204";
                    const string path2 = "90.940476190476204,90.940476190476204 195.512119883953,90.940476190476204";
                    const string path3 = "195.512119883953,90.940476190476204 322.813920829219,90.940476190476204";
                    const string path4 = "322.813920829219,90.940476190476204 434.715084313397,90.940476190476218";
                    const string path5 = "434.715084313397,90.940476190476218 553.740476190476,90.940476190476204";
                    const string path6 = "553.740476190476,90.940476190476204 637.777227547118,90.9404761904762";
                    const string path7 = "637.777227547118,90.9404761904762 742.348871440595,90.940476190476304";
                    const string path8 = "742.348871440595,90.940476190476304 718.124345122187,-90.6730361951738";
                    const string path9 = "718.124345122186,-90.6730361951738 667.819643955952,-261.422554492234";
                    const string path10 = "667.819643955952,-261.422554492234 265.053563187858,-261.422554492233";
                    const string path11 = "265.053563187858,-261.422554492233 0.0,-261.422554492233";
                    const string path12 = "0.0,-261.422554492233 -45.4857520253936,-298.407128027192";
                    const string path13 = "-45.4857520253936,-298.407128027192 -230.501051096278,298.407128027192";
                    const string path14 = "-230.501051096278,298.407128027192 -501.520706950722,70.6911415058327";
                    const string path15 = "-501.520706950722,70.6911415058327 -335.692541911967,-93.7468635230478";
                    const string path16 = "-335.692541911967,-93.7468635230478 -282.968240909048,-134.475424101388";
                    const string path17 = "-282.968240909048,-134.475424101388 -161.642627330952,-181.939573770327";
                    const string path18 = "-161.642627330952,-181.939573770327 0.000000000000005408231843274128,-181.939573770927";
                    var shapes = new List<string>
                    {
                        path1,
                        path2,
                        path3,
                        path4,
                        path5,
                        path6,
                        path7,
                        path8,
                        path9,
                        path10,
                        path11,
                        path12,
                        path13,
                        path14,
                        path15,
                        path16,
                        path17,
                        path18,
                    };

                    // Created directly under idle with AddNewSingleShape, with geometry kind
                    // Outline and input type FullOutline. No mark is added, no mirror key is set,
                    // and, unlike the first outline shape, its segments get no bulge metadata.
                    ISingleShape idleShape = shapeData.AddNewSingleShape(idle);
                    IShapeGeometry geometry = idleShape.AddNewShapeGeometry();
                    IShapeElement shapeElement = geometry.AddNewElement();

                    geometry.SingleShapeKind = Lanvemex.Components.Data.PatternData.Tables.SingleShapeKind.Outline;
                    idleShape.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.FullOutline;
                    // NameKey gets "idle" with 'v' here, against "idle" alone in the first outline
                    // block and 'w' in the partial outline block; the id is again narrowed to
                    // ushort.
                    idleShape.MetaData.Key = new Key16((ushort)(new NameKey(shape_name, 'v').Id));

                    ITableRefShapeLine autoGeneratedShapeItemsTable = geometry.GetTableRefShapeLine();

                    for (int index = 0; index < shapes.Count; index++)
                    {
                        ITableItemRefShapeLine autoGeneratedShapeItem = autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();
                        autoGeneratedShapeItem.SetS("EndPoint", shapes[index]);
                        autoGeneratedShapeItem.SetS("StartPoint", null);

                        autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                        autoGeneratedShapeItem.Offset = 0;
                        autoGeneratedShapeItem.ExtensionA = 0;
                        autoGeneratedShapeItem.ExtensionB = 0;
                        // All 18 segments share name 124122, reference 124022, reference location
                        // 124024 and location 124027. 124022 is also the metadata key the center
                        // shape is searched by below.
                        autoGeneratedShapeItem.SetS("Name", new Key16(124122));
                        autoGeneratedShapeItem.ReferenceId = new Key16(124022);
                        autoGeneratedShapeItem.ReferenceLocationId = new Key16(124024);
                        autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                        autoGeneratedShapeItem.SetLocationId(124027);
                        autoGeneratedShapeItem.CextraId = Key16.Empty;

                        shapeElement.AddItem(autoGeneratedShapeItem);
                    }
                }
            }

            // Shape with key 124020. It follows the same pattern as the 124004 shape: back-fill
            // into geometry 88887 when present, otherwise creation with one seed segment. Here the
            // ids are 56001 to 56007 and the input type is FullOutline.
            ISingleShape idleShapeVer2 = idle.GetSingleShapes().FirstOrDefault(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124020)));

            // The same preconditions as the 124004 back-fill apply: geometry 88887 must exist with
            // at least one element, and path1 is again not in the checked list.
            if (idleShapeVer2 != null)
            {
                const string path2 = "90.940476190476204,90.940476190476204 195.512119883953,90.940476190476204";
                const string path3 = "195.512119883953,90.940476190476204 322.813920829219,90.940476190476204";
                const string path4 = "322.813920829219,90.940476190476204 434.715084313397,90.940476190476218";
                const string path5 = "434.715084313397,90.940476190476218 553.740476190476,90.940476190476204";
                const string path6 = "553.740476190476,90.940476190476204 637.777227547118,90.9404761904762";
                const string path7 = "637.777227547118,90.9404761904762 742.348871440595,90.940476190476304";
                const string path8 = "742.348871440595,90.940476190476304 718.124345122187,-90.6730361951738";
                const string path9 = "718.124345122186,-90.6730361951738 667.819643955952,-261.422554492234";
                const string path10 = "667.819643955952,-261.422554492234 265.053563187858,-261.422554492233";
                const string path11 = "265.053563187858,-261.422554492233 0.0,-261.422554492233";
                const string path12 = "0.0,-261.422554492233 -45.4857520253936,-298.407128027192";
                const string path13 = "-45.4857520253936,-298.407128027192 -230.501051096278,298.407128027192";
                const string path14 = "-230.501051096278,298.407128027192 -501.520706950722,70.6911415058327";
                const string path15 = "-501.520706950722,70.6911415058327 -335.692541911967,-93.7468635230478";
                const string path16 = "-335.692541911967,-93.7468635230478 -282.968240909048,-134.475424101388";
                const string path17 = "-282.968240909048,-134.475424101388 -161.642627330952,-181.939573770327";
                const string path18 = "-161.642627330952,-181.939573770327 0.000000000000005408231843274128,-181.939573770927";
                var shapes = new List<string>
                {
                    path2,
                    path3,
                    path4,
                    path5,
                    path6,
                    path7,
                    path8,
                    path9,
                    path10,
                    path11,
                    path12,
                    path13,
                    path14,
                    path15,
                    path16,
                    path17,
                    path18,
                };

                // Each path is matched against stored EndPoint values by exact string, and a row
                // is appended only when no match is found.
                foreach (string myPath in shapes)
                {
                    ITableItemRefShapeLine sublineItem = idleShapeVer2.GetShapeGeometries().FirstOrDefault(
                        (IShapeGeometry a) => a.Id.Equals(new Key16(88887))).
                        GetTableRefShapeLine().FirstOrDefault(
                        (ITableItemRefShapeLine a) => myPath.Equals(TemplatePropertyBag.Get(a, "EndPoint")));

                    if (sublineItem == null)
                    {
                        ITableRefShapeLine autoGeneratedShapeItemsTable =
                            idleShapeVer2.GetShapeGeometries().FirstOrDefault(
                                (IShapeGeometry a) => a.Id.Equals(new Key16(88887))).GetTableRefShapeLine();

                        ITableItemRefShapeLine autoGeneratedShapeItem =
                            autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();

                        autoGeneratedShapeItem.SetS("EndPoint", myPath);
                        autoGeneratedShapeItem.SetS("StartPoint", null);

                        autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                        autoGeneratedShapeItem.Offset = 0;
                        autoGeneratedShapeItem.ExtensionA = 0;
                        autoGeneratedShapeItem.ExtensionB = 0;

                        autoGeneratedShapeItem.BulgeParams = CustomMetaData.CreateNew(true, ShapeBulgeDefaults.CreateForAdd(true));

                        autoGeneratedShapeItem.BulgeChangeParams =
                            CustomMetaData.CreateNew(true, ShapeBulgeParams.CreateDefault());

                        // Every row added here uses the same 56001 to 56007 ids as the seed
                        // created by the else branch.
                        autoGeneratedShapeItem.SetS("Name", new Key16((ushort)56001));
                        autoGeneratedShapeItem.ReferenceId = new Key16((ushort)56003);
                        autoGeneratedShapeItem.ReferenceLocationId = new Key16((ushort)56005);
                        autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                        autoGeneratedShapeItem.SetLocationId(56007);
                        autoGeneratedShapeItem.CextraId = Key16.Empty;

                        idleShapeVer2.GetShapeGeometries().FirstOrDefault(
                            (IShapeGeometry a) => a.Id.Equals(new Key16(88887))).
                            GetElements().FirstOrDefault().AddItem(autoGeneratedShapeItem);
                    }
                }
            }
            else
            {
                // Create branch: unlike the 124004 create branch, it sets no
                // RefMirrorPieceShapeGroupKey and adds no mark.
                idleShapeVer2 = shapeData.AddNewSingleShape(idle);
                idleShapeVer2.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.FullOutline;
                idleShapeVer2.MetaData.Key = new Key16(124020);

                IShapeGeometry geometry = idleShapeVer2.AddNewShapeGeometry();
                // 88887 is the id the back-fill branch above searches for, so the two values must
                // change together.
                geometry.Id = new Key16(88887);

                IShapeElement shapeElement = geometry.AddNewElement();

                ITableRefShapeLine autoGeneratedShapeItemsTable = geometry.GetTableRefShapeLine();
                ITableItemRefShapeLine autoGeneratedShapeItem = autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();
                autoGeneratedShapeItem.SetS("EndPoint", "617.188476190476,-135.48214285714298");
                autoGeneratedShapeItem.SetS("StartPoint", null);

                autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                autoGeneratedShapeItem.Offset = 0;
                autoGeneratedShapeItem.ExtensionA = 0;
                autoGeneratedShapeItem.ExtensionB = 0;

                autoGeneratedShapeItem.BulgeParams = CustomMetaData.CreateNew(true, ShapeBulgeDefaults.CreateForAdd(true));

                autoGeneratedShapeItem.BulgeChangeParams =
                    CustomMetaData.CreateNew(true, ShapeBulgeParams.CreateDefault());

                autoGeneratedShapeItem.SetS("Name", new Key16((ushort)56001));
                autoGeneratedShapeItem.ReferenceId = new Key16((ushort)56003);
                autoGeneratedShapeItem.ReferenceLocationId = new Key16((ushort)56005);
                autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                autoGeneratedShapeItem.SetLocationId(56007);
                autoGeneratedShapeItem.CextraId = Key16.Empty;

                shapeElement.AddItem(autoGeneratedShapeItem);
            }

            // Center shape with key 124022. It is created once, with geometry 11110 and a single
            // seed segment ending at 11,-8, with ids 58001 to 58007. There is no back-fill branch
            // and no mark.
            ISingleShape idleShapeVer3 = idle.GetSingleShapes().FirstOrDefault(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124022)));

            if (idleShapeVer3 == null)
            {
                idleShapeVer3 = shapeData.AddNewSingleShape(idle);
                idleShapeVer3.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.Center;
                idleShapeVer3.MetaData.Key = new Key16(124022);

                IShapeGeometry geometry = idleShapeVer3.AddNewShapeGeometry();
                geometry.Id = new Key16((ushort)11110);

                IShapeElement shapeElement = geometry.AddNewElement();

                ITableRefShapeLine autoGeneratedShapeItemsTable = geometry.GetTableRefShapeLine();
                ITableItemRefShapeLine autoGeneratedShapeItem = autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();
                autoGeneratedShapeItem.SetS("EndPoint", "11,-8");
                autoGeneratedShapeItem.SetS("StartPoint", null);

                autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                autoGeneratedShapeItem.Offset = 0;
                autoGeneratedShapeItem.ExtensionA = 0;
                autoGeneratedShapeItem.ExtensionB = 0;

                autoGeneratedShapeItem.BulgeParams = CustomMetaData.CreateNew(true, ShapeBulgeDefaults.CreateForAdd(true));

                autoGeneratedShapeItem.BulgeChangeParams =
                    CustomMetaData.CreateNew(true, ShapeBulgeParams.CreateDefault());

                autoGeneratedShapeItem.SetS("Name", new Key16((ushort)58001));
                autoGeneratedShapeItem.ReferenceId = new Key16((ushort)58003);
                autoGeneratedShapeItem.ReferenceLocationId = new Key16((ushort)58005);
                autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                autoGeneratedShapeItem.SetLocationId(58007);
                autoGeneratedShapeItem.CextraId = Key16.Empty;

                shapeElement.AddItem(autoGeneratedShapeItem);
            }

            // Partial outline, keyed by NameKey("idle", 'w') and guarded by key 124128, which is
            // also the key of the shape looked up right after. It takes nine of the path strings,
            // sets the mirror group key from basicSize, and gives every segment ids 124136,
            // 124130, 124132 and 124135.
            if (!idle.GetSingleShapes().Any(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124128))))
            {
                {
                    // Only the nine constants the list needs are declared here: path5 to path10
                    // and path15 to path17.
                    const string shape_name = "idle";
                    const string path5 = "434.715084313397,90.940476190476218 553.740476190476,90.940476190476204";
                    const string path6 = "553.740476190476,90.940476190476204 637.777227547118,90.9404761904762";
                    const string path7 = "637.777227547118,90.9404761904762 742.348871440595,90.940476190476304";
                    const string path8 = "742.348871440595,90.940476190476304 718.124345122187,-90.6730361951738";
                    const string path9 = "718.124345122186,-90.6730361951738 667.819643955952,-261.422554492234";
                    const string path10 = "667.819643955952,-261.422554492234 265.053563187858,-261.422554492233";
                    const string path15 = "-501.520706950722,70.6911415058327 -335.692541911967,-93.7468635230478";
                    const string path16 = "-335.692541911967,-93.7468635230478 -282.968240909048,-134.475424101388";
                    const string path17 = "-282.968240909048,-134.475424101388 -161.642627330952,-181.939573770327";
                    // The list leaves out path1 to path4, path11 to path14 and path18, so this
                    // outline is not the full 18-segment sequence.
                    var shapes = new List<string>
                    {
                        path5,
                        path6,
                        path7,
                        path8,
                        path9,
                        path10,
                        path15,
                        path16,
                        path17,
                    };

                    ISingleShape idleShape = shapeData.AddNewSingleShape(idle);
                    IShapeGeometry geometry = idleShape.AddNewShapeGeometry();
                    IShapeElement shapeElement = geometry.AddNewElement();

                    geometry.SingleShapeKind = Lanvemex.Components.Data.PatternData.Tables.SingleShapeKind.Outline;
                    idleShape.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.Outline;
                    idleShape.MetaData.Key = new Key16((ushort)(new NameKey(shape_name, 'w').Id));
                    idleShape.RefMirrorPieceShapeGroupKey = basicSize != null && basicSize.NaturalSize ? new Guid("c51d1e00-136e-458c-9017-9325c28fae66") : Guid.Empty;

                    ITableRefShapeLine autoGeneratedShapeItemsTable = geometry.GetTableRefShapeLine();

                    for (int index = 0; index < shapes.Count; index++)
                    {
                        ITableItemRefShapeLine autoGeneratedShapeItem = autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();
                        autoGeneratedShapeItem.SetS("EndPoint", shapes[index]);
                        autoGeneratedShapeItem.SetS("StartPoint", null);

                        autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                        autoGeneratedShapeItem.Offset = 0;
                        autoGeneratedShapeItem.ExtensionA = 0;
                        autoGeneratedShapeItem.ExtensionB = 0;
                        autoGeneratedShapeItem.SetS("Name", new Key16(124136));
                        autoGeneratedShapeItem.ReferenceId = new Key16(124130);
                        autoGeneratedShapeItem.ReferenceLocationId = new Key16(124132);
                        autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                        autoGeneratedShapeItem.SetLocationId(124135);
                        autoGeneratedShapeItem.CextraId = Key16.Empty;

                        shapeElement.AddItem(autoGeneratedShapeItem);
                    }
                }
            }

            // Shape with key 124128. It back-fills geometry 33333 with any of ten paths that are
            // missing, or else is created with one seed segment. The ids used are 59001 to 59007.
            ISingleShape idleShapeVer4 = idle.GetSingleShapes().FirstOrDefault(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124128)));

            if (idleShapeVer4 != null)
            {
                // This list (path6 to path12 and path16 to path18) differs from the nine used by
                // the block above: path5 and path15 are absent, while path11, path12 and path18
                // are added.
                const string path6 = "553.740476190476,90.940476190476204 637.777227547118,90.9404761904762";
                const string path7 = "637.777227547118,90.9404761904762 742.348871440595,90.940476190476304";
                const string path8 = "742.348871440595,90.940476190476304 718.124345122187,-90.6730361951738";
                const string path9 = "718.124345122186,-90.6730361951738 667.819643955952,-261.422554492234";
                const string path10 = "667.819643955952,-261.422554492234 265.053563187858,-261.422554492233";
                const string path11 = "265.053563187858,-261.422554492233 0.0,-261.422554492233";
                const string path12 = "0.0,-261.422554492233 -45.4857520253936,-298.407128027192";
                const string path16 = "-335.692541911967,-93.7468635230478 -282.968240909048,-134.475424101388";
                const string path17 = "-282.968240909048,-134.475424101388 -161.642627330952,-181.939573770327";
                const string path18 = "-161.642627330952,-181.939573770327 0.000000000000005408231843274128,-181.939573770927";
                var shapes = new List<string>
                {
                    path6,
                    path7,
                    path8,
                    path9,
                    path10,
                    path11,
                    path12,
                    path16,
                    path17,
                    path18,
                };

                foreach (string myPath in shapes)
                {
                    // Expects geometry 33333 with at least one element on the shape. Matching is
                    // again an exact EndPoint string comparison.
                    ITableItemRefShapeLine sublineItem = idleShapeVer4.GetShapeGeometries().FirstOrDefault(
                        (IShapeGeometry a) => a.Id.Equals(new Key16(33333))).
                        GetTableRefShapeLine().FirstOrDefault(
                        (ITableItemRefShapeLine a) => myPath.Equals(TemplatePropertyBag.Get(a, "EndPoint")));

                    if (sublineItem == null)
                    {
                        ITableRefShapeLine autoGeneratedShapeItemsTable =
                            idleShapeVer4.GetShapeGeometries().FirstOrDefault(
                                (IShapeGeometry a) => a.Id.Equals(new Key16(33333))).GetTableRefShapeLine();

                        ITableItemRefShapeLine autoGeneratedShapeItem =
                            autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();

                        autoGeneratedShapeItem.SetS("EndPoint", myPath);
                        autoGeneratedShapeItem.SetS("StartPoint", null);

                        autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                        autoGeneratedShapeItem.Offset = 0;
                        autoGeneratedShapeItem.ExtensionA = 0;
                        autoGeneratedShapeItem.ExtensionB = 0;

                        autoGeneratedShapeItem.BulgeParams = CustomMetaData.CreateNew(true, ShapeBulgeDefaults.CreateForAdd(true));

                        autoGeneratedShapeItem.BulgeChangeParams =
                            CustomMetaData.CreateNew(true, ShapeBulgeParams.CreateDefault());

                        autoGeneratedShapeItem.SetS("Name", new Key16((ushort)59001));
                        autoGeneratedShapeItem.ReferenceId = new Key16((ushort)59003);
                        autoGeneratedShapeItem.ReferenceLocationId = new Key16((ushort)59005);
                        autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                        autoGeneratedShapeItem.SetLocationId(59007);
                        autoGeneratedShapeItem.CextraId = Key16.Empty;

                        idleShapeVer4.GetShapeGeometries().FirstOrDefault(
                            (IShapeGeometry a) => a.Id.Equals(new Key16(33333))).
                            GetElements().FirstOrDefault().AddItem(autoGeneratedShapeItem);
                    }
                }
            }
            else
            {
                // The create branch sets the mirror key from basicSize, as the 124004 and 124006
                // shapes do, but adds no mark.
                idleShapeVer4 = shapeData.AddNewSingleShape(idle);
                idleShapeVer4.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.Outline;
                idleShapeVer4.MetaData.Key = new Key16(124128);
                idleShapeVer4.RefMirrorPieceShapeGroupKey = basicSize != null && basicSize.NaturalSize ? new Guid("c51d1e00-136e-458c-9017-9325c28fae66") : Guid.Empty;

                IShapeGeometry geometry = idleShapeVer4.AddNewShapeGeometry();
                // 33333 must match the id searched for by the back-fill branch above.
                geometry.Id = new Key16((ushort)33333);

                IShapeElement shapeElement = geometry.AddNewElement();

                ITableRefShapeLine autoGeneratedShapeItemsTable = geometry.GetTableRefShapeLine();
                ITableItemRefShapeLine autoGeneratedShapeItem = autoGeneratedShapeItemsTable.AddNewRefShapeLineItems();
                autoGeneratedShapeItem.SetS("EndPoint", "617.188476190476,-135.48214285714298");
                autoGeneratedShapeItem.SetS("StartPoint", null);

                autoGeneratedShapeItem.SetCurveType(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line);

                autoGeneratedShapeItem.Offset = 0;
                autoGeneratedShapeItem.ExtensionA = 0;
                autoGeneratedShapeItem.ExtensionB = 0;

                autoGeneratedShapeItem.BulgeParams = CustomMetaData.CreateNew(true, ShapeBulgeDefaults.CreateForAdd(true));

                autoGeneratedShapeItem.BulgeChangeParams =
                    CustomMetaData.CreateNew(true, ShapeBulgeParams.CreateDefault());

                autoGeneratedShapeItem.SetS("Name", new Key16((ushort)59001));
                autoGeneratedShapeItem.ReferenceId = new Key16((ushort)59003);
                autoGeneratedShapeItem.ReferenceLocationId = new Key16((ushort)59005);
                autoGeneratedShapeItem.CurveVertexDefinitionStyle = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle.ThirdPoint;
                autoGeneratedShapeItem.SetLocationId(59007);
                autoGeneratedShapeItem.CextraId = Key16.Empty;

                shapeElement.AddItem(autoGeneratedShapeItem);
            }

            // The last shape, key 124030, is created once with input type Outline and geometry
            // 22222. There is no back-fill branch.
            ISingleShape idleShapeVer5 = idle.GetSingleShapes().FirstOrDefault(
                (ISingleShape a) => a.MetaData.Key.Equals(new Key16(124030)));

            if (idleShapeVer5 == null)
            {
                idleShapeVer5 = shapeData.AddNewSingleShape(idle);
                idleShapeVer5.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.Outline;
                idleShapeVer5.MetaData.Key = new Key16(124030);

                IShapeGeometry geometry = idleShapeVer5.AddNewShapeGeometry();
                geometry.Id = new Key16((ushort)22222);

                IShapeElement shapeElement = geometry.AddNewElement();
                // Instead of a loop over segments, all 18 segment strings are handed to
                // ITableRefShapeLineExtensions.AddNewAutomaticItemFromStrings, called in static
                // form on the geometry's line table. Whatever it returns is added to the element
                // in one AddItem call. None of the ids, bulge settings or curve types set by hand
                // elsewhere appear here.
                shapeElement.AddItem(ITableRefShapeLineExtensions.AddNewAutomaticItemFromStrings(geometry.GetTableRefShapeLine(), new string[]
                { "0.0,90.940476190476204 90.940476190476204,90.940476190476204", "90.940476190476204,90.940476190476204 195.512119883953,90.940476190476204",
                    "195.512119883953,90.940476190476204 322.813920829219,90.940476190476204",
                    "322.813920829219,90.940476190476204 434.715084313397,90.940476190476218",
                    "434.715084313397,90.940476190476218 553.740476190476,90.940476190476204",
                    "553.740476190476,90.940476190476204 637.777227547118,90.9404761904762",
                    "637.777227547118,90.9404761904762 742.348871440595,90.940476190476304",
                    "742.348871440595,90.940476190476304 718.124345122187,-90.6730361951738",
                    "718.124345122186,-90.6730361951738 667.819643955952,-261.422554492234",
                    "667.819643955952,-261.422554492234 265.053563187858,-261.422554492233",
                    "265.053563187858,-261.422554492233 0.0,-261.422554492233",
                    "0.0,-261.422554492233 -45.4857520253936,-298.407128027192",
                    "-45.4857520253936,-298.407128027192 -230.501051096278,298.407128027192",
                    "-230.501051096278,298.407128027192 -501.520706950722,70.6911415058327",
                    "-501.520706950722,70.6911415058327 -335.692541911967,-93.7468635230478",
                    "-335.692541911967,-93.7468635230478 -282.968240909048,-134.475424101388",
                    "-282.968240909048,-134.475424101388 -161.642627330952,-181.939573770327",
                    "-161.642627330952,-181.939573770327 0.000000000000005408231843274128,-181.939573770927",
                }));
            }
        }
    }
}
