using System;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Dialog for displaying shape properties
    /// </summary>
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.DialogBase" />
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.IShapeElementPropertiesDialog" />
    public partial class ShapeElementPropertiesDialog : DialogBase, IShapeElementPropertiesDialog
    {
        /// <summary>
        /// The view model for this dialog
        /// </summary>
        private ShapeElementPropertiesDialogViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeElementPropertiesDialog" /> class.
        /// </summary>
        public ShapeElementPropertiesDialog()
        {
            this.InitializeComponent();

            this.viewModel = new ShapeElementPropertiesDialogViewModel();

            this.DataContext = this.viewModel;

            // Size and position are restored first, then clamped to the screen and moved into
            // view, so a size saved on a different monitor layout still fits on screen.
            this.LoadDialogSize();
            this.SizeToScreen();
            this.MoveIntoView();
        }

        /// <summary>
        /// Save size and position of the dialog so it can be restored after reopening.
        /// </summary>
        private void SaveDialogSize()
        {
            DependencyInjectionFactory.GetInstance<IInterProcessData>().SetShapeElementPropertiesDialogPosition(this.WindowSettings);
        }

        /// <summary>
        /// Size and position are saved on every close, so the next instance reopens where this one
        /// was left.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            this.SaveDialogSize();
            base.OnClosed(e);
        }

        /// <summary>
        /// Loads the size and position of the dialog.
        /// </summary>
        private void LoadDialogSize()
        {
            // Load dialog positions
            var position = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetShapeElementPropertiesDialogPosition();
            // A stored position that cannot be applied is ignored, and the dialog keeps its
            // default size and position.
            try
            {
                this.WindowSettings = position;

            }
            catch (Exception e)
            {
                var debugMsg = "Wrong positions: " + position + "Exception: " + e;
            }
        }

        /// <summary>
        /// Initializes the specified shape element view model.
        /// </summary>
        /// <param name="shapeElementViewModel">The shape element view model.</param>
        public void Init(IShapeElementViewModel shapeElementViewModel)
        {
            this.viewModel.Init(shapeElementViewModel);

            this.InitViewModel();
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            this.viewModel = null;

            base.Cleanup();
        }
    }
}
