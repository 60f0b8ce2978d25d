/*
 * Maps each of nine needle-range-mark symbol ids to its NeedleRangeMark and back. It uses one
 * dictionary, filled once in the static constructor and never changed afterward.
 */
using Lanvemex.Components.Data.PatternData.State;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.UserControls
{
    public static class SymbolIdResolver
    {
        private readonly static Dictionary<SymbolId, NeedleRangeMark> _needleRangeMarks;
        static SymbolIdResolver()
        {
            _needleRangeMarks = new Dictionary<SymbolId, NeedleRangeMark>();
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark1, NeedleRangeMark.Mark1);
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark2, NeedleRangeMark.Mark2);
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark3, NeedleRangeMark.Mark3);
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark4, NeedleRangeMark.Mark4);
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark5, NeedleRangeMark.Mark5);
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark6, NeedleRangeMark.Mark6);
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark7, NeedleRangeMark.Mark7);
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark8, NeedleRangeMark.Mark8);
            _needleRangeMarks.Add(SymbolId.NeedleRangeMark9, NeedleRangeMark.Mark9);
        }

        /// <summary>
        /// Throws KeyNotFoundException for any symbol id outside the nine, so check with
        /// IsNeedleRangeMarkSymbolId first when the id may be another symbol.
        /// </summary>
        public static NeedleRangeMark Resolve(SymbolId symbolId)
        {
            return _needleRangeMarks[symbolId];
        }

        public static SymbolId Resolve(NeedleRangeMark needleRangeMark)
        {
            // Searches the nine pairs in order. Each mark appears once, so any match is unique,
            // and a mark with no entry yields default(SymbolId) instead of an exception.
            var result = _needleRangeMarks.FirstOrDefault(pair => pair.Value == needleRangeMark);
            return result.Key;
        }

        public static bool IsNeedleRangeMarkSymbolId(SymbolId symbolId)
        {
            return _needleRangeMarks.ContainsKey(symbolId);
        }
    }
}
