/*
 * Actipro theme catalog whose single dictionary reference points at the Jacquard-mode NormalColor
 * XAML file under this assembly's Themes folder.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Themes;

namespace Lanvemex.Components.UI.Theme.ThemingClasses
{

    public sealed class MelnoroJacquardModeTheme : ThemeCatalogBase
    {
        private IEnumerable<ThemedResourceDictionaryReference> dictionaryReferences;
        public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences
        {
            get
            {
                // Built on the first read and cached in the field, so every later read returns the
                // same single-entry array.
                if (this.dictionaryReferences == null)
                {
                    string str = ResourceHelper.GetLocationUriStringBase(Assembly.GetExecutingAssembly()) + "Themes/";
                    this.dictionaryReferences = new ThemedResourceDictionaryReference[]
					{
						new ThemedResourceDictionaryReference
						{
							LocationUri = new Uri(str + "DalranixMelnoro.JacquardModeNormalcolor.xaml", UriKind.RelativeOrAbsolute)
						}
					};
                }
                return this.dictionaryReferences;
            }
        }
    }
}
