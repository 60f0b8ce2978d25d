/*
 * Clears the dimensioning table of the shape's grading and refills it with three items built from
 * fixed resource strings. Each item is created by the table, given a used flag, identifier, notes,
 * description, DocuNumber key and one size-specific entry with a shape-size Guid. It then receives
 * two, four and two dimension entries, each carrying a label, a note, a parsed value and a code.
 * Children are added to their item before the item is added to the table, one item after another.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Zur Datensatzerstellung für 3 Größen, 1 Schalen
    /// </summary>
    [Guid("ecba72d1-4cab-45d6-92f7-ee859b8a89f4")]
    public sealed class TelrozoTemplateSetter21 : ITelrozoTemplateSetter
    {
        #region ITelrozoTemplateSetter Member

        /// <summary>
        /// Erstellt und füllt die Datensätze
        /// </summary>
        /// <param name="shapeData">Form</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Whatever the table held before is dropped here, so repeated calls rebuild the three
            // items rather than stacking them.
            shapeData.Grading.TableDimensioning.Clear();
            ITableRefDimensioning tblRef = shapeData.Grading.TableDimensioning;
            //---------------------------------------------
            ITableItemRefDimensioning tblItemRef = tblRef.CreateItem();
            // Only text that parses to 1 sets IsUsed. Convert.ToInt32 returns 0 for a null string,
            // leaving the item unused, and throws FormatException on non-numeric text after the
            // table was cleared.
            tblItemRef.IsUsed = (Convert.ToInt32(MyStrings.x2A) == 1);
            tblItemRef.Identifier = MyStrings.DarstellungBestellkennzeichnung;
            tblItemRef.Notes = MyStrings.Zeitschriftennummer2017;
            tblItemRef.Description = MyStrings.BezeichnungALU;
            // Key16 is built from the resource text and wrapped as nullable for SetS; each of the
            // three items stores this same DocuNumber.
            tblItemRef.SetS("DocuNumber", new Key16?(new Key16(MyStrings.FastCanceledDocu)));
            ISizeSpecificDimensioningData szData = tblItemRef.CreateSizeSpecificData();
            // A malformed Guid string throws FormatException, leaving the table with only the
            // items already added, which here is none.
            szData.ShapeSizeId = new Guid(MyStrings.ListOfSizesFemalePumpsRadialSealingName);
            tblItemRef.Add(szData);
            //-------------------------------------------------------
            IConcreteDimensioningData gsDim1 = tblItemRef.CreateNewDimensionData();
            gsDim1.LabelName = MyStrings.HochDruckFrei;
            gsDim1.SetS("Note", MyStrings._755);
            // Parsing is culture-dependent: under a comma-decimal culture, text like 3.5 takes the
            // dot as a group separator and gives 35.
            gsDim1.Value = Convert.ToDouble(MyStrings._35);
            // Negative text makes Convert.ToUInt32 throw OverflowException; the unsigned result is
            // cast to the int ConcreteCode.
            gsDim1.ConcreteCode = (int)Convert.ToUInt32(MyStrings._51);
            tblItemRef.Add(gsDim1);
            IConcreteDimensioningData gsDim2 = tblItemRef.CreateNewDimensionData();
            gsDim2.LabelName = MyStrings.HochDruck2;
            gsDim2.SetS("Note", MyStrings.__001);
            gsDim2.Value = Convert.ToDouble(MyStrings._37);
            gsDim2.ConcreteCode = (int)Convert.ToUInt32(MyStrings._52);
            tblItemRef.Add(gsDim2);
            // Adding the item only now means it enters the table complete. tblItemRef is reused
            // for the next item, so this Add is what keeps it.
            tblRef.Add(tblItemRef); //Artikel in Tabelle übergeben
            //---------------------------------------------
            tblItemRef = tblRef.CreateItem();
            tblItemRef.IsUsed = (Convert.ToInt32(MyStrings.III) == 1);
            tblItemRef.Identifier = MyStrings.AluRad1A;
            tblItemRef.Notes = MyStrings.Zeitschriftennummer2017;
            tblItemRef.Description = MyStrings.BezeichnungALU;
            tblItemRef.SetS("DocuNumber", new Key16?(new Key16(MyStrings.FastCanceledDocu)));
            ISizeSpecificDimensioningData szData5 = tblItemRef.CreateSizeSpecificData();
            szData5.ShapeSizeId = new Guid(MyStrings.ListOfSizesFemalePumpsRadialSealingName);
            tblItemRef.Add(szData5);
            //-------------------------------------------------------
            IConcreteDimensioningData gsDim5 = tblItemRef.CreateNewDimensionData();
            gsDim5.LabelName = MyStrings.HochDruckFrei;
            gsDim5.SetS("Note", MyStrings._755);
            gsDim5.Value = Convert.ToDouble(MyStrings._39);
            gsDim5.ConcreteCode = (int)Convert.ToUInt32(MyStrings._53);
            tblItemRef.Add(gsDim5);
            IConcreteDimensioningData gsDim6 = tblItemRef.CreateNewDimensionData();
            gsDim6.LabelName = MyStrings.HochDruck2;
            gsDim6.SetS("Note", MyStrings.__001);
            gsDim6.Value = Convert.ToDouble(MyStrings._41);
            gsDim6.ConcreteCode = (int)Convert.ToUInt32(MyStrings._54);
            tblItemRef.Add(gsDim6);
            IConcreteDimensioningData gsDim7 = tblItemRef.CreateNewDimensionData();
            gsDim7.LabelName = MyStrings.HochDruck2;
            gsDim7.SetS("Note", MyStrings.__001);
            gsDim7.Value = Convert.ToDouble(MyStrings._43);
            gsDim7.ConcreteCode = (int)Convert.ToUInt32(MyStrings._55);
            tblItemRef.Add(gsDim7);
            IConcreteDimensioningData gsDim8 = tblItemRef.CreateNewDimensionData();
            gsDim8.LabelName = MyStrings.HochDruck2;
            gsDim8.SetS("Note", MyStrings.__001);
            gsDim8.Value = Convert.ToDouble(MyStrings._45);
            gsDim8.ConcreteCode = (int)Convert.ToUInt32(MyStrings._56);
            tblItemRef.Add(gsDim8);
            tblRef.Add(tblItemRef); //Artikel in Tabelle übergeben
            //---------------------------------------------
            tblItemRef = tblRef.CreateItem();
            tblItemRef.IsUsed = (Convert.ToInt32(MyStrings.x1AEco) == 1);
            tblItemRef.Identifier = MyStrings.FlHRAD2AECO0;
            tblItemRef.Notes = MyStrings.Zeitschriftennummer2017;
            tblItemRef.Description = MyStrings.BezeichnungBRUN;
            tblItemRef.SetS("DocuNumber", new Key16?(new Key16(MyStrings.FastCanceledDocu)));
            ISizeSpecificDimensioningData szData2 = tblItemRef.CreateSizeSpecificData();
            szData2.ShapeSizeId = new Guid(MyStrings.ListOfSizesFemalePumpsRadialSealingName);
            tblItemRef.Add(szData2);
            //-------------------------------------------------------
            IConcreteDimensioningData gsDim3 = tblItemRef.CreateNewDimensionData();
            gsDim3.LabelName = MyStrings.HochDruckFrei;
            gsDim3.SetS("Note", MyStrings._725);
            gsDim3.Value = Convert.ToDouble(MyStrings._47);
            gsDim3.ConcreteCode = (int)Convert.ToUInt32(MyStrings._57);
            tblItemRef.Add(gsDim3);
            IConcreteDimensioningData gsDim4 = tblItemRef.CreateNewDimensionData();
            gsDim4.LabelName = MyStrings.HochDruck2;
            gsDim4.SetS("Note", MyStrings._709);
            gsDim4.Value = Convert.ToDouble(MyStrings._49);
            gsDim4.ConcreteCode = (int)Convert.ToUInt32(MyStrings._58);
            tblItemRef.Add(gsDim4);
            // After this Add, all three items have been handed to the table in the order they were
            // created.
            tblRef.Add(tblItemRef); //Artikel in Tabelle übergeben
        }
        #endregion   //ITelrozoTemplateSetter Member
    }
}
