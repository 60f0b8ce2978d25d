using System.Globalization;
using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A double validation class.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.ValidationRule" />
    public class DoubleValidationRule : ValidationRule
    {
        #region Member fields

        private double min;
        private double max;
        #endregion Member fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleValidationRule"/> class.
        /// </summary>
        public DoubleValidationRule()
        {
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the minimal value.
        /// </summary>
        /// <value>
        /// The minimum value.
        /// </value>
        public double Min
        {
            get { return this.min; }
            set { this.min = value; }
        }

        /// <summary>
        /// Gets or sets the maximal value.
        /// </summary>
        /// <value>
        /// The maximum value.
        /// </value>
        public double Max
        {
            get { return this.max; }
            set { this.max = value; }
        }
        #endregion Properties

        #region ValidationRule
        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.Controls.ValidationResult" /> object.
        /// </returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null) { throw new System.ArgumentNullException("value"); }

            double number;
            // Uses the current thread culture; the cultureInfo argument is not used.
            if (double.TryParse((value as string), out number))
            {
                // Min is inclusive, Max exclusive.
                if(number < this.min)
                {
                    return new ValidationResult(false, string.Format(Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueToLow2).ToString(), this.min));
                }
                else if(number >= this.max)
                {
                    // The message shows Max - 1 as the highest value, which for fractional input
                    // is not the real limit; any value below Max passes.
                    return new ValidationResult(false, string.Format(Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueToHigh2).ToString(), this.max-1));
                }
                return ValidationResult.ValidResult;
            }

            return new ValidationResult(false, Strings.Translation.GetText(Tech.HelpIO.Translation.Help_CharIsNotOfTypeDouble));
        }
        #endregion ValidationRule
    }
}
