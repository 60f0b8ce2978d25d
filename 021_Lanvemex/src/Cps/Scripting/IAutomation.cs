namespace Cps.Scripting
{
    /// <summary>
    /// The entry of the automation API for scripts.
    /// </summary>
    public interface IAutomation : IAutomationBase
    {
        IVersionInfoAutomation GetVersionInfo();

        /// <summary>
        /// Returns null when the file can't be loaded.
        /// </summary>
        IGradingShapeAutomation LoadGradingShape(string filename);
    }
}
