/*
 * Fills a shape's dimensioning table with fixed template content in two variants, each setting the
 * misc parameter list and then building five dimensioning items. Each item is created from the
 * table and given a flag, a reference key, a dimensioning list, a key, an optional key, a
 * size-specific id and one or more concrete-data records, each holding two keys and two values.
 * Only then does AddItem add it. Every literal is looked up at run time through StringTable.Get,
 * SpecParser.ParseKey, ListParser.Parse and IntBoolParser, so the integers in the calls are lookup
 * indices. The two variants draw on largely the same key texts but group them into items
 * differently and spread a different number of concrete records over the five items.
 */
using System;
using System.Runtime.InteropServices;
using A;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    // ReSharper disable once InconsistentNaming
    [Guid("8f733c3f-8d67-42e2-864b-cce25e912cbc")]
    public sealed class TelrozoTemplateSetter18 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter18()
        {
        }

        /// <summary>
        /// Builds five items in this order, with 1, 1, 3, 1 and 4 concrete records. Nothing checks
        /// for items already in the table, so each call runs AddItem five more times.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            {
                var miscParms = ShapeDataAccessor.GetParms(shapeData);
                // The text at index 135272 feeds this list and also every item's dimensioning id
                // through new Guid below, so it has to work for both ListParser.Parse and the Guid
                // string format.
                MiscParmsAccessor.SetList(miscParms, ListParser.Parse(StringTable.Get(135272)));
            }
            // The dimensioning table is fetched once and shared by all five items, for both
            // CreateItem and AddItem.
            ITableRefDimensioning dimTableRef = TableAccessor.GetDimensioningTable(ShapeDataAccessor.GetParms(shapeData));
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                // Any nonzero int sets the flag: 1 or -1 give true, and only 0 gives false.
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122312) != 0);
                // The first two items share reference key text 142851, the next two use 143017 and
                // the fifth uses 66262, while every item gets dimensioning list 142856.
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(142851)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(142929)));
                // SetOptionalKey always receives a value in these templates, because new Key16?
                // wraps the parsed key; none of the items leaves the optional key null.
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(142940))));
                {
                    // Only the id is set on this size-specific data, whereas the measurement and
                    // formula items also get a value. The data is handed back through
                    // SetSizeSpecificData before any concrete record is added.
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    // new Guid throws FormatException on text that is not in a Guid format, which
                    // would end the method inside the first item, before AddItem, with the misc
                    // list already set.
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    // A new concrete record is created for every pair, filled with two parsed keys
                    // and two looked-up values, and passed to AddConcreteData. Reusing one record
                    // object for several pairs would hand the same object to AddConcreteData more
                    // than once.
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(142951)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(142962)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122316));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122324));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                // The first item is added only after its size-specific id and its single record
                // are attached.
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                // The second item shares the reference key and the list with the first but takes
                // its own key 142973, optional key 142984 and record keys 142995/143006.
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122332) != 0);
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(142851)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(142973)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(142984))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(142995)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143006)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122336));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122344));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                // After this call the table has received two items from this method, each with one
                // record.
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122352) != 0);
                // The third item switches to reference key 143017 and carries three records, added
                // in the order written.
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143017)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143022)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(143033))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143044)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143055)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122356));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122364));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    // The second record of the third item uses key texts 143066/143077 and its own
                    // pair of value lookups.
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143066)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143077)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122372));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122380));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    // This third record's first key text, 143088, is also the first key of the
                    // fourth item's only record, paired there with a different second key.
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143088)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143099)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122388));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122396));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                // The third item is added with all three records attached.
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                // The fourth item keeps reference key 143017 and takes key 143110 and optional key
                // 143121; the fifth item reuses the same optional key.
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122404) != 0);
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143017)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143110)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(143121))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143088)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143132)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122408));
                    // The single record pairs first key 143088 with second key 143132, in place of
                    // the 143099 used in the third item.
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122416));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                // The fifth item uses reference key 66262, key 143143 and optional key 143121, and
                // carries four records.
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122424) != 0);
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(66262)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143143)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(143121))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143154)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143165)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122428));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122436));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143176)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143187)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122444));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122452));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143198)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143209)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122460));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122468));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    // The last two records of this item share first key 143198 and differ only in
                    // their second key (143209 and 143220) and their values.
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143198)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143220)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122476));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122484));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                // The fifth and last item is added, which completes the five AddItem calls of this
                // method.
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
        }
    }

    // ReSharper disable once InconsistentNaming
    [Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9")]
    public sealed class TelrozoTemplateSetter19 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter19()
        {
        }

        /// <summary>
        /// Same structure as TelrozoTemplateSetter18, with its own values. The first two items have
        /// their key and optional-key texts swapped compared with TelrozoTemplateSetter18, and the
        /// later items carry different numbers of concrete pairs.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            {
                var miscParms = ShapeDataAccessor.GetParms(shapeData);
                MiscParmsAccessor.SetList(miscParms, ListParser.Parse(StringTable.Get(135272)));
            }
            // Builds five items again, now with 1, 1, 4, 3 and 1 concrete records; every value
            // lookup index differs from TelrozoTemplateSetter18.
            ITableRefDimensioning dimTableRef = TableAccessor.GetDimensioningTable(ShapeDataAccessor.GetParms(shapeData));
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122492) != 0);
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(142851)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                // The key and optional-key texts here are the ones used by the second item in
                // TelrozoTemplateSetter18, so the first two items appear in reverse order.
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(142973)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(142984))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    // The record keeps the first item's key pair from TelrozoTemplateSetter18
                    // (142951/142962), even though the key and optional key come from that
                    // variant's second item, so keys and records were not moved together.
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(142951)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(142962)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122496));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122504));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122512) != 0);
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(142851)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                // The key and optional key are those of the first item in TelrozoTemplateSetter18,
                // but the record below uses that variant's second-item pair (142995/143006).
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(142929)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(142940))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(142995)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143006)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122516));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122524));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                // As in the other variant, the first two items each carry one record and share
                // reference key 142851.
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122532) != 0);
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143017)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                // The third item takes key 143110 and optional key 143121 from the fourth item of
                // TelrozoTemplateSetter18. Its records are that variant's three third-item records
                // followed by its single fourth-item record.
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143110)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(143121))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143044)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143055)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122536));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122544));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    // This item gets four concrete pairs, one more than the matching item in
                    // TelrozoTemplateSetter18. The last pair reuses a first key that is also used
                    // elsewhere.
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143066)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143077)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122552));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122560));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143088)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143099)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122568));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122576));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143088)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143132)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122584));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122592));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                // The third item is added with its four records, in the order they were attached.
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
            {
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                // The fourth item already switches to reference key 66262, which
                // TelrozoTemplateSetter18 uses only on its fifth item.
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122600) != 0);
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(66262)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                // Key text 143231 appears only here, and the optional key 143033 is the one given
                // to the third item of TelrozoTemplateSetter18.
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143231)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(143033))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    // The three records of this item match, key for key, the first three records
                    // of the fifth item in TelrozoTemplateSetter18, with their own value lookups.
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143154)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143165)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122604));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122612));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143176)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143187)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122620));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122628));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143198)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143209)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122636));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122644));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                // The fourth item is added with three records.
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
            {
                // The last item holds a single pair, taken from the final pair of the matching
                // item in TelrozoTemplateSetter18.
                ITableItemRefDimensioning dimTableItemRef = DimensioningTableAccessor.CreateItem(dimTableRef);
                TableItemAccessor.SetDimensioningFlag(dimTableItemRef, IntBoolParser.GetInt(122652) != 0);
                TableItemAccessor.SetReferenceKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(66262)));
                TableItemAccessor.SetDimensioningList(dimTableItemRef, ListParser.Parse(StringTable.Get(142856)));
                // The key and optional key match the fifth item of TelrozoTemplateSetter18, so the
                // record count is what separates the two.
                TableItemAccessor.SetKey(dimTableItemRef, SpecParser.ParseKey(StringTable.Get(143143)));
                TableItemAccessor.SetOptionalKey(dimTableItemRef, new Key16?(SpecParser.ParseKey(StringTable.Get(143121))));
                {
                    ISizeSpecificDimensioningData sizeSpecificData = DimTableItemRefParmsAccessor.GetSizeSpecificData(dimTableItemRef);
                    SizeData.SetDimensioningId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    DimTableItemRefParmsAccessor.SetSizeSpecificData(dimTableItemRef, sizeSpecificData);
                }
                {
                    IConcreteDimensioningData concreteValues = DimTableItemRefParmsAccessor.CreateConcreteData(dimTableItemRef);
                    ConcreteDataAccessor.SetFirstKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143198)));
                    ConcreteDataAccessor.SetSecondKey(concreteValues, SpecParser.ParseKey(StringTable.Get(143220)));
                    ConcreteDataAccessor.SetFirstValue(concreteValues, IntBoolParser.GetValue(122656));
                    ConcreteDataAccessor.SetSecondValue(concreteValues, IntBoolParser.GetValue(122664));
                    DimTableItemRefParmsAccessor.AddConcreteData(dimTableItemRef, concreteValues);
                }
                // The fifth item is added after its one record is attached, which completes this
                // method's five AddItem calls.
                TableAccessor.AddItem(dimTableRef, dimTableItemRef);
            }
        }
    }
}
