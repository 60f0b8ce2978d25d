/*
 * Declares a region properties control that holds a settable design region data object.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;

    public interface IRegionProperties : ICleanup
    {
        IDesignRegionData RegionData { get; set; }
    }
}
