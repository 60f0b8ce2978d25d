/*
 * Default Melnoro catalog. ThemeLoader uses it as the fallback in LoadActiProTheme and for any Id
 * other than the three mode Ids in LoadCustomTheme. It references the Melnoro NormalColor XAML
 * file.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Themes;

namespace Lanvemex.Components.UI.Theme.ThemingClasses
{
    /// <summary>
    /// Represents the processing theme catalog.
    /// </summary>
    public sealed class MelnoroStandardTheme : ThemeCatalogBase
    {
        /// <summary>
        /// The collection of dictionary references to apply.
        /// </summary>
        private IEnumerable<ThemedResourceDictionaryReference> dictionaryReferences;

        /// <summary>
        /// Gets the theme dictionary references to apply.
        /// </summary>
        public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences
        {
            get
            {
                // Created on the first read and cached. Each new MelnoroStandardTheme instance
                // starts with a null field and builds its own array.
                if (dictionaryReferences == null)
                {
                    string str = ResourceHelper.GetLocationUriStringBase(Assembly.GetExecutingAssembly()) + "Themes/";
                    dictionaryReferences = new[]
                        {
                            new ThemedResourceDictionaryReference
                                {
                                    // The file name has no mode part, unlike the knitting, pattern
                                    // and shape catalogs, which each point at their own mode file.
                                    LocationUri = new Uri(str + "DalranixMelnoro.Normalcolor.xaml", UriKind.RelativeOrAbsolute)
                                }
                        };
                }
                return dictionaryReferences;
            }
        }
    }
}
