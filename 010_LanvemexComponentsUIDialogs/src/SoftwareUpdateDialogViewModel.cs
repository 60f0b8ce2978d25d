/*
 * Drives the software-update dialog. It decides whether an update should be offered, shows its
 * details, downloads it with progress, and starts the downloaded installer. The constructor loads
 * update information from two sources, preferring the internet server over the in-house one.
 * IsValid then picks whichever source is newer than the installed version and checks it against
 * the version the user chose to ignore. The Install command subscribes to the download events and
 * starts the download. The completion handler unsubscribes, then either launches the installer
 * elevated or warns that the download failed. Cancel either aborts a running download or closes
 * the dialog, storing the ignored version first if requested.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using Registry = Microsoft.Win32.Registry;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Theme;
using static Lanvemex.ResourceString;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_SoftwareUpdate)]
    public class SoftwareUpdateDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Holds the last percentage from the update service, bound to the progress bar.
        /// </summary>
        private int downloadProgressValue;

        private ActionCommand installCommand;
        /// <summary>
        /// Read by the Install command's can-execute. It becomes true once update information is
        /// loaded, false while downloading, and true again when the download finishes.
        /// </summary>
        private bool canExecuteInstallation;

        private ActionCommand cancelCommand;

        private ActionCommand releaseNotesCommand;

        /// <summary>
        /// Decides what Cancel does: abort the download while it is true, close the dialog
        /// otherwise.
        /// </summary>
        private bool isDownloadInProgress;

        private readonly IUpdate update;
        /// <summary>
        /// The update actually offered. Every display property and the installer path read from it,
        /// and it is reassigned by LoadUpdateInformation and by IsNewerVersion.
        /// </summary>
        private IUpdateInformation updateInformation;
        /// <summary>
        /// Both source results are kept so that IsNewerVersion can compare each one against the
        /// installed version.
        /// </summary>
        private IUpdateInformation updateInformationFromInet;
        private IUpdateInformation updateInformationFromInhouse;

        /// <summary>
        /// Bound to the "ignore this update" checkbox and read only when the dialog is closed
        /// without downloading.
        /// </summary>
        private bool isUpdateIgnore;

        #region Binding Properties

        /// <summary>
        /// The bar starts hidden and only appears once the first progress event arrives.
        /// </summary>
        private Visibility downProgressVisibility = Visibility.Hidden;

        public Visibility DownProgressVisibility
        {
            get { return downProgressVisibility; }
            set
            {
                if (downProgressVisibility != value)
                {
                    downProgressVisibility = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public int DownloadProgressValue
        {
            get { return downloadProgressValue; }
            set
            {
                if (downloadProgressValue != value)
                {
                    downloadProgressValue = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        private void OnDownloadProgressChanged( object sender, EventArgs< int > eventArgs )
        {
            // The first progress report makes the bar visible, and later reports only move the
            // value.
            if( DownProgressVisibility == Visibility.Hidden )
            {
                DownProgressVisibility = Visibility.Visible;
            }

            DownloadProgressValue = eventArgs.Argument;
        }

        private void OnDownloadProgressCompleted( object sender, EventArgs< bool > eventArgs )
        {
            // Both handlers are removed before anything else, so a second Install attaches exactly
            // one handler of each kind again.
            update.DownloadProgressChanged -= OnDownloadProgressChanged;
            update.DownloadProgressCompleted -= OnDownloadProgressCompleted;

            DownProgressVisibility = Visibility.Hidden;

            isDownloadInProgress = false;
            // Installation is enabled again even after a failed download, so the user can retry.
            canExecuteInstallation = true;

            if( eventArgs.Argument )
            {
                // Update-Dialog schliessen
                FireDialogClose( true );

                try
                {
                    new Process
                    {
                        // UseShellExecute with the "runas" verb asks Windows to run the installer
                        // elevated. The path is a plain string join, so DownloadsFolder must
                        // already end with a separator, e.g. "C:\Temp\" + "setup.exe".
                        StartInfo =
                        {
                            FileName = update.DownloadsFolder + updateInformation.ServerFilename,
                            UseShellExecute = true,
                            Verb =  "runas"
                         }
                    }.Start();
                }
                catch( Win32Exception ex )
                {
                    // 1223 = ERROR_CANCELLED: Benutzer hat die Rechteanforderung abgelehnt.
                    if( ex.NativeErrorCode != 1223 )
                    {
                        // Any launch error other than the user declining elevation is passed on to
                        // the caller.
                        throw;
                    }
                }
            }
            else
            {
                // Reached when the completion event reports false, and the dialog stays open.
                LanvemexMessageBox.Show( TranslationManager.Translation[ "Update_DownloadBroken" ].ToString(), TranslationManager.Translation[ "Warning" ].ToString(), MessageBoxButton.OK, MessageBoxImage.Warning );
            }
        }

        public ActionCommand InstallCommand
        {
            get
            {
                if( installCommand == null )
                {
                    // Created lazily once, with the can-execute callback tied to
                    // canExecuteInstallation.
                    installCommand = new ActionCommand( OnInstall, CanExecuteInstallation );
                }

                return installCommand;
            }
        }

        private bool CanExecuteInstallation( object o )
        {
            return canExecuteInstallation;
        }

        private void OnInstall()
        {
            // Events anhängen.
            update.DownloadProgressChanged += OnDownloadProgressChanged;
            update.DownloadProgressCompleted += OnDownloadProgressCompleted;

            isDownloadInProgress = true;
            canExecuteInstallation = false;

            // Download wird gestartet. DownloadProgress wird angezeigt.
            update.Download();
        }

        public ActionCommand UpdateCancelCommand
        {
            get
            {
                if( cancelCommand == null )
                {
                    cancelCommand = new ActionCommand( OnCancelCommand );
                }

                return cancelCommand;
            }
        }

        public ActionCommand ReleaseNotesCommand
        {
            get
            {
                if( releaseNotesCommand == null )
                {
                    releaseNotesCommand = new ActionCommand( OnReleaseNotesCommand );
                }

                return releaseNotesCommand;
            }
        }

        private void OnReleaseNotesCommand()
        {
            var dialog = new ReleaseNotesDialog
            {
                Owner = Dialog
            };

            var viewModel = (ReleaseNotesViewModel)dialog.DataContext;
            // Passes whichever update is currently selected, inet or in-house, to the
            // release-notes view model before the modal display.
            viewModel.SetUpdateInformation( updateInformation ); ;

            dialog.ShowDialog();
        }

        private void OnCancelCommand()
        {
            // During a download Cancel only asks the service to stop, and the dialog stays open
            // until the completion handler runs.
            if( isDownloadInProgress )
            {
                update.CancelDownload();
            }
            else
            {
                // Falls dieses Update ignoriert werden soll, dann lt. Registry alle bisher ignorierten Updates lesen und um diese Service-Pack-Version
                // erweitern, ansonsten wird es bei der nächsten Abfrage (falls vom Server eine fehlerfreie Version kommt) wieder angeboten.
                if( isUpdateIgnore )
                {
                    // Setzen im Registry: E.g. Software\Dalranix\TELROZO\LastIgnoredVersion auf Update-File-Name setzen.
                    RegistryKey registryKey = Registry.CurrentUser.CreateSubKey( "Software\\Dalranix\\TELROZO" );

                    if( registryKey != null )
                    {
                        registryKey.SetValue( "LastIgnoredVersion", updateInformation.ServerFilename );
                        registryKey.Close();
                    }
                }

                FireDialogClose( false );
            }
        }

        public string UpdateTitle
        {
            get { return string.Format( Translation[ "Update_Title" ].ToString(), update.ApplicationName ); }
        }

        public string NameOfUpdate
        {
            get
            {
                if( updateInformation != null )
                {
                    // Keeps the text up to two characters past the first hyphen. For "Tool - Pro",
                    // IndexOf gives 5 and the result is "Tool - " (7 characters).
                    return updateInformation.ApplicationName.Substring( 0, updateInformation.ApplicationName.IndexOf( '-' ) + 2 );
                }

                return string.Empty;
            }
        }

        public string ProductVersion
        {
            get
            {
                if( updateInformation != null )
                {
                    return updateInformation.ProductVersion;
                }

                return string.Empty;
            }
        }

        public string DescriptionOfUpdate
        {
            get
            {
                if( updateInformation != null )
                {
                    return updateInformation.Description;
                }

                return string.Empty;
            }
        }

        public string ReleaseDataOfUpdate
        {
            get
            {
                if( updateInformation != null && updateInformation.ReleaseDate != null )
                {
                    // Formats the date as the short date pattern of the current translation
                    // culture.
                    return updateInformation.ReleaseDate.Value.ToString( "d", TranslationManager.CurrentCulture );
                }

                return string.Empty;
            }
        }

        public string SizeOfUpdate
        {
            get
            {
                if( updateInformation != null )
                {
                    // Divides Size by 1024 before appending "MB", e.g. a Size of 20480 shows as
                    // "20 MB".
                    return string.Format( "{0} MB", updateInformation.Size / 1024 );
                }

                return string.Empty;
            }
        }

        public string CriticalUpdate
        {
            get
            {
                if( updateInformation != null )
                {
                    // The text appears only when the update's flags contain "Critical", and it is
                    // empty otherwise.
                    if( updateInformation.Flags.Contains( "Critical" ) )
                    {
                        return TranslationManager.Translation[ "Update_Critical" ].ToString();
                    }

                    return string.Empty;
                }

                return string.Empty;
            }
        }

        public bool IsUpdateIgnore
        {
            get { return isUpdateIgnore; }
            set
            {
                if( isUpdateIgnore != value )
                {
                    isUpdateIgnore = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public Visibility UpdateIgnoreVisibility
        {
            get
            {
                if( updateInformation != null )
                {
                    // Critical updates cannot be ignored, so the checkbox is hidden for them. It
                    // is also hidden when no update information exists.
                    if( updateInformation.Flags.Contains( "Critical" ) )
                    {
                        return Visibility.Collapsed;
                    }

                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }
        #endregion

        public SoftwareUpdateDialogViewModel()
        {
            // The update service comes from the dependency container, and the information is
            // loaded right away, so bindings have data from the first display.
            update = DependencyInjectionFactory.GetInstance< IUpdate >();

            LoadUpdateInformation();
        }

        public bool IsValid
        {
            get
            {
                // The getter has side effects. IsNewerVersion may switch updateInformation and
                // UseInetServer and raise property changes. It runs before IsVersionIgnored, which
                // then checks the newly chosen update's filename.
                var toTest1 = update.ApplicationName;
                var toTest2 = IsNewerVersion();
                var toTest3 = IsVersionIgnored();

                return !String.IsNullOrEmpty( toTest1 )
                       && toTest2 && !toTest3;
            }
        }

        protected override bool OnOk()
        {
            return true;
        }

        private void LoadUpdateInformation()
        {
            updateInformationFromInet = update.LoadUpdateInformationFromInet();
            updateInformationFromInhouse = update.LoadUpdateInformationFromInhouse();

            // When both sources answer, the internet result wins. If neither answers, the install
            // command stays disabled and updateInformation stays null.
            if( updateInformationFromInet != null || updateInformationFromInhouse != null )
            {
                if( updateInformationFromInet != null )
                {
                    updateInformation = updateInformationFromInet;
                    update.UseInetServer = true;
                }
                else
                {
                    updateInformation = updateInformationFromInhouse;
                    update.UseInetServer = false;
                }

                canExecuteInstallation = true;

                OnAllPropertiesChanged();
            }

            // The host of the internet update URL is passed to PrepareUpdate. A fixed host is used
            // when no URL is configured.
            if( !string.IsNullOrEmpty( update.UrlInetServer ) )
            {
                ApplicationConfiguration.PrepareUpdate( new Uri( update.UrlInetServer ).Host );
            }
            else
            {
                ApplicationConfiguration.PrepareUpdate( "phxhelptest.example" );
            }
        }

        private bool IsNewerVersion()
        {
            var isNewerVersionForInet = IsNewerVersion( updateInformationFromInet );
            var isNewerVersionForInhouse = IsNewerVersion( updateInformationFromInhouse );

            // The internet source is checked first, so it is offered whenever both sources are
            // newer than the installed version.
            if( isNewerVersionForInet )
            {
                updateInformation = updateInformationFromInet;
                update.UseInetServer = true;

                OnAllPropertiesChanged();

                return true;
            }

            if( isNewerVersionForInhouse )
            {
                updateInformation = updateInformationFromInhouse;
                update.UseInetServer = false;

                OnAllPropertiesChanged();

                return true;
            }

            return false;
        }

        private bool IsNewerVersion( IUpdateInformation updateInformationForCheck )
        {
            if( updateInformationForCheck != null )
            {
                int newVersionMain, newVersionSub, newVersionBugfix;
                // An update whose version has fewer than three dot-separated parts is never
                // treated as newer.
                if( !VersionToValues( updateInformationForCheck.ProductVersion, out newVersionMain, out newVersionSub, out newVersionBugfix ) )
                {
                    return false;
                }

                // Known Version in Registry read from working installation
                var localVersionRegisty = updateInformationForCheck.RegistryEntry;
                // Turns the registry entry from the update information into a subkey path under
                // LocalMachine by stripping its prefix, the trailing value name, the XML-escaped
                // ampersand and any line breaks.
                localVersionRegisty = localVersionRegisty.Replace( "HKUD\\", String.Empty );
                localVersionRegisty = localVersionRegisty.Replace( "\\Version", String.Empty );
                localVersionRegisty = localVersionRegisty.Replace( "&amp;", "&" );
                localVersionRegisty = localVersionRegisty.Replace( "\r", String.Empty );
                localVersionRegisty = localVersionRegisty.Replace( "\n", String.Empty );

                var versionEntryRegistryKey = Registry.LocalMachine.OpenSubKey( localVersionRegisty, false );
                if( versionEntryRegistryKey == null )
                {
                    // Retries in the 32-bit registry view by inserting "\Wow6432Node" before the
                    // separator that precedes the "H." segment. For example, "SOFTWARE\X\H.Y"
                    // becomes "SOFTWARE\X\Wow6432Node\H.Y".
                    localVersionRegisty = localVersionRegisty.Insert( localVersionRegisty.IndexOf( "H.", StringComparison.Ordinal ) - 1, "\\Wow6432Node" );

                    versionEntryRegistryKey = Registry.LocalMachine.OpenSubKey( localVersionRegisty, false );
                    if( versionEntryRegistryKey == null )
                    {
                        // RegistryPath does not exist. Use Assembly Version to check for newer Version.
                        int localVersionAssMain, localVersionAssSub, localVersionAssBugfix;
                        // Without any registry entry, the comparison falls back to this fixed
                        // version string.
                        if( !VersionToValues( "2.3.16.0", out localVersionAssMain, out localVersionAssSub, out localVersionAssBugfix ) )
                        {
                            return false;
                        }

                        // Parts are compared in the order main, sub, bugfix, and the first
                        // difference decides. Equal versions give false.
                        if( newVersionMain > localVersionAssMain )
                        {
                            return true;
                        }

                        if( newVersionMain < localVersionAssMain )
                        {
                            return false;
                        }

                        if( newVersionSub > localVersionAssSub )
                        {
                            return true;
                        }

                        if( newVersionSub < localVersionAssSub )
                        {
                            return false;
                        }

                        if( newVersionBugfix > localVersionAssBugfix )
                        {
                            return true;
                        }

                        return false;
                    }
                }

                // A missing Version value reads as an empty string, which is answered with false
                // below.
                var localVersion = versionEntryRegistryKey.GetValue( "Version", string.Empty ).ToString();
                versionEntryRegistryKey.Close();

                if( string.IsNullOrEmpty( localVersion ) )
                {
                    return false;
                }

                int localVersionMain, localVersionSub, localVersionBugfix;
                if( !VersionToValues( localVersion, out localVersionMain, out localVersionSub, out localVersionBugfix ) )
                {
                    return false;
                }

                // For example, "3.1.2" against an installed "3.1.1": main and sub are equal and
                // bugfix 2 > 1, so the result is true. Any fourth part is ignored.
                if( newVersionMain > localVersionMain )
                {
                    return true;
                }

                if( newVersionMain < localVersionMain )
                {
                    return false;
                }

                if( newVersionSub > localVersionSub )
                {
                    return true;
                }

                if( newVersionSub < localVersionSub )
                {
                    return false;
                }

                if( newVersionBugfix > localVersionBugfix )
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsVersionIgnored()
        {
            // Lesen ob die selbe Version schon vorher schonmal von General_OK zu diesem Patch ignoriert wurde => Dialog nicht mehr anzeigen.
            if( updateInformation != null )
            {
                // CreateSubKey opens the key, creating it if needed, so reading also works the
                // first time.
                RegistryKey registryKey = Registry.CurrentUser.CreateSubKey( "Software\\Dalranix\\TELROZO" );
                if( registryKey != null )
                {
                    var lastVersion = registryKey.GetValue( "LastIgnoredVersion", null ) as string;
                    registryKey.Close();

                    if( string.IsNullOrEmpty( lastVersion ) )
                    {
                        return false;
                    }

                    // The comparison is case-insensitive on the server filename, so a different
                    // file name counts as not ignored even for the same version.
                    if( string.Compare( updateInformation.ServerFilename, lastVersion, StringComparison.OrdinalIgnoreCase ) == 0 )
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool VersionToValues( string version, out int versionMain, out int versionSub, out int versionBugfix )
        {
            // The outs are -1 whenever parsing stops early.
            versionMain = -1;
            versionSub = -1;
            versionBugfix = -1;

            var versionParts = version.Split( ".".ToCharArray() );

            if( versionParts.Length < 3 )
            {
                return false;
            }

            versionMain = int.Parse( versionParts[ 0 ] );
            versionSub = int.Parse( versionParts[ 1 ] );
            versionBugfix = int.Parse( versionParts[ 2 ] );

            return true;
        }
    }
}
