namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Helper to globally find modules in our needle datas
    /// </summary>
    [System.Runtime.InteropServices.Guid("B634D572-B61F-4B21-A8F9-B531844E942D")]
    public interface IModuleIdentify
    {
        /// <summary>
        /// The state context for evaluating the needle data.
        /// </summary>
        IStateDataBase StateData { get; set; }

        /// <summary>
        /// identify current position
        /// </summary>
        /// <param name="needle"></param>
        /// <param name="row"></param>
        /// <returns>true if identified</returns>
        bool Identify(int needle, int row);

        /// <summary>
        /// Is position at the given module?
        /// </summary>
        /// <param name="needle"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        bool IsAt(int needle, int row);

        /// <summary>
        /// Is the row within the module?
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        bool IsAt(int row);

        /// <summary>
        /// Is the given position before the module?
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        bool IsBefore(int row);

        /// <summary>
        /// Is the given position after the module?
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        bool IsAfter(int row);
    }
}
