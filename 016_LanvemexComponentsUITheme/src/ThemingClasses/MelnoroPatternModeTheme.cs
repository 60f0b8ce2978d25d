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
    public sealed class MelnoroPatternModeTheme : ThemeCatalogBase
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
            // The reference list is created once and cached. Because it is cached, the Themes
            // filter below is fixed for the life of the instance.
            get
            {
                if (dictionaryReferences == null)
                {
                    // The location is relative to this assembly's Themes folder.
                    string str = ResourceHelper.GetLocationUriStringBase(Assembly.GetExecutingAssembly()) + "Themes/";
                    dictionaryReferences = new[]
                        {
                            new ThemedResourceDictionaryReference
                                {
                                    LocationUri = new Uri(str + "DalranixMelnoro.PatternModeNormalcolor.xaml", UriKind.RelativeOrAbsolute),
                                    // NOTE: Need to add themes explicitly since it's not looked up by convention
                                    Themes = new[]
										{
											ThemeName.NormalColor.ToString()
										}
                                }
                        };
                }
                return dictionaryReferences;
            }
        }
    }
}
