using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// The work area of the primary screen (the screen without the task bar), in device-independent
    /// units like the window position and size.
    /// </summary>
    internal static class Screen
    {
        public static double Left()
        {
            return SystemParameters.WorkArea.Left;
        }

        public static double Top()
        {
            return SystemParameters.WorkArea.Top;
        }

        public static double Width()
        {
            return SystemParameters.WorkArea.Width;
        }

        public static double Height()
        {
            return SystemParameters.WorkArea.Height;
        }
    }
}
