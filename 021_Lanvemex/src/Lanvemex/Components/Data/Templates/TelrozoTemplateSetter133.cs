/*
 * Fills the reference-dimensioning table of a shape's tables with a fixed set of entries for
 * template 133. It uses the same TelrozoTemplateSetter helpers and call order as template 132: set
 * the template key, then build five items with their keys, one size-specific record each and one
 * to three concrete range records, adding each item to the table once it is complete. Compared
 * with template 132, it differs only in the reference and optional key arguments of the first item
 * and in every GetInt32 and GetDouble argument. The class keeps no fields, so each call depends
 * only on the shapeData it is given.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{

    /// <summary>
    /// Sets the table data of template 133.
    /// </summary>
    [Guid("ecba72d1-4cab-45d6-92f7-ee859b8a89f4")]
    public sealed class TelrozoTemplateSetter133 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// There is nothing to initialise; SetTemplateData does all of the work.
        /// </summary>
        public TelrozoTemplateSetter133()
        {
        }

        /// <summary>
        /// Sets table data of template 133.
        /// </summary>
        /// <param name="shapeData">Shape data.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Argument 135272 serves both as the template key, parsed here by ParseKey, and as
            // every item's size id, passed to new Guid below.
            TelrozoTemplateSetter.SetTemplateKey(TelrozoTemplateSetter.GetTables(shapeData), TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(135272)));
            // The tables are fetched again through GetTables. The reference-dimensioning table
            // taken from them receives all five items built in this method.
            ITableRefDimensioning tableDimensioning = TelrozoTemplateSetter.GetRefDimensioning(TelrozoTemplateSetter.GetTables(shapeData));
            // The item is created from the table but is handed over by AddItem only after its
            // flag, keys, size record and concrete records are in place.
            ITableItemRefDimensioning item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            // The active flag is true for any nonzero GetInt32 result and false only for 0.
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281168) != 0);
            TelrozoTemplateSetter.SetKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142851)));
            TelrozoTemplateSetter.SetTypeKey(item, TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(142856)));
            // Reference key argument 142973 and optional key argument 142984 are the only key
            // arguments in this method that the template 132 setter does not use.
            TelrozoTemplateSetter.SetReferenceKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142973)));
            TelrozoTemplateSetter.SetOptionalKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142984)));
            // Each item gets exactly one size-specific record, and it is set on the item before
            // the item's concrete records are added.
            ISizeSpecificDimensioningData sizeData1 = TelrozoTemplateSetter.CreateSizeSpecificData(item);
            // If new Guid throws FormatException on a string that is not in a GUID format, the
            // template key has already been set. Items added by earlier AddItem calls stay in the
            // table.
            TelrozoTemplateSetter.SetSizeId(sizeData1, new Guid(TelrozoTemplateSetter.GetString(135272)));
            TelrozoTemplateSetter.SetSizeSpecificData(item, sizeData1);
            // Item 1 has two concrete records. Each one is given from and to keys and lower and
            // upper values before AddConcreteData attaches it.
            IConcreteDimensioningData concrete1 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete1, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142951)));
            TelrozoTemplateSetter.SetToKey(concrete1, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142962)));
            // Each bound comes from its own GetDouble argument, and both bounds are set before the
            // record is attached.
            TelrozoTemplateSetter.SetLowerValue(concrete1, TelrozoTemplateSetter.GetDouble(281172));
            TelrozoTemplateSetter.SetUpperValue(concrete1, TelrozoTemplateSetter.GetDouble(281180));
            TelrozoTemplateSetter.AddConcreteData(item, concrete1);
            IConcreteDimensioningData concrete2 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete2, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143242)));
            TelrozoTemplateSetter.SetToKey(concrete2, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143006)));
            TelrozoTemplateSetter.SetLowerValue(concrete2, TelrozoTemplateSetter.GetDouble(281188));
            TelrozoTemplateSetter.SetUpperValue(concrete2, TelrozoTemplateSetter.GetDouble(281196));
            TelrozoTemplateSetter.AddConcreteData(item, concrete2);
            // Item 1 is handed to the table here. The next line reassigns item, so this is the
            // last point at which item 1 can be changed through this variable.
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
            // Item 2 uses main key argument 143017, which item 4 also uses, and optional key
            // argument 143264, which item 3 also uses.
            item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281204) != 0);
            TelrozoTemplateSetter.SetKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143017)));
            TelrozoTemplateSetter.SetTypeKey(item, TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(142856)));
            TelrozoTemplateSetter.SetReferenceKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143253)));
            TelrozoTemplateSetter.SetOptionalKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143264)));
            ISizeSpecificDimensioningData sizeData2 = TelrozoTemplateSetter.CreateSizeSpecificData(item);
            TelrozoTemplateSetter.SetSizeId(sizeData2, new Guid(TelrozoTemplateSetter.GetString(135272)));
            TelrozoTemplateSetter.SetSizeSpecificData(item, sizeData2);
            // Item 2 holds three concrete records, concrete3 through concrete5.
            IConcreteDimensioningData concrete3 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete3, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143044)));
            TelrozoTemplateSetter.SetToKey(concrete3, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143055)));
            TelrozoTemplateSetter.SetLowerValue(concrete3, TelrozoTemplateSetter.GetDouble(281208));
            TelrozoTemplateSetter.SetUpperValue(concrete3, TelrozoTemplateSetter.GetDouble(281216));
            TelrozoTemplateSetter.AddConcreteData(item, concrete3);
            IConcreteDimensioningData concrete4 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete4, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143066)));
            TelrozoTemplateSetter.SetToKey(concrete4, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143077)));
            TelrozoTemplateSetter.SetLowerValue(concrete4, TelrozoTemplateSetter.GetDouble(281224));
            TelrozoTemplateSetter.SetUpperValue(concrete4, TelrozoTemplateSetter.GetDouble(281232));
            TelrozoTemplateSetter.AddConcreteData(item, concrete4);
            IConcreteDimensioningData concrete5 = TelrozoTemplateSetter.CreateConcreteData(item);
            // The from key argument 143088 used here returns as the from key of concrete9 in item
            // 4.
            TelrozoTemplateSetter.SetFromKey(concrete5, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143088)));
            TelrozoTemplateSetter.SetToKey(concrete5, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143099)));
            TelrozoTemplateSetter.SetLowerValue(concrete5, TelrozoTemplateSetter.GetDouble(281240));
            TelrozoTemplateSetter.SetUpperValue(concrete5, TelrozoTemplateSetter.GetDouble(281248));
            TelrozoTemplateSetter.AddConcreteData(item, concrete5);
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
            // Item 3 uses main key argument 66262, which item 5 also uses, and carries three
            // concrete records, concrete6 through concrete8.
            item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281256) != 0);
            TelrozoTemplateSetter.SetKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(66262)));
            TelrozoTemplateSetter.SetTypeKey(item, TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(142856)));
            TelrozoTemplateSetter.SetReferenceKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143275)));
            TelrozoTemplateSetter.SetOptionalKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143264)));
            ISizeSpecificDimensioningData sizeData3 = TelrozoTemplateSetter.CreateSizeSpecificData(item);
            TelrozoTemplateSetter.SetSizeId(sizeData3, new Guid(TelrozoTemplateSetter.GetString(135272)));
            TelrozoTemplateSetter.SetSizeSpecificData(item, sizeData3);
            IConcreteDimensioningData concrete6 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete6, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143154)));
            TelrozoTemplateSetter.SetToKey(concrete6, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143165)));
            TelrozoTemplateSetter.SetLowerValue(concrete6, TelrozoTemplateSetter.GetDouble(281260));
            TelrozoTemplateSetter.SetUpperValue(concrete6, TelrozoTemplateSetter.GetDouble(281268));
            TelrozoTemplateSetter.AddConcreteData(item, concrete6);
            IConcreteDimensioningData concrete7 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete7, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143176)));
            TelrozoTemplateSetter.SetToKey(concrete7, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143187)));
            TelrozoTemplateSetter.SetLowerValue(concrete7, TelrozoTemplateSetter.GetDouble(281276));
            TelrozoTemplateSetter.SetUpperValue(concrete7, TelrozoTemplateSetter.GetDouble(281284));
            TelrozoTemplateSetter.AddConcreteData(item, concrete7);
            IConcreteDimensioningData concrete8 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete8, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143198)));
            // The to key argument 143209 used here becomes the from key of concrete10 in item 5.
            TelrozoTemplateSetter.SetToKey(concrete8, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143209)));
            TelrozoTemplateSetter.SetLowerValue(concrete8, TelrozoTemplateSetter.GetDouble(281292));
            TelrozoTemplateSetter.SetUpperValue(concrete8, TelrozoTemplateSetter.GetDouble(281300));
            TelrozoTemplateSetter.AddConcreteData(item, concrete8);
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
            // Item 4 reuses item 2's main key argument with different reference and optional keys
            // and has a single concrete record.
            item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281308) != 0);
            TelrozoTemplateSetter.SetKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143017)));
            TelrozoTemplateSetter.SetTypeKey(item, TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(142856)));
            TelrozoTemplateSetter.SetReferenceKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143110)));
            TelrozoTemplateSetter.SetOptionalKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143121)));
            ISizeSpecificDimensioningData sizeData4 = TelrozoTemplateSetter.CreateSizeSpecificData(item);
            TelrozoTemplateSetter.SetSizeId(sizeData4, new Guid(TelrozoTemplateSetter.GetString(135272)));
            TelrozoTemplateSetter.SetSizeSpecificData(item, sizeData4);
            IConcreteDimensioningData concrete9 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete9, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143088)));
            TelrozoTemplateSetter.SetToKey(concrete9, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143132)));
            TelrozoTemplateSetter.SetLowerValue(concrete9, TelrozoTemplateSetter.GetDouble(281312));
            TelrozoTemplateSetter.SetUpperValue(concrete9, TelrozoTemplateSetter.GetDouble(281320));
            TelrozoTemplateSetter.AddConcreteData(item, concrete9);
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
            // Item 5 shares its main key argument with item 3 and its optional key argument 143121
            // with item 4, and it has one concrete record.
            item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281328) != 0);
            TelrozoTemplateSetter.SetKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(66262)));
            TelrozoTemplateSetter.SetTypeKey(item, TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(142856)));
            TelrozoTemplateSetter.SetReferenceKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143143)));
            TelrozoTemplateSetter.SetOptionalKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143121)));
            ISizeSpecificDimensioningData sizeData5 = TelrozoTemplateSetter.CreateSizeSpecificData(item);
            TelrozoTemplateSetter.SetSizeId(sizeData5, new Guid(TelrozoTemplateSetter.GetString(135272)));
            TelrozoTemplateSetter.SetSizeSpecificData(item, sizeData5);
            IConcreteDimensioningData concrete10 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete10, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143209)));
            TelrozoTemplateSetter.SetToKey(concrete10, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143286)));
            TelrozoTemplateSetter.SetLowerValue(concrete10, TelrozoTemplateSetter.GetDouble(281332));
            TelrozoTemplateSetter.SetUpperValue(concrete10, TelrozoTemplateSetter.GetDouble(281340));
            TelrozoTemplateSetter.AddConcreteData(item, concrete10);
            // This is the fifth AddItem call, one per item, in the order the items were built
            // above. The method ends after it.
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
        }
    }
}
