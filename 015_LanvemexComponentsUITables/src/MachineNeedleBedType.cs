namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Enumeration of MachineNeedleBedType
    /// </summary>
    public enum MachineNeedleBedType : byte
    {
        /// <summary>
        /// Undefined needle bed type
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Machine without additional needlebeds
        /// </summary>
        WithoutAdditionalNeedlebeds = 1,

        /// <summary>
        /// Machine with additional divided needlebeds
        /// </summary>
        WithDividedAdditionalNeedlebeds = 2,

        /// <summary>
        /// Machine with additional undivided needlebeds
        /// </summary>
        WithUndividedAdditionalNeedlebeds = 3
    }
}
