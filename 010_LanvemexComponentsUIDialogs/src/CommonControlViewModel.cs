/*
 * Backs the common options page with a colour theme choice and a language choice. The theme lives
 * in one field and is exposed through four bindable views: the ThemeInfo itself, its Id, its
 * display name and its theme name. Setting any view looks up the matching supported theme and
 * routes it through CurrentColorTheme, which raises notifications for all four. The language list
 * is built once in the constructor by scanning language.xml files. Picking an item, directly or
 * through its code, pushes the code to TranslationManager and to the registry settings.
 */
using System.Linq;
using Lanvemex.Components.UI.Theme;
using System;
using System.Xml;
using System.Windows.Media.Imaging;
using static Lanvemex.Constants;
using System.Windows;
using System.IO;
using System.Collections.Generic;
using Lanvemex.Translation;
using Lanvemex.Components.Infrastructure;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.OptionsCommon)]
    public class CommonControlViewModel : ViewModelBase
    {
        public CommonControlViewModel()
        {

            // Starts on the first supported theme, so every getter below has a theme to read
            // before any selection is made.
            currentColorTheme = Theme.SupportedThemes.Themes[0];

            // The file scan is skipped in the designer, which leaves LanguageItems empty there.
            if (!IsDesignMode)
            {
                GenerateLanguageList();
            }
        }

        #region private members

        // controller
        private Theme.ThemeInfo currentColorTheme;

        // model
        // backing store for bindable members
        private LanguageItemViewModel selectedLanguageItem;
        /// <summary>
        /// Filled only by GenerateLanguageList. Entries are unique by LanguageCode, and the first
        /// file found for a code wins.
        /// </summary>
        private readonly List<LanguageItemViewModel> availableLanguageItems = new List<LanguageItemViewModel>();

        #endregion

        public string[] SupportedColorThemes
        {
            get
            {
                return Theme.SupportedThemes.Themes.Select(entry => entry.DisplayName).ToArray();
            }
        }

        public Guid CurrentColorThemeId
        {
            get
            {
                return currentColorTheme.Id;
            }
            set
            {
                if (currentColorTheme.Id != value)
                {
                    // Resolves the full theme by Id and assigns it through CurrentColorTheme, so
                    // the other views are notified as well.
                    CurrentColorTheme = SupportedThemes.Themes.FirstOrDefault(s => s.Id == value);
                }
            }
        }

        public string CurrentColorThemeDisplay
        {
            get
            {
                return currentColorTheme.DisplayName;
            }
            set
            {
                if (currentColorTheme.DisplayName != value)
                {
                    CurrentColorTheme = SupportedThemes.Themes.FirstOrDefault(s => s.DisplayName == value);
                }
            }
        }

        public string CurrentColorThemeName
        {
            get
            {
                return currentColorTheme.ThemeName.ToString();
            }
            set
            {
                // The null check keeps a cleared binding from replacing the current theme.
                if (currentColorTheme.ThemeName.ToString() != value && value != null)
                {
                    CurrentColorTheme = SupportedThemes.Themes.FirstOrDefault(s => s.ThemeName.ToString() == value);
                }
            }
        }

        public ThemeInfo CurrentColorTheme
        {
            get
            {
                return currentColorTheme;
            }
            set
            {
                if (currentColorTheme.Id != value.Id)// Update the setting only when it has changed.
                {
                    currentColorTheme = value;
                    // Notifies CurrentColorTheme itself. The three calls after it refresh the
                    // derived views, so whichever view was set, bindings to all the others update
                    // too.
                    OnAutoPropertyChanged();
                    OnPropertyChanged(() => CurrentColorThemeName);
                    OnPropertyChanged(() => CurrentColorThemeDisplay);
                    OnPropertyChanged(() => CurrentColorThemeId);
                }
            }
        }

        public IList<LanguageItemViewModel> LanguageItems
        {
            get
            {
                // Returns the live list, not a copy.
                return availableLanguageItems;
            }
        }


        /// <summary>
        /// Can't be easily converted into a automatic property as we have to call ApplyLanguage.
        /// </summary>
        public LanguageItemViewModel SelectedLanguageItem
        {
            get
            {
                return selectedLanguageItem;
            }
            set
            {
                // Reference comparison, so reselecting the same item does not reapply the
                // language.
                if (selectedLanguageItem != value)
                {
                    selectedLanguageItem = value;
                    OnAutoPropertyChanged();
                    ApplyLanguage();
                }
            }
        }

        /// <summary>
        /// Stringwrapper to be used within databinding.
        /// </summary>
        public string CurrentLanguage
        {
            get
            {
                // Null while nothing is selected.
                return SelectedLanguageItem?.LanguageCode;
            }
            set
            {
                try
                {
                    // An unknown code makes FirstOrDefault yield null, which clears the selection
                    // and passes a null code on to ApplyLanguage. Any exception during the lookup
                    // clears the selection the same way.
                    SelectedLanguageItem = LanguageItems.FirstOrDefault(item => item.LanguageCode == value);
                }
                catch
                {
                    SelectedLanguageItem = null;
                }
            }
        }

        private void ApplyLanguage()
        {
            // Updates both the running translation and the stored registry value, and only when
            // the code differs from the active one, so selecting the active language again writes
            // nothing.
            if (TranslationManager.CurrentLanguage != CurrentLanguage)
            {
                TranslationManager.CurrentLanguage = CurrentLanguage;
                ApplicationSettings.Registry.CurrentLanguage = CurrentLanguage;
            }
        }

        private void GenerateLanguageList()
        {
            // Searches every subfolder of the application directory. Each language.xml is expected
            // to hold Iso, Image and Name elements.
            foreach (string file in Directory.GetFiles(ApplicationSettings.Directories.ApplicationDirectory, "language.xml", SearchOption.AllDirectories))
            {
                if (Path.GetDirectoryName(file) != null)
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading fetches no external resources referenced by the
                    // file.
                    doc.XmlResolver = null;
                    try
                    {
                        doc.Load(file);
                        // A missing element or undecodable image data throws here or below, and
                        // the empty catch skips that file.
                        string iso2 = doc.GetElementsByTagName("Iso")[0].InnerText;

                        // expects base64 coded png image
                        PngBitmapDecoder decoder = new PngBitmapDecoder(new MemoryStream(Convert.FromBase64String(doc.GetElementsByTagName("Image")[0].InnerText)), BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                        // The first decoded PNG frame becomes the item's image, shown beside the
                        // name.
                        LanguageItemViewModel imagetextBoxItem = new LanguageItemViewModel(doc.GetElementsByTagName("Name")[0].InnerText, iso2, decoder.Frames[0]);

                        // Keeps the first item per language code, so a later file with the same
                        // Iso code is ignored.
                        if (availableLanguageItems.All(itm => itm.LanguageCode != imagetextBoxItem.LanguageCode))
                        {
                            availableLanguageItems.Add(imagetextBoxItem);
                        }
                    }
                    catch
                    { }
                }
            }
        }

    }
}
