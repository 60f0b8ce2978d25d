using System.Globalization;
using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A character validation class.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.ValidationRule" />
    public class StringValidationRule : ValidationRule
    {
        #region Member fields

        private string charCollection;
        private int size;
        #endregion Member fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StringValidationRule"/> class.
        /// </summary>
        public StringValidationRule()
        {
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the collection of allowed chars in a string.
        /// </summary>
        /// <value>
        /// The char collection.
        /// </value>
        public string CharCollection
        {
            get { return this.charCollection; }
            set { this.charCollection = value; }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public int Size
        {
            get { return this.size; }
            set { this.size = value; }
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

            // Non-string values become null here and the length check throws.
            string s = value as string;
            // Length is checked before characters, so a too-long value always reports length even
            // if it also has bad characters.
            if (s.Length > this.size)
            {
                return new ValidationResult(false, Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueIsToLong));
            }

            // An empty string passes; CharCollection must be set, else the lookup throws.
            foreach (var c in s)
            {
                // Case-sensitive ordinal match against each allowed character.
                if (!this.charCollection.Contains(c.ToString()))
                {
                    return new ValidationResult(false, Strings.Translation.GetText(Tech.HelpIO.Translation.Help_ValueWithCharIsNotAllowed));
                }
            }

            return ValidationResult.ValidResult;
        }
        #endregion ValidationRule
    }
}
