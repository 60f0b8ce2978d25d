using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
    /// <summary>
    /// The items of the technical processing scripts that the technic service hands to the
    /// processing (<see cref="ITechnicProcessProvider"/>).
    /// </summary>
    public static class ScriptSchema
    {
        /// <summary>The items a region fill runs over: the region itself.</summary>
        public static IEnumerable<IDesignRegionData> GetRegionFillScriptItems(IDesignRegionData region)
        {
            return new[] { region };
        }
    }
}
