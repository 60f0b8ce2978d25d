using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Content of the stitch density parameter table tool window (StitchDensityTableControl).
    /// </summary>
    public interface IStitchDensityTableControl : ICleanup
    {
    }
}
