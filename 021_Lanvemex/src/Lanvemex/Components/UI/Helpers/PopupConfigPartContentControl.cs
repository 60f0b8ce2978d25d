using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartContentControl : PopupConfigPartBase
    {
        #region fields

        private ContentControl content;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartContentControl"/> class.
        /// </summary>
        public PopupConfigPartContentControl()
        {
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartContentControl"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public PopupConfigPartContentControl(ContentControl content) : this()
        {
            // The constructor writes the field directly, so no change notice is raised.
            this.content = content;
        }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>
        /// The content.
        /// </value>
        public ContentControl Content
        {
            get { return this.content; }
            set
            {
                // The content is compared by reference, so only a different instance raises a
                // notice.
                if (this.content != value)
                {
                    this.content = value;
                    this.OnPropertyChanged();
                }
            }
        }
    }
}
