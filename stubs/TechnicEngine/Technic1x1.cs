// Stand-in for the technique engine's 1x1 technique (ITechnic1x1), which turns a region or a
// knitting element into 1x1 knitting: it changes nothing and answers "not done".
using System;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.TechnicEngine
{
    public sealed class Technic1x1 : ITechnic1x1
    {
        public IPatternData Pattern { get; set; }

        public bool IsOverwriteRegion { get; set; }

        public bool IsCreateKeRegion { get; set; }

        public bool Execute(IRegionDataBase regionData, Components.Data.PatternData.KnittingTechnology knitTechnic = Components.Data.PatternData.KnittingTechnology.OneXOne, bool shapeToPattern = false)
        {
            return false;
        }

        public bool ExecuteKe(IKnittingElementData ke, Guid regionGuid, Guid orgGuid)
        {
            return false;
        }

        public void SetPattern(IPatternData patternData)
        {
            Pattern = patternData;
        }

        public bool InvertTechnic { get; set; }

        public bool ApplyKnittingTechnology(IDesignRegionData regionData, Components.Data.PatternData.KnittingTechnology knittingTechnology, bool duplicate)
        {
            return false;
        }
    }
}
