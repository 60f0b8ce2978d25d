using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Content of the yarn-to-colour assignment table tool window (YarnToColorAssignmentTableControl).
    /// </summary>
    public interface IYarnToColorAssignmentTableControl : ICleanup
    {
    }
}
