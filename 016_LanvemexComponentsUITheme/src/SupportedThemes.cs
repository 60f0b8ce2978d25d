using System;
using ActiproSoftware.Windows.Themes;
using System.Linq;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Theme
{
    /// <summary>
    /// Fixed list of selectable themes. Each entry is identified by its Guid, not by its ThemeName,
    /// because the four Melnoro entries all share ThemeName.NormalColor.
    /// </summary>
    public class SupportedThemes
    {
        private static readonly Guid guidMelnoroKnittingMode = new Guid("{89068440-F5AA-4E43-BDC1-93A9297275FB}");
        private static readonly Guid guidMelnoroPatternMode = new Guid("{12B970F0-0E9E-47C9-A665-5E0FD23D4799}");
        private static readonly Guid guidMelnoroShapeMode = new Guid("{CADEBEEE-49E2-48CC-AAFD-67E86AF2C3BB}");
        private static readonly Guid guidMelnoroStandardMode = new Guid("{3C05A1F6-421A-4E65-B577-5D8E5713856C}");
 
        /// <summary>
        /// Built once, when the type is first used. The translated display names are read at that
        /// moment and are not updated if the language changes later.
        /// </summary>
        private static readonly ThemeInfo[] supportedThemes = new[]
            {
                new ThemeInfo(new Guid("{897D4CC5-4729-4E26-93FF-32E9DC406115}"), ThemeName.BlackOffice2007, TranslationManager.Translation["Dialogs_OptionsDlgCommonControl_ThemeNameBlack"].ToString().ToUpperFirst()),
                new ThemeInfo(new Guid("{6290D4E3-9426-4FDF-9861-158F3D61C573}"), ThemeName.BlueOffice2007, TranslationManager.Translation["Dialogs_OptionsDlgCommonControl_ThemeNameBlue"].ToString().ToUpperFirst()),
                new ThemeInfo(new Guid("{E53B89DB-3748-4720-BC8A-7DCF46D7C161}"), ThemeName.SilverOffice2007, TranslationManager.Translation["Dialogs_OptionsDlgCommonControl_ThemeNameSilver"].ToString().ToUpperFirst()),
                new ThemeInfo(new Guid("{1BA3C54A-BABB-47D9-B363-6ED3E8F5F94C}"), ThemeName.ThemeSystem, TranslationManager.Translation["Dialogs_OptionsDlgCommonControl_ThemeNameThemeSystem"].ToString()),
                new ThemeInfo(new Guid("{E2B5172C-45D7-4971-861B-0EC34E10E970}"), ThemeName.AeroNormalColor, "AeroNormalColor"),
                new ThemeInfo(new Guid("{8A8845C8-1F0B-43D6-9DF3-898891BB5112}"), ThemeName.Classic, "Classic"),
                new ThemeInfo(new Guid("{0D825FBA-0FB1-45CA-8EB2-AEDC8FCC2C18}"), ThemeName.HighContrast, "High Contrast"),
                new ThemeInfo(new Guid("{09ACE96D-C85C-4F97-A031-33F3AEF65A55}"), ThemeName.LunaMetallic, "Luna Metallic"),
                new ThemeInfo(new Guid("{78B670EA-1248-46B0-85F3-3D37B663565D}"), ThemeName.LunaHomestead, "Luna Homestead"),
                new ThemeInfo(new Guid("{89F02EC8-3F27-4FB5-8805-70872472DC1D}"), ThemeName.LunaNormalColor, "Luna Normal Color"),
                new ThemeInfo(new Guid("{EFC2445D-86DD-4293-B301-9EBEA7044383}"), ThemeName.MetroDark, "Metro Dark"),
                new ThemeInfo(new Guid("{D7C65676-97C5-4BDB-84D7-EA786A0715D1}"), ThemeName.MetroLight, "Metro Light"),
                new ThemeInfo(new Guid("{5E46F3CD-4314-46B6-B4FB-09D4CBB43B45}"), ThemeName.MetroWhite, "Metro White"),
                new ThemeInfo(guidMelnoroKnittingMode, ThemeName.NormalColor, "Melnoro Knitting Mode"),
                new ThemeInfo(guidMelnoroPatternMode, ThemeName.NormalColor, "Melnoro Pattern Mode"),
                new ThemeInfo(guidMelnoroShapeMode, ThemeName.NormalColor, "Melnoro Shape Mode"),
                new ThemeInfo(guidMelnoroStandardMode, ThemeName.NormalColor, "Melnoro Standard Mode")
           };

        /// <summary>
        /// List with all suported themes
        /// </summary>
        public static ThemeInfo[] Themes
        {
            get
            {
                return supportedThemes;
            }
        }

        /// <summary>
        /// The one Lanvemex theme which is used when no user theme can be loaded.
        /// </summary>
        public static ThemeInfo MelnoroDefaultTheme
        {
            get
            {
                // Always found, because the standard-mode entry is in the list. This is the
                // fallback used by both GetThemeById overloads.
                return supportedThemes.FirstOrDefault(theme => theme.Id == guidMelnoroStandardMode);
            }
        }

        /// <summary>
        /// The Lanvemex theme which is used to support shape modes.
        /// </summary>
        public static ThemeInfo MelnoroShapeTheme
        {
            get
            {
                return supportedThemes.FirstOrDefault(theme => theme.Id == guidMelnoroShapeMode);
            }
        }

        /// <summary>
        /// The Lanvemex theme which is used to support pattern modes.
        /// </summary>
        public static ThemeInfo MelnoroPatternTheme
        {
            get
            {
                return supportedThemes.FirstOrDefault(theme => theme.Id == guidMelnoroPatternMode);
            }
        }

        /// <summary>
        /// The Lanvemex theme which is used to support knitting modes.
        /// </summary>
        public static ThemeInfo MelnoroKnittingTheme
        {
            get
            {
                return supportedThemes.FirstOrDefault(theme => theme.Id == guidMelnoroKnittingMode);
            }
        }

        /// <summary>
        /// Returns the entry with the given id. An unknown id, including Guid.Empty, gives the
        /// Melnoro standard theme instead of failing.
        /// </summary>
        public static ThemeInfo GetThemeById(Guid id)
        {
            return supportedThemes.Any(theme => theme.Id == id) ? supportedThemes.First(theme => theme.Id == id) : MelnoroDefaultTheme;
        }

        /// <summary>
        /// A null, empty or unparsable string, or a Guid that is not listed, gives the Melnoro
        /// standard theme.
        /// </summary>
        public static ThemeInfo GetThemeById(string id)
        {
            Guid guid;
            return Guid.TryParse(id, out guid) && supportedThemes.Any(theme => theme.Id == guid) ? supportedThemes.FirstOrDefault(theme => theme.Id == guid) : MelnoroDefaultTheme;
        }
    }

    /// <summary>
    /// Immutable value pairing a stable Guid with a theme name and a display name. A default
    /// instance has Guid.Empty as its Id, and that Id matches no listed theme.
    /// </summary>
    public struct ThemeInfo
    {
        public readonly ThemeName ThemeName;
        public readonly string DisplayName;
        public readonly Guid Id;

        public ThemeInfo(Guid id, ThemeName themeName, string displayName) : this()
        {
            ThemeName = themeName;
            DisplayName = displayName;
            Id = id;
        }
    }
}
