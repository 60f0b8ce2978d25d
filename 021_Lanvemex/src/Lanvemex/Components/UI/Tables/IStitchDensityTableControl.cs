using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Content of the stitch density parameter table tool window (StitchDensityTableControl).
    /// </summary>
    [System.Runtime.InteropServices.Guid("94E140BB-F32C-454D-B972-53F39279FD9B")]
    public interface IStitchDensityTableControl : ICleanup
    {
    }
}
