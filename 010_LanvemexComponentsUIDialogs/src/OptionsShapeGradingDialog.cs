/*
 * Window for the grading options that keeps its placement between openings. The constructor
 * applies the WindowSettings string stored in IInterProcessData, then SizeToScreen and
 * MoveIntoView adjust the result. OnClosed stores the current WindowSettings back before the base
 * close handling.
 */
using System;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Theme;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for OptionsShapeGradingDialog.xaml
    /// </summary>
    public partial class OptionsShapeGradingDialog : DialogBase, IOptionsShapeGradingDialog
    {
        public OptionsShapeGradingDialog()
        {
            GenericLoader.Load();
            InitializeComponent();

            // Saved bounds are loaded first so that SizeToScreen and MoveIntoView can correct them
            // for the current screen.
            LoadDialogSize();
            SizeToScreen();
            MoveIntoView();
        }

        public OptionsShapeGradingDialogViewModel ViewModel
        {
            get
            {
                // The as-cast yields null when the base ViewModel is not this type.
                return base.ViewModel as OptionsShapeGradingDialogViewModel;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Saved before base.OnClosed while the window's settings are still readable.
            SaveDialogSize();
            base.OnClosed(e);
        }

        private void SaveDialogSize()
        {
            var commonSettings = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            string currentPosition = this.WindowSettings;
            commonSettings.SetGradingOptionsDialog(currentPosition);
        }

        private void LoadDialogSize()
        {
            var commonSettings = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            var positions = commonSettings.GetGradingOptionsDialog();
            try
            {
                // Any exception from applying the stored string is caught, so the window keeps the
                // layout from InitializeComponent.
                this.WindowSettings = positions;
            }
            catch (Exception ex)
            {
                string message = "Wrong positions: " + positions + "Exception: " + ex;
            }
        }
    }
}
