using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;
using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
    using Microsoft.Win32;

    /// <summary>
    /// Defines the <see cref="ImageToPatternElementDialog" />
    /// </summary>
    public partial class ImageToPatternElementDialog : DialogBase, IImageToPatternElementDialog
    {
        /// <summary>
        /// Created once in the constructor; Init fills it later with the image to convert.
        /// </summary>
        private readonly ImageToPatternElementDialogViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageToPatternElementDialog"/> class.
        /// </summary>
        public ImageToPatternElementDialog()
        {
            InitializeComponent();

            viewModel = new ImageToPatternElementDialogViewModel();
            DataContext = viewModel;
            // The stored size is applied first and then adjusted to fit the screen, so a size
            // saved on a larger or now-missing monitor still ends up visible.
            LoadDialogSize();
            this.SizeToScreen();
            this.MoveIntoView();
        }

        /// <summary>
        /// Gets the ImportedPatternElementKey
        /// </summary>
        public Key16? ImportedPatternElementKey => viewModel.ImportedPatternElementKey;

        /// <summary>
        /// The Init
        /// </summary>
        /// <param name="imagePath">The imagePath<see cref="Uri"/></param>
        /// <param name="patternElementsDataPresenter">The patternElementsDataPresenter<see cref="IPatternElementsDataPresenter"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool Init(Uri imagePath, IPatternElementsDataPresenter patternElementsDataPresenter)
        {
            // On failure the view model has already shown an error message; the caller should not
            // show the dialog when this returns false.
            if (viewModel.Init(imagePath, patternElementsDataPresenter))
            {
                InitViewModel();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The OnClosed
        /// </summary>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        protected override void OnClosed(EventArgs e)
        {
            // Saved on every close, OK or cancel, so the next dialog opens with the same position,
            // size and window state.
            SaveDialogSize();

            base.OnClosed(e);
        }

        /// <summary>
        /// The LoadDialogSize
        /// </summary>
        private void LoadDialogSize()
        {
            var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            this.WindowSettings = interProcessData.GetImageToPatternElementDialog();
        }

        /// <summary>
        /// The SaveDialogSize
        /// </summary>
        private void SaveDialogSize()
        {
            var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            interProcessData.SetImageToPatternElementDialog(this.WindowSettings);
        }
    }
}
