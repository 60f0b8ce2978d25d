namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// When/how the context menu pops up.
    /// </summary>
    public enum PopupActivationMode
    {
        /// <summary>
        /// On left mouse click
        /// </summary>
        LeftClick = 0,

        /// <summary>
        /// On right mouse click
        /// </summary>
        RightClick = 1,

        /// <summary>
        /// On double click
        /// </summary>
        DoubleClick = 2,

        /// <summary>
        /// On left or right mouse click
        /// </summary>
        LeftOrRightClick = 3,

        /// <summary>
        /// On left or double click
        /// </summary>
        LeftOrDoubleClick = 4,

        /// <summary>
        /// On middle button click
        /// </summary>
        MiddleClick = 5,

        /// <summary>
        /// On any of the above actions
        /// </summary>
        All = 6,

    } // PopupActivationMode
}
