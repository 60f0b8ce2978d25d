/*
 * Backs the common options page. At construction it copies the language, theme id, two customer
 * database values and an import directory from IInterProcessData into the view models of two child
 * controls. ApplyData writes back only the values that differ from what is stored. An empty stored
 * import directory is shown as ApplicationSettings.Directories.LatestM1plusVersion, and on apply
 * that value, or an empty one, is stored as an empty string, so the two map to each other. A theme
 * change reloads theme catalogs and reapplies them through the Actipro ThemeManager.
 */
#region Using Directives

using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Business;

using System.Windows.Media.Animation;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

using System;
using Lanvemex.Components.UI.Theme;
using Lanvemex.Components.UI;

#endregion

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_Options)]
    public class CommonPageViewModel : ViewModelBase
    {
        private CommonControl commonControl;

        private DirectoryControl directoryControl;

        public CommonPageViewModel()
        {
            this.Init();
        }

        public CommonControl CommonControl
        {
            get
            {
                // Created on first read; Init reads it during construction.
                return commonControl ?? (commonControl = new CommonControl());
            }
        }

        public DirectoryControl DirectoryControl
        {
            get
            {
                return directoryControl ?? (directoryControl = new DirectoryControl());
            }
        }

        #region Behaviour

        public override void Cleanup()
        {
            // Child view models are cleaned before base.Cleanup runs.
            this.CommonControl.ViewModel.Cleanup();
            this.DirectoryControl.ViewModel.Cleanup();

            base.Cleanup();
        }

        public void ApplyData()
        {
            var interProcess = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // SetCurrentTheme compares theme ids itself and does nothing when the id is unchanged.
            SetCurrentTheme(CommonControl.ViewModel.CurrentColorTheme);

            // Each setter is called only when the edited value differs from the stored one.
            if (interProcess.GetCustomerKnittingElementDatabase()
                != DirectoryControl.ViewModel.CustomerKnittingElementDatabase)
            {
                interProcess.SetCustomerKnittingElementDatabase(DirectoryControl.ViewModel.CustomerKnittingElementDatabase);
            }
            if (interProcess.GetCustomerMachineDatabase()
                    != DirectoryControl.ViewModel.CustomerMachineDatabase)
            {
                interProcess.SetCustomerMachineDatabase(DirectoryControl.ViewModel.CustomerMachineDatabase);
            }
            if (interProcess.GetM1PlusDirectoryForImport()
                                != DirectoryControl.ViewModel.M1Directory)
            {
                // Example: stored "" is shown as LatestM1plusVersion. If the user leaves that
                // value, Get returns "" and "" differs from LatestM1plusVersion, so this branch
                // runs and stores "" again.
                if (string.IsNullOrEmpty(DirectoryControl.ViewModel.M1Directory)
                || DirectoryControl.ViewModel.M1Directory == ApplicationSettings.Directories.LatestM1plusVersion)
                {
                    interProcess.SetM1PlusDirectoryForImport(string.Empty);
                }
                else
                {
                    interProcess.SetM1PlusDirectoryForImport(DirectoryControl.ViewModel.M1Directory);
                }
            }
        }

        private void SetCurrentTheme(ThemeInfo newTheme)
        {
            string themeName = newTheme.ThemeName.ToString();
            var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            if (interProcessData.GetCurrentThemeId() != newTheme.Id)
            {
                interProcessData.SetCurrentThemeId(newTheme.Id);
                // Custom catalogs are removed before either kind of theme is loaded.
                ThemeLoader.RemoveCustomThemeCatalogs();

                // Themes are told apart by comparing string names.
                if (themeName == ActiproSoftware.Windows.Themes.ThemeName.Windows7Blue.ToString())
                {
                    // because the backgrounds of the basic control images and the share images are not transparent
                    // when the theme bevel is used (red, green, windows7blue) is nedded to update image
                    ThemeLoader.LoadCustomTheme(newTheme);
                }
                else
                {
                    ThemeLoader.LoadActiProTheme(newTheme);
                }

                // Applies whichever theme was loaded just before.
                ActiproSoftware.Windows.Themes.ThemeManager.ApplyTheme();
            }
        }

        private void Init()
        {
            var interProcess = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            this.CommonControl.ViewModel.CurrentLanguage = TranslationManager.CurrentLanguage;

            // The id is handed to the common control, which is expected to resolve
            // CurrentColorTheme from it for ApplyData.
            Guid currentThemeId = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetCurrentThemeId();

            this.CommonControl.ViewModel.CurrentColorThemeId = currentThemeId;

            this.DirectoryControl.ViewModel.CustomerKnittingElementDatabase = interProcess.GetCustomerKnittingElementDatabase();
            this.DirectoryControl.ViewModel.CustomerMachineDatabase = interProcess.GetCustomerMachineDatabase();
            this.DirectoryControl.ViewModel.M1Directory = interProcess.GetM1PlusDirectoryForImport();
            // An empty stored directory is shown as the latest version name.
            if (string.IsNullOrEmpty(this.DirectoryControl.ViewModel.M1Directory))
            {
                this.DirectoryControl.ViewModel.M1Directory = ApplicationSettings.Directories.LatestM1plusVersion;
            }
        }
        #endregion
    }
}
