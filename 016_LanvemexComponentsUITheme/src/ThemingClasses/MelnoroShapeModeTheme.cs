/*
 * Catalog for the Melnoro shape mode, registered by ThemeLoader.LoadCustomTheme when the shape
 * entry's Id is passed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Themes;

namespace Lanvemex.Components.UI.Theme.ThemingClasses
{

    public sealed class MelnoroShapeModeTheme : ThemeCatalogBase
    {
        private IEnumerable<ThemedResourceDictionaryReference> dictionaryReferences;
        public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences
        {
            get
            {
                // Lazily builds a single-entry array that references the shape-mode NormalColor
                // XAML file, then reuses it on later reads.
                if (this.dictionaryReferences == null)
                {
                    string str = ResourceHelper.GetLocationUriStringBase(Assembly.GetExecutingAssembly()) + "Themes/";
                    this.dictionaryReferences = new ThemedResourceDictionaryReference[]
					{
						new ThemedResourceDictionaryReference
						{
							LocationUri = new Uri(str + "DalranixMelnoro.ShapeModeNormalcolor.xaml", UriKind.RelativeOrAbsolute)
						}
					};
                }
                return this.dictionaryReferences;
            }
        }
    }
}
