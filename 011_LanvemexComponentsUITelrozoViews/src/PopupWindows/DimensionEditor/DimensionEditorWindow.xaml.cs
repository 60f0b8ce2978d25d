/*
 * Code-behind for the dimension editor popup window. The constructor sets each numeric control's
 * limits and precision from the shape's input unit, then places the window near the given screen
 * point. Escape or Enter closes it through DimensionEditorController, which also runs the view
 * model's Cleanup.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DimensionEditor
{
    /// <summary>
    /// Interaction logic for DimensionEditorWindow.xaml
    /// </summary>
    public partial class DimensionEditorWindow : Window
    {
        /// <summary>
        /// Supplies the minimum and maximum of every numeric control; it is resolved once per
        /// window, when the field is initialized.
        /// </summary>
        private readonly IValueRangesDistributor valueRanges = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

        public DimensionEditorWindow(Point startupPosition, IShapeDataViewModel shapeDataViewModel)
        {
            this.InitializeComponent();
            // Init runs after InitializeComponent because it sets properties on the named controls
            // created there.
            this.Init(shapeDataViewModel);

            // starting position of window
            this.Top = startupPosition.Y - 90;
            // For a mouse point of (500, 300) the window opens at Top 210 and Left 510, above and
            // to the right of the pointer.
            this.Left = startupPosition.X + 10;
        }

        public void Init(IShapeDataViewModel shapeDataViewModel)
        {
            // The stitch control takes the stitch correction limits whatever the input unit is, and
            // its DecimalPlaces and StepSize are left as they are.
            this.CorrectionInStitchUnitNumberControl.Minimum = this.valueRanges.Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_cm;
            this.CorrectionInStitchUnitNumberControl.Maximum = this.valueRanges.Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_cm;

            // Centimetre input uses one decimal, 0.1 steps and the cm limits; inch input uses two
            // decimals, 0.01 steps and the inch limits. MainValueNumberControl and
            // GroupValueNumberControl share the same GroupValue limits in both branches.
            if (shapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm)
            {
                this.MainValueNumberControl.DecimalPlaces = 1;
                this.MainValueNumberControl.StepSize = 0.1;
                this.MainValueNumberControl.Minimum = this.valueRanges.Table_ShapeMeasure_GroupValue_MinValue_cm;
                this.MainValueNumberControl.Maximum = this.valueRanges.Table_ShapeMeasure_GroupValue_MaxValue_cm;

                this.GroupValueNumberControl.DecimalPlaces = 1;
                this.GroupValueNumberControl.StepSize = 0.1;
                this.GroupValueNumberControl.Minimum = this.valueRanges.Table_ShapeMeasure_GroupValue_MinValue_cm;
                this.GroupValueNumberControl.Maximum = this.valueRanges.Table_ShapeMeasure_GroupValue_MaxValue_cm;

                this.CorrectionInLinearUnitNumberControl.DecimalPlaces = 1;
                this.CorrectionInLinearUnitNumberControl.StepSize = 0.1;
                this.CorrectionInLinearUnitNumberControl.Minimum = this.valueRanges.Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_cm;
                this.CorrectionInLinearUnitNumberControl.Maximum = this.valueRanges.Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_cm;
            }
            else
            {
                this.MainValueNumberControl.DecimalPlaces = 2;
                this.MainValueNumberControl.StepSize = 0.01;
                this.MainValueNumberControl.Minimum = this.valueRanges.Table_ShapeMeasure_GroupValue_MinValue_inch;
                this.MainValueNumberControl.Maximum = this.valueRanges.Table_ShapeMeasure_GroupValue_MaxValue_inch;

                this.GroupValueNumberControl.DecimalPlaces = 2;
                this.GroupValueNumberControl.StepSize = 0.01;
                this.GroupValueNumberControl.Minimum = this.valueRanges.Table_ShapeMeasure_GroupValue_MinValue_inch;
                this.GroupValueNumberControl.Maximum = this.valueRanges.Table_ShapeMeasure_GroupValue_MaxValue_inch;

                this.CorrectionInLinearUnitNumberControl.DecimalPlaces = 2;
                this.CorrectionInLinearUnitNumberControl.StepSize = 0.01;
                this.CorrectionInLinearUnitNumberControl.Minimum = this.valueRanges.Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_inch;
                this.CorrectionInLinearUnitNumberControl.Maximum = this.valueRanges.Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_inch;
            }
        }

        /// <summary>
        /// Escape and Enter both end editing by closing through the controller, which runs Cleanup
        /// first; other keys are left alone.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                case Key.Enter:
                    DimensionEditorController.Close();
                    break;
                default:
                    // Do nothing
                    break;
            }
        }
    }
}
