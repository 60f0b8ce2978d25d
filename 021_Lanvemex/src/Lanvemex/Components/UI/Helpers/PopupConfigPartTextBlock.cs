using System.Windows;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartTextBlock : PopupConfigPartBase
    {
        #region fields

        private string text = string.Empty;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartTextBlock"/> class.
        /// </summary>
        public PopupConfigPartTextBlock(string text)
        {
            this.Visibility = Visibility.Visible;
            // A null text replaces the empty-string default of the field.
            this.text = text;
        }

        #region properties

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                // Strings are compared by value, so only different text raises a notice.
                if (this.text != value)
                {
                    this.text = value;
                    this.OnPropertyChanged();
                }
            }
        }

        #endregion properties

        private bool isItalic;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is italic.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is italic; otherwise, <c>false</c>.
        /// </value>
        public bool IsItalic
        {
            get { return this.isItalic; }
            set
            {
                // Only a real change raises a notice.
                if (this.isItalic != value)
                {
                    this.isItalic = value;
                    this.OnPropertyChanged();
                }
            }
        }
    }
}
