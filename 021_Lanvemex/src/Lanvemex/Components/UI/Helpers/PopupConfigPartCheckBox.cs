using System.Windows;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartCheckBox : PopupConfigPartBase
    {
        #region fields

        private bool isChecked;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartCheckBox"/> class.
        /// </summary>
        public PopupConfigPartCheckBox(bool isChecked)
        {
            // The initial state is written to the field directly, so constructing the part raises
            // no notice.
            this.Visibility = Visibility.Visible;
            this.isChecked = isChecked;
        }

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                // Setting the same checked state again raises nothing.
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged();
                }
            }
        }

        #endregion properties
    }
}
