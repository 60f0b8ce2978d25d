/*
 * Fills one shape with a third fixed table template in the same pattern as TelrozoTemplateSetter70
 * and TelrozoTemplateSetter71. It names the shape, then appends seven rows, each with one
 * size-specific entry whose ID comes from the shape-name text and one to three concrete entries,
 * twelve in all. The first three rows mix settings found in the earlier two classes. The last four
 * rows repeat the function, alignment, key and entry settings of the last four rows of
 * TelrozoTemplateSetter71. Every flag, value and comment key is read once and continues after the
 * keys of TelrozoTemplateSetter71.
 */
namespace Lanvemex.Components.Data.Templates
{
    using System;
    using System.Runtime.InteropServices;
    using Tables = Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// A fixed GUID distinct from those of the other setters identifies this class independent of
    /// its name.
    /// </summary>
    [Guid("ecba72d1-4cab-45d6-92f7-ee859b8a89f4")]
    public sealed class TelrozoTemplateSetter72 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// shapeData must not be null; the first Get() call dereferences it before any data is
        /// written.
        /// </summary>
        public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
        {
            shapeData.Get()
                .SetName(135272.Translate());
            Tables.ITableRefDimensioning table = shapeData.Get().GetTable();
            Tables.ITableItemRefDimensioning tableCell = table.New();
            // Only a zero from DecodeInt32 leaves the reference off; any other integer turns it
            // on.
            tableCell.SetUseReference(187928.DecodeInt32() != 0);
            tableCell.SetFuncReference(142851.Translate());
            tableCell.SetAltText(142856.Translate());
            // Row one repeats row two of TelrozoTemplateSetter71 in function reference, alignment,
            // key and both concrete entries; only its flag, value and comment keys differ.
            tableCell.SetHorAlignFunction(151743.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(151754.Translate())));
            Tables.ISizeSpecificDimensioningData tableSizeData = tableCell.New();
            // This Guid constructor runs once per row on the same translated text. If that text is
            // not GUID-shaped, the first row already fails before table.Add has been called for
            // any row, leaving only the name set.
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row = tableCell.NewConcrete();
            tableSizeData_Row.SetUseFunction(142962.Translate());
            tableSizeData_Row.SetFuncText(151765.Translate());
            tableSizeData_Row.SetValue(187932.DecodeValue());
            tableSizeData_Row.SetComment(187940.DecodeValue());
            tableCell.Add(tableSizeData_Row);
            Tables.IConcreteDimensioningData tableSizeData_Row2 = tableCell.NewConcrete();
            tableSizeData_Row2.SetUseFunction(143006.Translate());
            tableSizeData_Row2.SetFuncText(142995.Translate());
            tableSizeData_Row2.SetValue(187948.DecodeValue());
            tableSizeData_Row2.SetComment(187956.DecodeValue());
            tableCell.Add(tableSizeData_Row2);
            table.Add(tableCell);
            tableCell = table.New();
            tableCell.SetUseReference(187964.DecodeInt32() != 0);
            tableCell.SetFuncReference(142851.Translate());
            tableCell.SetAltText(142856.Translate());
            // Row two uses the alignment and key pair of row two in TelrozoTemplateSetter70, but
            // its single entry is the pair 142951 and 142962 that opens row one there.
            tableCell.SetHorAlignFunction(142973.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(142984.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row3 = tableCell.NewConcrete();
            tableSizeData_Row3.SetUseFunction(142951.Translate());
            tableSizeData_Row3.SetFuncText(142962.Translate());
            tableSizeData_Row3.SetValue(187968.DecodeValue());
            tableSizeData_Row3.SetComment(187976.DecodeValue());
            tableCell.Add(tableSizeData_Row3);
            table.Add(tableCell);
            tableCell = table.New();
            tableCell.SetUseReference(187984.DecodeInt32() != 0);
            tableCell.SetFuncReference(142851.Translate());
            tableCell.SetAltText(142856.Translate());
            // Row three pairs alignment 142929 and key 142940, as row three of
            // TelrozoTemplateSetter70 does. Its entry's use function 151765 and text 142995 appear
            // instead in that class's row one.
            tableCell.SetHorAlignFunction(142929.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(142940.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row4 = tableCell.NewConcrete();
            tableSizeData_Row4.SetUseFunction(151765.Translate());
            tableSizeData_Row4.SetFuncText(142995.Translate());
            tableSizeData_Row4.SetValue(187988.DecodeValue());
            tableSizeData_Row4.SetComment(187996.DecodeValue());
            tableCell.Add(tableSizeData_Row4);
            table.Add(tableCell);
            // From here on, rows four to eight match the last five rows of TelrozoTemplateSetter71 in
            // function, alignment and key settings. Only the value, comment and flag keys differ.
            tableCell = table.New();
            tableCell.SetUseReference(188004.DecodeInt32() != 0);
            // The function reference moves to 143017 here. Alt key 143264 is shared with the next
            // row, which uses a different alignment function, 143275.
            tableCell.SetFuncReference(143017.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(143253.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143264.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row5 = tableCell.NewConcrete();
            tableSizeData_Row5.SetUseFunction(143044.Translate());
            tableSizeData_Row5.SetFuncText(143055.Translate());
            // Every value and comment key in this method is read exactly once. The matching entry
            // of TelrozoTemplateSetter71 uses a different key pair for the same function and text.
            tableSizeData_Row5.SetValue(188008.DecodeValue());
            tableSizeData_Row5.SetComment(188016.DecodeValue());
            tableCell.Add(tableSizeData_Row5);
            Tables.IConcreteDimensioningData tableSizeData_Row6 = tableCell.NewConcrete();
            tableSizeData_Row6.SetUseFunction(143066.Translate());
            tableSizeData_Row6.SetFuncText(143077.Translate());
            tableSizeData_Row6.SetValue(188024.DecodeValue());
            tableSizeData_Row6.SetComment(188032.DecodeValue());
            tableCell.Add(tableSizeData_Row6);
            Tables.IConcreteDimensioningData tableSizeData_Row7 = tableCell.NewConcrete();
            tableSizeData_Row7.SetUseFunction(143088.Translate());
            tableSizeData_Row7.SetFuncText(143099.Translate());
            tableSizeData_Row7.SetValue(188040.DecodeValue());
            tableSizeData_Row7.SetComment(188048.DecodeValue());
            tableCell.Add(tableSizeData_Row7);
            table.Add(tableCell);
            // This row's three concrete entries use the same functions and texts as the matching
            // row in TelrozoTemplateSetter71.
            tableCell = table.New();
            tableCell.SetUseReference(188056.DecodeInt32() != 0);
            tableCell.SetFuncReference(66262.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(143275.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143264.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row8 = tableCell.NewConcrete();
            tableSizeData_Row8.SetUseFunction(143154.Translate());
            tableSizeData_Row8.SetFuncText(143165.Translate());
            tableSizeData_Row8.SetValue(188060.DecodeValue());
            tableSizeData_Row8.SetComment(188068.DecodeValue());
            tableCell.Add(tableSizeData_Row8);
            Tables.IConcreteDimensioningData tableSizeData_Row9 = tableCell.NewConcrete();
            tableSizeData_Row9.SetUseFunction(143176.Translate());
            tableSizeData_Row9.SetFuncText(143187.Translate());
            tableSizeData_Row9.SetValue(188076.DecodeValue());
            tableSizeData_Row9.SetComment(188084.DecodeValue());
            tableCell.Add(tableSizeData_Row9);
            Tables.IConcreteDimensioningData tableSizeData_Row10 = tableCell.NewConcrete();
            tableSizeData_Row10.SetUseFunction(143198.Translate());
            // 143209, set as this entry's text, is reused as the use function of the last row's
            // entry.
            tableSizeData_Row10.SetFuncText(143209.Translate());
            tableSizeData_Row10.SetValue(188092.DecodeValue());
            tableSizeData_Row10.SetComment(188100.DecodeValue());
            tableCell.Add(tableSizeData_Row10);
            table.Add(tableCell);
            tableCell = table.New();
            tableCell.SetUseReference(188108.DecodeInt32() != 0);
            tableCell.SetFuncReference(143017.Translate());
            tableCell.SetAltText(142856.Translate());
            // Rows six and seven share alt key 143121 and differ in function reference (143017,
            // then 66262) and alignment (143110, then 143143).
            tableCell.SetHorAlignFunction(143110.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143121.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row11 = tableCell.NewConcrete();
            // This entry repeats use function 143088 from row four's third entry, but with text
            // key 143132.
            tableSizeData_Row11.SetUseFunction(143088.Translate());
            tableSizeData_Row11.SetFuncText(143132.Translate());
            tableSizeData_Row11.SetValue(188112.DecodeValue());
            tableSizeData_Row11.SetComment(188120.DecodeValue());
            tableCell.Add(tableSizeData_Row11);
            table.Add(tableCell);
            tableCell = table.New();
            tableCell.SetUseReference(188128.DecodeInt32() != 0);
            tableCell.SetFuncReference(66262.Translate());
            tableCell.SetAltText(142856.Translate());
            // The last row shares alignment and key with the last rows of both earlier classes, so
            // all three templates end on alignment 143143 and key 143121.
            tableCell.SetHorAlignFunction(143143.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143121.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row12 = tableCell.NewConcrete();
            tableSizeData_Row12.SetUseFunction(143209.Translate());
            tableSizeData_Row12.SetFuncText(143286.Translate());
            tableSizeData_Row12.SetValue(188132.DecodeValue());
            tableSizeData_Row12.SetComment(188140.DecodeValue());
            tableCell.Add(tableSizeData_Row12);
            // When this returns, the table has seven rows holding twelve concrete entries: one row
            // more than the other two templates, with the same entry count.
            table.Add(tableCell);
        }
    }
}
