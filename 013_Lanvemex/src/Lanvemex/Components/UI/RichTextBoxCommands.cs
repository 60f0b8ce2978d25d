/*
 * Holds the ribbon commands of the rich text mini tool bar as lazily created static instances.
 * Each getter builds its RibbonCommand on first access, owned by the Ribbon type and named after
 * the property, and returns that same instance on every later access. Initialize reads every
 * getter, so calling it creates all eight commands and gives each a large image from RibbonImages.
 * The four color commands also get a localized label and a small image when created; the other
 * four start with only a name and an owner type.
 */
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Melnoro.Localization.Application;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The ribbon commands of the rich text box mini tool bar.
    /// </summary>
    internal sealed class RichTextBoxCommands
    {
        /// <summary>
        /// Each backing field stays null until its matching getter first runs, and nothing in this
        /// class resets it afterwards.
        /// </summary>
        private static RibbonCommand applyBackground;
        private static RibbonCommand applyDefaultBackground;
        private static RibbonCommand applyDefaultForeground;
        private static RibbonCommand applyForeground;
        private static RibbonCommand clearFormatting;
        private static RibbonCommand fontFamily;
        private static RibbonCommand fontSize;
        private static RibbonCommand toggleStrikethrough;

        public static void Initialize()
        {
            // Initialize goes through the properties rather than the fields, because a field read
            // here could still be null before its first access.
            ApplyBackground.ImageSourceLarge = RibbonImages.Get("ApplyBackgroundImage");
            ApplyDefaultBackground.ImageSourceLarge = RibbonImages.Get("ApplyDefaultBackgroundImage");
            ApplyDefaultForeground.ImageSourceLarge = RibbonImages.Get("ApplyDefaultForegroundImage");
            ApplyForeground.ImageSourceLarge = RibbonImages.Get("ApplyForegroundImage");
            ClearFormatting.ImageSourceLarge = RibbonImages.Get("ClearFormattingImage");
            FontFamily.ImageSourceLarge = RibbonImages.Get("FontFamilyImage");
            FontSize.ImageSourceLarge = RibbonImages.Get("FontSizeImage");
            ToggleStrikethrough.ImageSourceLarge = RibbonImages.Get("ToggleStrikethroughImage");
        }

        public static RibbonCommand ApplyBackground
        {
            get
            {
                if (applyBackground == null)
                {
                    // The label is looked up by resource key through ResourceManager.GetString,
                    // which yields null when the key is not found.
                    applyBackground = new RibbonCommand(nameof(ApplyBackground), typeof(Ribbon),
                        TranslationsPrinting.ResourceManager.GetString("RichTextBox_BackgroundColor"), null,
                        RibbonImages.Get("BackgroundColorImage"));
                }
                return applyBackground;
            }
        }

        public static RibbonCommand ApplyDefaultBackground
        {
            get
            {
                if (applyDefaultBackground == null)
                {
                    // The default background command is created with the same label and image as
                    // ApplyBackground; only its name differs.
                    applyDefaultBackground = new RibbonCommand(nameof(ApplyDefaultBackground), typeof(Ribbon),
                        TranslationsPrinting.ResourceManager.GetString("RichTextBox_BackgroundColor"), null,
                        RibbonImages.Get("BackgroundColorImage"));
                }
                return applyDefaultBackground;
            }
        }

        public static RibbonCommand ApplyDefaultForeground
        {
            get
            {
                if (applyDefaultForeground == null)
                {
                    // The default foreground command likewise shares the label and image of
                    // ApplyForeground.
                    applyDefaultForeground = new RibbonCommand(nameof(ApplyDefaultForeground), typeof(Ribbon),
                        TranslationsPrinting.ResourceManager.GetString("RichTextBox_FontColor"), null,
                        RibbonImages.Get("FontColorImage"));
                }
                return applyDefaultForeground;
            }
        }

        public static RibbonCommand ApplyForeground
        {
            get
            {
                if (applyForeground == null)
                {
                    applyForeground = new RibbonCommand(nameof(ApplyForeground), typeof(Ribbon),
                        TranslationsPrinting.ResourceManager.GetString("RichTextBox_FontColor"), null,
                        RibbonImages.Get("FontColorImage"));
                }
                return applyForeground;
            }
        }

        public static RibbonCommand ClearFormatting
        {
            get
            {
                if (clearFormatting == null)
                {
                    // Commands created without a label or small image get their only image from
                    // Initialize.
                    clearFormatting = new RibbonCommand(nameof(ClearFormatting), typeof(Ribbon));
                }
                return clearFormatting;
            }
        }

        public static RibbonCommand FontFamily
        {
            get
            {
                if (fontFamily == null)
                {
                    fontFamily = new RibbonCommand(nameof(FontFamily), typeof(Ribbon));
                }
                return fontFamily;
            }
        }

        public static RibbonCommand FontSize
        {
            get
            {
                if (fontSize == null)
                {
                    fontSize = new RibbonCommand(nameof(FontSize), typeof(Ribbon));
                }
                return fontSize;
            }
        }

        public static RibbonCommand ToggleStrikethrough
        {
            get
            {
                if (toggleStrikethrough == null)
                {
                    toggleStrikethrough = new RibbonCommand(nameof(ToggleStrikethrough), typeof(Ribbon));
                }
                return toggleStrikethrough;
            }
        }
    }
}
