using System.Windows;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartTextBox : PopupConfigPartBase
    {
        #region fields

        private string text = string.Empty;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartTextBox"/> class.
        /// </summary>
        public PopupConfigPartTextBox(string text)
        {
            this.Visibility = Visibility.Visible;
            // The text is written directly and may be null, replacing the empty default.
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
                if (this.text != value)
                {
                    this.text = value;
                    this.OnPropertyChanged();
                }
            }
        }

        #endregion properties
    }
}
