/*
 * Filter settings for knitting element rows: design and technic row toggles, row range mark keys
 * and source regions each with an active flag, and IsFilterActive. FireChangedEvent raises
 * Changed, with DoFireChangeEventAutomatically beside it. Load reads a string and returns a bool,
 * and Save produces a string.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.UI
{
    [Guid("A8143D22-D32C-41AF-9355-F5FB5D1A4A0F")]
    public interface IKnittingElementFilterOptions
    {
        event Action Changed;

        bool DoFireChangeEventAutomatically { get; set; }
        bool IsFilterActive { get; set; }
        bool ShowDesignRows { get; set; }
        bool ShowTechnicRows { get; set; }
        bool IsRowRangeMarkFilterActive { get; set; }
        bool IsRegionFilterActive { get; set; }
        IList<Key16> RowRangeMarks { get; set; }
        IList<SourceRegion> Regions { get; set; }

        void FireChangedEvent();

        void InitializeAsKnittingElementStandalone(ITableRefRowRangeMark rowRangeMarkTable, IList<IKnittingElementRegionData> regions);

        bool Load(string content);
        string Save();
    }
}
