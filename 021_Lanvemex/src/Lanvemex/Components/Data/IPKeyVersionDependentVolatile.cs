namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Contains all keys to the VersionDependentPropertyBag which are used directly in the application.
    /// </summary>
    /// <remarks>
    /// !!!ATTENTION!!! since first quarter 2017, we changed all those keys with numbers behind the first three chars !!!ATTENTION!!!
    /// !!!when adding new enum members PLEASE alter this remark so it fits to the last enum member!!!
    /// </remarks>
    public enum IPKeyVersionDependentVolatile : ushort
    {
        // ***************************
        // ***  KeEditorOptions    ***
        // ***************************
        StartupOpen = 14,
        /// <summary>
        /// Values 14 and 15 are far below the other key ranges; new members continue from 16.
        /// </summary>
        KeEditorFilterOptions = 15,
    }
}
