/*
 * Maps pattern table entries to the control-data objects that point at them by key, and maps
 * control data back to the table entries or entry references that those keys select. The two
 * generic methods create a new control-data instance of the requested type and copy the item's key
 * into it, choosing by table kind between setting a single Key and calling Add. The reverse
 * methods return nothing for empty control data, cast the control data to the interface for its
 * kind, and index the matching table with its key. Kinds that carry several keys go through the
 * enumerating methods, which look up one entry per key in array order.
 */
namespace Lanvemex.Components.Data
{
    using System;
    using System.Collections.Generic;

    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// helper to convert table items to control data and vice versa 
    /// </summary>
    public static class ConvertTable2ControlData
    {
        /// <summary>
        /// convert a table item to control data 
        /// </summary>
        /// <typeparam name="T"> type of control data </typeparam>
        /// <param name="tableKind"> table kind </param>
        /// <param name="tableItem"> table item to convert </param>
        /// <returns> converted control data</returns>
        public static T ConvertTableItem2ControlData<T>(TableKind tableKind, ITableItemBase tableItem) where T : IControlDataBaseRw
        {
            // Activator.CreateInstance needs T to be a concrete type with a public parameterless
            // constructor, so an interface or abstract T makes it throw. Callers must pass the
            // implementing class, not one of the Rw interfaces.
            T instanceControlData = (T)Activator.CreateInstance(typeof(T));

            // Each case casts the new instance to the interface for that table kind. Where a
            // direct cast is used and T does not implement the interface, InvalidCastException is
            // thrown; in the pattern-matched cases the instance is returned with no key set.
            switch (tableKind)
            {
                case TableKind.CarriageSpeed:
                    ((IControlDataCarriageSpeedRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                // Cycle, SintralPrint and RowRangeMark control data keep an array of keys, as the
                // Keys reads further down show, so the item's key is appended with Add instead of
                // assigned to a single Key.
                case TableKind.Cycle:
                    ((IControlDataCyclesRw)instanceControlData).Add(tableItem.Key);
                    return instanceControlData;

                case TableKind.RackingCorrection:
                    ((IControlDataRackingCorrectionRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.Reclaiming:
                    // The Reclaiming table serves both front and rear control data, and T decides
                    // which side is filled. The front interface is tested first, so a type that
                    // implements both gets only its front key set; a type that implements neither
                    // comes back untouched.
                    if (instanceControlData is IControlDataReclaimingFrontRw dataFront)
                    {
                        dataFront.Key = tableItem.Key;
                    }
                    else if (instanceControlData is IControlDataReclaimingRearRw dataRear)
                    {
                        dataRear.Key = tableItem.Key;
                    }

                    return instanceControlData;

                case TableKind.StitchLength:
                    // Same front-before-rear choice as for Reclaiming, applied to the
                    // stitch-length interfaces that share one StitchLength table.
                    if (instanceControlData is IControlDataStitchLengthFrontRw dataFront2)
                    {
                        dataFront2.Key = tableItem.Key;
                    }
                    else if (instanceControlData is IControlDataStitchLengthRearRw dataRear)
                    {
                        dataRear.Key = tableItem.Key;
                    }

                    return instanceControlData;

                case TableKind.StitchLengthSecond:

                    // Same front-before-rear choice again, here for the second stitch-length
                    // table.
                    if (instanceControlData is IControlDataStitchLengthSecondFrontRw dataFront3)
                    {
                        dataFront3.Key = tableItem.Key;
                    }
                    else if (instanceControlData is IControlDataStitchLengthSecondRearRw dataRear)
                    {
                        dataRear.Key = tableItem.Key;
                    }

                    return instanceControlData;

                case TableKind.TakeDownAuxiliary:
                    ((IControlDataTakeDownAuxiliaryRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.TakeDownMain:
                    // Take-down main control data stores an instruction plus a raw Value instead
                    // of a Key. An item taken from the table is marked Tubular, and its Value
                    // receives the inner Key of the item's key. ConvertControlData2TableItem
                    // reverses this only for Tubular data, by indexing the table with new
                    // Key16(Value). For example, an item with key k becomes Tubular with Value
                    // k.Key, and is looked up again as new Key16(k.Key).
                    IControlDataTakeDownMainRw dataFront5 = (IControlDataTakeDownMainRw)instanceControlData;
                    dataFront5.TakeDownMainInstruction = IControlDataEnums.TakeDownMain.Tubular;
                    dataFront5.Value = tableItem.Key.Key;
                    return instanceControlData;

                case TableKind.Yci:
                    ((IControlDataYciRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.Ydi:
                    ((IControlDataYdiRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.Ypi:
                    ((IControlDataYpiRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                // The RowSintralFunctionCall table kind fills sintral function control data, which
                // holds one Key like the simple cases above.
                case TableKind.RowSintralFunctionCall:
                    ((IControlDataSintralFunctionRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.SintralPrint:
                    ((IControlDataSintralPrintRw)instanceControlData).Add(tableItem.Key);
                    return instanceControlData;

                case TableKind.RowRangeMark:
                    ((IControlDataRowRangeMarksRw)instanceControlData).Add(tableItem.Key);
                    return instanceControlData;

                default:
                    // For any other table kind the newly created instance is dropped and
                    // default(T) is returned, which is null for a reference type, so callers must
                    // check the result.
                    return default(T);
            }
        }

        /// <summary>
        /// convert a reference item to control data 
        /// </summary>
        /// <typeparam name="T"> type of control data </typeparam>
        /// <param name="tableKind"> table kind </param>
        /// <param name="tableItem"> table item reference to convert </param>
        /// <returns> converted control data</returns>
        public static T ConvertTableItem2ControlData<T>(TableKind tableKind, ITableItemRefBase tableItem) where T : IControlDataBaseRw
        {
            // Same construction rule and the same cases as the item overload, except that the
            // source is a table item reference and take-down main gets a different instruction.
            T instanceControlData = (T)Activator.CreateInstance(typeof(T));

            switch (tableKind)
            {
                case TableKind.Cycle:
                    ((IControlDataCyclesRw)instanceControlData).Add(tableItem.Key);
                    return instanceControlData;

                case TableKind.RackingCorrection:
                    ((IControlDataRackingCorrectionRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.CarriageSpeed:
                    ((IControlDataCarriageSpeedRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.Reclaiming:
                    if (instanceControlData is IControlDataReclaimingFrontRw dataFront)
                    {
                        dataFront.Key = tableItem.Key;
                    }
                    else if (instanceControlData is IControlDataReclaimingRearRw dataRear)
                    {
                        dataRear.Key = tableItem.Key;
                    }

                    return instanceControlData;

                case TableKind.StitchLength:
                    if (instanceControlData is IControlDataStitchLengthFrontRw dataFront2)
                    {
                        dataFront2.Key = tableItem.Key;
                    }
                    else if (instanceControlData is IControlDataStitchLengthRearRw dataRear)
                    {
                        dataRear.Key = tableItem.Key;
                    }

                    return instanceControlData;

                case TableKind.StitchLengthSecond:

                    if (instanceControlData is IControlDataStitchLengthSecondFrontRw dataFront3)
                    {
                        dataFront3.Key = tableItem.Key;
                    }
                    else if (instanceControlData is IControlDataStitchLengthSecondRearRw dataRear)
                    {
                        dataRear.Key = tableItem.Key;
                    }

                    return instanceControlData;

                case TableKind.TakeDownAuxiliary:
                    ((IControlDataTakeDownAuxiliaryRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.TakeDownMain:
                    IControlDataTakeDownMainRw dataFront5 = (IControlDataTakeDownMainRw)instanceControlData;
                    // A reference to a take-down main entry produces the Rim instruction, where
                    // the item overload produces Tubular; Value still takes the inner Key of the
                    // reference's key.
                    dataFront5.TakeDownMainInstruction = IControlDataEnums.TakeDownMain.Rim;
                    dataFront5.Value = tableItem.Key.Key;
                    return instanceControlData;

                case TableKind.Yci:
                    ((IControlDataYciRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.Ydi:
                    ((IControlDataYdiRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.Ypi:
                    ((IControlDataYpiRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.RowSintralFunctionCall:
                    ((IControlDataSintralFunctionRw)instanceControlData).Key = tableItem.Key;
                    return instanceControlData;

                case TableKind.SintralPrint:
                    ((IControlDataSintralPrintRw)instanceControlData).Add(tableItem.Key);
                    return instanceControlData;

                case TableKind.RowRangeMark:
                    ((IControlDataRowRangeMarksRw)instanceControlData).Add(tableItem.Key);
                    return instanceControlData;

                default:
                    // Unknown table kinds again discard the instance and return default(T).
                    return default(T);
            }
        }

        /// <summary>
        /// convert control data to table item 
        /// </summary>
        /// <param name="controlDataKind"> control data kind </param>
        /// <param name="controlData"> control data to convert </param>
        /// <param name="tables"> tables in pattern data</param>
        /// <returns> converted table item </returns>
        public static ITableItemBase ConvertControlData2TableItem(ControlDataKind controlDataKind, IControlDataBase controlData, ITableData tables)
        {
            // IsEmpty is checked before the kind switch, so empty control data yields null for
            // every kind. A null controlData throws NullReferenceException here rather than
            // returning null.
            if (controlData.IsEmpty)
            {
                return null;
            }

            // Each case casts controlData to the interface that controlDataKind names, so the kind
            // must match the object's real type or the cast throws. The key then indexes the table
            // that TableOf returns for the matching TableKind.
            switch (controlDataKind)
            {
                case ControlDataKind.CarriageSpeed:
                    return tables.TableOf<ITable>(TableKind.CarriageSpeed)[((IControlDataCarriageSpeed)controlData).Key];

                // These kinds resolve to no table entry and return null without any lookup.
                case ControlDataKind.SoftKeysDevice1:
                case ControlDataKind.SoftKeysDevice2:
                case ControlDataKind.GaugePart:
                    return null;

                case ControlDataKind.RackingCorrection:
                    return tables.TableOf<ITable>(TableKind.RackingCorrection)[((IControlDataRackingCorrection)controlData).Key];

                // Front and rear reclaiming share the Reclaiming table and differ only in the
                // interface used to read the key; the stitch-length pairs below follow the same
                // rule.
                case ControlDataKind.ReclaimingFront:
                    return tables.TableOf<ITable>(TableKind.Reclaiming)[((IControlDataReclaimingFront)controlData).Key];

                case ControlDataKind.ReclaimingRear:
                    return tables.TableOf<ITable>(TableKind.Reclaiming)[((IControlDataReclaimingRear)controlData).Key];

                case ControlDataKind.StitchLengthFront:
                    return tables.TableOf<ITable>(TableKind.StitchLength)[((IControlDataStitchLengthFront)controlData).Key];

                case ControlDataKind.StitchLengthRear:
                    return tables.TableOf<ITable>(TableKind.StitchLength)[((IControlDataStitchLengthRear)controlData).Key];

                case ControlDataKind.StitchLengthSecondFront:
                    return tables.TableOf<ITable>(TableKind.StitchLengthSecond)[((IControlDataStitchLengthSecondFront)controlData).Key];

                case ControlDataKind.StitchLengthSecondRear:
                    return tables.TableOf<ITable>(TableKind.StitchLengthSecond)[((IControlDataStitchLengthSecondRear)controlData).Key];

                case ControlDataKind.Ydi:
                    return tables.TableOf<ITable>(TableKind.Ydi)[((IControlDataYdi)controlData).Key];

                case ControlDataKind.SintralFunction:
                    return tables.TableOf<ITable>(TableKind.RowSintralFunctionCall)[((IControlDataSintralFunction)controlData).Key];

                // Yco and Cycles return null from this single-item method. Cycle keys are resolved
                // one by one in ConvertControlData2TableItems, because that control data holds an
                // array.
                case ControlDataKind.Yco:
                    return null;

                case ControlDataKind.Cycles:
                    return null;

                case ControlDataKind.TakeDownAuxiliary:
                    return tables.TableOf<ITable>(TableKind.TakeDownAuxiliary)[((IControlDataTakeDownAuxiliary)controlData).Key];

                case ControlDataKind.TakeDownMain:
                    IControlDataTakeDownMain dataFront0 = (IControlDataTakeDownMain)controlData;
                    // Only the Tubular instruction resolves; any other instruction, Rim included,
                    // yields null. The lookup rebuilds a Key16 from the stored Value: a stored
                    // value v is looked up as new Key16(v), the inverse of what
                    // ConvertTableItem2ControlData writes.
                    if (dataFront0.TakeDownMainInstruction != IControlDataEnums.TakeDownMain.Tubular)
                    {
                        return null;
                    }

                    return tables.TableOf<ITable>(TableKind.TakeDownMain)[new Key16(dataFront0.Value)];

                case ControlDataKind.Yci:
                    // Ypi has no case in this overload and falls to the default null, while
                    // ConvertControlData2TableItemRef does resolve Ypi.
                    return tables.TableOf<ITable>(TableKind.Yci)[((IControlDataYci)controlData).Key];

                default:
                    return null;
            }
        }

        /// <summary>
        /// convert a control data item to a table item reference 
        /// </summary>
        /// <param name="controlDataKind"> control data kind </param>
        /// <param name="controlData"> control data to convert </param>
        /// <param name="tables"> tables in pattern data</param>
        /// <returns> converted table item reference </returns>
        public static ITableItemRefBase ConvertControlData2TableItemRef(ControlDataKind controlDataKind, IControlDataBase controlData, ITableData tables)
        {
            // Same empty check as the item method, so empty control data yields a null reference
            // for every kind.
            if (controlData.IsEmpty)
            {
                return null;
            }

            // TableOfRef takes the reference-table interface expected for each table kind as its
            // generic argument, and the control data's key indexes that reference table.
            switch (controlDataKind)
            {
                case ControlDataKind.StitchLengthFront:
                    return tables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength)[((IControlDataStitchLengthFront)controlData).Key];

                case ControlDataKind.StitchLengthRear:
                    return tables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength)[((IControlDataStitchLengthRear)controlData).Key];

                case ControlDataKind.RackingCorrection:
                    return tables.TableOfRef<ITableRefRackingCorrection>(TableKind.RackingCorrection)[((IControlDataRackingCorrection)controlData).Key];

                case ControlDataKind.StitchLengthSecondFront:
                    return tables.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond)[((IControlDataStitchLengthSecondFront)controlData).Key];

                case ControlDataKind.StitchLengthSecondRear:
                    return tables.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond)[((IControlDataStitchLengthSecondRear)controlData).Key];

                case ControlDataKind.ReclaimingFront:
                    return tables.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming)[((IControlDataReclaimingFront)controlData).Key];

                case ControlDataKind.ReclaimingRear:
                    return tables.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming)[((IControlDataReclaimingRear)controlData).Key];

                case ControlDataKind.TakeDownMain:
                    IControlDataTakeDownMain dataFront0 = (IControlDataTakeDownMain)controlData;
                    // As in ConvertControlData2TableItem, only Tubular take-down data resolves.
                    // Here, though, the lookup uses the control data's Key property instead of
                    // rebuilding a Key16 from Value.
                    if (dataFront0.TakeDownMainInstruction != IControlDataEnums.TakeDownMain.Tubular)
                    {
                        return null;
                    }

                    return tables.TableOfRef<ITableRefTakeDownMain>(TableKind.TakeDownMain)[((IControlDataTakeDownMain)controlData).Key];

                case ControlDataKind.TakeDownAuxiliary:
                    return tables.TableOfRef<ITableRefTakeDownAuxiliary>(TableKind.TakeDownAuxiliary)[((IControlDataTakeDownAuxiliary)controlData).Key];

                case ControlDataKind.CarriageSpeed:
                    return tables.TableOfRef<ITableRefCarriageSpeed>(TableKind.CarriageSpeed)[((IControlDataCarriageSpeed)controlData).Key];

                case ControlDataKind.SoftKeysDevice1:
                case ControlDataKind.SoftKeysDevice2:
                case ControlDataKind.GaugePart:
                    return null;

                case ControlDataKind.SintralFunction:
                    return tables.TableOfRef<ITableRefRowSintralFunctionCall>(TableKind.RowSintralFunctionCall)[((IControlDataSintralFunction)controlData).Key];

                case ControlDataKind.Yco:
                    return null;

                case ControlDataKind.Ypi:
                    // Ypi resolves here. Yci, Ydi, Cycles and any other unlisted kind fall to the
                    // default and return null.
                    return tables.TableOfRef<ITableRefYpi>(TableKind.Ypi)[((IControlDataYpi)controlData).Key];

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert control data to list of table items 
        /// </summary>
        /// <param name="controlDataKind"> control data kind </param>
        /// <param name="controlData"> control data to convert </param>
        /// <param name="tables"> tables in pattern data</param>
        /// <returns> enumerator of converted table items</returns>
        public static IEnumerable<ITableItemBase> ConvertControlData2TableItems(ControlDataKind controlDataKind, IControlDataBase controlData, ITableData tables)
        {
            // Because the method uses yield, none of its body runs until enumeration starts. The
            // IsEmpty check and the Keys read happen at the first MoveNext, and each new
            // enumeration repeats them. Empty control data gives an empty sequence, not null.
            if (controlData.IsEmpty)
            {
                yield break;
            }

            // Only Cycles, RowRangeMarks and SintralPrint produce elements; every other kind ends
            // the enumeration with no items.
            switch (controlDataKind)
            {
                case ControlDataKind.Cycles:
                    // The Keys array is read once per enumeration, and each key is looked up in
                    // order, so output order and duplicates follow the array. For example, keys a,
                    // b, a yield three entries, with a's entry first and last.
                    Key16[] idsCycle = ((IControlDataCycles)controlData).Keys;
                    for (int index = 0; index < idsCycle.Length; index++)
                    {
                        Key16 id = idsCycle[index];
                        yield return tables.TableOf<ITable>(TableKind.Cycle)[id];
                    }

                    break;

                case ControlDataKind.RowRangeMarks:
                    // Row-range marks follow the same per-key lookup, against the RowRangeMark
                    // table.
                    Key16[] idsRowRange = ((IControlDataRowRangeMarks)controlData).Keys;
                    for (int index = 0; index < idsRowRange.Length; index++)
                    {
                        Key16 id = idsRowRange[index];
                        yield return tables.TableOf<ITable>(TableKind.RowRangeMark)[id];
                    }

                    break;

                case ControlDataKind.SintralPrint:
                    // Sintral print keys are resolved the same way, against the SintralPrint
                    // table.
                    Key16[] pict = ((IControlDataSintralPrint)controlData).Keys;
                    for (int index = 0; index < pict.Length; index++)
                    {
                        Key16 id = pict[index];
                        yield return tables.TableOf<ITable>(TableKind.SintralPrint)[id];
                    }

                    break;
            }
        }

        /// <summary>
        /// Convert control data to list of table item references
        /// </summary>
        /// <param name="controlDataKind"> control data kind </param>
        /// <param name="controlData"> control data to convert </param>
        /// <param name="tableData"> tables in pattern data</param>
        /// <returns> enumerator of converted table item references</returns>
        public static IEnumerable<ITableItemRefBase> ConvertControlData2TableItemRefs(ControlDataKind controlDataKind, IControlDataBase controlData, ITableData tableData)
        {
            // Same deferred execution and empty-sequence rule as ConvertControlData2TableItems,
            // but only Cycles and RowRangeMarks are handled; SintralPrint and all other kinds
            // yield nothing.
            if (controlData.IsEmpty)
            {
                yield break;
            }

            switch (controlDataKind)
            {
                case ControlDataKind.Cycles:
                    Key16[] idsCycle = ((IControlDataCycles)controlData).Keys;
                    for (int index = 0; index < idsCycle.Length; index++)
                    {
                        Key16 id = idsCycle[index];
                        // TableOfRef is called again for each key, so the Cycle reference table is
                        // fetched once per element, not once per call.
                        yield return tableData.TableOfRef<ITableRefCycle>(TableKind.Cycle)[id];
                    }

                    break;

                case ControlDataKind.RowRangeMarks:
                    Key16[] idsRowRange = ((IControlDataRowRangeMarks)controlData).Keys;
                    for (int index = 0; index < idsRowRange.Length; index++)
                    {
                        Key16 id = idsRowRange[index];
                        // The null-conditional index means that if TableOfRef returns null, one
                        // null element is yielded per key instead of an exception being thrown.
                        // The Cycle branch above has no such guard.
                        yield return tableData.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark)?[id];
                    }

                    break;
            }
        }

        /// <summary>
        /// convert control data item to table item for selected calculation kind
        /// </summary>
        /// <param name="controlDataKind"> current control data kind </param>
        /// <param name="controlData"> current control data </param>
        /// <param name="tables"> pattern tables</param>
        /// <returns> converted table item for selected calculation kind</returns>
        public static ITableItemBase ConvertControlData2TableItem(ControlDataKind controlDataKind, IControlDataBase controlData, IDictionary<TableKind, ITable> tables)
        {
            // The tables here come from a dictionary keyed by table kind. The IDictionary indexer
            // throws KeyNotFoundException when the kind that a case needs is missing, so the
            // dictionary must hold every kind that the resolving cases read.
            if (controlData.IsEmpty)
            {
                return null;
            }

            // Ydi, both reclaiming sides, both second stitch-length sides, Yci and Ypi resolve to
            // entries. Stitch length and take-down kinds are explicitly null, and every other kind
            // falls to the default null.
            switch (controlDataKind)
            {
                case ControlDataKind.Ydi:
                    return tables[TableKind.Ydi][((IControlDataYdi)controlData).Key];

                case ControlDataKind.ReclaimingFront:
                    return tables[TableKind.Reclaiming][((IControlDataReclaimingFront)controlData).Key];

                case ControlDataKind.ReclaimingRear:
                    return tables[TableKind.Reclaiming][((IControlDataReclaimingRear)controlData).Key];

                case ControlDataKind.StitchLengthFront:
                case ControlDataKind.StitchLengthRear:
                    return null;

                case ControlDataKind.StitchLengthSecondFront:
                    return tables[TableKind.StitchLengthSecond][((IControlDataStitchLengthSecondFront)controlData).Key];

                case ControlDataKind.StitchLengthSecondRear:
                    return tables[TableKind.StitchLengthSecond][((IControlDataStitchLengthSecondRear)controlData).Key];

                case ControlDataKind.TakeDownMain:
                case ControlDataKind.TakeDownAuxiliary:
                    return null;

                case ControlDataKind.Yci:
                    return tables[TableKind.Yci][((IControlDataYci)controlData).Key];

                case ControlDataKind.Ypi:
                    return tables[TableKind.Ypi][((IControlDataYpi)controlData).Key];

                default:
                    return null;
            }
        }

        /// <summary>
        /// convert control data item to table item reference for selected calculation kind
        /// </summary>
        /// <param name="controlDataKind"> current control data kind </param>
        /// <param name="controlData"> current control data </param>
        /// <param name="tables"> pattern tables</param>
        /// <returns> converted table item reference for selected calculation kind</returns>
        public static ITableItemRefBase ConvertControlData2TableItemRef(ControlDataKind controlDataKind, IControlDataBase controlData, IDictionary<TableKind, ITable> tables)
        {
            // For non-empty input every branch, including the default, returns null, so the result
            // is null whatever the kind; the tables argument is never read. A null controlData
            // still throws on the IsEmpty access.
            if (controlData.IsEmpty)
            {
                return null;
            }

            // The case labels only group kinds, because all groups share the same null result.
            switch (controlDataKind)
            {
                case ControlDataKind.StitchLengthFront:
                case ControlDataKind.StitchLengthRear:
                case ControlDataKind.ReclaimingFront:
                case ControlDataKind.ReclaimingRear:
                case ControlDataKind.TakeDownMain:
                case ControlDataKind.TakeDownAuxiliary:
                case ControlDataKind.CarriageSpeed:
                case ControlDataKind.RackingCorrection:
                case ControlDataKind.StitchLengthSecondFront:
                case ControlDataKind.StitchLengthSecondRear:
                case ControlDataKind.Yci:
                case ControlDataKind.Ydi:
                    return null;

                case ControlDataKind.SintralFunction:
                case ControlDataKind.Ypi:
                    return null;

                default:
                    return null;
            }
        }
    }
}
