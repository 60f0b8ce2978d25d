/*
 * Hosts a dialog window that creates a dimensioning between two grading points, binding its
 * controls to a NewDimensioningDialogViewModel created in Init. Its size and position persist
 * through IInterProcessData: Init restores the stored value and OnClosed writes the current one
 * back, so each opening starts from the previous closing. Init must run before the user checks a
 * radio button, because the handlers write to the view model it creates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.DependencyInjectionFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class NewDimensioningDialog : INewDimensioningDialog
    {
        private NewDimensioningDialogViewModel viewModel;

        public NewDimensioningDialog()
        {
            this.InitializeComponent();
            // The radio buttons show the view model's action; a checked one sets it.
            NewMeasurementRadioButton.Checked += (sender, e) => viewModel.Action = NewDimensioningAction.NewMeasurement;
            NewFormulaRadioButton.Checked += (sender, e) => viewModel.Action = NewDimensioningAction.NewFormula;
            ExistingMeasurementRadioButton.Checked += (sender, e) => viewModel.Action = NewDimensioningAction.UseExistingMeasurement;
        }

        /// <summary>
        /// Builds the view model and makes it the DataContext before InitViewModel runs.
        /// </summary>
        public void Init(ITableItemGradingPointViewModel startGradingPoint, ITableItemGradingPointViewModel endGradingPoint, bool isHorizontal, bool canDeleteExistingDimensioning)
        {
            viewModel = new NewDimensioningDialogViewModel(startGradingPoint, endGradingPoint, isHorizontal, canDeleteExistingDimensioning);
            DataContext = viewModel;

            InitViewModel();

            // Restoring the saved placement comes before SizeToScreen and MoveIntoView, so those
            // calls act on the restored values instead of being overwritten by them.
            LoadDialogSize();
            SizeToScreen();
            MoveIntoView();
        }

        private void SaveDialogSize()
        {
            IInterProcessData interProcessData = GetInstance<IInterProcessData>();
            
            interProcessData.SetNewDimensioningDialogPosition(this.WindowSettings);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Saved before base.OnClosed so WindowSettings still reflects this window's last
            // placement.
            SaveDialogSize();
            base.OnClosed(e);
        }

        private void LoadDialogSize()
        {
            IInterProcessData interProcessData = GetInstance<IInterProcessData>();
            string newMeasurmentDialogPosition = interProcessData.GetNewDimensioningDialogPosition();
            // An exception thrown while applying the stored string is caught, so a malformed value
            // does not stop the dialog from opening.
            try
            {
                this.WindowSettings = newMeasurmentDialogPosition;
            }
            catch (Exception ex)
            {
                string unused = "Wrong positions: " + newMeasurmentDialogPosition + "Exception: " + ex;
            }
        }
    }
}
