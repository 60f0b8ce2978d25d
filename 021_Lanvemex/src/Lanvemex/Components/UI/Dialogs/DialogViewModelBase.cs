namespace Lanvemex.Components.UI.Dialogs
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Lanvemex.Components.Infrastructure;

    /// <summary>
    /// Defines the base class for all dialog view models.
    /// </summary>
    public abstract class DialogViewModelBase : ViewModelBase
    {
        private readonly WeakEvent closeRequest;
        private DialogBase dialog;

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogViewModelBase"/> class.
        /// </summary>
        protected DialogViewModelBase()
        {
            // Handlers are kept weakly, so a subscriber that is only referenced from this event
            // can be collected and then gets no close request.
            this.closeRequest = new WeakEvent();
            // OK is asked again whenever the command manager requeries, as its check follows the
            // dialog's input; Cancel, always available, is not registered.
            this.OkCommand = new ActionCommand(this.OnOkCommandExecute, this.OnOkCommandCanExecute);
            this.CancelCommand = new ActionCommand(this.OnCancel, null, false);
        }

        /// <summary>
        /// Event for requesting close the dialog.
        /// </summary>
        public event EventHandler<EventArgs<bool>> CloseRequest
        {
            add { this.closeRequest.Add(value); }
            remove { this.closeRequest.Remove(value); }
        }

        /// <summary>
        /// Fires the close event.
        /// </summary>
        /// <param name="result">The result value.</param>
        public void FireDialogClose(bool result)
        {
            // The flag tells the dialog whether it closes as OK (true) or Cancel (false).
            this.closeRequest.FireEvent(this, new EventArgs<bool>(result));
        }

        /// <summary>
        /// Gets tthe cancel command.
        /// </summary>
        public ActionCommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets the ok command.
        /// </summary>
        public ActionCommand OkCommand { get; private set; }

        /// <summary>
        /// Gets the dialog. Is set within the initialization of the related dialog.
        /// </summary>
        public DialogBase Dialog
        {
            get { return this.dialog; }
            set { this.dialog = value; }
        }

        /// <summary>
        /// Method is called when <see cref="CancelCommand"/> is executed.
        /// </summary>
        protected virtual void OnCancel()
        {
            // Derived classes can override this to prevent or extend closing on cancel.
            this.FireDialogClose(false);
        }

        /// <summary>
        /// Method is invoked when <see cref="OkCommand"/> is executed.
        /// </summary>
        /// <returns>If the result is true, then close the dialog, otherwise not.</returns>
        protected abstract bool OnOk();

        /// <summary>
        /// Returns whether or not the <see cref="OkCommand"/> can execute. Derived classes can override this
        /// method to implement custom behavior.
        /// </summary>
        /// <param name="obj">Command parameter.</param>
        /// <returns>Return <c>true</c> if the command can execute, otherwise <c>false</c>.</returns>
        protected virtual bool OnOkCommandCanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Method is called when <see cref="OkCommand"/> is executed.
        /// </summary>
        private void OnOkCommandExecute()
        {
            // Move the focus to the first focusable element so that
            // any 'lost focus' events are triggered
            UIElement focusedElement = Keyboard.FocusedElement as UIElement;
            if (focusedElement != null)
            {
                // The result is ignored; the move only serves to push pending edits, such as
                // bindings that update on lost focus, into the view model before OnOk reads them.
                bool isFocusMoved = focusedElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }

            bool closeDialog = this.OnOk();
            // OnOk returning false keeps the dialog open, for example when validation fails.
            if (closeDialog)
            {
                this.FireDialogClose(true);
            }
        }
    }
}
