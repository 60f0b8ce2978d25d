using System.Globalization;
using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A numeric validation class.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.ValidationRule" />
    public class NumericValidationRule : ValidationRule
    {
        #region Member fields

        private int min;
        private int max;
        #endregion Member fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericValidationRule"/> class.
        /// </summary>
        public NumericValidationRule()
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
        public int Min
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
        public int Max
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

            int number;
            // Non-integer text, including decimals, fails and gets the non-double message.
            if (int.TryParse((value as string), out number))
            {
                // Min inclusive, Max exclusive. Example: Min 0, Max 10 accepts 0 to 9 and the
                // message names 9.
                if (number < this.min)
                {
                    return new ValidationResult(false, string.Format(Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueToLow2).ToString(), this.min));
                }
                else if (number >= this.max)
                {
                    return new ValidationResult(false, string.Format(Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueToHigh2).ToString(), this.max - 1));
                }
                return ValidationResult.ValidResult;
            }

            return new ValidationResult(false, Strings.Translation.GetText(Tech.HelpIO.Translation.Help_CharIsNotOfTypeDouble));
        }
        #endregion ValidationRule
    }
}
