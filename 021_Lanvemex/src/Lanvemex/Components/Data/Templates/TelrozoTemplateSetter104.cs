/*
 * Builds the dimensioning table of a shape whose grading configuration carries ShapeIds.D02 and
 * fills it with six horizontal rows. SetTemplateData checks that shape id, asks shapeData for one
 * table, and then builds each row the same way. For each row it creates the item, sets its
 * caption, reference and scale expressions, attaches one size reference and appends the concrete
 * entries in order. It then sets a Key on every row except the first and adds the item to the
 * table. The class keeps no fields, so every result lives in objects created through shapeData,
 * and rows are added in the order D_1, D_3, D_5, D_6, D_7, D_8.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    ///   Deklariert den Doppelstein für Standardmodule.
    /// </summary>
    [Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc")]
    public sealed class TelrozoTemplateSetter104 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Takes no arguments and sets nothing. With no fields, one instance can be reused, because
        /// SetTemplateData works only from the shapeData passed to it.
        /// </summary>
        public TelrozoTemplateSetter104()
        {
        }

        #region Methods

        /// <summary>
        ///   Erzeugt alle Tabellen (im C [i]Standardmodulansicht[/i]-Format) und setzt alle
        ///   Einträge bzw. Formeln.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // The shape id is compared before CreateTableRefDimensioning is called, so the check
            // against ShapeIds.D02 happens before any table is created on this shape.
            Arguments.RequireEqual(shapeData.Grading.GradingConfiguration.ShapeId, ShapeIds.D02);
            // One table receives all six rows of this call. A second call on the same shape calls
            // CreateTableRefDimensioning again and does not reuse this reference.
            ITableRefDimensioning defaultTable = shapeData.CreateTableRefDimensioning();

            #region D_1

            // {A}{Spalte} - {Zeile}: A = Blotter
            ITableItemRefDimensioning tableItem = defaultTable.CreateTableItem();
            // Horizontal rows take their caption from the x coordinate. The vertical template in
            // TelrozoTemplateSetter105 uses the same expression strings with IsHorizontal set to
            // false.
            tableItem.IsHorizontal = true;
            // Every row here uses LengthInMillimeter as its formula reference. The name is stored
            // as plain text, and this method never evaluates it.
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            // The scale expressions are kept as strings. With 3 rows and 4 columns they read as 3
            // * 120 = 360 mm and 4 * 200 = 800 mm. Every row in this method uses these same two
            // strings and sets ScaleKey95337 to 0.
            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            ISizeSpecificDimensioningData sizeData = tableItem.CreateSizeSpecificData();
            // The id is parsed from the shared StringConstants.GuidZeroBraces string by the Guid
            // constructor, which throws FormatException if the string is not in a Guid format.
            // Each row adds exactly one size entry, and it is added before any concrete entry.
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //= 12 mm Strahlungsabschirmung + (64 * 12mm) Winkel + (63 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung 
            IConcreteDimensioningData concreteData = tableItem.CreateConcreteData();
            // Each concrete entry pairs a formula string with a decimal typed in as a literal.
            // Nothing here computes HeightDecimal from HeightFormula, so editing one leaves the
            // other as it was. This entry sets no DepthDecimal and keeps whatever
            // CreateConcreteData starts it with.
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            // Every concrete entry in both rows and all later rows of this method sets
            // ScaleKey95349 to 10.
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Blotter Höhe (1_22)
            concreteData = tableItem.CreateConcreteData();
            // BlotterHeight is a named quantity stored as text. The HeightDecimal of 5 beside it
            // is a fixed number that does not change with it.
            concreteData.HeightFormula = "BlotterHeight";
            // The second entry's depth is the literal 0 mm instead of the LengthInMillimeter used
            // by the first entry.
            concreteData.DepthFormula = "0 mm";
            concreteData.HeightDecimal = 5;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);


            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_3

            // {A}{Spalte} - {Zeile}: A = Blotter
            tableItem = defaultTable.CreateTableItem();
            // D_3 repeats D_1's settings line for line. The only difference is the Key assigned
            // after its concrete entries.
            tableItem.IsHorizontal = true;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //= 12 mm Strahlungsabschirmung + (64 * 12mm) Winkel + (63 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung 
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Blotter Höhe (2_2)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "BlotterHeight";
            concreteData.DepthFormula = "0 mm";
            concreteData.HeightDecimal = 5;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);
            // Like every other property, the Key is set before AddTableItem. D_1 sets no Key and
            // so keeps the value CreateTableItem gives it. The integer literal is cast to Key16
            // and used as it stands.
            tableItem.Key = (Key16)2;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_5

            // {A}{Spalte} - {Zeile}: a = Nilgrund
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = true;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //Blechhöhe (D_2) = 12 mm Strahlungsabschirmung + (8 * 12mm) Winkel + (7 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung = 112,1 mm
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            // Unlike D_1 and D_3, this first entry also sets DepthDecimal. The value 148.6 is a
            // literal and is not derived from LengthInMillimeter.
            concreteData.DepthDecimal = 148.6;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Bewehrung (Dicke/Höhe S_5)
            concreteData = tableItem.CreateConcreteData();
            // SteelThicknessBottom is another named quantity kept as text, here paired with the
            // literal HeightDecimal 2.
            concreteData.HeightFormula = "SteelThicknessBottom";
            concreteData.DepthFormula = "0 mm";
            concreteData.HeightDecimal = 2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            // Keys do not follow row order. D_5 gets 3, D_6 gets 5, D_7 gets 4 and D_8 gets 5
            // again, so D_6 and D_8 carry the same Key.
            tableItem.Key = (Key16)3;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_6

            // {A}{Spalte} - {Zeile}: A = Nilgrund
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = true;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //Blechhöhe (D_2) = 12 mm Strahlungsabschirmung + (8 * 12mm) Winkel + (7 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung = 112,1 mm
            concreteData = tableItem.CreateConcreteData();
            // D_6 has four concrete entries. Its first entry uses 2 mm for both the height formula
            // and HeightDecimal, where D_5 uses 12 mm.
            concreteData.HeightFormula = "2 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 2;
            concreteData.DepthDecimal = 148.6;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Nilausschnitt (D_2)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            // This depth expression is the same Columns * 200 mm string as ScaleFactorY, 800 mm
            // for 4 columns. DepthDecimal beside it is the fixed literal 968.2.
            concreteData.DepthFormula = "Columns * 200 mm";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Pilzkopf (Seite, D_3/2)
            concreteData = tableItem.CreateConcreteData();
            // Both Pilzkopf entries use 20 mm for height and depth formulas and DepthDecimal
            // 968.2. They differ only in HeightDecimal: 12 here and 2 in the next entry.
            concreteData.HeightFormula = "20 mm";
            concreteData.DepthFormula = "20 mm";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Pilzkopf (Mitte, D_3/2)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "20 mm";
            concreteData.DepthFormula = "20 mm";
            concreteData.HeightDecimal = 2;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            // Key 5 is assigned again to D_8 further down.
            tableItem.Key = (Key16)5;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_7

            // {A}{Spalte} - {Zeile}: A = Nilgrund
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = true;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //Blechhöhe (D_2) = 12 mm Strahlungsabschirmung + (8 * 12mm) Winkel + (7 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung = 112,1 mm
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            // D_7 uses 112.1 as DepthDecimal, where D_5, D_6 and D_8 use 148.6 for the same
            // LengthInMillimeter depth formula.
            concreteData.DepthDecimal = 112.1;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Bewehrung (Dicke/Höhe D_6/1)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "14 mm";
            // The three entries after the first share the depth expression Columns * 200 and the
            // literal DepthDecimal 775. For 4 columns the expression gives 800, and the literal
            // does not follow it.
            concreteData.DepthFormula = "Columns * 200";
            concreteData.HeightDecimal = 14;
            concreteData.DepthDecimal = 775;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Strahlungsabschirmung (Dicke/Breite S_2)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "Columns * 200";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 775;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Bewehrung (Dicke/Element S_2)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "14 mm";
            // The depth is the column count times 200, with no unit.
            concreteData.DepthFormula = "Columns * 200";
            // This entry keeps the 14 mm height formula of the first Bewehrung entry but sets
            // HeightDecimal to 2 instead of 14.
            concreteData.HeightDecimal = 2;
            concreteData.DepthDecimal = 775;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            // D_7 gets Key 4 but is added after D_6, which has Key 5.
            tableItem.Key = (Key16)4;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_8

            // {A}{Spalte} - {Zeile}: A = Nilgrund
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = true;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //Blechhöhe (D_2) = 12 mm Strahlungsabschirmung + (8 * 12mm) Winkel + (7 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung = 112,1 mm
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 148.6;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Bewehrung (Dicke/Element rechts S_6)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "SteelThicknessBottom";
            // This SteelThicknessBottom entry takes 2 mm as its depth formula, where D_5 uses 0
            // mm, and like D_5 it sets no DepthDecimal.
            concreteData.DepthFormula = "2 mm";
            concreteData.HeightDecimal = 2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Pilzkopf (Element rechts D_4/2 Seite)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "20 mm";
            concreteData.DepthFormula = "20 mm";
            // The formulas and DepthDecimal match the Pilzkopf pair of D_6, but the HeightDecimal
            // order is reversed here: 2 first, then 12.
            concreteData.HeightDecimal = 2;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Pilzkopf (Element rechts D_4/2  Mitte)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "20 mm";
            concreteData.DepthFormula = "20 mm";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            // D_8 is the last row. The method returns no value, so callers find its output only in
            // the table and items created through shapeData.
            tableItem.Key = (Key16)5;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion
        }

        #endregion
    }
}
