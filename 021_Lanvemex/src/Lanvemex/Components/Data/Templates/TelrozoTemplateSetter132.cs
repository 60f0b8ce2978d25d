/*
 * Fills the reference-dimensioning table of a shape's tables with a fixed set of entries for
 * template 132. Every literal value is fetched through a static helper on TelrozoTemplateSetter
 * that takes an integer argument, and the same helpers create, configure and attach each object.
 * SetTemplateData first sets the template key on the tables. It then builds five items in turn:
 * for each one it sets an active flag and four keys, attaches one size-specific record, and adds
 * one to three concrete range records before AddItem hands the item to the table. The class has no
 * fields, so nothing carries over between calls on the same object.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{

    /// <summary>
    /// Sets the table data of template 132.
    /// </summary>
    [Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192")]
    public sealed class TelrozoTemplateSetter132 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// There is no state to set up; all of the work happens in SetTemplateData.
        /// </summary>
        public TelrozoTemplateSetter132()
        {
        }

        /// <summary>
        /// Sets table data of template 132.
        /// </summary>
        /// <param name="shapeData">Shape data.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Argument 135272 is fetched again for each item's size id, so the template key and
            // all five size ids come from one value. Here it goes through ParseKey, while the size
            // ids pass it to new Guid.
            TelrozoTemplateSetter.SetTemplateKey(TelrozoTemplateSetter.GetTables(shapeData), TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(135272)));
            // GetTables is called again instead of reusing the result from the line above. The
            // reference-dimensioning table obtained here is the target of all five AddItem calls
            // below.
            ITableRefDimensioning tableDimensioning = TelrozoTemplateSetter.GetRefDimensioning(TelrozoTemplateSetter.GetTables(shapeData));
            // Each item is filled in completely before AddItem passes it to the table at the end
            // of its block.
            ITableItemRefDimensioning item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            // Any nonzero result from GetInt32 marks the item active; only 0 leaves it inactive.
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(280988) != 0);
            // For each item the main, reference and optional keys go through ParseKey16, while the
            // type key goes through ParseKey. The type key argument 142856 is the same for all
            // five items.
            TelrozoTemplateSetter.SetKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142851)));
            TelrozoTemplateSetter.SetTypeKey(item, TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(142856)));
            TelrozoTemplateSetter.SetReferenceKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142929)));
            TelrozoTemplateSetter.SetOptionalKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142940)));
            // Every item gets one size-specific record. The record is created from the item, given
            // its size id, and set back on the item before any concrete record is added.
            ISizeSpecificDimensioningData sizeData1 = TelrozoTemplateSetter.CreateSizeSpecificData(item);
            // new Guid throws FormatException if the string is not in a GUID format. Because
            // nothing here catches it, the method would stop with the template key already set and
            // any earlier items already in the table.
            TelrozoTemplateSetter.SetSizeId(sizeData1, new Guid(TelrozoTemplateSetter.GetString(135272)));
            TelrozoTemplateSetter.SetSizeSpecificData(item, sizeData1);
            // This is the first of two concrete records for item 1. Each record receives a from
            // key, a to key, a lower value and an upper value, and only then does AddConcreteData
            // attach it to the item.
            IConcreteDimensioningData concrete1 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete1, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142951)));
            TelrozoTemplateSetter.SetToKey(concrete1, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(142962)));
            // The lower and upper bounds come from two separate GetDouble calls, each with its own
            // argument.
            TelrozoTemplateSetter.SetLowerValue(concrete1, TelrozoTemplateSetter.GetDouble(280992));
            TelrozoTemplateSetter.SetUpperValue(concrete1, TelrozoTemplateSetter.GetDouble(281000));
            TelrozoTemplateSetter.AddConcreteData(item, concrete1);
            // concrete2 is created only after concrete1 has been attached, and its from and to key
            // arguments differ from concrete1's.
            IConcreteDimensioningData concrete2 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete2, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143242)));
            TelrozoTemplateSetter.SetToKey(concrete2, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143006)));
            TelrozoTemplateSetter.SetLowerValue(concrete2, TelrozoTemplateSetter.GetDouble(281008));
            TelrozoTemplateSetter.SetUpperValue(concrete2, TelrozoTemplateSetter.GetDouble(281016));
            TelrozoTemplateSetter.AddConcreteData(item, concrete2);
            // Item 1 enters the table with two concrete records. Because the variable item is
            // reassigned on the next line, anything that must reach item 1 has to happen before
            // this point.
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
            // Item 2 uses main key argument 143017, which item 4 also uses. Its optional key
            // argument 143264 also appears in item 3.
            item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281024) != 0);
            TelrozoTemplateSetter.SetKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143017)));
            TelrozoTemplateSetter.SetTypeKey(item, TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(142856)));
            TelrozoTemplateSetter.SetReferenceKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143253)));
            TelrozoTemplateSetter.SetOptionalKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143264)));
            ISizeSpecificDimensioningData sizeData2 = TelrozoTemplateSetter.CreateSizeSpecificData(item);
            TelrozoTemplateSetter.SetSizeId(sizeData2, new Guid(TelrozoTemplateSetter.GetString(135272)));
            TelrozoTemplateSetter.SetSizeSpecificData(item, sizeData2);
            // Item 2 carries three concrete records, concrete3 through concrete5, each attached as
            // soon as its four values are set.
            IConcreteDimensioningData concrete3 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete3, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143044)));
            TelrozoTemplateSetter.SetToKey(concrete3, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143055)));
            TelrozoTemplateSetter.SetLowerValue(concrete3, TelrozoTemplateSetter.GetDouble(281028));
            TelrozoTemplateSetter.SetUpperValue(concrete3, TelrozoTemplateSetter.GetDouble(281036));
            TelrozoTemplateSetter.AddConcreteData(item, concrete3);
            IConcreteDimensioningData concrete4 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete4, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143066)));
            TelrozoTemplateSetter.SetToKey(concrete4, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143077)));
            TelrozoTemplateSetter.SetLowerValue(concrete4, TelrozoTemplateSetter.GetDouble(281044));
            TelrozoTemplateSetter.SetUpperValue(concrete4, TelrozoTemplateSetter.GetDouble(281052));
            TelrozoTemplateSetter.AddConcreteData(item, concrete4);
            IConcreteDimensioningData concrete5 = TelrozoTemplateSetter.CreateConcreteData(item);
            // Argument 143088, the from key of concrete5, is reused as the from key of concrete9
            // in item 4.
            TelrozoTemplateSetter.SetFromKey(concrete5, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143088)));
            TelrozoTemplateSetter.SetToKey(concrete5, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143099)));
            TelrozoTemplateSetter.SetLowerValue(concrete5, TelrozoTemplateSetter.GetDouble(281060));
            TelrozoTemplateSetter.SetUpperValue(concrete5, TelrozoTemplateSetter.GetDouble(281068));
            TelrozoTemplateSetter.AddConcreteData(item, concrete5);
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
            // Item 3 uses main key argument 66262, which it shares with item 5, and reference key
            // argument 143275. It carries three concrete records, concrete6 through concrete8.
            item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281076) != 0);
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
            TelrozoTemplateSetter.SetLowerValue(concrete6, TelrozoTemplateSetter.GetDouble(281080));
            TelrozoTemplateSetter.SetUpperValue(concrete6, TelrozoTemplateSetter.GetDouble(281088));
            TelrozoTemplateSetter.AddConcreteData(item, concrete6);
            IConcreteDimensioningData concrete7 = TelrozoTemplateSetter.CreateConcreteData(item);
            TelrozoTemplateSetter.SetFromKey(concrete7, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143176)));
            TelrozoTemplateSetter.SetToKey(concrete7, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143187)));
            TelrozoTemplateSetter.SetLowerValue(concrete7, TelrozoTemplateSetter.GetDouble(281096));
            TelrozoTemplateSetter.SetUpperValue(concrete7, TelrozoTemplateSetter.GetDouble(281104));
            TelrozoTemplateSetter.AddConcreteData(item, concrete7);
            IConcreteDimensioningData concrete8 = TelrozoTemplateSetter.CreateConcreteData(item);
            // Argument 143209, the to key of concrete8, is reused as the from key of concrete10 in
            // item 5.
            TelrozoTemplateSetter.SetFromKey(concrete8, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143198)));
            TelrozoTemplateSetter.SetToKey(concrete8, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143209)));
            TelrozoTemplateSetter.SetLowerValue(concrete8, TelrozoTemplateSetter.GetDouble(281112));
            TelrozoTemplateSetter.SetUpperValue(concrete8, TelrozoTemplateSetter.GetDouble(281120));
            TelrozoTemplateSetter.AddConcreteData(item, concrete8);
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
            // Item 4 repeats item 2's main key argument but has its own reference and optional
            // keys and a single concrete record.
            item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281128) != 0);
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
            TelrozoTemplateSetter.SetLowerValue(concrete9, TelrozoTemplateSetter.GetDouble(281132));
            TelrozoTemplateSetter.SetUpperValue(concrete9, TelrozoTemplateSetter.GetDouble(281140));
            TelrozoTemplateSetter.AddConcreteData(item, concrete9);
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
            // Item 5 shares its main key argument with item 3 and its optional key argument 143121
            // with item 4. Like item 4, it has one concrete record.
            item = TelrozoTemplateSetter.CreateItem(tableDimensioning);
            TelrozoTemplateSetter.SetActive(item, TelrozoTemplateSetter.GetInt32(281148) != 0);
            TelrozoTemplateSetter.SetKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(66262)));
            TelrozoTemplateSetter.SetTypeKey(item, TelrozoTemplateSetter.ParseKey(TelrozoTemplateSetter.GetString(142856)));
            TelrozoTemplateSetter.SetReferenceKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143143)));
            TelrozoTemplateSetter.SetOptionalKey(item, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143121)));
            ISizeSpecificDimensioningData sizeData5 = TelrozoTemplateSetter.CreateSizeSpecificData(item);
            TelrozoTemplateSetter.SetSizeId(sizeData5, new Guid(TelrozoTemplateSetter.GetString(135272)));
            TelrozoTemplateSetter.SetSizeSpecificData(item, sizeData5);
            IConcreteDimensioningData concrete10 = TelrozoTemplateSetter.CreateConcreteData(item);
            // concrete10 starts from the same key argument that ended concrete8.
            TelrozoTemplateSetter.SetFromKey(concrete10, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143209)));
            TelrozoTemplateSetter.SetToKey(concrete10, TelrozoTemplateSetter.ParseKey16(TelrozoTemplateSetter.GetString(143286)));
            TelrozoTemplateSetter.SetLowerValue(concrete10, TelrozoTemplateSetter.GetDouble(281152));
            TelrozoTemplateSetter.SetUpperValue(concrete10, TelrozoTemplateSetter.GetDouble(281160));
            TelrozoTemplateSetter.AddConcreteData(item, concrete10);
            // This is the fifth AddItem call, one per item, in the order the items were built
            // above. The method returns right after it.
            TelrozoTemplateSetter.AddItem(tableDimensioning, item);
        }
    }
}
