/*
 * Collects the switches and keys that shape how a start configuration is set up and shown. Every
 * member has both a getter and a setter, so an implementation can be filled by one party and read
 * back by another; none of the members depends on another in the contract itself.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData;

    public interface IStartConfigConfiguration
    {
        UnionKeyOrId StartElementKeyOrIdDelayed { get; set; }
        bool CanDoublingExceedValues { get; set; }
        bool CanInverseDoublingExceedValues { get; set; }
        bool IsDoublingTelrozoMode { get; set; }
        bool IsOnlyStartAvailable { get; set; }
        bool IsReplaceStartMode { get; set; }
        bool IsStartAvailable { get; set; }
        string StartTitleTranslationKey { get; set; }
        bool ShowEmptyEntries { get; set; }
        bool ShowDistanceGrids { get; set; }
        bool CanChangeCombSetting { get; set; }
        bool IsYarnCalculationColorIsVisible { get; set; }
    }
}
