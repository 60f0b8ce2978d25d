using System.Windows;
using Lanvemex.Components.UI.WindowBase.BaseClasses;

namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// Common state shared by every popup row part: enabled state, shared size group, alignment,
    /// tag and visibility.
    /// </summary>
    public abstract class PopupConfigPartBase : BindingBase
    {
        #region fields

        private bool isEnabled;
        private string sharedSizeGroup;
        private Visibility visibility;
        private HorizontalAlignment horizontalAlignment;
        private string tag;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartBase"/> class.
        /// </summary>
        protected PopupConfigPartBase()
        {
            // Parts start enabled and left aligned; Visibility keeps the enum default until a
            // derived constructor sets it.
            this.isEnabled = true;
            this.horizontalAlignment = HorizontalAlignment.Left;
        }

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        /// <value>
        /// The horizontal alignment.
        /// </value>
        public HorizontalAlignment HorizontalAlignment
        {
            get { return this.horizontalAlignment; }
            // HorizontalAlignment and Tag raise no change notice, so later changes do not reach
            // bound views.
            set { this.horizontalAlignment = value; }
        }

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                // The notice is raised even when the value is unchanged.
                this.isEnabled = value; 
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the name of the shared size group.
        /// </summary>
        /// <value>
        /// The name of the shared size group.
        /// </value>
        public string SharedSizeGroup
        {
            get
            {
                return this.sharedSizeGroup;
            }
            set
            {
                this.sharedSizeGroup = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        public string Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <value>
        /// The visibility.
        /// </value>
        public Visibility Visibility
        {
            get
            {
                return this.visibility;
            }
            set
            {
                this.visibility = value;
                this.OnPropertyChanged();
            }
        }

        #endregion properties
    }
}
