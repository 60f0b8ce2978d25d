/*
 * Holds the switches that choose which tables to print, and all of them start off. The measurement
 * table has two nested sub-options. With sublines counts only while the measurement table is on,
 * and with correction counts only while with sublines counts. For this reason each setter also
 * notifies the properties that depend on it.
 */
using Lanvemex.Components.UI.Dialogs;

namespace Lanvemex.Components.UI.Printing2
{
    internal sealed class TablePrintOptionsViewModel : DialogViewModelBase
    {
        private bool isPrintTableMeasurement;
        private bool isPrintTableMeasurementWithSublines;
        private bool isPrintTableMeasurementWithCorrection;
        private bool isPrintTableStitchDensity;
        private bool isPrintTableYarn;
        private bool isPrintTableKnittingRange;
        private bool isPrintTableStitchLength;

        public TablePrintOptionsViewModel()
        {
        }

        public bool IsPrintTableMeasurement
        {
            get => this.isPrintTableMeasurement;
            set
            {
                if (this.isPrintTableMeasurement == value)
                    return;
                this.isPrintTableMeasurement = value;
                this.OnPropertyChanged("IsPrintTableMeasurement");
                // The dependents must be notified again because their getters read this flag, even
                // though their own fields did not change.
                this.OnPropertyChanged("IsPrintTableMeasurement_WithSublines");
                this.OnPropertyChanged("IsPrintTableMeasurement_WithCorrection");
            }
        }

        public bool IsPrintTableMeasurement_WithSublines
        {
            // Returns the effective value, not the stored one. With the stored sublines flag true
            // and IsPrintTableMeasurement false, this returns false. Turning the measurement table
            // back on makes it true again without touching the stored flag.
            get => this.isPrintTableMeasurementWithSublines ? this.IsPrintTableMeasurement : false;
            set
            {
                // Compares against the stored field, not the effective value, so setting true
                // while the measurement table is off still stores true.
                if (this.isPrintTableMeasurementWithSublines == value)
                    return;
                this.isPrintTableMeasurementWithSublines = value;
                this.OnPropertyChanged("IsPrintTableMeasurement_WithSublines");
                // Correction reads this property, so its value can change too.
                this.OnPropertyChanged("IsPrintTableMeasurement_WithCorrection");
            }
        }

        public bool IsPrintTableMeasurement_WithCorrection
        {
            // Chains through the sublines property, so it is true only when all three flags are
            // true: measurement on, sublines on and correction on.
            get => this.isPrintTableMeasurementWithCorrection ? this.IsPrintTableMeasurement_WithSublines : false;
            set
            {
                if (this.isPrintTableMeasurementWithCorrection == value)
                    return;
                this.isPrintTableMeasurementWithCorrection = value;
                this.OnPropertyChanged("IsPrintTableMeasurement_WithCorrection");
            }
        }

        public bool IsPrintTableStitchDensity
        {
            get => this.isPrintTableStitchDensity;
            set
            {
                if (this.isPrintTableStitchDensity == value)
                    return;
                this.isPrintTableStitchDensity = value;
                this.OnPropertyChanged("IsPrintTableStitchDensity");
            }
        }

        public bool IsPrintTableYarn
        {
            get => this.isPrintTableYarn;
            set
            {
                if (this.isPrintTableYarn == value)
                    return;
                this.isPrintTableYarn = value;
                this.OnPropertyChanged("IsPrintTableYarn");
            }
        }

        public bool IsPrintTableKnittingRange
        {
            get => this.isPrintTableKnittingRange;
            set
            {
                if (this.isPrintTableKnittingRange == value)
                    return;
                this.isPrintTableKnittingRange = value;
                this.OnPropertyChanged("IsPrintTableKnittingRange");
            }
        }

        public bool IsPrintTableStitchLength
        {
            get => this.isPrintTableStitchLength;
            set
            {
                if (this.isPrintTableStitchLength == value)
                    return;
                this.isPrintTableStitchLength = value;
                this.OnPropertyChanged("IsPrintTableStitchLength");
            }
        }

        protected override bool OnOk() => true;
    }
}
