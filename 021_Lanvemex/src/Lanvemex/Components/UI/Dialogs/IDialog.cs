/*
 * Shared dialog contract offering modal or non-modal display with an optional owner window, Close,
 * Activate, and Closing and Closed events. ExitState holds OK or Cancel, and the CancelEventArgs
 * passed to Closing carry a Cancel flag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    public interface IDialog : IMVVMAvailable, ICleanup
    {
        event EventHandler Closed;
        event CancelEventHandler Closing;

        DialogExitState ExitState { get; set; }

        void DoModal(Window owner = null);
        void DoNonModal(Window owner = null);

        ImageSource Icon { get; }

        string Title { get; set; }
        Boolean Topmost { get; set; }
        Boolean ShowInTaskbar { get; set; }

        void Close();

        bool Activate();
    }
}
