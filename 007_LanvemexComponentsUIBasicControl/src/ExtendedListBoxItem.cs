using System.Windows;
using System.Windows.Input;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// ListBox-Extension: Efternutzer kann Eintrag zur Überschrift etc. definieren
    /// </summary>
    public class ExtendedListBoxItem : System.Windows.Controls.ListBoxItem
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(ExtendedListBoxItem), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Icon-Resource-Ref
        /// </summary>
        public string IconResource { get; set; }

        /// <summary>
        /// Gets or sets if this Item is a Headline
        /// </summary>
        public bool IsHeadline { get; set; }

        /// <summary>
        /// Gets or sets if the Seperator should be hidden.
        /// </summary>
        public bool IsSeperatorHidden { get; set; }

        #region Command
        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        public ICommand Command { get; set; }

        #endregion
    }
}
