/*
 * Provides a modal message box window that mirrors the standard WPF MessageBox.Show signature and
 * returns a MessageBoxResult. The constructor translates the four button captions, hides the image
 * and shows the OK button only. Show then picks the owner, sets the text and calls DisplayImage
 * and DisplayButtons to choose the icon and the visible buttons. Show blocks in ShowDialog until a
 * click handler stores the Result and closes the window. System icons from System.Drawing are
 * converted to WPF image sources through their native icon handle.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Translation;
using Lanvemex.Components.UI;
using Lanvemex;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Enthaelt beliebig anpassbare MessageBox-Implementierung
    /// </summary>
    public partial class TMessageBox : Window, ILanvemexMessageBox
    {
        /// <summary>
        /// Konstruktor; Initialisiert die Komponenten
        /// </summary>
        public TMessageBox()
        {
            InitializeComponent();

            // All four buttons are labelled up front, and DisplayButtons only switches their
            // visibility later, so the captions never change per call.
            buttonOk.Content = TranslationManager.Translation["Dialogs_TMessageBox_TextOk"].ToString();
            buttonCancel.Content = TranslationManager.Translation["Dialogs_TMessageBox_TextCancel"].ToString();
            buttonYes.Content = TranslationManager.Translation["Dialogs_TMessageBox_TextYes"].ToString();
            buttonNo.Content = TranslationManager.Translation["Dialogs_TMessageBox_TextNo"].ToString();

            // The image stays hidden until Show calls DisplayImage, which always makes it visible.
            imageMessageBox.Visibility = Visibility.Collapsed;
            DisplayButtons(MessageBoxButton.OK);
        }

        /// <summary>
        /// Zeigt die MessageBox an
        /// </summary>
        /// <param name="messageBoxText">MessageBox-Text</param>
        /// <param name="caption">Überschrift</param>
        /// <param name="button">Buttons</param>
        /// <param name="icon">Icons</param>
        /// <returns>MessageBox-Result</returns>
        public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            // The main window becomes the owner only while it is visible, so the box can still be
            // shown when that window is hidden.
            if (Application.Current.MainWindow.IsVisible == true)
            {
                Owner = Application.Current.MainWindow;
            }

            Title =                       caption;
            this.messageTextBlock.Text =  messageBoxText;

            // The icon and buttons are set before ShowDialog, because ShowDialog does not return
            // until the window closes.
            DisplayImage(icon);
            DisplayButtons(button);
            ShowDialog();
            // Holds whatever a click handler stored. If the window is closed without a button, no
            // handler runs and Result keeps its previous value, which is MessageBoxResult.None on
            // a fresh instance.
            return Result;
        }

        #region Private properties

        /// <summary>
        /// Liefert oder setzt das MessageBoxResult
        /// </summary>
        private MessageBoxResult Result { get; set; }

        #endregion

        #region Private methods

        /// <summary>
        /// Zeigt die gewählten Buttons an
        /// </summary>
        /// <param name="button">Buttons</param>
        private void DisplayButtons(MessageBoxButton button)
        {
            // Each case sets all four buttons' visibility explicitly, so a second call replaces
            // the layout of a previous one.
            switch (button)
            {
                // The first affirmative button gets focus, so pressing Enter picks OK or Yes.
                case MessageBoxButton.OKCancel:
                    buttonOk.Visibility     = Visibility.Visible;
                    buttonOk.Focus();
                    buttonCancel.Visibility = Visibility.Visible;
                    buttonYes.Visibility    = Visibility.Collapsed;
                    buttonNo.Visibility     = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNo:
                    buttonYes.Visibility    = Visibility.Visible;
                    buttonYes.Focus();
                    buttonNo.Visibility     = Visibility.Visible;
                    buttonOk.Visibility     = Visibility.Collapsed;
                    buttonCancel.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNoCancel:
                    buttonYes.Visibility    = Visibility.Visible;
                    buttonYes.Focus();
                    buttonNo.Visibility     = Visibility.Visible;
                    buttonCancel.Visibility = Visibility.Visible;
                    buttonOk.Visibility     = Visibility.Collapsed;
                    break;
                // Covers MessageBoxButton.OK and any other value, leaving only the OK button.
                default:
                    buttonOk.Visibility     = Visibility.Visible;
                    buttonOk.Focus();
                    buttonYes.Visibility    = Visibility.Collapsed;
                    buttonNo.Visibility     = Visibility.Collapsed;
                    buttonCancel.Visibility = Visibility.Collapsed;
                    break;
            }
        }
        /// <summary>
        /// Zeigt das gewählte Image an
        /// </summary>
        /// <param name="image">Icons</param>
        private void DisplayImage(MessageBoxImage image)
        {
            // Several MessageBoxImage names share values: Asterisk equals Information, Exclamation
            // equals Warning, and Hand equals Error and Stop. For example, passing Warning selects
            // the exclamation icon.
            Icon iconImage;
            switch (image)
            {
                case MessageBoxImage.Asterisk:
                    iconImage = SystemIcons.Information;
                    break;
                case MessageBoxImage.Exclamation:
                    iconImage = SystemIcons.Exclamation;
                    break;
                case MessageBoxImage.Hand:
                    iconImage = SystemIcons.Hand;
                    break;
                case MessageBoxImage.Question:
                    iconImage = SystemIcons.Question;
                    break;
                // Covers None and any value not listed above, so an icon is always shown.
                default:
                    iconImage = SystemIcons.Information;
                    break;
            }

            // The converted icon replaces any earlier image, and the image control is made visible
            // again.
            imageMessageBox.Source = ToImageSource(iconImage);
            imageMessageBox.Visibility = Visibility.Visible;
        }

        #region Eventhandler

        /// <summary>
        /// Button OK wurde gedrückt
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnButtonClickOk(object sender, RoutedEventArgs e)
        {
            // Each click handler stores its result before closing, so ShowDialog returns to Show
            // with Result already set.
            Result = MessageBoxResult.OK;
            this.Close();
        }

        /// <summary>
        /// Button Cancel wurde gedrückt
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnButtonClickCancel(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Button Yes wurde gedrückt
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnButtonClickYes(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            this.Close();
        }

        /// <summary>
        /// Button No wurde gedrückt
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnButtonClickNo(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            this.Close();
        }

        #endregion
        /// <summary>
        /// Icon in ImageSource konvertieren zur Verwendung in Image-Source
        /// </summary>
        /// <param name="icon">Icon</param>
        /// <returns>Image-Source</returns>
        private ImageSource ToImageSource(Icon icon)
        {
            // Int32Rect.Empty takes the whole icon, and the empty size options keep its native
            // size.
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle,
                                                       Int32Rect.Empty,
                                                       BitmapSizeOptions.FromEmptyOptions());
        }
        #endregion
    }
}
