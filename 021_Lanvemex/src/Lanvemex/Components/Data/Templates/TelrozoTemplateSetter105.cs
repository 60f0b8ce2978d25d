/*
 * Builds the dimensioning table of a shape whose grading configuration carries ShapeIds.D02 and
 * fills it with six rows, all with IsHorizontal set to false. SetTemplateData checks that shape
 * id, asks shapeData for one table, and then builds each row the same way. For each row it creates
 * the item, sets its caption and scale expressions, adds one size reference and appends the
 * concrete entries in order. It then sets a Key on every row except the first and adds the item to
 * the table. Compared with TelrozoTemplateSetter104, several entries swap their height and depth
 * expressions, putting LengthInMillimeter or Columns * 200 mm into the height formula. The class
 * keeps no fields, and rows are added in the order D_1 to D_6.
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
    [Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9")]
    public sealed class TelrozoTemplateSetter105 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Has no state, like TelrozoTemplateSetter104. One instance can serve any number of shapes.
        /// </summary>
        public TelrozoTemplateSetter105()
        {
        }

        #region Methods

        /// <summary>
        ///   Erzeugt alle Tabellen (im C [i]Standardmodulansicht[/i]-Format) und setzt alle
        ///   Einträge bzw. Formeln.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // The id is compared before CreateTableRefDimensioning runs, so the check against
            // ShapeIds.D02 comes ahead of any table being created on this shape.
            Arguments.RequireEqual(shapeData.Grading.GradingConfiguration.ShapeId, ShapeIds.D02);
            // All six rows go into this one table. Calling SetTemplateData again calls
            // CreateTableRefDimensioning again and does not reuse this reference.
            ITableRefDimensioning defaultTable = shapeData.CreateTableRefDimensioning();

            #region D_1

            // {A}{Spalte} - {Zeile}: A = Blotter
            ITableItemRefDimensioning tableItem = defaultTable.CreateTableItem();
            // Every row in this method sets IsHorizontal to false.
            tableItem.IsHorizontal = false;
            tableItem.FormulaReference = "LengthInMillimeter";
            // Captions alternate through this method. D_1, D_3 and D_5 use the y coordinate
            // placeholder, and D_2, D_4 and D_6 use the x coordinate placeholder. The placeholder
            // is stored as text and filled in elsewhere.
            tableItem.RowCaption = "$(pattern.coordinate.y)";

            // These strings match TelrozoTemplateSetter104 exactly. With 5 rows and 2 columns they
            // read as 5 * 120 = 600 mm and 2 * 200 = 400 mm. Every row here also sets
            // ScaleKey95337 to 0.
            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            ISizeSpecificDimensioningData sizeData = tableItem.CreateSizeSpecificData();
            // Each row gets a single size reference from the shared constant, as in
            // TelrozoTemplateSetter104.
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            // In every row the single size entry is added before any concrete entry.
            tableItem.AddSizeData(sizeData);

            // 12 mm
            IConcreteDimensioningData concreteData = tableItem.CreateConcreteData();
            // The formula string and the literal HeightDecimal are set independently, and no
            // DepthDecimal is set, so this entry keeps whatever CreateConcreteData starts it with.
            // Every concrete entry in this method sets ScaleKey95349 to 10.
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Blotter breite (1_22)
            concreteData = tableItem.CreateConcreteData();
            // BlotterHeight stays a named quantity in text, while HeightDecimal is the fixed
            // number 5.
            concreteData.HeightFormula = "BlotterHeight";
            concreteData.DepthFormula = "0 mm";
            concreteData.HeightDecimal = 5;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);


            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_2

            // {A}{Spalte} - {Zeile}: A = Blotter
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = false;
            tableItem.FormulaReference = "LengthInMillimeter";
            // This row takes its caption from the x coordinate while IsHorizontal stays false.
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //= 12 mm Strahlungsabschirmung + (64 * 12mm) Winkel + (63 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung = 968.2
            concreteData = tableItem.CreateConcreteData();
            // Height and depth are swapped compared with D_1. LengthInMillimeter is the height
            // formula and 12 mm the depth, with the literals HeightDecimal 8200 and DepthDecimal
            // 12.
            concreteData.HeightFormula = "LengthInMillimeter";
            concreteData.DepthFormula = "12 mm";
            concreteData.HeightDecimal = 8200;
            concreteData.DepthDecimal = 12;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Blotter breite (2_22)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "BlotterHeight";
            concreteData.DepthFormula = "0 mm";
            concreteData.HeightDecimal = 5;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);
            // Keys in this method run 2, 3, 5, 4, 5 for D_2 to D_6, so D_4 and D_6 carry the same
            // Key. D_1 keeps whatever Key CreateTableItem gives it.
            tableItem.Key = (Key16)2;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_3

            // {A}{Spalte} - {Zeile}: a = Nilgrund
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = false;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.y)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //Blechbreite = 12 mm Strahlungsabschirmung + (8 * 12mm) Winkel + (7 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung = 112,1 mm
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            // DepthDecimal 148.6 here and 1486 in the next entry are both literals, and neither is
            // computed from LengthInMillimeter.
            concreteData.DepthDecimal = 148.6;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Bewehrung (Breite S_5)
            concreteData = tableItem.CreateConcreteData();
            // This Bewehrung entry uses a literal 2 mm height and a LengthInMillimeter depth,
            // where D_5 of TelrozoTemplateSetter104 uses SteelThicknessBottom and 0 mm.
            concreteData.HeightFormula = "2 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 2;
            concreteData.DepthDecimal = 1486;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            tableItem.Key = (Key16)3;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_4

            // {A}{Spalte} - {Zeile}: A = Nilgrund
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = false;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //Blechhöhe (D_4) = 12 mm Strahlungsabschirmung + (8 * 12mm) Winkel + (7 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung = 112,1 mm
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 148.6;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Nilausschnitt (12 mm * 968,2 mm, D_4; Drehung um 90°)
            concreteData = tableItem.CreateConcreteData();
            // From here on, the last three entries of D_4 all put LengthInMillimeter in the height
            // formula. The first entry still keeps 12 mm height and a LengthInMillimeter depth.
            concreteData.HeightFormula = "LengthInMillimeter";
            concreteData.DepthFormula = "12 mm";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Pilzkopf (Seite, D_3/2; Drehung um 90°)
            concreteData = tableItem.CreateConcreteData();
            // Both Pilzkopf entries take Columns * 200 mm as depth, which is 400 mm for 2 columns,
            // instead of the 20 mm used in TelrozoTemplateSetter104. They differ only in
            // HeightDecimal: 12 here and 2 in the next entry.
            concreteData.HeightFormula = "LengthInMillimeter";
            concreteData.DepthFormula = "Columns * 200 mm";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Pilzkopf (Mitte, D_3/2; Drehung um 90°)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "LengthInMillimeter";
            concreteData.DepthFormula = "Columns * 200 mm";
            concreteData.HeightDecimal = 2;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            // D_4 gets Key 5, as D_6 does at the end of the method.
            tableItem.Key = (Key16)5;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_5

            // {A}{Spalte} - {Zeile}: A = Nilgrund
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = false;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.y)";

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
            // Among D_3 to D_6, only this first entry uses 112.1 as DepthDecimal instead of 148.6.
            concreteData.DepthDecimal = 112.1;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Bewehrung (Drehung um 90°: Breite/Länge D_6/1)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "14 mm";
            // D_7 of TelrozoTemplateSetter104 gives its last three entries the depth Columns *
            // 200. These three take LengthInMillimeter instead, yet keep the literal DepthDecimal
            // 775.
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 14;
            concreteData.DepthDecimal = 775;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Strahlungsabschirmung (Drehung um 90°: Breite/Länge S_2)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 775;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Bewehrung (Drehung um 90°:Breite/Länge S_2)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "14 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            // The last entry keeps the 14 mm height formula of the first Bewehrung entry but sets
            // HeightDecimal to 2.
            concreteData.HeightDecimal = 2;
            concreteData.DepthDecimal = 775;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            tableItem.Key = (Key16)4;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion

            #region D_6

            // {A}{Spalte} - {Zeile}: A = Nilgrund
            tableItem = defaultTable.CreateTableItem();
            tableItem.IsHorizontal = false;
            tableItem.FormulaReference = "LengthInMillimeter";
            tableItem.RowCaption = "$(pattern.coordinate.x)";

            tableItem.ScaleFactorX = "Rows * 120 mm";
            tableItem.ScaleFactorY = "Columns * 200 mm";
            tableItem.ScaleKey95337 = 0;

            //Tabelle bekommt Systemmodule als Referenz.
            sizeData = tableItem.CreateSizeSpecificData();
            sizeData.ShapeSizeId = new Guid(StringConstants.GuidZeroBraces);
            tableItem.AddSizeData(sizeData);

            //Blechhöhe (D_6) = 12 mm Strahlungsabschirmung + (8 * 12mm) Winkel + (7 * 0,3 mm) Abstandshalter + 12 mm Strahlungsabschirmung = 112,1 mm
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "12 mm";
            concreteData.DepthFormula = "LengthInMillimeter";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 148.6;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Bewehrung (Breite/Länge rechts S_6 um 90° gedreht)
            concreteData = tableItem.CreateConcreteData();
            // This entry sets no DepthDecimal, so it keeps whatever CreateConcreteData starts it
            // with. Its depth formula is the literal 2 mm.
            concreteData.HeightFormula = "SteelThicknessBottom";
            concreteData.DepthFormula = "2 mm";
            concreteData.HeightDecimal = 2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Nilausschnitt (Drehung um 90°: Breite/Länge D_6: 968.2 mm * Blechhöhe Rechts S_6)
            concreteData = tableItem.CreateConcreteData();
            // Compared with D_6 of TelrozoTemplateSetter104, height and depth trade places here.
            // Columns * 200 mm is now the height formula and 12 mm the depth, and the decimals
            // trade places too: 968.2 and 12.
            concreteData.HeightFormula = "Columns * 200 mm";
            concreteData.DepthFormula = "12 mm";
            concreteData.HeightDecimal = 968.2;
            concreteData.DepthDecimal = 12;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Pilzkopf (Drehung um 90°: Element rechts 2/2 Bewehrung Seite)
            concreteData = tableItem.CreateConcreteData();
            // Both Pilzkopf entries use 20 mm for height and depth and DepthDecimal 968.2. They
            // differ only in HeightDecimal, 2 then 12, the same order as D_8 of
            // TelrozoTemplateSetter104.
            concreteData.HeightFormula = "20 mm";
            concreteData.DepthFormula = "20 mm";
            concreteData.HeightDecimal = 2;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            //= Pilzkopf (Drehung um 90°: Element rechts 2/2 Bewehrung Seite)
            concreteData = tableItem.CreateConcreteData();
            concreteData.HeightFormula = "20 mm";
            concreteData.DepthFormula = "20 mm";
            concreteData.HeightDecimal = 12;
            concreteData.DepthDecimal = 968.2;
            concreteData.ScaleKey95349 = 10;
            tableItem.AddConcreteData(concreteData);

            // D_6 is the last row. The method returns no value, and its whole output is the table
            // and items created through shapeData.
            tableItem.Key = (Key16)5;

            //schreibt den Eintrag in das Tabellenkonzept
            defaultTable.AddTableItem(tableItem);
            #endregion
        }

        #endregion
    }
}
