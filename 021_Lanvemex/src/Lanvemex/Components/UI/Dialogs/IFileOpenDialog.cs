/*
 * File-open contract outside IDialog, taking a parent window and an optional start directory and
 * returning a bool.
 */
using System.Windows;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("38DA3303-2565-41C2-B075-C61FFA9D4785")]
    public interface IFileOpenDialog
    {
        bool DoFileOpen(Window parentWindow, string initialDirectory = null);
    }
}
