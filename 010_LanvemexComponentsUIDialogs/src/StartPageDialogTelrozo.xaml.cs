/*
 * Start-page variant that hosts a control from the dependency container and passes its shape
 * through. It closes with an OK exit state when that control asks to close. Position and window
 * state are saved on closing and restored on load, with negative coordinates clamped and a
 * minimized state restored as normal.
 */
using System;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Dialogs
{
    public class StartPageDialogTelrozo : StartPageDialogBase, IStartPageDialogTelrozo
    {
        private readonly IStartPageTelrozoControl startPageControl;

        public StartPageDialogTelrozo()
        {
            startPageControl = DependencyInjectionFactory.GetInstance< IStartPageTelrozoControl >();
            // Subscribed before the control is handed to the view model, so a close request raised
            // at any later time reaches this window.
            startPageControl.RequestClose += StartPageControlOnRequestClose;
            ViewModel.StartPageControl = startPageControl as UserControlBase;
        }

        public IShapeData ShapeData
        {
            get { return startPageControl.ShapeData; }
            set { startPageControl.ShapeData = value; }
        }

        public StartPageViewModel ViewModel
        {
            get { return DataContext as StartPageViewModel; }
        }

        protected override void OnClosing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // Same position storage as the base class, plus the window state.
            IpcData.SetWindowPositionStartPageDialog( new Int32Rect( ( int )Top, ( int )Left, ( int )Width, ( int )Height ) );
            IpcData.SetWindowStateStartPageTelrozoDialog( WindowState );
        }

        protected override void OnLoaded( object sender, RoutedEventArgs e )
        {
            var r = IpcData.GetWindowPositionStartPageDialog();

            // Negative positions are clamped to 0, e.g. a stored top of -8 restores as 0, so the
            // window cannot open off the top or left edge.
            Top = Math.Max( r.X, 0 );
            Left = Math.Max( r.Y, 0 );
            Width = r.Width;
            Height = r.Height;

            StartupTimeSpan = StartupTimeSpan + ", " + Stopwatch.ElapsedMilliseconds.ToString( System.Globalization.CultureInfo.InvariantCulture ) + " ms";

            WindowState = IpcData.GetWindowStateStartPageTelrozoDialog();
            // A window saved while minimized reopens in normal state rather than invisible in the
            // taskbar.
            if( WindowState == WindowState.Minimized )
            {
                WindowState = WindowState.Normal;
            }
        }

        private void StartPageControlOnRequestClose( object sender, EventArgs eventArgs )
        {
            // The exit state is set before Close, so whoever shows the dialog sees OK.
            ExitState = DialogExitState.OK;
            Close();
        }
    }
}
