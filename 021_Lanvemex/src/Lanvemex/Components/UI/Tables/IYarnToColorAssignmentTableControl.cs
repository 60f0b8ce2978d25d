using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Content of the yarn-to-colour assignment table tool window (YarnToColorAssignmentTableControl).
    /// </summary>
    [System.Runtime.InteropServices.Guid("2963D82A-ECED-42EA-9AE4-50B392D5F575")]
    public interface IYarnToColorAssignmentTableControl : ICleanup
    {
    }
}
