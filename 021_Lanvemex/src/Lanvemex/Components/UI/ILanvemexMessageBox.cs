/*
 * Message box contract shaped like WPF MessageBox.Show and returning a MessageBoxResult;
 * EditorBrowsable Never hides it and Show from IntelliSense.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Runtime.InteropServices;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    [Guid("81980B51-96CB-481E-8047-26DCC7F31A7E")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ILanvemexMessageBox
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        MessageBoxResult Show(String messageBoxText, String caption, MessageBoxButton button, MessageBoxImage icon);
    }
}
