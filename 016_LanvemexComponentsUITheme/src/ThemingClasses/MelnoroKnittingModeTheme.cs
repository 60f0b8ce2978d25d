/*
 * Catalog that ThemeLoader.LoadCustomTheme adds and registers when the Melnoro knitting-mode entry
 * is chosen. Its one dictionary reference points at the knitting-mode NormalColor XAML file.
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
    public sealed class MelnoroKnittingModeTheme : ThemeCatalogBase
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
                // Null only before the first read. The array is then cached, so later reads return
                // the same instance.
                if (dictionaryReferences == null)
                {
                    // The base string that ResourceHelper gives for this assembly, plus Themes/,
                    // locates the file. RelativeOrAbsolute accepts the base in either form.
                    string str = ResourceHelper.GetLocationUriStringBase(Assembly.GetExecutingAssembly()) + "Themes/";
                    dictionaryReferences = new[]
                        {
                            new ThemedResourceDictionaryReference
                                {
                                    LocationUri = new Uri(str + "DalranixMelnoro.KnittingModeNormalcolor.xaml", UriKind.RelativeOrAbsolute)
                                }
                        };
                }
                return dictionaryReferences;
            }
        }
    }
}
