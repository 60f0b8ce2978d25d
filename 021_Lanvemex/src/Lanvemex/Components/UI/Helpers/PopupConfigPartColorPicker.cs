using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartColorPicker : PopupConfigPartBase
    {
        #region fields

        /// <summary>
        /// Both colours start at the default Color value until they are assigned.
        /// </summary>
        private Color initialColor;
        private Color selectedColor;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartColorPicker"/> class.
        /// </summary>
        public PopupConfigPartColorPicker()
        {
            Visibility = Visibility.Visible;
        }

        #region properties

        /// <summary>
        /// Gets or sets the initial color.
        /// </summary>
        /// <value>
        /// The initial color.
        /// </value>
        public Color InitialColor
        {
            get { return this.initialColor; }
            set
            {
                // Every assignment raises a notice, even for the same colour.
                this.initialColor = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the color of the selected.
        /// </summary>
        /// <value>
        /// The color of the selected.
        /// </value>
        public Color SelectedColor
        {
            get
            {
                return this.selectedColor;
            }
            set
            {
                this.selectedColor = value;
                this.OnPropertyChanged();
            }
        }

        #endregion properties
    }
}
