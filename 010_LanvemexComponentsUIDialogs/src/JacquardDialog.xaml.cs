using System;
using System.Windows;

using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Dialogs;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class JacquardDialog : DialogBase, IJacquardConfigDialog
    {
        private readonly JacquardDialogViewModel viewModel = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="JacquardDialog"/> class.
        /// </summary>
        public JacquardDialog()
        {
            // InitializeComponent runs first so the XAML bindings exist before the view model is
            // set as the data context.
            this.InitializeComponent();

            this.viewModel = new JacquardDialogViewModel();
            this.DataContext = this.viewModel;

            // The stored size and position are applied first, then clamped to the screen and moved
            // into view, so a saved position from a different monitor layout still shows the
            // window.
            this.LoadDialogSize();
            this.SizeToScreen();
            this.MoveIntoView();
        }

        /// <summary>
        /// Initializes the specified state data.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        public void Init(IStateDataBase stateData)
        {
            this.viewModel.Init(stateData);

            this.InitViewModel();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.Closed"/> event.
        /// Saves the dialog side, position and sizes.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            // Settings are saved before the window size so both are written while the view model
            // still holds its current item.
            this.viewModel.SaveSettings();

            this.SaveDialogSize();

            base.OnClosed(e);
        }

        /// <summary>
        /// Loads the initial size for the dialog.
        /// </summary>
        private void LoadDialogSize()
        {
            // Size and position are kept in the inter-process data store, so they are shared
            // between dialog instances.
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            this.WindowSettings = interProcessData.GetJacquardDialog();
        }

        /// <summary>
        /// Saves the size.
        /// </summary>
        private void SaveDialogSize()
        {
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            interProcessData.SetJacquardDialog(this.WindowSettings);
        }
    }
}
