/*
 * Popup configuration part that only reserves horizontal space of the given width, raising a
 * change notification when Width is reassigned.
 */
namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartSpacer : PopupConfigPartBase
    {
        #region fields
        private double width;
        #endregion fields

        /// <summary>
        /// Visibility is not set here, so it keeps the enum's zero value, which is Visible.
        /// </summary>
        public PopupConfigPartSpacer(double width) 
        {
            this.width = width;
        }

        #region properties

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
                this.OnPropertyChanged();
            }
        }

        #endregion properties
    }
}
