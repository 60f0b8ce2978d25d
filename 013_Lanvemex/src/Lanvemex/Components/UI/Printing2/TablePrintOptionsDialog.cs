/*
 * Shows the table print options view in a dialog. It takes its window settings from the shared
 * IInterProcessData object when it is built. It writes them back to that object when it closes, so
 * the next dialog opens with the last stored settings.
 */
using Lanvemex.Components.UI.Dialogs;

namespace Lanvemex.Components.UI.Printing2
{
    using System.Windows;
    using Lanvemex;
    using Lanvemex.Components.Data;

    internal sealed partial class TablePrintOptionsDialog : DialogBase
    {
        public TablePrintOptionsDialog()
        {
            this.InitializeComponent();
            IInterProcessData instance = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            this.WindowSettings = instance.TablePrintOptionsDialogSettings;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
        }

        private void OnClosing(
          object sender,
          System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            // Resolves IInterProcessData again here instead of keeping the instance from the
            // constructor.
            DependencyInjectionFactory.GetInstance<IInterProcessData>().TablePrintOptionsDialogSettings = this.WindowSettings;
            // Detaches itself after storing, so a later Closing event on this instance does not
            // store the settings again.
            this.Closing -= new System.ComponentModel.CancelEventHandler(this.OnClosing);
        }
    }
}
