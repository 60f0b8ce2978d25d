using Lanvemex.Components.UI;

namespace Lanvemex.Components.Presentation
{
    /// <summary>
    /// Shows a message to the user in the application's message box.
    /// </summary>
    public static class MessageX
    {
        /// <summary>
        /// Shows the message with the application's caption and an OK button.
        /// </summary>
        public static void Show(string message)
        {
            LanvemexMessageBox.Show(message);
        }
    }
}
