using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for ProgressBarDialog.vision.xaml.
    /// </summary>
    public partial class ProgressBarDialog : DialogBase,
                                     IProgressBarDialog
    {
        private bool disposed;
        private readonly BackgroundWorker backgroundWorker = new BackgroundWorker();

        public ProgressBarDialog()
        {
            this.InitializeComponent();
            this.backgroundWorker.DoWork += this.DoWork;
            this.backgroundWorker.RunWorkerCompleted += this.OnWorkerCompleted;
            this.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// Must be set before the window loads, since DoWork invokes it without a null check.
        /// </summary>
        public Action ToDo { get; set; }

        public void Dispose()
        {
           this.Dispose(true);
           GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag is set only on the disposing path, so repeat calls with true do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                this.backgroundWorker?.Dispose();
                this.disposed = true;
            }
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            this.ToDo();
        }

        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unsubscribes first so a later Loaded does not call RunWorkerAsync again on a busy
            // worker, which would throw.
            Loaded -= this.OnLoaded;
            this.backgroundWorker.RunWorkerAsync();
        }

        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.backgroundWorker.DoWork -= this.DoWork;
            this.backgroundWorker.RunWorkerCompleted -= this.OnWorkerCompleted;
            // The window closes before any rethrow, so a failing action still closes the dialog.
            base.Close();
            if (e.Error != null)
            {
                // Rethrows the worker's exception with its original stack trace instead of
                // wrapping it.
                ExceptionDispatchInfo.Capture(e.Error).Throw();
            }
        }
    }
}
