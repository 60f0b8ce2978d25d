namespace Lanvemex.Components.UI.Dialogs
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Infrastructure;

    /// <summary>
    /// Base class for all dialogs.
    /// </summary>
    public class DialogBase : Window, IDialog, IMVVMAvailable, ICleanup
    {
        private bool disposed;
        private DialogExitState exitState;
        private bool isModal;
        private bool isCancelSupported;

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogBase"/> class.
        /// </summary>
        public DialogBase()
        {
            this.ShowInTaskbar = false;
            this.ResizeMode = ResizeMode.NoResize;
            this.WindowStyle = WindowStyle.SingleBorderWindow;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.SizeToContent = SizeToContent.WidthAndHeight;
            // Starts as Cancel so that closing through the title bar or any path other than the
            // close request reports Cancel.
            this.ExitState = DialogExitState.Cancel;
            // Unsubscribed again in Cleanup, so a cleaned-up dialog no longer reacts to a later
            // Loaded event.
            this.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// Gets or sets the exit state of the dialog. Can be used to see, what button has be used to close the dialog.
        /// </summary>
        public DialogExitState ExitState
        {
            get { return this.exitState; }
            set { this.exitState = value; }
        }

        /// <summary>
        /// Gets or sets the window's position, size and state as one string
        /// ("left;top;width;height;state"), as the dialogs save and restore it through
        /// <see cref="Lanvemex.Components.Data.IInterProcessData"/>. A value that doesn't parse is ignored.
        /// </summary>
        public string WindowSettings
        {
            get
            {
                return string.Join(";", new[] { this.Left, this.Top, this.Width, this.Height }
                    .Select(v => v.ToString(CultureInfo.InvariantCulture))) + ";" + this.WindowState;
            }
            set
            {
                string[] parts = (value ?? string.Empty).Split(';');
                double[] values = new double[4];
                WindowState state;
                if (parts.Length != 5 || !Enum.TryParse(parts[4], out state)
                    || !Enumerable.Range(0, 4).All(i => double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i])))
                {
                    return;
                }

                this.WindowStartupLocation = WindowStartupLocation.Manual;
                this.Left = values[0];
                this.Top = values[1];
                this.Width = values[2];
                this.Height = values[3];
                this.WindowState = state;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the dialog is modal or not.
        /// </summary>
        public bool IsModal
        {
            get { return this.isModal; }
            private set { this.isModal = value; }
        }

        /// <summary>
        /// Gets the view model of the dialog.
        /// </summary>
        public DialogViewModelBase ViewModel
        {
            get { return this.DataContext as DialogViewModelBase; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether 'cancel' is supported. In the event the dialog is closing event cancify will be set by user input.
        /// 'cancel' is Cancel button or the Esc key. For example the cancel button is not support in the <see cref="ConfirmMessageDialog"/>.
        /// Derived class can support this by setting this property.
        /// </summary>
        protected bool IsCancelSupported
        {
            get { return this.isCancelSupported; }
            set { this.isCancelSupported = value; }
        }

        /// <summary>
        /// Free all native resources. Can be called more than once.
        /// </summary>
        public virtual void Cleanup()
        {
            // The disposed flag makes repeated calls a no-op, so OnClosed and an owner may both
            // call Cleanup.
            if (!this.disposed)
            {
                if (this.ViewModel != null)
                {
                    // Unsubscribe before the view model is cleaned up so that no close request
                    // reaches this dialog afterwards.
                    this.ViewModel.CloseRequest -= this.OnCloseRequest;
                    this.ViewModel.Cleanup();
                }

                this.Loaded -= this.OnLoaded;
                // Clearing the DataContext makes ViewModel return null from here on.
                this.DataContext = null;
                this.Owner = null;
                this.disposed = true;
            }
        }

        /// <summary>
        /// Show the dialog as modal.
        /// </summary>
        /// <param name="owner">Owner of the dialog.</param>
        public void DoModal(Window owner = null)
        {
            // Must be set before ShowDialog, because OnClosed and the hotkey handling read IsModal
            // while the dialog is open.
            this.IsModal = true;
            if (owner != null)
            {
                // A null owner keeps any owner that is already set.
                this.Owner = owner;
            }

            // Blocks until the dialog closes; modal dialogs are not cleaned up in OnClosed, so the
            // caller owns Cleanup after reading ExitState.
            this.ShowDialog();
        }

        /// <summary>
        /// Show the dialog as non-modal.
        /// </summary>
        /// <param name="owner">Owner of the dialog.</param>
        public void DoNonModal(Window owner = null)
        {
            this.IsModal = false;
            if (owner != null)
            {
                this.Owner = owner;
            }

            // Returns at once; a non-modal dialog cleans itself up when it closes.
            this.Show();
        }

        /// <summary>
        /// Tries to move the dialog so that it doesn't exceed the screen.
        /// </summary>
        public void MoveIntoView()
        {
            // Right and bottom edges are clamped first and left and top last, so a dialog larger
            // than the screen ends up aligned to the top-left corner.
            if (this.Left + this.ActualWidth > Screen.Width())
            {
                this.Left = Screen.Width() - this.ActualWidth;
            }

            if (this.Top + this.ActualHeight > Screen.Height())
            {
                // Example: Top 700, ActualHeight 500 and a screen height of 1080 gives a new Top
                // of 580.
                this.Top = Screen.Height() - this.ActualHeight;
            }

            if (this.Left < Screen.Left())
            {
                this.Left = Screen.Left();
            }

            if (this.Top < Screen.Top())
            {
                this.Top = Screen.Top();
            }
        }

        /// <summary>
        /// Sets the dialog size to the max visible size on the screen.
        /// </summary>
        public void SizeToScreen()
        {
            // Only ever shrinks; a dialog that already fits keeps its size.
            if (this.ActualWidth > Screen.Width())
            {
                this.Width = Screen.Width();
            }

            if (this.ActualHeight > Screen.Height())
            {
                this.Height = Screen.Height();
            }
        }

        /// <summary>
        /// Initialize the view model.
        /// </summary>
        protected internal void InitViewModel()
        {
            // A null DataContext leaves the dialog without close requests, so only the window
            // itself can close it.
            if (this.ViewModel != null)
            {
                this.ViewModel.Dialog = this;
                this.ViewModel.CloseRequest += this.OnCloseRequest;
            }
        }

        /// <summary>
        /// Called when the dialog is closed.
        /// </summary>
        /// <param name="e">Related event args.</param>
        protected override void OnClosed(EventArgs e)
        {
            // Modal dialogs skip cleanup here so the caller can still read the view model after
            // ShowDialog returns.
            if (!this.IsModal)
            {
                this.Cleanup();
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Called when the dialog is initialized.
        /// </summary>
        /// <param name="e">Related event args.</param>
        protected override void OnInitialized(EventArgs e)
        {
            // Runs before base.OnInitialized, so the view model is wired before Initialized
            // handlers run; a DataContext set later is not subscribed.
            this.InitViewModel();
            base.OnInitialized(e);
        }

        /// <summary>
        /// Handles preview key down event.
        /// </summary>
        /// <param name="e">The related event args.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var hotkeyConfiguration = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();
            if (hotkeyConfiguration == null)
            {
                // A missing hotkey configuration is a contract failure and throws on every key
                // press rather than ignoring keys.
                throw StandardExceptions.ContractFailure<IHotkeyConfiguration>();
            }

            HotkeyActions hotkeyAction = hotkeyConfiguration.GetHotKey(this, e);
            switch (hotkeyAction)
            {
                case HotkeyActions.Close:
                    // Expects a view model; with a null DataContext this throws. The Close action
                    // applies to modal and non-modal dialogs.
                    this.ViewModel.CancelCommand.Execute();
                    e.Handled = true;
                    break;
                case HotkeyActions.TextZoomIn:
                    if (this.IsModal)
                    {
                        // OK runs only when it can execute, yet the key is always marked handled
                        // in a modal dialog so it goes no further.
                        if (this.ViewModel.OkCommand.CanExecute(null))
                        {
                            this.ViewModel.OkCommand.Execute();
                        }

                        e.Handled = true;
                    }

                    break;
                case HotkeyActions.TextZoomOut:
                    // Only dialogs that set IsCancelSupported react here; the key passes on
                    // otherwise.
                    if (this.IsModal && this.IsCancelSupported)
                    {
                        this.ViewModel.CancelCommand.Execute();
                        e.Handled = true;
                    }

                    break;
                default:
                    break;
            }

            // The base handler runs even for keys marked handled, but routing stops for later
            // listeners.
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Method is invoked when the dialog should be closed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Related event args.</param>
        private void OnCloseRequest(object sender, EventArgs<bool> e)
        {
            // Any result other than true closes the dialog as Cancel.
            this.ExitState = DialogExitState.Cancel;
            if (e.Argument)
            {
                this.ExitState = DialogExitState.OK;
            }

            this.Close();
        }

        /// <summary>
        /// Method is invoked when the dialog is loaded.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Related event args.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                // Set again on load in case the view model was replaced after initialization; the
                // close request is not re-subscribed here.
                this.ViewModel.Dialog = this;
            }

            // Puts keyboard focus on the first focusable control; a false result is ignored.
            bool notUsed = this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }

        #region IDialog implementation

        event EventHandler IDialog.Closed
        {
            add { this.Closed += value; }
            remove { this.Closed -= value; }
        }

        event System.ComponentModel.CancelEventHandler IDialog.Closing
        {
            add { this.Closing += value; }
            remove { this.Closing -= value; }
        }

        System.Windows.Media.ImageSource IDialog.Icon
        {
            get { return this.Icon; }
        }

        bool IDialog.Topmost
        {
            get { return this.Topmost; }
            set { this.Topmost = value; }
        }

        bool IDialog.ShowInTaskbar
        {
            get { return this.ShowInTaskbar; }
            set { this.ShowInTaskbar = value; }
        }

        void IDialog.Close()
        {
            this.Close();
        }

        bool IDialog.Activate()
        {
            return this.Activate();
        }

        #endregion
    }
}
