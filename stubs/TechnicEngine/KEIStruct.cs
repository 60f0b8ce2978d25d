// Stand-in for the technique engine's knitting element insert data (IKEIStruct, of its insert
// service): the source and destination states and the place that the caller hands to IKEInsert.
// It keeps what the caller sets; the position masks are the engine's and are left as they are.
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class KEIStruct : IKEIStruct
    {
        public IStateDataBase KEStateData { get; set; }

        public IStateDataBase DestStateData { get; set; }

        public bool UseTransparency { get; set; }

        public Position<int> XYTo { get; set; }

        public uint RowUidTo { get; set; }

        public List<IKEIPositions> KEIPosInsert { get; set; }

        public List<IKEIPositions> DefKEIPosInsert { get; set; }

        public void ActivePositions(IRowData iRow, int pos, int nSpan, NeedleTransparency bActivate)
        {
        }

        public void ActivePositions(IRowData[] iRows, int rowIndexSrc, int countRows, int pos, int nSpan, NeedleTransparency bActivate)
        {
        }

        public void MaskPositions(bool[,] aInActivate, bool bDesignRows)
        {
        }

        public void SetAllActivePos(NeedleTransparency bActivate)
        {
        }
    }
}
