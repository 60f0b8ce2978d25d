using System.Windows.Input;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Interfaces
{
    /// <summary>
    ///     A focus-free RibbonHost intercepts more keystrokes (like the Esc key) and needs its own handling.
    ///     Implemented by classes in the UserInterface layer.
    /// </summary>
    internal interface IFocuslessKeyboardEventReceiver
    {
        /// <summary>
        /// Called for key events that reach the receiver without keyboard focus.
        /// </summary>
        void HandleKeyboardEvent(object sender, KeyEventArgs keyEventArgs);
        void HandleOnPreviewKeyUp(object sender, KeyEventArgs keyEventArgs);
    }
}
