/*
 * Splits a macro table key into a main index and a sub index. MacroKey holds the only bit layout,
 * and each table class just renames its two calls. One form gives the main index alone, as a bare
 * ushort or wrapped in a one-field index struct; the other gives both parts through out
 * parameters. Every table delegates to MacroKey, so changing SubIndexBits changes the split for
 * all of them at once.
 */
using Lanvemex.Components.Data;

namespace Lanvemex.Vision.Browser.Model
{
    // The key tables of the macro, Sintral and outstation tables, through which ItemDataBase
    // unpacks an item's key into its main index (the action, line, cycle, ... it belongs to) and
    // its sub index. Their layout is the one ItemDataBase.IsDirectValue reads: keys up to 1023 are
    // direct values (main index 0),
    // and a key packs the main index above its low ten bits, which hold the sub index.
    internal static class MacroKey
    {
        /// <summary>
        /// Ten bits give sub indexes 0 to 1023 under each main index.
        /// </summary>
        private const int SubIndexBits = 10;

        /// <summary>
        /// (1 &lt;&lt; 10) - 1 is 1023, which has the low ten bits set.
        /// </summary>
        private const int SubIndexMask = (1 << SubIndexBits) - 1;

        public static ushort MainIndex(Key16 key)
        {
            // The shift drops the sub index: key 5123 = 5 × 1024 + 3 gives main index 5, and any
            // key up to 1023 gives 0. The cast keeps only the low 16 bits of the shifted value.
            return (ushort)(key.Key >> SubIndexBits);
        }

        public static void Unpack(Key16 key, out ushort mainIndex, out ushort subIndex)
        {
            mainIndex = MainIndex(key);
            // Key 5123 gives sub index 5123 & 1023 = 3. The mask never yields more than 1023.
            subIndex = (ushort)(key.Key & SubIndexMask);
        }
    }

    /// <summary>
    /// The index structs carry only the main index; the sub index is dropped when they are built.
    /// </summary>
    internal struct LineIndex
    {
        public ushort LineId;
    }

    internal struct CycleIndex
    {
        public ushort CycleId;
    }

    internal struct InquiryIndex
    {
        public ushort InquiryId;
    }

    internal struct ExceptionIndex
    {
        public ushort ExceptionsId;
    }

    internal static class ActionDataBase
    {
        public static ushort GetActionId(Key16 key) => MacroKey.MainIndex(key);

        public static void UnpackActionIndex(Key16 key, out ushort actionId, out ushort index) => MacroKey.Unpack(key, out actionId, out index);
    }

    internal static class LineDataBase
    {
        public static LineIndex UnpackLineIndex(Key16 key) => new LineIndex { LineId = MacroKey.MainIndex(key) };

        public static void UnpackLineIndex(Key16 key, out ushort lineId, out ushort index) => MacroKey.Unpack(key, out lineId, out index);
    }

    internal static class CycleDataBase
    {
        public static CycleIndex UnpackCycleIndex(Key16 key) => new CycleIndex { CycleId = MacroKey.MainIndex(key) };

        public static void UnpackCycleIndex(Key16 key, out ushort cycleId, out ushort index) => MacroKey.Unpack(key, out cycleId, out index);
    }

    internal static class InquiryDataBase
    {
        public static InquiryIndex UnpackInquiryIndex(Key16 key) => new InquiryIndex { InquiryId = MacroKey.MainIndex(key) };

        public static void UnpackInquiryIndex(Key16 key, out ushort inquiryId, out ushort index) => MacroKey.Unpack(key, out inquiryId, out index);
    }

    internal static class ExceptionsDataBaseTable
    {
        public static ExceptionIndex UnpackExceptionIndex(Key16 key) => new ExceptionIndex { ExceptionsId = MacroKey.MainIndex(key) };

        public static void UnpackExceptionIndex(Key16 key, out ushort exceptionsId, out ushort index) => MacroKey.Unpack(key, out exceptionsId, out index);
    }

    internal static class ConditionDataBase
    {
        public static ushort GetConditionId(Key16 key) => MacroKey.MainIndex(key);

        public static void UnpackConditionIndex(Key16 key, out ushort conditionId, out ushort index) => MacroKey.Unpack(key, out conditionId, out index);
    }

    internal static class VariableDataBase
    {
        public static ushort GetVariableId(Key16 key) => MacroKey.MainIndex(key);

        public static void UnpackVariableIndex(Key16 key, out ushort variableId, out ushort index) => MacroKey.Unpack(key, out variableId, out index);
    }

    internal static class OutstationModuleDataBase
    {
        public static ushort GetStationId(Key16 key) => MacroKey.MainIndex(key);

        public static void UnpackModuleIndex(Key16 key, out ushort stationId, out ushort index) => MacroKey.Unpack(key, out stationId, out index);
    }

    /// <summary>
    /// Unlike the other tables, the single-key form of UnpackTimedCommandIndex returns a bare
    /// ushort rather than an index struct.
    /// </summary>
    internal static class TimedCommandDataBase
    {
        public static ushort UnpackTimedCommandIndex(Key16 key) => MacroKey.MainIndex(key);

        public static void UnpackTimedCommandIndex(Key16 key, out ushort commandId, out ushort index) => MacroKey.Unpack(key, out commandId, out index);
    }
}
