/*
 * Code-behind for a ribbon row panel that takes its view model from the DataContext and turns
 * pan-pad movement into an insert-range direction and command. The constructor caches the view
 * model; Cleanup releases it and clears the DataContext. The pan handler picks a direction from
 * the offsets, tells the view model, and closes the split button popup.
 */
using ActiproSoftware.Windows.Controls.Navigation.Primitives;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.UI;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.MainWindow
{
	/// <summary>
	/// Interaction logic for DrawingSelectionControl.vision.xaml
	/// </summary>
	public partial class DrawingSelectionControl : RowPanel
    {
        private DrawingSelectionControlViewModel viewModel;

        public DrawingSelectionControl()
        {
            InitializeComponent();

            // This must run after InitializeComponent; a DataContext of another type leaves
            // viewModel null.
            viewModel = DataContext as DrawingSelectionControlViewModel;
        }

        /// <summary>
        /// Call this last, because the pan handler uses viewModel without a null check.
        /// </summary>
        public void Cleanup()
        {
            viewModel.Cleanup();

            viewModel = null;
            DataContext = null;
        }

        private void PanPad_InsertRangeDirectionChanged(object sender, PanEventArgs e)
        {
            // When both offsets are exactly -25, the handler leaves the options, the command and
            // the popup unchanged.
            if (e.XOffset.Equals(-25))
            {
                if (e.YOffset.Equals(-25))
                {
                    return;
                }
            }

            viewModel.SetInsertRangeOptions(StateDirection.Left); //Default to left insert style

            // The checks are not exclusive, so a later match overrides an earlier one: X=-20 and
            // Y=15 end on Down. Offsets within ±10 keep the Left options and leave the command
            // unchanged.
            if (e.XOffset < -10)
            {
                viewModel.SetInsertRangeOptions(StateDirection.Left);
                viewModel.UpdateInsertRangeCommand(LanvemexCommands.InsertRangeLeft);
            }

            if (e.XOffset > 10)
            {
                viewModel.SetInsertRangeOptions(StateDirection.Right);
                viewModel.UpdateInsertRangeCommand(LanvemexCommands.InsertRangeRight);
            }

            if (e.YOffset < -10)
            {
                viewModel.SetInsertRangeOptions(StateDirection.Up);
                viewModel.UpdateInsertRangeCommand(LanvemexCommands.InsertRangeUp);
            }

            if (e.YOffset > 10)
            {
                viewModel.SetInsertRangeOptions(StateDirection.Down);
                viewModel.UpdateInsertRangeCommand(LanvemexCommands.InsertRangeDown);
            }

            SplitButton.IsPopupOpen = false;
        }
    }
}
