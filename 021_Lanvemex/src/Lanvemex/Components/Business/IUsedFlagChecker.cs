/*
 * Checks and updates which items of a pattern are in use. It covers a whole pattern, an expanded
 * state within a row range, knitting element or pattern element data, shapes and the yarn carrier
 * table. IsUsed and IsColorForFPMFromConfig answer questions about a single Key16 colour key.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;


namespace Lanvemex.Components.Business
{
    [Guid("3F1CCCF7-B3F0-488A-9DDD-8DBE001BE2CF")]
    public interface IUsedFlagChecker
    {
        /// <summary>
        /// suppressUpdate defaults to false, so callers that omit it get the default behaviour.
        /// </summary>
        void CheckState(IPatternData patternData, bool suppressUpdate = false);

        void CheckState(IExpandedStateData expandedState, int fromRowIndex, int toRowIndex);

        /// <summary>
        /// With setUnusedOnly the call is restricted by that flag; fromRowIndex and toRowIndex
        /// bound the rows checked.
        /// </summary>
        void CheckState(IKnittingElementData keData, bool setUnusedOnly, int fromRowIndex, int toRowIndex);

        void CheckState(IPatternElementData peData, bool setUnusedOnly, int fromRowIndex, int toRowIndex);

        void CheckShapeData(IShapeData shapeData);

        void CheckGradingShapeData(IShapeDataViewModel shapeDataViewModel);

        /// <summary>
        /// withTechnicState defaults to true when omitted.
        /// </summary>
        void CheckYcTableOfPattern(IPatternData patternData, bool withTechnicState = true);

        /// <summary>
        /// The pattern element overload takes the configuration explicitly, since no IPatternData
        /// is passed.
        /// </summary>
        void CheckYcTableOfPattern(IPatternElementData peData, IConfigurationData configuration);

        bool IsColorForFPMFromConfig(IPatternData patternData, Key16 key);

        /// <summary>
        /// Tells whether the colour key is used in the pattern.
        /// </summary>
        bool IsUsed(IPatternData patternData, Key16 colorKey);
    }
}
