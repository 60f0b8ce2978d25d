namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// OK is 0, so an ExitState that was never set reads as OK.
    /// </summary>
    public enum DialogExitState
    {
        OK,
        Cancel,

        /// <summary>
        /// OK under the name most callers use.
        /// </summary>
        Ok = OK,
    }
}
