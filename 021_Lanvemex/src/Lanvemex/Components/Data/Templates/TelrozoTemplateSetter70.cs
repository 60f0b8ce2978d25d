/*
 * Fills one shape with a fixed table template: it names the shape, then appends six rows
 * (tableCell objects) to the shape's table. Each row gets a reference flag, a function reference,
 * alt text, a horizontal alignment function and an alt key. It then gets one size-specific entry
 * and one to four concrete entries, each with a use function, text, value and comment. Every
 * setting comes from an integer key passed to Translate, DecodeInt32 or DecodeValue. Each entry is
 * configured and added to its row before the row itself is added to the table.
 */
namespace Lanvemex.Components.Data.Templates
{
    using System;
    using System.Runtime.InteropServices;
    using Tables = Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The fixed GUID from System.Runtime.InteropServices gives the class an identity that stays
    /// the same if it is renamed; each template setter carries its own.
    /// </summary>
    [Guid("a9d8144d-d70e-4e92-b18a-d4fbbe04b9e9")]
    public sealed class TelrozoTemplateSetter70 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// The name is set before the table is touched, and the table comes from a second Get()
        /// call rather than from the first. A null shapeData fails at the first Get() before
        /// anything is written.
        /// </summary>
        public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
        {
            shapeData.Get()
                .SetName(135272.Translate());
            Tables.ITableRefDimensioning table = shapeData.Get().GetTable();
            Tables.ITableItemRefDimensioning tableCell = table.New();
            // Any non-zero decoded integer turns the reference on; only zero leaves it off.
            tableCell.SetUseReference(187496.DecodeInt32() != 0);
            // Rows one to three share this function reference key; row four uses 143017 and rows
            // five and six use 66262. Alt text key 142856 is the same for all six rows.
            tableCell.SetFuncReference(142851.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(151743.Translate());
            // The translated text is parsed as a key and wrapped as a nullable Key16; text
            // that is not a number throws FormatException.
            tableCell.SetAltKey(new Key16?(Key16.Parse(151754.Translate())));
            // Each row gets exactly one size-specific entry before its concrete entries. Its ID is
            // parsed from the same translated text used as the shape name at the top. new Guid
            // throws FormatException if that text is not in a GUID format, and
            // ArgumentNullException if it is null.
            Tables.ISizeSpecificDimensioningData tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            // The text key of one concrete entry reappears as the use function key of another.
            // 142962 is the text here and the use function in row two, while 151765 is the text in
            // row two and the use function of this row's second entry.
            Tables.IConcreteDimensioningData tableSizeData_Row = tableCell.NewConcrete();
            tableSizeData_Row.SetUseFunction(142951.Translate());
            tableSizeData_Row.SetFuncText(142962.Translate());
            // Value and comment are decoded rather than translated, and each decoded key in this
            // method is read only once, while translated keys repeat across rows.
            tableSizeData_Row.SetValue(187500.DecodeValue());
            tableSizeData_Row.SetComment(187508.DecodeValue());
            tableCell.Add(tableSizeData_Row);
            Tables.IConcreteDimensioningData tableSizeData_Row2 = tableCell.NewConcrete();
            tableSizeData_Row2.SetUseFunction(151765.Translate());
            tableSizeData_Row2.SetFuncText(142995.Translate());
            tableSizeData_Row2.SetValue(187516.DecodeValue());
            tableSizeData_Row2.SetComment(187524.DecodeValue());
            tableCell.Add(tableSizeData_Row2);
            // The row is added only after both concrete entries are attached. If a later Parse or
            // Guid constructor throws, the rows already added stay in the table, so the template
            // can be left partly built.
            table.Add(tableCell);
            // The same variables are reused for the next row; the previous row has already been
            // handed to table.Add before tableCell is reassigned.
            tableCell = table.New();
            tableCell.SetUseReference(187532.DecodeInt32() != 0);
            tableCell.SetFuncReference(142851.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(142973.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(142984.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            tableSizeData_Row = tableCell.NewConcrete();
            tableSizeData_Row.SetUseFunction(142962.Translate());
            tableSizeData_Row.SetFuncText(151765.Translate());
            tableSizeData_Row.SetValue(187536.DecodeValue());
            tableSizeData_Row.SetComment(187544.DecodeValue());
            tableCell.Add(tableSizeData_Row);
            table.Add(tableCell);
            tableCell = table.New();
            tableCell.SetUseReference(187552.DecodeInt32() != 0);
            tableCell.SetFuncReference(142851.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(142929.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(142940.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            tableSizeData_Row = tableCell.NewConcrete();
            tableSizeData_Row.SetUseFunction(142995.Translate());
            tableSizeData_Row.SetFuncText(143006.Translate());
            tableSizeData_Row.SetValue(187556.DecodeValue());
            tableSizeData_Row.SetComment(187564.DecodeValue());
            tableCell.Add(tableSizeData_Row);
            table.Add(tableCell);
            // Row four switches the function reference to 143017 and carries four concrete
            // entries, the most of any row here.
            tableCell = table.New();
            tableCell.SetUseReference(187572.DecodeInt32() != 0);
            tableCell.SetFuncReference(143017.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(143110.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143121.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row3 = tableCell.NewConcrete();
            tableSizeData_Row3.SetUseFunction(143044.Translate());
            tableSizeData_Row3.SetFuncText(143055.Translate());
            tableSizeData_Row3.SetValue(187576.DecodeValue());
            tableSizeData_Row3.SetComment(187584.DecodeValue());
            tableCell.Add(tableSizeData_Row3);
            Tables.IConcreteDimensioningData tableSizeData_Row4 = tableCell.NewConcrete();
            tableSizeData_Row4.SetUseFunction(143066.Translate());
            tableSizeData_Row4.SetFuncText(143077.Translate());
            tableSizeData_Row4.SetValue(187592.DecodeValue());
            tableSizeData_Row4.SetComment(187600.DecodeValue());
            tableCell.Add(tableSizeData_Row4);
            Tables.IConcreteDimensioningData tableSizeData_Row5 = tableCell.NewConcrete();
            tableSizeData_Row5.SetUseFunction(143088.Translate());
            tableSizeData_Row5.SetFuncText(143099.Translate());
            tableSizeData_Row5.SetValue(187608.DecodeValue());
            tableSizeData_Row5.SetComment(187616.DecodeValue());
            tableCell.Add(tableSizeData_Row5);
            // This entry repeats use function 143088 from the entry before it with a different
            // text key, so one row holds two entries for the same function.
            Tables.IConcreteDimensioningData tableSizeData_Row6 = tableCell.NewConcrete();
            tableSizeData_Row6.SetUseFunction(143088.Translate());
            tableSizeData_Row6.SetFuncText(143132.Translate());
            tableSizeData_Row6.SetValue(187624.DecodeValue());
            tableSizeData_Row6.SetComment(187632.DecodeValue());
            tableCell.Add(tableSizeData_Row6);
            table.Add(tableCell);
            tableCell = table.New();
            tableCell.SetUseReference(187640.DecodeInt32() != 0);
            tableCell.SetFuncReference(66262.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(143231.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143033.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row7 = tableCell.NewConcrete();
            tableSizeData_Row7.SetUseFunction(143154.Translate());
            tableSizeData_Row7.SetFuncText(143165.Translate());
            tableSizeData_Row7.SetValue(187644.DecodeValue());
            tableSizeData_Row7.SetComment(187652.DecodeValue());
            tableCell.Add(tableSizeData_Row7);
            Tables.IConcreteDimensioningData tableSizeData_Row8 = tableCell.NewConcrete();
            tableSizeData_Row8.SetUseFunction(143176.Translate());
            tableSizeData_Row8.SetFuncText(143187.Translate());
            tableSizeData_Row8.SetValue(187660.DecodeValue());
            tableSizeData_Row8.SetComment(187668.DecodeValue());
            tableCell.Add(tableSizeData_Row8);
            Tables.IConcreteDimensioningData tableSizeData_Row9 = tableCell.NewConcrete();
            tableSizeData_Row9.SetUseFunction(143198.Translate());
            tableSizeData_Row9.SetFuncText(143209.Translate());
            tableSizeData_Row9.SetValue(187676.DecodeValue());
            tableSizeData_Row9.SetComment(187684.DecodeValue());
            tableCell.Add(tableSizeData_Row9);
            table.Add(tableCell);
            // The last row has a single entry whose use function 143198 matches the third entry of
            // row five, paired with a different text key, 143220.
            tableCell = table.New();
            tableCell.SetUseReference(187692.DecodeInt32() != 0);
            tableCell.SetFuncReference(66262.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(143143.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143121.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row10 = tableCell.NewConcrete();
            tableSizeData_Row10.SetUseFunction(143198.Translate());
            tableSizeData_Row10.SetFuncText(143220.Translate());
            tableSizeData_Row10.SetValue(187696.DecodeValue());
            tableSizeData_Row10.SetComment(187704.DecodeValue());
            tableCell.Add(tableSizeData_Row10);
            table.Add(tableCell);
        }
    }
}
