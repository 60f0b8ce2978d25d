/*
 * Holds one row of stitch density values for printing; each setter stores its value and raises a
 * change notice for bindings.
 */
namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A printable row of stitch density values.
    /// </summary>
    public class StitchDensityPrintItem : BindingBase
    {
        private string _index;
        private string _description;
        /// <summary>
        /// Needles and Rows are nullable, so a row can carry an index and description while leaving
        /// either count empty.
        /// </summary>
        private double? _needles;
        private double? _rows;

        public string Index
        {
            get { return _index; }
            set
            {
                // Notices are raised even when the value is unchanged.
                _index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public double? Needles
        {
            get { return _needles; }
            set
            {
                _needles = value;
                OnPropertyChanged(nameof(Needles));
            }
        }

        public double? Rows
        {
            get { return _rows; }
            set
            {
                _rows = value;
                OnPropertyChanged(nameof(Rows));
            }
        }
    }
}
