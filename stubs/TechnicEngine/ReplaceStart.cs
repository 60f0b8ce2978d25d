// Stand-in for the technique engine's start replacement (IReplaceStart), which inserts and removes
// the start rows of a state: it keeps what the caller sets, inserts nothing, removes nothing and
// reports no errors.
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.TechnicEngine
{
    public sealed class ReplaceStart : IReplaceStart
    {
        public IStateDataBase StateData { get; set; }

        public UnionKeyOrId StartKeyOrId { get; set; }

        public bool UseDoubling { get; set; }

        public IEnumerable<Key16> InsertKeys { get; set; }

        public StartKind Kind { get; set; }

        public int RegionIndex { get; set; }

        public int FromPos { get; set; }

        public int Length { get; set; }

        public int DoublingExceedsLeft { get; set; }

        public int DoublingExceedsRight { get; set; }

        public UnionKeyOrId DoublingKeId { get; set; }

        public bool DoReplace { get; set; }

        public int HeightOfStartTelrozo { get; set; }

        public bool UseInverseDoubling { get; set; }

        public ISingleShape SingleShape { get; set; }

        public IEnumerable<IEvidenceMessageBase> Errors => Enumerable.Empty<IEvidenceMessageBase>();

        /// <summary>Removes nothing: answers "not done".</summary>
        public bool RemoveStart(FKey16 keKeyStart, StartKind kind, int regionIndex = 0)
        {
            return false;
        }

        public void InsertStart()
        {
        }

        /// <summary>No start is inserted, so there are no rows to give.</summary>
        public bool GetFirstAndLastRowOfInsertedStart(FKey16 keKeyStart, ref int firstRow, ref int lastRow)
        {
            return false;
        }

        public void SetPattern(Components.Data.PatternData.Pattern.IPatternData patternData)
        {
        }

        /// <summary>No start is inserted, so there are no rows to give.</summary>
        public bool CalculateRpForNewFormItem(FKey16 keKeyStart, ref int startRow, ref int endRow)
        {
            return false;
        }

        public IEnumerable<ControlDataRange> GetMarkRowRangesToInsert(IList<Key16> insertKeys, IRegionizedKnittingElementData regionizedKe, bool is1x1)
        {
            return Enumerable.Empty<ControlDataRange>();
        }
    }
}
