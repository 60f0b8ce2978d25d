/*
 * Holds three print switches for the graphic. The measurement table and the stitch density table
 * are on by default, and the dimension knit specification is off. Each switch raises a change
 * notification only when its value actually changes.
 */
using Lanvemex.Components.UI.Dialogs;

namespace Lanvemex.Components.UI.Printing2
{
    internal sealed class GraphicPrintOptionsViewModel : DialogViewModelBase
    {
        private bool isPrintDimensionKnitSpecification;
        private bool isPrintMeasurementTableInGraphic;
        private bool isPrintStitchDensityTableInGraphic;

        public GraphicPrintOptionsViewModel()
        {
            this.isPrintDimensionKnitSpecification = false;
            this.isPrintMeasurementTableInGraphic = true;
            this.isPrintStitchDensityTableInGraphic = true;
        }

        public bool IsPrintMeasurementTableInGraphic
        {
            get => this.isPrintMeasurementTableInGraphic;
            set
            {
                // Returning early on an equal value keeps bindings from getting notifications when
                // nothing changed. The other two switches use the same guard.
                if (this.isPrintMeasurementTableInGraphic == value)
                    return;
                this.isPrintMeasurementTableInGraphic = value;
                // The string must match the property name exactly, or bound controls will not
                // refresh.
                this.OnPropertyChanged("IsPrintMeasurementTableInGraphic");
            }
        }

        public bool IsPrintStitchDensityTableInGraphic
        {
            get => this.isPrintStitchDensityTableInGraphic;
            set
            {
                if (this.isPrintStitchDensityTableInGraphic == value)
                    return;
                this.isPrintStitchDensityTableInGraphic = value;
                this.OnPropertyChanged("IsPrintStitchDensityTableInGraphic");
            }
        }

        public bool IsPrintDimensionKnitSpecification
        {
            get => this.isPrintDimensionKnitSpecification;
            set
            {
                if (this.isPrintDimensionKnitSpecification == value)
                    return;
                this.isPrintDimensionKnitSpecification = value;
                this.OnPropertyChanged("IsPrintDimensionKnitSpecification");
            }
        }

        /// <summary>
        /// Accepts without further checks, and the chosen switches stay readable on this object.
        /// </summary>
        protected override bool OnOk() => true;
    }
}
