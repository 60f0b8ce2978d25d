/*
 * Fills the tables of an IShapeData with one fixed template in three stages. First it sets 21
 * dimensioning lines with names, measurement types, codes and tolerance elements. Then it sets 43
 * grading point dependencies; each names one of those lines as origin, adds one rule and points at
 * the 10-200 line. Last it finds or creates the 54/56 size and edits the first single shape with
 * key 1, adding cells, setting cell values and setting 20 shape lines. Every table record is
 * fetched by a fixed Guid, filled, then passed to AddData, and Guids shared between stages carry
 * the links between them.
 */
#pragma warning disable

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Integrates the template "Knabenshorts 5-5"
    /// </summary>
    [Guid("7259ee9b-c2db-46cb-a1e2-906e010c60f6")]
    public sealed class TelrozoTemplateSetter55 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelrozoTemplateSetter55"/> class. 
        /// </summary>
        public TelrozoTemplateSetter55()
        {
        }

        /// <summary>
        /// Sets the template data.
        /// </summary>
        /// <param name="shapeData">The shape data.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Dimensioningtable
            var dimensioningTable = shapeData.RefDimensioning();

            // Dimensioningtable line 10 - 200
            var dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            // The Guid passed to GetNumber just above is the one every grading point dependency
            // later passes to RefTableLine, all 43 of them. If it changes here but not there,
            // those dependencies name a Guid that no dimensioning line in this method carries.
            // DisplayError is true on six lines only: the five whose names use a dash (codes 1, 4,
            // 13, 16, 17) and BIZ-STANDARD (code 21). Every slash-separated or single-number line
            // sets it to false.
            dimensioningLine.DisplayError = true;
            // MeasurementName is a plain string, and the shape lines further down repeat several
            // of these names exactly. This one, "10-200", differs from the code 8 line "10/200"
            // only by its separator, and the two lines have different Guids.
            dimensioningLine.MeasurementName = "10-200";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            // This is the only dimensioning line with a non-zero base. BaseValue is 200.0 and
            // DefaultDisplay is 200 here, while the other 20 lines set both to zero.
            dimensioningLine.BaseValue = 200.0;
            dimensioningLine.DefaultDisplay = 200;
            // Codes are written by hand in block order, 1 through 21, with no gaps or repeats.
            // Nothing derives them from the Guid or the name, so a block inserted or moved needs
            // its number chosen explicitly.
            dimensioningLine.Code = 1;
            {
                // Each tolerance element comes from the line's own DimensioningData call, is
                // filled, and is handed back to that same line through AddData. Here both ERP
                // sides are 1.0 and both sample sides are 0.2, all written as positive magnitudes.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 1.0;
                element.LowerToleranceErp = 1.0;
                element.UpperToleranceSample = 0.2;
                element.LowerToleranceSample = 0.2;
                dimensioningLine.AddData(element);
            }
            {
                // The second element repeats the first one's four values, so this line ends with
                // two identical tolerance entries. Every line in the table gets two such entries
                // except BIZ-STANDARD, which gets one, for 41 elements in total.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 1.0;
                element.LowerToleranceErp = 1.0;
                element.UpperToleranceSample = 0.2;
                element.LowerToleranceSample = 0.2;
                dimensioningLine.AddData(element);
            }
            // The line goes to the table only after both elements are attached. Right after this
            // call the variable is reassigned to the next line, so this object is not touched
            // again in the method.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 20 / 210 / 150 / 160
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("771d27a1-2c22-4627-915f-235a92da4991"));
            // The code 2 line is the origin of the first grading point dependency, because its
            // Guid above is the one later passed to RefOriginSize for dependency code 1.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "20/210/150/160";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            // BaseValue and DefaultDisplay are zero from here to the end of the dimensioning
            // table.
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 2;
            {
                // From here the sample pair is written with a sign. LowerToleranceSample is -1.0
                // and UpperToleranceSample is +1.0, a span of 2.0, while both ERP sides stay
                // positive at 0.6. The code 1 line instead stores its lower sample value as a
                // positive 0.2.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                // This is the same 0.6 ERP and -1.0 to +1.0 sample set as the first element of
                // this line. Only the assignment order differs from the dash-named lines, with the
                // lower sample set before the lower ERP value.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // The code 2 line is complete once this call runs. Its Guid is used once more in the
            // method, as an origin below.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 23 / 213 / 153 / 163
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("1ad09561-6720-4046-8daf-9fcf04d87437"));
            // The code 3 line copies every tolerance value of the code 2 line: ERP 0.6 both ways,
            // sample -1.0 to +1.0. Its Guid is not referenced anywhere else in this method.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "23/213/153/163";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 3;
            {
                // ERP is 0.6 on both sides and sample runs -1.0 to 1.0, identical to the second
                // element that follows.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // Adds the code 3 line; no later stage refers to it.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 30 - 220
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("3bfe3a54-8a6b-467a-99f0-56ecbb7b7358"));
            // The code 4 line is dash-named, so DisplayError is true. Its tolerances match the
            // code 1 line: ERP 1.0 both sides, sample 0.2 both sides, all positive.
            dimensioningLine.DisplayError = true;
            dimensioningLine.MeasurementName = "30-220";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 4;
            {
                // Both sample values are positive 0.2 here, following the code 1 pattern rather
                // than the signed pattern of codes 2 and 3.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 1.0;
                element.LowerToleranceErp = 1.0;
                element.UpperToleranceSample = 0.2;
                element.LowerToleranceSample = 0.2;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 1.0;
                element.LowerToleranceErp = 1.0;
                element.UpperToleranceSample = 0.2;
                element.LowerToleranceSample = 0.2;
                dimensioningLine.AddData(element);
            }
            // Adds the code 4 line. Shape line code 3 later carries the same name, "30-220".
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 170 / 180
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("0eff4693-82fb-448b-99d8-31de92fb758d"));
            // The code 5 line has DisplayError false like the other slash-named lines. Its
            // tolerances, however, follow the dash-line values: ERP 1.0 and a positive sample of
            // 0.2 on both sides.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "170/180";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 5;
            {
                // ERP is 1.0 and sample is 0.2, with LowerToleranceSample positive even though
                // DisplayError is false on this line.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 1.0;
                element.LowerToleranceErp = 1.0;
                element.UpperToleranceSample = 0.2;
                element.LowerToleranceSample = 0.2;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 1.0;
                element.LowerToleranceErp = 1.0;
                element.UpperToleranceSample = 0.2;
                element.LowerToleranceSample = 0.2;
                dimensioningLine.AddData(element);
            }
            // Adds the code 5 line. Shape line code 4 uses the same name, "170/180".
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 40 / 240 / 230 / 250W
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("020843cf-0afb-4993-80f7-160ef69b8b4f"));
            // The code 6 line is the first of five width lines; the others are codes 9, 11, 16 and
            // 19. All the rest are lengths except BIZ-STANDARD.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "40/240/230/250W";
            // G_WIDTH instead of G_LENGTH is the only type difference from the previous blocks.
            dimensioningLine.MeasurementType = MeasurementType.G_WIDTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 6;
            {
                // For this width line ERP is 0.4 on both sides and sample runs from -0.6 to +0.6,
                // a span of 1.2.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceSample = -0.6;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.6;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceSample = -0.6;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.6;
                dimensioningLine.AddData(element);
            }
            // Adds the code 6 line. No dependency or shape line in this method refers to its Guid
            // or its name.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 8 / 100 / 90 / 190
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("3c38b133-2753-406f-b433-1f00d4ca66b7"));
            // The code 7 line pairs a narrow ERP band with a wide sample band: ERP 0.4 on both
            // sides, sample -1.0 to +1.0.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "8/100/90/190";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 7;
            {
                // The ERP of 0.4 is under half the sample magnitude of 1.0, and the second element
                // repeats these values.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // Adds the code 7 line, whose name "8/100/90/190" reappears on shape line code 5.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 10 / 200
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("179aca35-bddd-48b3-a294-bd9dcf1f495f"));
            // The code 8 line, named "10/200", has its own Guid and DisplayError false. The
            // dash-named line "10-200" is code 1, and only that one is referenced by the grading
            // dependencies.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "10/200";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 8;
            {
                // These are the tightest values in the table: ERP 0.2 on both sides and sample
                // -0.3 to +0.3, a span of 0.6.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.2;
                element.LowerToleranceSample = -0.3;
                element.LowerToleranceErp = 0.2;
                element.UpperToleranceSample = 0.3;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.2;
                element.LowerToleranceSample = -0.3;
                element.LowerToleranceErp = 0.2;
                element.UpperToleranceSample = 0.3;
                dimensioningLine.AddData(element);
            }
            // Adds the code 8 line; nothing later in this method refers to it.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 45 / 245 / 130
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("d151efbd-ebc5-4ffa-bb1b-77c932eb9801"));
            // The code 9 line is a width line, although its name carries no W. Its tolerances copy
            // the code 6 line: ERP 0.4, sample -0.6 to +0.6.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "45/245/130";
            dimensioningLine.MeasurementType = MeasurementType.G_WIDTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 9;
            {
                // Both elements hold ERP 0.4 and a signed sample of plus or minus 0.6.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceSample = -0.6;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.6;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceSample = -0.6;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.6;
                dimensioningLine.AddData(element);
            }
            // Adds the code 9 line, whose name "45/245/130" is reused by shape line code 9.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 11 / 201 / 141
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("df061c7c-0d56-440c-98e5-4ee65f40bc05"));
            // The code 10 line has the same tight set as code 8: ERP 0.2 and sample -0.3 to +0.3.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "11/201/141";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 10;
            {
                // With ERP 0.2 and sample magnitude 0.3 on each side, both elements are identical.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.2;
                element.LowerToleranceSample = -0.3;
                element.LowerToleranceErp = 0.2;
                element.UpperToleranceSample = 0.3;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.2;
                element.LowerToleranceSample = -0.3;
                element.LowerToleranceErp = 0.2;
                element.UpperToleranceSample = 0.3;
                dimensioningLine.AddData(element);
            }
            // Adds the code 10 line, matched by name on shape line code 10.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 17 W
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("ca4b7d7f-718b-4340-9465-7e7435c43ccc"));
            // The Guid of this code 11 width line is the origin of three grading point
            // dependencies in a row, codes 4, 5 and 6.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "17W";
            dimensioningLine.MeasurementType = MeasurementType.G_WIDTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 11;
            {
                // The 17W line repeats the width values of codes 6 and 9: ERP 0.4, sample -0.6 to
                // +0.6.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceSample = -0.6;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.6;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceSample = -0.6;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.6;
                dimensioningLine.AddData(element);
            }
            // Adds the code 11 line; shape line code 7 carries the name "17W".
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 33
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            // This code 12 line's Guid is the most reused in the method. It is the origin of 32
            // dependencies (codes 9 to 25 and 29 to 43) and is also written into BasicSizeRef when
            // the 54/56 size has to be created.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "33";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 12;
            {
                // Here ERP is tight at 0.2 while sample is wide at -1.0 to +1.0, five times the
                // ERP magnitude.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.2;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.2;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.2;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.2;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // Adds the code 12 line, matched by name on shape line code 11.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 60 - 150
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("d7010af5-f0be-4db1-ac79-45c975a3d5e1"));
            // The code 13 line is dash-named, so DisplayError is true and both sample sides are
            // positive: ERP 0.4, sample 0.3.
            dimensioningLine.DisplayError = true;
            dimensioningLine.MeasurementName = "60-150";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 13;
            {
                // Sample 0.3 is smaller than ERP 0.4 here, the reverse of most slash-named lines.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.3;
                element.LowerToleranceSample = 0.3;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.3;
                element.LowerToleranceSample = 0.3;
                dimensioningLine.AddData(element);
            }
            // Adds the code 13 line. The shape line at code 12 is named "60W-150", which is not
            // this string, so no shape line name equals "60-150".
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 26 /216 / 156 / 166
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("5ee613bd-202c-4289-adf1-a77d64aed43a"));
            // This code 14 line's Guid is the origin of six dependencies: codes 2, 7, 8, 26, 27
            // and 28.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "26/216/156/166";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 14;
            {
                // These are the same signed values as codes 2, 3, 15 and 18: ERP 0.6, sample -1.0
                // to +1.0.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // Adds the code 14 line, matched by name on shape line code 13.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 21 / 211 / 151 / 161
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("a850fe18-af1b-4659-a281-b94b683055e8"));
            // The code 15 line has the same tolerance set as code 14. Its Guid is not referenced
            // later.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "21/211/151/161";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 15;
            {
                // ERP is 0.6 on each side and sample runs -1.0 to +1.0, matching the second
                // element below.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // Adds the code 15 line, matched by name on shape line code 14.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 40 - 230
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("ad774e23-7361-4fb3-9c32-b668f926f852"));
            // The code 16 width line is dash-named, so DisplayError is true.
            dimensioningLine.DisplayError = true;
            dimensioningLine.MeasurementName = "40-230";
            dimensioningLine.MeasurementType = MeasurementType.G_WIDTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 16;
            {
                // This is the only line whose sample sides differ in size: the upper bound is 0.4
                // and the lower is 0.3. Both are positive, and ERP is 0.4 both ways.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.4;
                element.LowerToleranceSample = 0.3;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.4;
                element.LowerToleranceErp = 0.4;
                element.UpperToleranceSample = 0.4;
                element.LowerToleranceSample = 0.3;
                dimensioningLine.AddData(element);
            }
            // Adds the code 16 line. The related shape line, code 15, is named "40W-230", with a W
            // that this name lacks.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 20 - 210
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("6e8ff03d-445e-4641-aff3-0b16cfb2c355"));
            // The code 17 line is dash-named, so DisplayError is true. Its sample bound of 1.0 is
            // written positive on both sides, next to an ERP of 0.6.
            dimensioningLine.DisplayError = true;
            dimensioningLine.MeasurementName = "20-210";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 17;
            {
                // Both sample values here are positive 1.0, unlike the signed -1.0 used by the
                // slash-named lines with the same magnitude.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                element.LowerToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                element.LowerToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // Adds the code 17 line, whose name "20-210" is used by shape line code 2.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 30 / 220 / 160 / 170
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("1c3bbab1-a2bc-4152-8b91-40bed8a882e4"));
            // The code 18 line has the same values as codes 2, 3, 14 and 15: ERP 0.6, sample -1.0
            // to +1.0.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "30/220/160/170";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 18;
            {
                // These values are identical to those of code 14 and to this line's second
                // element.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.6;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.6;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // Adds the code 18 line, matched by name on shape line code 17.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 18 W
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("bc3c6df9-7d96-4b36-b5c2-0ce3fb75a2ca"));
            // This code 19 width line's Guid is the origin of one dependency, code 3.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "18W";
            dimensioningLine.MeasurementType = MeasurementType.G_WIDTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 19;
            {
                // The 18W line has its own band: ERP 0.3 on both sides and sample -0.4 to +0.4, a
                // span of 0.8.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.3;
                element.LowerToleranceSample = -0.4;
                element.LowerToleranceErp = 0.3;
                element.UpperToleranceSample = 0.4;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.3;
                element.LowerToleranceSample = -0.4;
                element.LowerToleranceErp = 0.3;
                element.UpperToleranceSample = 0.4;
                dimensioningLine.AddData(element);
            }
            // Adds the code 19 line. Its name "18W" is reused by two shape lines, codes 8 and 18.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtable line 34
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("9a6525ec-f0b5-4270-a533-4313e434fc88"));
            // The code 20 line copies the code 12 values: ERP 0.2, sample -1.0 to +1.0.
            dimensioningLine.DisplayError = false;
            dimensioningLine.MeasurementName = "34";
            dimensioningLine.MeasurementType = MeasurementType.G_LENGTH;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 20;
            {
                // The ERP is tight at 0.2 and the sample range is wide, the same as in the second
                // element.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.2;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.2;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            {
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.2;
                element.LowerToleranceSample = -1.0;
                element.LowerToleranceErp = 0.2;
                element.UpperToleranceSample = 1.0;
                dimensioningLine.AddData(element);
            }
            // Adds the code 20 line, matched by name on shape line code 19.
            dimensioningTable.AddData(dimensioningLine);

            // Dimensioningtalbe line BIZ-STANDARD
            dimensioningLine = dimensioningTable.GetNumber(Guid.Parse("61141cdf-fd79-4128-87bc-ea40b9a444de"));
            // BIZ-STANDARD is the last dimensioning line and the only one typed G_STANDARD. It
            // also has DisplayError true.
            dimensioningLine.DisplayError = true;
            dimensioningLine.MeasurementName = "BIZ-STANDARD";
            dimensioningLine.MeasurementType = MeasurementType.G_STANDARD;
            dimensioningLine.BaseValue = 0.0;
            dimensioningLine.DefaultDisplay = 0;
            dimensioningLine.Code = 21;
            {
                // This line gets a single element instead of two, with all four bounds at 0.5 and
                // written positive.
                var element = dimensioningLine.DimensioningData();
                element.UpperToleranceErp = 0.5;
                element.LowerToleranceErp = 0.5;
                element.UpperToleranceSample = 0.5;
                element.LowerToleranceSample = 0.5;
                dimensioningLine.AddData(element);
            }
            // Adds the final line, code 21, which ends the dimensioning table. Nothing below this
            // line writes to that table again.
            dimensioningTable.AddData(dimensioningLine);

            // Grading Point Dependencies
            var dependencyTable = shapeData.RefGradingPoint();

            // Grading Point Dependencies - 20 / 8
            var gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("41c76d9a-7c7a-4888-8216-fd58f25a1201"));
            // Each dependency is fetched by its own Guid and then gets an origin through
            // RefOriginSize, whose argument is always the Guid of a dimensioning line above. Here
            // it is the code 2 line, "20/210/150/160".
            gradingpointDependency.RefOriginSize(Guid.Parse("771d27a1-2c22-4627-915f-235a92da4991"));
            {
                // Every one of the 43 dependencies adds exactly one rule, with NORMAL kind and
                // NORMAL orientation. Each rule has a Guid that is used nowhere else in this
                // method.
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("30d331e5-aea8-43ac-a197-bb9ea3cbcd19"));
            }
            // RefTableLine gets the Guid of the code 1 "10-200" line in all 43 entries. That line
            // is the only dimensioning line with a base value of 200.
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            // Dependency codes run 1 to 43 in block order, so each Code equals the number of
            // AddData calls on this table, counting this one.
            gradingpointDependency.Code = 1;
            // The dependency is added after its origin, rule and table line are set, the same
            // order followed in every block below.
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 26 / 4
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("aa3be5a0-d01e-4494-9d0b-16cc4fb0075f"));
            // The origin here is the code 14 dimensioning line, "26/216/156/166", which is used
            // again as an origin for codes 7, 8 and 26 to 28.
            gradingpointDependency.RefOriginSize(Guid.Parse("5ee613bd-202c-4289-adf1-a77d64aed43a"));
            {
                // This is the rule for dependency code 2, again NORMAL and NORMAL, with a Guid of
                // its own.
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("aa464db1-73a1-4d28-9e72-903901665041"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 2;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 18 W / 4
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("0aa5c120-8852-49ce-acb3-2a04135885e0"));
            // The origin is the 18W line (dimensioning code 19), and this is that line's only use
            // as an origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("bc3c6df9-7d96-4b36-b5c2-0ce3fb75a2ca"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("c6f879f4-9b1e-4180-b3f0-dd4dd6e57d7e"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 3;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 17 W / 17 W
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("666c632a-c573-4d60-ba4d-4657a57a1a9d"));
            // This is the first of three consecutive dependencies, codes 4 to 6, whose origin is
            // the 17W line (dimensioning code 11). They differ only in their own Guid, their rule
            // Guid and their Code.
            gradingpointDependency.RefOriginSize(Guid.Parse("ca4b7d7f-718b-4340-9465-7e7435c43ccc"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("d7e70f6f-95f2-4cd1-9eff-37f42c454da0"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 4;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 17 W / 18 W
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("f83e4d78-77c2-4edd-be38-72121599b52c"));
            // The origin is again 17W. The heading text changes, but the origin and table line
            // stay the same as in code 4.
            gradingpointDependency.RefOriginSize(Guid.Parse("ca4b7d7f-718b-4340-9465-7e7435c43ccc"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("0f0d6466-412d-48c9-9343-cc6ccd8cccab"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 5;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 17 W / 33
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("b7411161-5293-4e40-9317-6be6068d497c"));
            // This is the last 17W-origin dependency, code 6.
            gradingpointDependency.RefOriginSize(Guid.Parse("ca4b7d7f-718b-4340-9465-7e7435c43ccc"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("2398d56e-28d4-4aff-aad9-8c98077b01b6"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 6;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 30 / 33 W
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("e2b87307-1090-4240-8bf8-771dc22131c3"));
            // The heading reads 30, but the origin Guid is that of the code 14 line
            // "26/216/156/166", the same as in dependency code 2. Entries are told apart by Guid
            // and Code, not by heading.
            gradingpointDependency.RefOriginSize(Guid.Parse("5ee613bd-202c-4289-adf1-a77d64aed43a"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("68aaa42d-242c-4b53-aaf2-ad73797c15d6"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 7;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 30 / 34
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("64545912-4a9d-4dc0-8e25-a5bee297e665"));
            // Code 8 shares the origin of code 7; only the dependency Guid, rule Guid and Code
            // differ.
            gradingpointDependency.RefOriginSize(Guid.Parse("5ee613bd-202c-4289-adf1-a77d64aed43a"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("1f01f230-b948-4a54-a6db-4cec24d78a78"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 8;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 30
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("d666f2d8-4b64-47cc-a701-8fa0af95b6b9"));
            // This starts a run of 17 dependencies, codes 9 to 25, all with the code 12 line "33"
            // as origin and the 10-200 line as table line.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("a5cccccf-25fb-40e4-9748-807fda30b6ec"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 9;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 26
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("7c947910-8cde-4cfc-875f-3a187aa4255b"));
            // This entry keeps the same origin and table line as code 9; only the dependency Guid,
            // rule Guid and Code change.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("0e2a50c5-8471-43fa-8e8f-79b3bb934d59"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 10;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 27
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("96502349-c26d-4098-b9aa-e15377bbc6c3"));
            // This is code 11 in the run that uses the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("95fbd605-f679-4c8c-a1ed-8e9ac4334755"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 11;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 28
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("84db3a02-cf19-4826-bda9-02da33867540"));
            // Code 12 again uses the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("f9e20b69-1107-4672-9724-ff1e740d4221"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 12;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 29
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("6d886ceb-cdf7-418c-b34f-17f8d6bfa3af"));
            // Code 13 has the same origin and table line. The only distinguishing values are the
            // dependency Guid, rule Guid and Code.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("000bec33-5fff-41a6-8fad-70ff443c6ec1"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 13;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 12
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("fe71586a-0ce8-48c5-8adb-21b939eda318"));
            // This is code 14 of the "33"-origin run.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("760dc626-d015-4b92-b1c6-cad9f7f0407f"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 14;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 13
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("e4e9e1fa-ba44-41ae-ade4-6f80e9d6ce4b"));
            // This is code 15 of the same run.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("8fcae99b-ea8f-4825-8581-9232a179b7c3"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 15;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 20
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("ac723bf8-0f6e-49da-af53-4a7c460b680b"));
            // This is code 16, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("fbc81986-76d5-4bc8-b51f-4b58959a7893"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 16;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 19
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("42c734ab-d2f7-4a65-8b7f-6e75e9547a40"));
            // This is code 17, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("f09c05c0-298c-4450-afba-27ab033309a8"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 17;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 24
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("a00b0f68-c061-4a7c-a16b-c1b4b9db0ad8"));
            // This is code 18, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("8a965449-ee41-4170-8536-b1098fe9fdc6"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 18;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 10
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("b57d20e0-3860-49ad-9206-d2979128cecb"));
            // This is code 19, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("399c40e0-9c3b-4541-9bbf-37b5a66cdda0"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 19;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 11
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("3006057d-efb2-4fcd-a04a-4fdb03917dd2"));
            // This is code 20, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("d4e12cd4-fa46-42ce-b2a7-30c5622786ba"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 20;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 14
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("e7ddd74f-3c2e-480f-b991-3141d2c5e2cc"));
            // This is code 21, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("36118c5f-01ae-472a-8ddf-a1ceaa4bba5c"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 21;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 21
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("203c026e-73be-48dd-aca2-235b7f96227b"));
            // This is code 22, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("9f75c1b0-6f28-418b-aeeb-da835897e94e"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 22;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 23
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("74ac2256-83af-48d2-a977-f91f925660cc"));
            // This is code 23, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("fd2399b3-a56e-49f3-9c60-c3ecdf269964"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 23;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 4
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("78408a88-1c01-46cb-bfc9-aec4abeacca4"));
            // This is code 24, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("599483c8-1e20-4f06-bbad-30cd857094b6"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 24;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 5
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("0902a44f-fd88-4b14-aefe-de78d74f3340"));
            // This is code 25, the last entry of the first "33"-origin run.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("0ab4622d-2a13-477f-8981-1f4006baff39"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 25;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 30 / 150
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("ec8c9371-346f-4a62-9c94-12ef12a6de05"));
            // Codes 26 to 28 switch back to the code 14 line "26/216/156/166" as origin, although
            // their headings start with 30.
            gradingpointDependency.RefOriginSize(Guid.Parse("5ee613bd-202c-4289-adf1-a77d64aed43a"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("eceebce4-1a4f-4ec5-ae6f-cb09fb4f9b0d"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 26;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 30 / 33
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("dda539f4-4239-4baa-9b32-5c55a9fef0ba"));
            // This is code 27, which shares its origin with code 26.
            gradingpointDependency.RefOriginSize(Guid.Parse("5ee613bd-202c-4289-adf1-a77d64aed43a"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("7f2b2477-6bcb-4beb-864e-ea19dca06ed0"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 27;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 30 / 34
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("44568414-7008-4a90-8c23-9db09e937d7d"));
            // This is code 28, the last of the three entries that use "26/216/156/166" as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("5ee613bd-202c-4289-adf1-a77d64aed43a"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("2c378088-7cbb-41c7-9e8d-abfe2b5fc1c2"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 28;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 30
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("f22f0ccc-bb1c-4daa-8d31-ec225c679186"));
            // A second run of 15 dependencies, codes 29 to 43, uses the "33" line as origin again.
            // Most of its headings repeat headings from codes 9 to 25, but each entry has its own
            // dependency Guid, rule Guid and Code, so none of them replaces an earlier one by
            // heading.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("f21fec36-1148-44e9-b0e1-13a921538127"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 29;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 26
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("6903e0fd-34db-4110-8556-543253f665ba"));
            // The heading repeats that of code 10, but this is a separate dependency with code 30
            // and its own Guids.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("9a44de91-5af0-4967-b7e3-4595110ec191"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 30;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 27
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("135a7f4d-4941-46d5-8afb-a083d3315566"));
            // This is code 31; its heading matches that of code 11.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("9727c1ff-7e76-44f4-9de8-40faddb15a07"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 31;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 28
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("60834dd2-8690-454b-8dae-3fdfb8759b29"));
            // This is code 32; its heading matches that of code 12.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("f591d41f-5343-42c3-83f5-8fc7f755b72c"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 32;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 29
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("3c0888d2-3e13-4bdf-9395-a319064bb95d"));
            // This is code 33; its heading matches that of code 13.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("eb266802-0fb2-4191-8277-dfa0069d455d"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 33;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 12
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("d8ef0879-f4f3-4d4a-b1dd-e6f2c05bb014"));
            // This is code 34; its heading matches that of code 14.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("9bf4d919-a982-43ef-ab50-0f5557039fb3"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 34;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 13
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("fb786b4a-bf84-4aa0-bc31-98313158df3f"));
            // This is code 35; its heading matches that of code 15.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("0b09622a-aeec-48f1-a175-bcd4d8869194"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 35;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 24
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("f5f3deb5-1da9-49cd-851b-e6c001d4de15"));
            // This is code 36. From here the heading order differs from the first run, which
            // listed 20 and 19 before 24.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("0abcf4ac-b1c5-4411-9d22-e2e447ef15f2"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 36;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 10
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("f66371de-b378-42ce-9789-09c3e193fc9e"));
            // This is code 37, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("6a650d0f-50ec-4c44-9488-f8e31c9db2da"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 37;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 11
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("a9a7bdd8-db78-47ed-9adb-9cbddcd33f4b"));
            // This is code 38, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("46b1e0d0-c034-46a6-bb6c-80e329d9d8aa"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 38;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 20
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("b6c4275c-08a9-4fa4-b5f1-d825902501b8"));
            // This is code 39, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("65f08ae6-1052-4dac-809e-8776c123176a"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 39;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 19
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("aea9b9a5-134e-4bf0-9ea8-1f36004a3704"));
            // This is code 40, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("f6e0f25c-8999-4d0c-b7c6-5a844980ccf4"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 40;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 4
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("5630e5bd-3dd1-4e41-98bd-942008434344"));
            // This is code 41, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("cb8ad3c0-73e2-4eaf-846f-e35162b45692"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 41;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 5
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("92e8bb9b-20a1-4af5-9bb5-3ac7ffde950e"));
            // This is code 42, with the "33" line as origin.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("66d28023-5c2a-49e2-bcf4-5ffcc344ab43"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 42;
            dependencyTable.AddData(gradingpointDependency);

            // Grading Point Dependencies - 33 / 130
            gradingpointDependency = dependencyTable.GetNumber(Guid.Parse("94e02e02-fd5b-4ce1-a382-18b9d3bf43e4"));
            // This is code 43, the last dependency. Its heading suffix 130 does not occur in the
            // first run.
            gradingpointDependency.RefOriginSize(Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b"));
            {
                var rule = gradingpointDependency.AddRule(GradingPointDependendyKind.NORMAL, GradingPointDependencyOrientation.NORMAL, Guid.Parse("cb2130ed-4ff2-4cda-a04a-7a3ffde28902"));
            }
            gradingpointDependency.RefTableLine(Guid.Parse("3135f0fa-5cc9-459b-8f19-9bb102f6d9f8"));
            gradingpointDependency.Code = 43;
            // This is the last write to the dependency table; the rest of the method works on a
            // size of shapeData.
            dependencyTable.AddData(gradingpointDependency);

            // Shape size - 54/56
            IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault((IShapeSize s) => s.SizeCode == 54 + 56);
            // The lookup just above compares SizeCode with 54 + 56, which is the integer 110, so
            // an existing size is reused only when its code is 110. When one is found, the block
            // below is skipped and that size keeps its own IsErpProduct and BasicSizeRef.
            if (shapeSize == null)
            {
                // A new size is made only when no size has code 110, and its name is passed as the
                // string "54/56".
                shapeSize = shapeData.NewSize("54/56");
                // IsErpProduct is set to false only on a size created here, never on a reused one.
                shapeSize.IsErpProduct = false;
                // This is the same Guid as the "33" dimensioning line (code 12), which is also the
                // origin of 32 dependencies above.
                shapeSize.BasicSizeRef = Guid.Parse("ecf56d68-89b2-4bff-bc6f-8896b1f1b26b");
            }

            // The method needs the size to hold a single shape whose metadata key is 1. With none,
            // FirstOrDefault returns null and the next line throws NullReferenceException.
            ISingleShape shape = shapeSize.SingleShapes.FirstOrDefault((ISingleShape s) => s.MetaData.Key.Key == 1);
            // The six AddCell calls and seven SetCellValue calls below all act on this base shape
            // element.
            IShapeElement table = shape.BaseShapeElement;
            // The filter keeps keys that are whole multiples of 256: 0, 256 and 512 match, while
            // 300 gives 300 % 256 = 44 and does not. The first match in enumeration order is
            // passed to each AddCell call for keys 300 to 305, and if nothing matches the default
            // Key16 is passed.
            Key16 lastShapeElementKey = table.GetShapeElementInternalData().FirstOrDefault((Key16 k) => k.Key % 256 == 0);

            // Shape line 300
            table.AddCell(new Key16(300), lastShapeElementKey, false);

            // Shape line 301
            table.AddCell(new Key16(301), lastShapeElementKey, false);

            // Shape line 302
            table.AddCell(new Key16(302), lastShapeElementKey, false);

            // Shape line 303
            table.AddCell(new Key16(303), lastShapeElementKey, false);

            // Shape line 304
            table.AddCell(new Key16(304), lastShapeElementKey, false);

            // Shape line 305
            table.AddCell(new Key16(305), lastShapeElementKey, false);

            // Shape line 400
            table.SetCellValue(new Key16(400), -0.5);

            // Shape line 413
            table.SetCellValue(new Key16(413), +0.5);

            // Shape line 423
            table.SetCellValue(new Key16(423), +0.5);

            // Shape line 433
            table.SetCellValue(new Key16(433), -0.5);

            // Shape line 443
            table.SetCellValue(new Key16(443), -0.5);

            // Shape line 453
            table.SetCellValue(new Key16(453), +0.5);

            // Shape line 463
            table.SetCellValue(new Key16(463), +0.5);
            // The cell values set just above are 0.5 in size: key 400 gets -0.5, keys 413 and 423
            // get +0.5, 433 and 443 get -0.5, and 453 and 463 get +0.5. Shape lines from here on
            // go to the table returned by this call.
            ITableRefShapeLine table0 = shape.GetShapeLineName();

            // Shape line 15
            ITableItemRefShapeLine shapeline = table0.GetNumber(Guid.Parse("716425d2-0faf-448b-8ea9-c95cbd8de9bd"));
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            // The colour is set per channel. Codes 1 to 5, 12 to 14, 17, 18 and 20 use Red 255,
            // Green 0, Blue 255, and the other nine lines use Red 0, Green 255, Blue 255.
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            // Strength is 512 on every shape line except codes 3 and 4, which use 352.
            shapeline.Strength = 512;
            // Type 0, Height 64, Width 64 and Rotation 0 are the same on all 20 shape lines.
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // This name is exactly that of the code 1 dimensioning line.
            shapeline.MeasurementName = "10-200";
            shapeline.Code = 1;
            // The shape line is added after all of its fields are set; the same variable is then
            // reused for the next Guid.
            table0.AddData(shapeline);

            // Shape line 16
            shapeline = table0.GetNumber(Guid.Parse("0f808b4b-998c-48c6-8df3-48ae81acfa64"));
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // Code 2 takes the name of dimensioning line code 17, "20-210".
            shapeline.MeasurementName = "20-210";
            shapeline.Code = 2;
            table0.AddData(shapeline);

            // Shape line 17
            shapeline = table0.GetNumber(Guid.Parse("6153210b-7a3c-498b-b0a1-f81210da3645"));
            // The bottom curve appears on six shape lines, codes 3, 8, 12, 13, 17 and 20; the
            // others use Normal.
            shapeline.ShapeCurve = ShapeCurveType.TOTHEBOTTOM;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            // This is one of the two lines with a strength of 352.
            shapeline.Strength = 352;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            shapeline.MeasurementName = "30-220";
            shapeline.Code = 3;
            // Code 3 is the only line that sets TextAlignment, UpperPart and TextOrientation.
            // TextHeight 3 also appears on codes 13 and 17.
            shapeline.TextHeight = 3;
            shapeline.TextAlignment = AlignmentType.TOTHERIGHT;
            shapeline.UpperPart = false;
            shapeline.TextOrientation = AlignmentType.TOTHERIGHT;
            // This is the only negative offset at -32. Codes 13, 14 and 17 use +16, and the other
            // shape lines never set Offset.
            shapeline.Offset = -32;
            table0.AddData(shapeline);

            // Shape line 18
            shapeline = table0.GetNumber(Guid.Parse("5af3dd17-8224-4004-8f6e-41016af1c8d0"));
            // Code 4 is the second line with strength 352 and carries the "170/180" name of
            // dimensioning code 5.
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 352;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            shapeline.MeasurementName = "170/180";
            shapeline.Code = 4;
            table0.AddData(shapeline);

            // Shape line 19
            shapeline = table0.GetNumber(Guid.Parse("b051a6b7-a33c-465d-b716-e81dd3865b95"));
            // LineLocationForMainLine is set on only ten shape lines. It is bottom on codes 5, 7,
            // 10, 11, 12, 16 and 20 and None on 15, 18 and 19. The other ten lines leave it as
            // GetNumber returned it.
            shapeline.LineLocationForMainLine = LineLocation.TOTHEBOTTOM;
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // This name matches dimensioning line code 7.
            shapeline.MeasurementName = "8/100/90/190";
            shapeline.Code = 5;
            table0.AddData(shapeline);

            // Shape line 20
            shapeline = table0.GetNumber(Guid.Parse("b5f9a7d5-420a-4ab1-bff1-6227b9ad4e87"));
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            // Code 6 is the first line coloured Red 0, Green 255, Blue 255.
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // No dimensioning line set in this method is named "3/103/93/193".
            shapeline.MeasurementName = "3/103/93/193";
            shapeline.Code = 6;
            table0.AddData(shapeline);

            // Shape line 21
            shapeline = table0.GetNumber(Guid.Parse("ffa1c248-c3ff-4166-91fb-bbd0326f749d"));
            // Code 7 places its main line to the bottom and keeps a Normal curve.
            shapeline.LineLocationForMainLine = LineLocation.TOTHEBOTTOM;
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // This matches the width line "17W", dimensioning code 11.
            shapeline.MeasurementName = "17W";
            shapeline.Code = 7;
            table0.AddData(shapeline);

            // Shape line 22
            shapeline = table0.GetNumber(Guid.Parse("85a652db-f029-4e6a-a8a0-8210324c6b14"));
            // Code 8 has a bottom curve but no main-line location set.
            shapeline.ShapeCurve = ShapeCurveType.TOTHEBOTTOM;
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // "18W" is used here and again on shape line code 18, which has a different Guid and
            // colour.
            shapeline.MeasurementName = "18W";
            shapeline.Code = 8;
            table0.AddData(shapeline);

            // Shape line 23
            shapeline = table0.GetNumber(Guid.Parse("740ce775-18a8-4ab8-89b9-80cd833a1385"));
            // Code 9 has a Normal curve and uses the Red 0, Green 255, Blue 255 colour.
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // This name matches dimensioning code 9, a width line.
            shapeline.MeasurementName = "45/245/130";
            shapeline.Code = 9;
            table0.AddData(shapeline);

            // Shape line 24
            shapeline = table0.GetNumber(Guid.Parse("7127d239-c074-4e46-83a2-3fd356b453d1"));
            // Code 10 places its main line to the bottom.
            shapeline.LineLocationForMainLine = LineLocation.TOTHEBOTTOM;
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // This name matches dimensioning code 10.
            shapeline.MeasurementName = "11/201/141";
            shapeline.Code = 10;
            table0.AddData(shapeline);

            // Shape line 25
            shapeline = table0.GetNumber(Guid.Parse("a3828e45-90ab-4635-9db8-a4f04eff6b1d"));
            // Code 11 also places its main line to the bottom.
            shapeline.LineLocationForMainLine = LineLocation.TOTHEBOTTOM;
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // This matches the "33" dimensioning line, whose Guid is the origin of most
            // dependencies.
            shapeline.MeasurementName = "33";
            shapeline.Code = 11;
            table0.AddData(shapeline);

            // Shape line 26
            shapeline = table0.GetNumber(Guid.Parse("27901f1a-6800-464d-9ce9-d2b3a84fb464"));
            // Code 12 is one of two lines, with code 20, that set both the main-line location and
            // the curve to the bottom.
            shapeline.LineLocationForMainLine = LineLocation.TOTHEBOTTOM;
            shapeline.ShapeCurve = ShapeCurveType.TOTHEBOTTOM;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // The name "60W-150" differs from the dimensioning line "60-150" by the added W.
            shapeline.MeasurementName = "60W-150";
            shapeline.Code = 12;
            table0.AddData(shapeline);

            // Shape line 27
            shapeline = table0.GetNumber(Guid.Parse("d54f24f4-9c69-4443-8e06-a632c46a9ca8"));
            // Code 13 pairs a bottom curve with TextHeight 3 and Offset 16.
            shapeline.ShapeCurve = ShapeCurveType.TOTHEBOTTOM;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            shapeline.MeasurementName = "26/216/156/166";
            shapeline.Code = 13;
            // TextHeight 3 here matches codes 3 and 17.
            shapeline.TextHeight = 3;
            // The positive offset of 16 is shared with codes 14 and 17.
            shapeline.Offset = 16;
            table0.AddData(shapeline);

            // Shape line 28
            shapeline = table0.GetNumber(Guid.Parse("2dbdda13-53cc-4503-a6c9-ec93c9d3daab"));
            // Code 14 sets an offset but no text height.
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            shapeline.MeasurementName = "21/211/151/161";
            shapeline.Code = 14;
            // Offset 16 is set without TextHeight on this line only.
            shapeline.Offset = 16;
            table0.AddData(shapeline);

            // Shape line 29
            shapeline = table0.GetNumber(Guid.Parse("e913cfca-68d6-4bc1-8a14-e13820a1aa69"));
            // Codes 15, 18 and 19 set the main-line location explicitly to None instead of leaving
            // it unset.
            shapeline.LineLocationForMainLine = LineLocation.None;
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // The name "40W-230" carries a W that the dimensioning line "40-230" lacks.
            shapeline.MeasurementName = "40W-230";
            shapeline.Code = 15;
            table0.AddData(shapeline);

            // Shape line 30
            shapeline = table0.GetNumber(Guid.Parse("ec04ac50-d8f5-4a97-9d1f-a562c62f016d"));
            // Code 16 places its main line to the bottom.
            shapeline.LineLocationForMainLine = LineLocation.TOTHEBOTTOM;
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // The name "20W-210" is distinct from the "20-210" used on shape line code 2.
            shapeline.MeasurementName = "20W-210";
            shapeline.Code = 16;
            table0.AddData(shapeline);

            // Shape line 31
            shapeline = table0.GetNumber(Guid.Parse("ee84bff7-1a64-4643-9617-aa76db7b67a1"));
            // Code 17 repeats the text settings of code 13: a bottom curve, TextHeight 3 and
            // Offset 16.
            shapeline.ShapeCurve = ShapeCurveType.TOTHEBOTTOM;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            shapeline.MeasurementName = "30/220/160/170";
            shapeline.Code = 17;
            // TextHeight 3 here matches codes 3 and 13.
            shapeline.TextHeight = 3;
            // Offset 16 is the same as on codes 13 and 14.
            shapeline.Offset = 16;
            table0.AddData(shapeline);

            // Shape line 32
            shapeline = table0.GetNumber(Guid.Parse("cf8267ba-262f-43f4-a58f-98ef40c940ba"));
            // Code 18 has the location None and the Red 255, Green 0, Blue 255 colour.
            shapeline.LineLocationForMainLine = LineLocation.None;
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // This is the second shape line named "18W", after code 8.
            shapeline.MeasurementName = "18W";
            shapeline.Code = 18;
            table0.AddData(shapeline);

            // Shape line 33
            shapeline = table0.GetNumber(Guid.Parse("98a4c8aa-c455-453c-a948-293020b831de"));
            // Code 19 is the last line with location None.
            shapeline.LineLocationForMainLine = LineLocation.None;
            shapeline.ShapeCurve = ShapeCurveType.Normal;
            shapeline.Red = 0;
            shapeline.Green = 255;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // This name matches dimensioning line code 20, "34".
            shapeline.MeasurementName = "34";
            shapeline.Code = 19;
            table0.AddData(shapeline);

            // Shape line 34
            shapeline = table0.GetNumber(Guid.Parse("439d875a-5f2b-4738-a8e3-1e13eeade3a4"));
            // Code 20 is the second line with both main-line location and curve set to the bottom.
            shapeline.LineLocationForMainLine = LineLocation.TOTHEBOTTOM;
            shapeline.ShapeCurve = ShapeCurveType.TOTHEBOTTOM;
            shapeline.Red = 255;
            shapeline.Green = 0;
            shapeline.Blue = 255;
            shapeline.Strength = 512;
            shapeline.Type = 0;
            shapeline.Height = 64;
            shapeline.Width = 64;
            shapeline.Rotation = 0;
            // No dimensioning line set in this method is named "39/249".
            shapeline.MeasurementName = "39/249";
            // Code 20 is the last shape line. The method returns right after adding it, with no
            // result value.
            shapeline.Code = 20;
            table0.AddData(shapeline);
        }
    }
}
