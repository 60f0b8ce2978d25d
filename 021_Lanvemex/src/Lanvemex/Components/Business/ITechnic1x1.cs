using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;


namespace Lanvemex.Components.Business
{
    /// <summary>
    /// COM-visible identity for this contract; changing the Guid breaks any binding that looks the
    /// interface up by it.
    /// </summary>
    [Guid("E43C28F6-B75F-487E-B5FB-3B5DE5B9C496")]
    public interface ITechnic1x1
    {
        IPatternData Pattern { get; set; }
        bool IsOverwriteRegion { get; set; }
        bool IsCreateKeRegion { get; set; }

        /// <summary>
        /// Defaults to the 1x1 technology; shapeToPattern is off unless a caller opts in.
        /// </summary>
        bool Execute(IRegionDataBase regionData, Data.PatternData.KnittingTechnology knitTechnic = Data.PatternData.KnittingTechnology.OneXOne, bool shapeToPattern = false);
        /// <summary>
        /// Applies the technique to a single knitting element, tied to a region and a second Guid
        /// passed by the caller.
        /// </summary>
        bool ExecuteKe(IKnittingElementData ke, Guid regionGuid, Guid orgGuid);

        /// <summary>Sets the pattern the technique works on.</summary>
        void SetPattern(IPatternData patternData);

        /// <summary>Whether the technique is applied inverted.</summary>
        bool InvertTechnic { get; set; }

        /// <summary>Applies a knitting technology to a design region (to its duplicate where asked).</summary>
        bool ApplyKnittingTechnology(IDesignRegionData regionData, Data.PatternData.KnittingTechnology knittingTechnology, bool duplicate);
    }
}
