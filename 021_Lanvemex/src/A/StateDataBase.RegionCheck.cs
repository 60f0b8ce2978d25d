using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace A
{
    internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
    {
        /// <summary>
        /// Returns true when the region list is empty, since no check runs; methodName is filled by
        /// the caller's name but is not read here.
        /// </summary>
        public bool CheckRegions([CallerMemberName]string methodName = "")
        {
            bool result = true;

            if (lstRegionData.Any())
            {
                //There is data, we need to check regions integrity
                List<Tuple<int, int>> firstLastRowIndexRegion = new List<Tuple<int, int>>();
                foreach (var reg in lstRegionData.ToList())
                {
                    // Each region becomes a pair of row positions, start then end, kept in the
                    // list's order.
                    firstLastRowIndexRegion.Add(new Tuple<int, int>(FindIndexOfRow(GetRowByUid(reg.AssociatedStartRowId)), FindIndexOfRow(GetRowByUid(reg.AssociatedEndRowId))));
                }

                //rule 1: first region should contain row 0 and last region should contain last row
                if (firstLastRowIndexRegion.First().Item1 != 0)
                    result = false;
                // Positions are zero-based, so the last row is NrOfRows - 1; with NrOfRows of 10 the last
                // region must end at 9.
                if (firstLastRowIndexRegion.Last().Item2 != NrOfRows - 1) result = false;

                //rule 2: Stack set without gap
                for (int i = 0; i < firstLastRowIndexRegion.Count - 1; i++)
                {
                    int end = firstLastRowIndexRegion[i].Item2;
                    int start = firstLastRowIndexRegion[i + 1].Item1;
                    // Regions must be adjacent: ending at row 4 means the next one starts at 5.
                    if (end != start - 1)
                    {
                        //There is a gap!
                        result = false;
                    }
                }

            }
            return result;
        }
    }
}
