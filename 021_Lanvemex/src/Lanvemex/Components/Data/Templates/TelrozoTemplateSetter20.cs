/*
 * Rebuilds the dimensioning table of the given shape's grading from fixed resource strings. The
 * table is emptied, then three items are created through the table, filled, and handed back to it
 * in order. Each item gets a used flag, identifier, notes, description and a DocuNumber key, one
 * size-specific entry tying it to a shape size by Guid, and labelled dimension entries with a
 * value and a code: two, four and two entries respectively. Every child is made by its parent's
 * factory, filled, then added to that parent, and an item is added to the table only after its
 * children.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Zur Datensatzerstellung für 2 Größen, 1 Schalen
    /// </summary>
    [Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192")]
    public sealed class TelrozoTemplateSetter20 : ITelrozoTemplateSetter
    {
        #region ITelrozoTemplateSetter Member

        /// <summary>
        /// Erstellt und füllt die Datensätze
        /// </summary>
        /// <param name="shapeData">Form</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // The table is emptied first, so the three items below replace whatever it held
            // instead of being appended to it.
            shapeData.Grading.TableDimensioning.Clear();
            ITableRefDimensioning tblRef = shapeData.Grading.TableDimensioning;
            //---------------------------------------------
            ITableItemRefDimensioning tblItemRef = tblRef.CreateItem();
            // Only text that parses to 1 marks the item as used. Non-numeric text makes
            // Convert.ToInt32 throw FormatException, which ends the rebuild with the table already
            // cleared.
            tblItemRef.IsUsed = (Convert.ToInt32(MyStrings.GleichheitsZeichen) == 1);
            tblItemRef.Identifier = MyStrings.DarstellungBestellkennzeichnung;
            tblItemRef.Notes = MyStrings.Zeitschriftennummer2017;
            tblItemRef.Description = MyStrings.BezeichnungALU;
            // The key is wrapped as a nullable Key16 for SetS, and each of the three items stores
            // this same DocuNumber.
            tblItemRef.SetS("DocuNumber", new Key16?(new Key16(MyStrings.FastCanceledDocu)));
            ISizeSpecificDimensioningData szData = tblItemRef.CreateSizeSpecificData();
            // new Guid throws FormatException on malformed text; all three items point at this one
            // shape size.
            szData.ShapeSizeId = new Guid(MyStrings.ListOfSizesFemalePumpsRadialSealingName);
            tblItemRef.Add(szData);
            //-------------------------------------------------------
            IConcreteDimensioningData gsDim1 = tblItemRef.CreateNewDimensionData();
            gsDim1.LabelName = MyStrings.HochDruckFrei;
            gsDim1.SetS("Note", MyStrings._755);
            gsDim1.Value = Convert.ToDouble(MyStrings._35);
            // Convert.ToUInt32 throws OverflowException on negative text; the unsigned result is
            // then cast to the int ConcreteCode.
            gsDim1.ConcreteCode = (int)Convert.ToUInt32(MyStrings._36);
            tblItemRef.Add(gsDim1);
            IConcreteDimensioningData gsDim2 = tblItemRef.CreateNewDimensionData();
            gsDim2.LabelName = MyStrings.HochDruck2;
            gsDim2.SetS("Note", MyStrings.__001);
            gsDim2.Value = Convert.ToDouble(MyStrings._37);
            gsDim2.ConcreteCode = (int)Convert.ToUInt32(MyStrings._38);
            tblItemRef.Add(gsDim2);
            // The item enters the table only once its size and dimension entries are attached.
            // tblItemRef is reassigned next, so this Add is what keeps the item.
            tblRef.Add(tblItemRef); //Artikel in Tabelle übergeben
            //---------------------------------------------
            tblItemRef = tblRef.CreateItem();
            tblItemRef.IsUsed = (Convert.ToInt32(MyStrings.III) == 1);
            tblItemRef.Identifier = MyStrings.AluRad1AEco;
            tblItemRef.Notes = MyStrings.Zeitschriftennummer2017;
            tblItemRef.Description = MyStrings.BezeichnungALUECO;
            tblItemRef.SetS("DocuNumber", new Key16?(new Key16(MyStrings.FastCanceledDocu)));
            ISizeSpecificDimensioningData szData5 = tblItemRef.CreateSizeSpecificData();
            szData5.ShapeSizeId = new Guid(MyStrings.ListOfSizesFemalePumpsRadialSealingName);
            tblItemRef.Add(szData5);
            //-------------------------------------------------------
            IConcreteDimensioningData gsDim5 = tblItemRef.CreateNewDimensionData();
            gsDim5.LabelName = MyStrings.HochDruckFrei;
            gsDim5.SetS("Note", MyStrings._755);
            gsDim5.Value = Convert.ToDouble(MyStrings._39);
            gsDim5.ConcreteCode = (int)Convert.ToUInt32(MyStrings._40);
            tblItemRef.Add(gsDim5);
            IConcreteDimensioningData gsDim6 = tblItemRef.CreateNewDimensionData();
            gsDim6.LabelName = MyStrings.HochDruck2;
            gsDim6.SetS("Note", MyStrings.__001);
            gsDim6.Value = Convert.ToDouble(MyStrings._41);
            gsDim6.ConcreteCode = (int)Convert.ToUInt32(MyStrings._42);
            tblItemRef.Add(gsDim6);
            IConcreteDimensioningData gsDim7 = tblItemRef.CreateNewDimensionData();
            gsDim7.LabelName = MyStrings.HochDruck2;
            gsDim7.SetS("Note", MyStrings.__001);
            gsDim7.Value = Convert.ToDouble(MyStrings._43);
            gsDim7.ConcreteCode = (int)Convert.ToUInt32(MyStrings._44);
            tblItemRef.Add(gsDim7);
            IConcreteDimensioningData gsDim8 = tblItemRef.CreateNewDimensionData();
            gsDim8.LabelName = MyStrings.HochDruck2;
            gsDim8.SetS("Note", MyStrings.__001);
            gsDim8.Value = Convert.ToDouble(MyStrings._45);
            gsDim8.ConcreteCode = (int)Convert.ToUInt32(MyStrings._46);
            tblItemRef.Add(gsDim8);
            tblRef.Add(tblItemRef); //Artikel in Tabelle übergeben
            //---------------------------------------------
            tblItemRef = tblRef.CreateItem();
            tblItemRef.IsUsed = (Convert.ToInt32(MyStrings.x1AEco) == 1);
            tblItemRef.Identifier = MyStrings.FlHRAD2AECO;
            tblItemRef.Notes = MyStrings.Zeitschriftennummer2017;
            tblItemRef.Description = MyStrings.BezeichnungBRUNAECO;
            tblItemRef.SetS("DocuNumber", new Key16?(new Key16(MyStrings.FastCanceledDocu)));
            ISizeSpecificDimensioningData szData2 = tblItemRef.CreateSizeSpecificData();
            szData2.ShapeSizeId = new Guid(MyStrings.ListOfSizesFemalePumpsRadialSealingName);
            tblItemRef.Add(szData2);
            //-------------------------------------------------------
            IConcreteDimensioningData gsDim3 = tblItemRef.CreateNewDimensionData();
            gsDim3.LabelName = MyStrings.HochDruckFrei;
            gsDim3.SetS("Note", MyStrings._725);
            gsDim3.Value = Convert.ToDouble(MyStrings._47);
            gsDim3.ConcreteCode = (int)Convert.ToUInt32(MyStrings._48);
            tblItemRef.Add(gsDim3);
            IConcreteDimensioningData gsDim4 = tblItemRef.CreateNewDimensionData();
            gsDim4.LabelName = MyStrings.HochDruck2;
            gsDim4.SetS("Note", MyStrings._709);
            gsDim4.Value = Convert.ToDouble(MyStrings._49);
            gsDim4.ConcreteCode = (int)Convert.ToUInt32(MyStrings._50);
            tblItemRef.Add(gsDim4);
            tblRef.Add(tblItemRef); //Artikel in Tabelle übergeben
        }
        #endregion   //ITelrozoTemplateSetter Member
    }
}
