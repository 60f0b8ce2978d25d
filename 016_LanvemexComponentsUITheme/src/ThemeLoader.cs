/*
 * Applies a ThemeInfo through the Actipro ThemeManager. It first registers the catalog that
 * supplies the theme's resources, then sets ThemeManager.CurrentTheme to a theme name.
 * LoadActiProTheme picks a catalog by ThemeName, while LoadCustomTheme picks a Melnoro mode
 * catalog by Id. Melnoro catalog instances created here go into one static collection, which
 * RemoveCustomThemeCatalogs later unregisters.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Lanvemex.Components.UI.Theme.ThemingClasses;
using ActiproSoftware.Windows.Themes;

namespace Lanvemex.Components.UI.Theme
{
    public static class ThemeLoader
    {
        private static readonly Collection<ThemeCatalogBase> RegisterdThemeCatalogs = new Collection<ThemeCatalogBase>();

        /// <summary>
        /// Chooses by ThemeName, not Id. All four Melnoro entries share NormalColor and reach the
        /// default branch, so this method shows the standard Melnoro catalog whichever mode the
        /// entry names.
        /// </summary>
        public static void LoadActiProTheme(ThemeInfo info)
        {
            ThemeName themeName;
            // Round-trips the name through a string. If parsing fails, NormalColor is used, which
            // leads to the Melnoro standard catalog.
            if (!Enum.TryParse(info.ThemeName.ToString(), out themeName))
            {
                themeName = ThemeName.NormalColor;
            }

            switch (themeName)
            {
                case ThemeName.ThemeSystem:
                case ThemeName.Classic:
                case ThemeName.HighContrast:
                case ThemeName.AeroNormalColor:
                case ThemeName.LunaNormalColor:
                case ThemeName.LunaHomestead:
                case ThemeName.LunaMetallic:
                case ThemeName.BlueOffice2007:
                case ThemeName.BlackOffice2007:
                case ThemeName.SilverOffice2007:
                case ThemeName.Office2010Black:
                    // Office2010Black is handled here although no SupportedThemes entry uses it.
                    ThemeCatalogRegistrarBase<ThemesOfficeThemeCatalog>.Register();
                    break;
                case ThemeName.MetroDark:
                case ThemeName.MetroLight:
                case ThemeName.MetroWhite:
                    ThemeCatalogRegistrarBase<ThemesMetroThemeCatalog>.Register();
                    break;
                // Reached for NormalColor and any other name not listed above, so the Melnoro
                // standard catalog supplies the look.
                default:
                    RegisterdThemeCatalogs.Add(new MelnoroStandardTheme());
                    // FirstOrDefault returns the earliest MelnoroStandardTheme in the collection.
                    // On a second call it therefore registers the instance added by the first
                    // call, not the one just added.
                    ThemeManager.RegisterThemeCatalog(RegisterdThemeCatalogs.FirstOrDefault(customTheme => customTheme is MelnoroStandardTheme));
                    break;
            }
            // Set after registration. For example, MetroDark is applied as "MetroDark", and every
            // default-branch case as "NormalColor".
            ThemeManager.CurrentTheme = themeName.ToString();
        }

        /// <summary>
        /// Every Melnoro catalog provides NormalColor. Which mode is shown depends only on which
        /// catalog is registered here, chosen by Id.
        /// </summary>
        public static void LoadCustomTheme(ThemeInfo info)
        {
            if (info.Id == SupportedThemes.MelnoroKnittingTheme.Id)
            {
                RegisterdThemeCatalogs.Add(new MelnoroKnittingModeTheme());
                ThemeManager.RegisterThemeCatalog(RegisterdThemeCatalogs.FirstOrDefault(theme => theme is MelnoroKnittingModeTheme));
            }
            else if (info.Id == SupportedThemes.MelnoroPatternTheme.Id)
            {
                RegisterdThemeCatalogs.Add(new MelnoroPatternModeTheme());
                ThemeManager.RegisterThemeCatalog(RegisterdThemeCatalogs.FirstOrDefault(theme => theme is MelnoroPatternModeTheme));
            }
            else if (info.Id == SupportedThemes.MelnoroShapeTheme.Id)
            {
                RegisterdThemeCatalogs.Add(new MelnoroShapeModeTheme());
                ThemeManager.RegisterThemeCatalog(RegisterdThemeCatalogs.FirstOrDefault(theme => theme is MelnoroShapeModeTheme));
            }
            else
            {
                // Reached for the standard Melnoro Id and for any non-Melnoro Id. This catalog is
                // registered under the key Custom and is not added to RegisterdThemeCatalogs, so
                // RemoveCustomThemeCatalogs does not unregister it.
                ThemeManager.RegisterThemeCatalog("Custom", new MelnoroStandardTheme());
            }
            // All Melnoro mode catalogs are applied through the NormalColor theme name.
            ThemeManager.CurrentTheme = ThemeName.NormalColor.ToString();
        }

        public static void RemoveCustomThemeCatalogs()
        {
            foreach (var themeCatalog in RegisterdThemeCatalogs)
            {
                // The collection keeps its entries afterwards, so a later call passes the same
                // catalogs to UnregisterThemeCatalog again.
                ThemeManager.UnregisterThemeCatalog(themeCatalog);
            }
        }
    }
}
