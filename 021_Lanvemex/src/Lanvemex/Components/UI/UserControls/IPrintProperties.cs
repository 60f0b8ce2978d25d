/*
 * Declares print properties: InitViewModel takes a print mode and the parent window, Unload is a
 * separate call, and OnClosing receives CancelEventArgs, through which a close can be cancelled.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.Windows;
    using System.ComponentModel;
    using System;
    using Lanvemex.Components.Infrastructure;

    [System.Runtime.InteropServices.Guid("085BBCC3-A459-48CE-AEDE-6C942CE700CD")]
    public interface IPrintProperties : ICleanup
    {
        FrameworkElement View { get; }

        void InitViewModel(PrintMode mode, Window parent);

        void Unload();

        void OnClosing(CancelEventArgs cancelEventArgs);
    }
}
