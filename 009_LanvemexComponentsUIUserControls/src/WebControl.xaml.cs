namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Infrastructure;

    using Translation;

    /// <summary>
    /// Interaction logic for WebControl.xaml
    /// </summary>
    public partial class WebControl : IWebControl, ICleanup, IDisposable
    {
        #region Fields

        /// <summary>
        /// The go back-word
        /// </summary>
        public static RoutedCommand GoBackwardCommand = new RoutedCommand();

        /// <summary>
        /// The go fore-word
        /// </summary>
        public static RoutedCommand GoForewardCommand = new RoutedCommand();

        /// <summary>
        /// The go to browser command
        /// </summary>
        public static RoutedCommand GoToBrowserCommand = new RoutedCommand();

        /// <summary>
        /// The browser.
        /// </summary>
        private readonly WebBrowser browser;

        /// <summary>
        /// The disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// The current URL.
        /// </summary>
        private string currentUrl;
        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="WebControl"/> class.
        /// </summary>
        public WebControl()
        {
            // Builds the named parts from the markup, so browserHost exists before the browser is
            // placed in it.
            InitializeComponent();

            browser = new WebBrowser();
            // Sets currentUrl at once, so later handlers that read it have a value from the start.
            Navigate(HelpUriBuilder.ToDefault());

            // Static event subscription; it is removed in Dispose, so a language change no longer
            // navigates the disposed browser.
            TranslationManager.LanguageChanged += OnLanguageChanged;
            browserHost.Content = browser;
        }
        #endregion

        #region Public Methods and Operators

        public void Cleanup()
        {
        }

        /// <summary>
        /// Displays the default help topic in the user control.
        /// </summary>
        public void Navigate2Default()
        {
            // The development message box is shown only to users holding this right; navigation
            // happens either way.
            if (AccessSecurity.IsRightGranted(SecurityRights.AccessShowDevelopmentMessageBox))
            {
                // Queued on the dispatcher so the message box does not block the navigation that
                // follows.
                Dispatcher.BeginInvoke(
                    new Action(()
                        => LanvemexMessageBox.Show("Default: "  + HelpUriBuilder.ToDefault())));
            }

            Navigate(HelpUriBuilder.ToDefault());
        }

        /// <summary>
        /// Displays the Url for the specified topic.
        /// </summary>
        /// <param name = "topic">Topic identifier.</param>
        /// <param name="initial">
        /// Flag indicating the initial navigation, for which no development message is shown.
        /// </param>
        public void Navigate2Topic(HelpTopicId topic, bool initial = false)
        {
            // The initial navigation skips the development message even for users holding the
            // right.
            if (AccessSecurity.IsRightGranted(SecurityRights.AccessShowDevelopmentMessageBox) && !initial)
            {
                Dispatcher.BeginInvoke(
                    new Action(()
                        => LanvemexMessageBox.Show("Id: " + topic + " (0x" + ((int)topic).ToString("X") + ")")));
            }

            Navigate(HelpUriBuilder.ToTopic(topic));
        }

        /// <summary>
        /// Opens the help page for a message, passing the message's own public properties as query
        /// text.
        /// </summary>
        public void Navigate2Message(IEvidenceMessageBase message)
        {
            // ShortSign must match a member name of EvidenceMessageKind, otherwise Enum.Parse
            // throws; the member's value is added to MessageId to form the page number.
            var typePrefix = (EvidenceMessageKind)Enum.Parse(typeof(EvidenceMessageKind), message.ShortSign);

            // DeclaredOnly keeps only properties of the concrete message type, not inherited ones,
            // so base fields never go into the query.
            PropertyInfo[] properties = message.GetType()
                .GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
            if (!properties.Any())
            {
                // With no declared properties the page is opened by number alone, without a query
                // string.
                Navigate(HelpUriBuilder.ToMessage((int)typePrefix + message.MessageId));
                return;
            }

            var urlBuilder = new StringBuilder();
            foreach (PropertyInfo property in properties)
            {
                urlBuilder.Append(property.Name);
                urlBuilder.Append("=");
                // A null property value appends nothing, giving "Name=&".
                urlBuilder.Append(property.GetGetMethod().Invoke(message, null));
                // Each pair ends with "&", so the built string always has a trailing "&", for
                // example "Count=3&Row=7&".
                urlBuilder.Append("&");
            }

            if (AccessSecurity.IsRightGranted(SecurityRights.AccessShowDevelopmentMessageBox))
            {
                var messageBoxBuilder = new StringBuilder();
                // Shows the combined number in hex, for example a prefix of 0x1000 plus MessageId
                // 5 prints "0x1005".
                messageBoxBuilder.AppendFormat(
                    "Id: {0} (0x{1:X})",
                    message.MessageIdAsEnumName,
                    (int)typePrefix + message.MessageId);
                foreach (PropertyInfo property in properties)
                {
                    messageBoxBuilder.AppendLine();
                    messageBoxBuilder.Append(property.Name);
                    messageBoxBuilder.Append("=");
                    messageBoxBuilder.Append(property.GetGetMethod().Invoke(message, null));
                }

                // Unlike the other methods this is shown synchronously, so navigation waits until
                // the box is closed.
                LanvemexMessageBox.Show(messageBoxBuilder.ToString());
            }

            Navigate(HelpUriBuilder.ToMessage((int)typePrefix + message.MessageId, urlBuilder.ToString()));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when [language changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            // Expects currentUrl to contain "lang=" followed by a two-character code; if "lang="
            // is absent IndexOf gives -1, the index becomes 4, and characters 4 and 5 of the URL
            // are replaced.
            int indexOfLangParam = currentUrl.IndexOf("lang=", StringComparison.Ordinal) + 5;
            // Removes exactly two characters, so a language code of any other length leaves
            // leftovers or cuts into the next parameter.
            currentUrl = currentUrl.Remove(indexOfLangParam, 2);
            currentUrl = currentUrl.Insert(indexOfLangParam, TranslationManager.CurrentLanguage);

            Navigate(currentUrl);
        }

        /// <summary>
        /// All navigation goes through here so currentUrl tracks the last requested page; Back and
        /// Forward bypass this and leave currentUrl unchanged.
        /// </summary>
        private void Navigate(string url)
        {
            browser.Navigate(url);
            currentUrl = url;
        }

        #endregion

        #region Handling of buttons & commands

        /// <summary>
        /// Navigate backward command can execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void GoBackwardCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = browser != null && browser.CanGoBack;
        }

        /// <summary>
        /// Navigate backward command executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void GoBackwardCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            browser.GoBack();
        }

        /// <summary>
        /// Navigate forward command can execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void GoForewardCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = browser != null && browser.CanGoForward;
        }

        /// <summary>
        /// Navigate forward command executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void GoForewardCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            browser.GoForward();
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Only a disposing call releases the browser and sets the flag; a call with false does
        /// nothing, so a later true call still disposes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // Dispose all managed resources.
                TranslationManager.LanguageChanged -= OnLanguageChanged;
                browser.Dispose();
                disposed = true;
            }
        }

        /// <summary>
        /// Always enabled; an empty currentUrl is handled in Executed instead.
        /// </summary>
        private void GoToBrowserCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void GoToBrowserCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(currentUrl))
            {
                // The page is opened externally with "nav=true", so navigation shown as
                // "nav=false" in the embedded view is switched on there.
                ProcessStarter.StartBrowser(currentUrl.Replace("nav=false", "nav=true"));
            }
        }
        #endregion
    }
}
