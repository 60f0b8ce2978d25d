using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartImage : PopupConfigPartBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartImage"/> class.
        /// </summary>
        public PopupConfigPartImage(Brush brush = null)
        {
            this.Visibility = Visibility.Visible;
            // A null brush is allowed, and the part then shows no fill.
            this.brush = brush;
        }

        #region fields

        Brush brush;
        bool isUsed;
        /// <summary>
        /// The default size is 40 high by 120 wide until it is set.
        /// </summary>
        double height = 40;
        double width = 120;
        bool isColorPatch;

        #endregion fields

        #region properties

        /// <summary>
        /// Gets or sets the brush.
        /// </summary>
        /// <value>
        /// The brush.
        /// </value>
        public Brush Brush
        {
            get { return this.brush; }
            set
            { 
                this.brush = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is used.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is used; otherwise, <c>false</c>.
        /// </value>
        public bool IsUsed
        {
            get { return this.isUsed; }
            set
            {
                // IsUsed raises a notice on every assignment, even when the value is unchanged.
                this.isUsed = value;
                this.OnPropertyChanged();
            }
        }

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

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a color patch.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is a color patch; otherwise, <c>false</c>.
        /// </value>
        public bool IsColorPatch
        {
            get { return this.isColorPatch; }
            // IsColorPatch raises no notice, so it must be set before binding.
            set { this.isColorPatch = value; }
        }

        #endregion properties
    }
}
