/*
 * Fills one shape with a second fixed table template, built the same way as
 * TelrozoTemplateSetter70: the shape is named first, then six rows are added. Each row holds one
 * size-specific entry and one to three concrete entries, for twelve concrete entries in all.
 * Several rows reuse the function, alignment, key and entry settings of rows in
 * TelrozoTemplateSetter70 but regroup them, and every flag, value and comment key here differs
 * from that class's. As there, each entry is added to its row before the row is added to the
 * table.
 */
namespace Lanvemex.Components.Data.Templates
{
    using System;
    using System.Runtime.InteropServices;
    using Tables = Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// This GUID differs from those of the neighbouring setters, so each template class has its own
    /// fixed identity.
    /// </summary>
    [Guid("bb28ebe6-8ab7-404c-8fac-40e945b1a192")]
    public sealed class TelrozoTemplateSetter71 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
        {
            // The name is set first, and the same translated text is later parsed as the ID of
            // each of the six size-specific entries.
            shapeData.Get()
                .SetName(135272.Translate());
            Tables.ITableRefDimensioning table = shapeData.Get().GetTable();
            Tables.ITableItemRefDimensioning tableCell = table.New();
            // Decoded keys here begin just after the last one read by TelrozoTemplateSetter70, so
            // no flag, value or comment key is shared between the two.
            tableCell.SetUseReference(187712.DecodeInt32() != 0);
            tableCell.SetFuncReference(142851.Translate());
            tableCell.SetAltText(142856.Translate());
            // Row one takes the alignment and alt key pair that row three of
            // TelrozoTemplateSetter70 uses.
            tableCell.SetHorAlignFunction(142929.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(142940.Translate())));
            Tables.ISizeSpecificDimensioningData tableSizeData = tableCell.New();
            // new Guid throws FormatException if the translated text is not GUID-shaped. The
            // shape's name has already been set by then, so a failure leaves a named shape with an
            // unfinished table.
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row = tableCell.NewConcrete();
            tableSizeData_Row.SetUseFunction(142951.Translate());
            tableSizeData_Row.SetFuncText(142962.Translate());
            tableSizeData_Row.SetValue(187716.DecodeValue());
            tableSizeData_Row.SetComment(187724.DecodeValue());
            tableCell.Add(tableSizeData_Row);
            Tables.IConcreteDimensioningData tableSizeData_Row2 = tableCell.NewConcrete();
            // Only this entry uses use function key 143242. The entry above is the same pair as
            // the first entry of row one in TelrozoTemplateSetter70.
            tableSizeData_Row2.SetUseFunction(143242.Translate());
            tableSizeData_Row2.SetFuncText(143006.Translate());
            tableSizeData_Row2.SetValue(187732.DecodeValue());
            tableSizeData_Row2.SetComment(187740.DecodeValue());
            tableCell.Add(tableSizeData_Row2);
            table.Add(tableCell);
            // Row two keeps the alignment and alt key of row one in TelrozoTemplateSetter70. Its
            // first entry matches the single entry of row two there, and its second entry swaps
            // the use function and text of row three's entry there.
            tableCell = table.New();
            tableCell.SetUseReference(187748.DecodeInt32() != 0);
            tableCell.SetFuncReference(142851.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(151743.Translate());
            // As in every row, the alt key text must parse, or the method stops here with the
            // earlier rows already added to the table.
            tableCell.SetAltKey(new Key16?(Key16.Parse(151754.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row3 = tableCell.NewConcrete();
            tableSizeData_Row3.SetUseFunction(142962.Translate());
            tableSizeData_Row3.SetFuncText(151765.Translate());
            tableSizeData_Row3.SetValue(187752.DecodeValue());
            tableSizeData_Row3.SetComment(187760.DecodeValue());
            tableCell.Add(tableSizeData_Row3);
            Tables.IConcreteDimensioningData tableSizeData_Row4 = tableCell.NewConcrete();
            tableSizeData_Row4.SetUseFunction(143006.Translate());
            tableSizeData_Row4.SetFuncText(142995.Translate());
            tableSizeData_Row4.SetValue(187768.DecodeValue());
            tableSizeData_Row4.SetComment(187776.DecodeValue());
            tableCell.Add(tableSizeData_Row4);
            table.Add(tableCell);
            tableCell = table.New();
            tableCell.SetUseReference(187784.DecodeInt32() != 0);
            // Row three switches to function reference 143017. Its three entries are the first
            // three entries of row four in TelrozoTemplateSetter70, now under alignment 143253 and
            // key 143264.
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
            tableSizeData_Row5.SetValue(187788.DecodeValue());
            tableSizeData_Row5.SetComment(187796.DecodeValue());
            tableCell.Add(tableSizeData_Row5);
            Tables.IConcreteDimensioningData tableSizeData_Row6 = tableCell.NewConcrete();
            tableSizeData_Row6.SetUseFunction(143066.Translate());
            tableSizeData_Row6.SetFuncText(143077.Translate());
            tableSizeData_Row6.SetValue(187804.DecodeValue());
            tableSizeData_Row6.SetComment(187812.DecodeValue());
            tableCell.Add(tableSizeData_Row6);
            Tables.IConcreteDimensioningData tableSizeData_Row7 = tableCell.NewConcrete();
            tableSizeData_Row7.SetUseFunction(143088.Translate());
            tableSizeData_Row7.SetFuncText(143099.Translate());
            tableSizeData_Row7.SetValue(187820.DecodeValue());
            tableSizeData_Row7.SetComment(187828.DecodeValue());
            tableCell.Add(tableSizeData_Row7);
            table.Add(tableCell);
            tableCell = table.New();
            tableCell.SetUseReference(187836.DecodeInt32() != 0);
            // Row four uses function reference 66262 and carries the same three entries as row
            // five of TelrozoTemplateSetter70. Rows three and four share alt key 143264 but have
            // different alignment functions.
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
            tableSizeData_Row8.SetValue(187840.DecodeValue());
            tableSizeData_Row8.SetComment(187848.DecodeValue());
            tableCell.Add(tableSizeData_Row8);
            Tables.IConcreteDimensioningData tableSizeData_Row9 = tableCell.NewConcrete();
            tableSizeData_Row9.SetUseFunction(143176.Translate());
            tableSizeData_Row9.SetFuncText(143187.Translate());
            tableSizeData_Row9.SetValue(187856.DecodeValue());
            tableSizeData_Row9.SetComment(187864.DecodeValue());
            tableCell.Add(tableSizeData_Row9);
            Tables.IConcreteDimensioningData tableSizeData_Row10 = tableCell.NewConcrete();
            tableSizeData_Row10.SetUseFunction(143198.Translate());
            tableSizeData_Row10.SetFuncText(143209.Translate());
            tableSizeData_Row10.SetValue(187872.DecodeValue());
            tableSizeData_Row10.SetComment(187880.DecodeValue());
            tableCell.Add(tableSizeData_Row10);
            table.Add(tableCell);
            // This row holds only the concrete entry that TelrozoTemplateSetter70 keeps as the fourth
            // entry of its fourth row.
            tableCell = table.New();
            tableCell.SetUseReference(187888.DecodeInt32() != 0);
            tableCell.SetFuncReference(143017.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(143110.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143121.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            // The variables suffixed _Row through _Row12 each hold one concrete entry, not a table
            // row; each name is assigned only once.
            Tables.IConcreteDimensioningData tableSizeData_Row11 = tableCell.NewConcrete();
            tableSizeData_Row11.SetUseFunction(143088.Translate());
            tableSizeData_Row11.SetFuncText(143132.Translate());
            tableSizeData_Row11.SetValue(187892.DecodeValue());
            tableSizeData_Row11.SetComment(187900.DecodeValue());
            tableCell.Add(tableSizeData_Row11);
            table.Add(tableCell);
            // The last row shares the alignment function and key with the last row of
            // TelrozoTemplateSetter70, but its concrete entry has different use function and text
            // keys.
            tableCell = table.New();
            tableCell.SetUseReference(187908.DecodeInt32() != 0);
            tableCell.SetFuncReference(66262.Translate());
            tableCell.SetAltText(142856.Translate());
            tableCell.SetHorAlignFunction(143143.Translate());
            tableCell.SetAltKey(new Key16?(Key16.Parse(143121.Translate())));
            tableSizeData = tableCell.New();
            tableSizeData.SetID(new Guid(135272.Translate()));
            tableCell.Add(tableSizeData);
            Tables.IConcreteDimensioningData tableSizeData_Row12 = tableCell.NewConcrete();
            // Use function 143209 here is the text key of row four's last entry.
            tableSizeData_Row12.SetUseFunction(143209.Translate());
            tableSizeData_Row12.SetFuncText(143286.Translate());
            tableSizeData_Row12.SetValue(187912.DecodeValue());
            tableSizeData_Row12.SetComment(187920.DecodeValue());
            tableCell.Add(tableSizeData_Row12);
            // The method ends with six rows and twelve concrete entries; it returns nothing, so
            // any failure surfaces only as an exception.
            table.Add(tableCell);
        }
    }
}
