using System;
using System.Globalization;
using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A double stepwidth validation class.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.ValidationRule" />
    public class DoubleStepwidthValidationRule : ValidationRule
    {
        #region Member fields

        private double min;
        private double max;
        private double step;
        private double digits;
        #endregion Member fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleStepwidthValidationRule"/> class.
        /// </summary>
        public DoubleStepwidthValidationRule()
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

        /// <summary>
        /// Gets or sets the step width.
        /// </summary>
        /// <value>
        /// The step width.
        /// </value>
        public double Step
        {
            get { return this.step; }
            set { this.step = value; }
        }

        /// <summary>
        /// Gets or sets the count of decimal digits.
        /// </summary>
        /// <value>
        /// The count of decimal digits.
        /// </value>
        public double Digits
        {
            get { return this.digits; }
            set { this.digits = value; }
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
            // WPF passes the bound text; a non-string value becomes null and fails to parse.
            if (value == null) { throw new System.ArgumentNullException("value"); }

            double number;
            // Parses with the current thread culture; the cultureInfo argument is not used.
            if (double.TryParse((value as string), out number))
            {
                if (number < this.min)
                {
                    // Min is inclusive and Max exclusive; the message reports Max - 1 as the
                    // highest allowed value.
                    return new ValidationResult(false, string.Format(Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueToLow2).ToString(), this.min));
                }
                else if (number >= this.max)
                {
                    return new ValidationResult(false, string.Format(Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueToHigh2).ToString(), this.max-1));
                }

                // Scales both values to integers before the remainder. Example: Digits 2, Step
                // 0.25, input 1.75 gives 175 % 25 = 0, valid; 1.80 gives 180 % 25 = 5, rejected.
                long longStepWidth = (long)Math.Pow(10, this.Digits);
                // Rounding absorbs binary fractions such as 1.75 * 100 = 174.999...; a Step that
                // rounds to zero here makes the remainder divide by zero.
                if ((long)Math.Round(number * longStepWidth) % (long)Math.Round(this.Step * longStepWidth) != 0)
                {
                    return new ValidationResult(false, string.Format(Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueHasWrongStepwidth2).ToString(), this.Step));
                }
                return ValidationResult.ValidResult;
            }

            return new ValidationResult(false, Strings.Translation.GetText(Tech.HelpIO.Translation.Help_CharIsNotOfTypeDouble));
        }
        #endregion ValidationRule
    }
}
