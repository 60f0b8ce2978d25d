using System.Windows;
using System.Windows.Threading;

namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// A popup row part for a button with an image and a command; the button stays hidden until
    /// ShowButton is set.
    /// </summary>
    public class PopupConfigPartActionButton : PopupConfigPartBase
    {
        #region fields

        private bool showButton;
        private string buttonImage;
        private ActionCommand buttonCommand;
        private string toolTipText;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartActionButton"/> class.
        /// </summary>
        public PopupConfigPartActionButton()
        {
            this.showButton = false;
            // The base leaves Visibility at its default value, Visible, so each part sets it on
            // purpose.
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Gets or sets the button command.
        /// </summary>
        /// <value>
        /// The button command.
        /// </value>
        public ActionCommand ButtonCommand
        {
            get { return this.buttonCommand; }
            // ButtonCommand and ToolTipText raise no change notice, so they must be set before the
            // part is bound.
            set { this.buttonCommand = value; }
        }


        /// <summary>
        /// Gets or sets the tool tip text.
        /// </summary>
        /// <value>
        /// The tool tip text.
        /// </value>
        public string ToolTipText
        {
            get { return this.toolTipText; }
            set { this.toolTipText = value; }
        }


        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether [show button].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show button]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowButton
        {
            get
            {
                return this.showButton;
            }
            set
            {
                if (this.showButton != value)
                {
                    this.showButton = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the button image.
        /// </summary>
        /// <value>
        /// The button image.
        /// </value>
        public string ButtonImage
        {
            get
            {           
                return this.buttonImage;
            }
            set
            {
                // The image is compared by string value, so assigning an equal path raises no
                // notice.
                if (this.buttonImage != value)
                {
                    this.buttonImage = value;
                    this.OnPropertyChanged();
                }
            }
        }
        #endregion properties
    }
}
