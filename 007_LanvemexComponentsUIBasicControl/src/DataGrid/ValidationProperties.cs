/*
 * Stores the validation limits and rules for a data grid value, with fixed values and binding path
 * strings, and no logic of its own.
 */
using Lanvemex.Components.Business;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    public class ValidationProperties
    {
        /// <summary>
        /// IsEmptyValueAllowed is the only default set, so new instances accept empty values; the
        /// nullable limits stay null.
        /// </summary>
        public ValidationProperties()
        {
            this.IsEmptyValueAllowed = true;
        }


        /// <summary>
        /// MaxValue and MinValue are not checked against each other here.
        /// </summary>
        public double? MaxValue { get; set; }

        public double? MinValue { get; set; }

        public string MaxValueBindingPath { get; set; }

        public string MinValueBindingPath { get; set; }

        public bool IsEmptyValueAllowed { get; set; }

        public int? DecimalPlaces { get; set; }

        public double? StepSize { get; set; }

        public IValidation Validation { get; set; }

        public string ValidationBindingPath { get; set; }

        public string ValidationErrorTextBindingPath { get; set; }
    }
}
