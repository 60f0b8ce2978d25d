// Stand-in for the technique engine's pattern generator (IPatternGenerator), which fills a region
// of a state with knitting: it generates nothing and answers "not done".
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.VisionSpace;

namespace Lanvemex.TechnicEngine
{
    public sealed class PatternGenerator : IPatternGenerator
    {
        public bool Generate(IPatternData patternData, IStateDataBase state, IDesignRegionData regionData, bool isAutoTest = false)
        {
            return false;
        }
    }
}
