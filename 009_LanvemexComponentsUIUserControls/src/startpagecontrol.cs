/*
 * Hosts the start page and exposes the view model's commands and the recent-document manager for
 * binding. A recent file's preview is loaded only when its button's tooltip opens. Opening a
 * recent document starts a new application process with its path, then shuts down the current one.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using Lanvemex.Components.UI.UserControls;

    /// <summary>
    /// Start page control.
    /// </summary>
    public sealed partial class StartPageControl : UserControlBase, IStartPageControl
    {
        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public StartPageControl()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Properties

        public StartPageControlViewModel ViewModel
        {
            // Returns null when the DataContext is not a StartPageControlViewModel. The command
            // properties below need that DataContext to be set before they are read.
            get { return this.DataContext as StartPageControlViewModel; }
        }

        /// <summary>
        /// Gets or sets the recent document manager
        /// </summary>
        public ActiproSoftware.Windows.DocumentManagement.RecentDocumentManager RecentDocManager { get; set; }

        public ActionCommand OptionsCommand
        {
            get { return this.ViewModel.OptionsCommand; }
        }

        public ActionCommand<LoadRecentEventArgs> OpenPatternCommand
        {
            get { return this.ViewModel.OpenDocumentCommand; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Files are read only for the items whose tooltip opens. The button's DataContext must be
        /// a RecentFileItem, or the cast throws.
        /// </summary>
        private void Button_TooltipOpening(object sender, ToolTipEventArgs e)
        {
            ((RecentFileItem)((Button)sender).DataContext).UpdatePreview();
        }

        #region OpenRecentDocumentExecute

        private void OpenRecentDocumentExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // LocalPath is the file path with URI escapes such as those for spaces
            // already removed.
            ProcessStarter.StartLanvemexApp(((ActiproSoftware.Windows.DocumentManagement.DocumentReference)e.Parameter).Location.LocalPath);
            // Runs after the start call, so the current instance exits once the new process has
            // been asked to launch.
            Application.Current.Shutdown();
        }
        #endregion

        #endregion
    }
}
