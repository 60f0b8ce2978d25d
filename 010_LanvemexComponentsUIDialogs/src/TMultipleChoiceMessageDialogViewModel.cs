/*
 * View model for the multiple-choice message dialog. It stores the message text, the button
 * captions, the icon choice and the commit command. It turns the icon choice into an image and a
 * visibility flag. Image and IsIconVisibility are derived from Icon, so the Icon setter raises
 * notifications for both. Result is a plain property written by the window's commit handler and
 * read after ShowDialog returns, and it raises no notification.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.UI;
using Icons = System.Drawing.SystemIcons;


namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Stellt die Daten fuer den <see cref="TMultipleChoiceMessageDialog"/>-Dialog bereit.
    /// </summary>
    public class TMultipleChoiceMessageDialogViewModel : ViewModelBase
    {
        #region Bindings

        /// <summary>
        /// Drives both Image and IsIconVisibility.
        /// </summary>
        private MessageBoxImage icon;

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public MessageBoxImage Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;

                // Image and IsIconVisibility are computed from Icon and have no setters, so their
                // notifications must be raised here or the bindings would keep the old icon.
                OnPropertyChanged( () => Image );
                OnPropertyChanged( () => IsIconVisibility );

                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public ImageSource Image
        {
            get
            {
                // Der Icon-Ausgabe muss wie folgt gestaltet werden, weil die vorhandenen Icons dithered ausgegeben werden (verrauscht, unschön)
                // http://stackoverflow.com/questions/18184253/why-does-the-output-image-appear-dithered-when-converting-an-icon-to-imagesource
                System.Drawing.Icon icon;
                // MessageBoxImage has aliases: Warning equals Exclamation, Error and Stop equal
                // Hand, and Information equals Asterisk, so those values fall into these cases.
                // None and anything unlisted use the information icon, though None is hidden by
                // IsIconVisibility.
                switch( Icon )
                {
                    case MessageBoxImage.Exclamation:
                        icon = Icons.Exclamation;
                        break;
                    case MessageBoxImage.Hand:
                        icon = Icons.Hand;
                        break;
                    case MessageBoxImage.Asterisk:
                        icon = Icons.Information;
                        break;
                    case MessageBoxImage.Question:
                        icon = Icons.Question;
                        break;
                    default:
                        icon = Icons.Information;
                        break;
                }

                // Converts the whole system icon (Int32Rect.Empty) into a new bitmap on every
                // read.
                return Imaging.CreateBitmapSourceFromHIcon( icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions() );
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is icon visibility.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is icon visibility; otherwise, <c>false</c>.
        /// </value>
        public bool IsIconVisibility
        {
            // Only None hides the icon, and every other value shows one.
            get { return Icon != MessageBoxImage.None; }
        }

        /// <summary>
        /// Only stored and passed to the binding here. The dialog does not check for an empty or
        /// null sequence.
        /// </summary>
        private IEnumerable<string> buttons;

        /// <summary>
        /// Gets or sets the buttons.
        /// </summary>
        /// <value>
        /// The buttons.
        /// </value>
        public IEnumerable<string> Buttons
        {
            get { return buttons; }
            set
            {
                buttons = value;
                OnAutoPropertyChanged();
            }
        }

        private string messageBoxText;
        /// <summary>
        /// Gets or sets the message box text.
        /// </summary>
        /// <value>
        /// The message box text.
        /// </value>
        public string MessageBoxText
        {
            get { return messageBoxText; }
            set
            {
                messageBoxText = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion

        #region Commands

        private ActionCommand<string> commitCommand;

        /// <summary>
        /// Gets or sets the commit command.
        /// </summary>
        /// <value>
        /// The commit command.
        /// </value>
        public ActionCommand< string > CommitCommand
        {
            // Set by the window in Show before the dialog is displayed. It stays null until then.
            get { return commitCommand; }
            set
            {
                commitCommand = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public string Result { get; set; }
    }
}
