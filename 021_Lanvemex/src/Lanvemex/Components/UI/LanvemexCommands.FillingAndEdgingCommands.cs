/*
 * Defines ribbon commands for filling text toward one side or all sides, searching and replacing
 * fillings, choosing an edging mode, resetting drawing settings, and setting left, right, center
 * or vertical orientation. Each is a static get-only property whose initializer builds one
 * CommandTranslationReference when the type is initialized, so every read returns that same
 * instance. The reference joins translation ids for the visible texts, icon resource keys, and a
 * RibbonCommand. That RibbonCommand holds the command name, its owner type LanvemexCommands, the
 * names it depends on, one key gesture and translation ids describing that gesture. The file keeps
 * no other state and needs no call order.
 */
namespace Lanvemex.Components.UI
{
    using ActiproSoftware.Windows.Controls.Ribbon.Input;
    using Business.Drawing;
    using System.Windows.Input;
    using Lanvemex.Translation;

    public partial class LanvemexCommands
    {
        /// <summary>
        /// Bound to Ctrl+Shift+A. The filling commands set no Summary and no IconKey on the
        /// RibbonCommand, unlike the edging ones. DependsOn becomes the string "DrawFillingToLeft"
        /// and DependOnProperties becomes "IsChecked", because nameof yields only the last
        /// identifier at compile time. Naming the property inside its own initializer therefore
        /// reads nothing at run time. A rename updates the nameof values but not the string literal
        /// passed to RibbonCommand, so that literal must be changed by hand to keep the two in
        /// step.
        /// </summary>
        public static CommandTranslationReference DrawFillingToLeft { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.FILL_TEXT_TO_THE_LEFT,
              Description = TranslationCommandIds.DRAW_FILLING_TO_LEFT,
              ImageSourceSmallKey = "DrawFillingLeftIconKey",
              ImageSourceLargeKey = "DrawFillingLeftIconKey",
              Command = new RibbonCommand("DrawFillingToLeft", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(DrawFillingToLeft),
                  DependOnProperties = nameof(DrawFillingToLeft.IsChecked),
                  HotKey             = new KeyGesture(Key.A, ModifierKeys.Control | ModifierKeys.Shift),
                  HotKeys            = null,
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_DRAW_FILLING_TO_LEFT,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_DRAW_FILLING_TO_LEFT_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+Shift+D. Together with A for left, W for top and S for bottom, the four
        /// single-side fillings use the W, A, S and D keys, each with Control and Shift. Nothing in
        /// this code detects two commands sharing one gesture. Before changing a key or modifier
        /// here, check the other entries in this file for the same pair.
        /// </summary>
        public static CommandTranslationReference DrawFillingToRight { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.FILL_TEXT_TO_THE_RIGHT,
              Description = TranslationCommandIds.DRAW_FILLING_TO_RIGHT,
              ImageSourceSmallKey = "DrawFillingRightIconKey",
              ImageSourceLargeKey = "DrawFillingRightIconKey",
              Command = new RibbonCommand("DrawFillingToRight", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(DrawFillingToRight),
                  DependOnProperties = nameof(DrawFillingToRight.IsChecked),
                  HotKey             = new KeyGesture(Key.D, ModifierKeys.Control | ModifierKeys.Shift),
                  HotKeys            = null,
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_DRAW_FILLING_TO_RIGHT,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_DRAW_FILLING_TO_RIGHT_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+Shift+F1, which fills toward top and bottom together. ResetDrawingSettings
        /// below uses F1 with Control alone, so the two gestures differ only by Shift. A KeyGesture
        /// matches only when the modifiers are equal as well as the key, so dropping Shift here
        /// would give both commands the same gesture.
        /// </summary>
        public static CommandTranslationReference DrawFillingToTopAndBottom { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.FILL_TEXT_VERTICALLY,
              Description = TranslationCommandIds.DRAW_FILLING_TO_VERTICALLY,
              ImageSourceSmallKey = "DrawFillingVerticallyIconKey",
              ImageSourceLargeKey = "DrawFillingVerticallyIconKey",
              Command = new RibbonCommand("DrawFillingToTopAndBottom", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(DrawFillingToTopAndBottom),
                  DependOnProperties = nameof(DrawFillingToTopAndBottom.IsChecked),
                  HotKey             = new KeyGesture(Key.F1, ModifierKeys.Control | ModifierKeys.Shift),
                  HotKeys            = null,
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_DRAW_FILLING_TO_VERTICALLY,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_DRAW_FILLING_TO_VERTICALLY_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+Shift+W. The header id FILL_TEXT_TO_THE_TOP and the description id
        /// DRAW_FILLING_TO_TOP are separate translation ids, so the ribbon label and the longer
        /// description are translated independently. The small and large icons use one key.
        /// </summary>
        public static CommandTranslationReference DrawFillingToTop { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.FILL_TEXT_TO_THE_TOP,
              Description = TranslationCommandIds.DRAW_FILLING_TO_TOP,
              ImageSourceSmallKey = "DrawFillingTopIconKey",
              ImageSourceLargeKey = "DrawFillingTopIconKey",
              Command = new RibbonCommand("DrawFillingToTop", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(DrawFillingToTop),
                  DependOnProperties = nameof(DrawFillingToTop.IsChecked),
                  HotKey             = new KeyGesture(Key.W, ModifierKeys.Control | ModifierKeys.Shift),
                  HotKeys            = null,
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_DRAW_FILLING_TO_TOP,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_DRAW_FILLING_TO_TOP_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+Shift+S. It mirrors DrawFillingToTop for the lower side, with its own
        /// header, description, icon and hotkey descriptor ids.
        /// </summary>
        public static CommandTranslationReference DrawFillingToBottom { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.FILL_TEXT_TO_THE_BOTTOM,
              Description = TranslationCommandIds.DRAW_FILLING_TO_BOTTOM,
              ImageSourceSmallKey = "DrawFillingBottomIconKey",
              ImageSourceLargeKey = "DrawFillingBottomIconKey",
              Command = new RibbonCommand("DrawFillingToBottom", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(DrawFillingToBottom),
                  DependOnProperties = nameof(DrawFillingToBottom.IsChecked),
                  HotKey             = new KeyGesture(Key.S, ModifierKeys.Control | ModifierKeys.Shift),
                  HotKeys            = null,
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_DRAW_FILLING_TO_BOTTOM,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_DRAW_FILLING_TO_BOTTOM_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+Shift+X, which fills toward all directions at once. Its icon key,
        /// DrawFillingIconKey, is the only filling icon key without a direction in its name.
        /// </summary>
        public static CommandTranslationReference DrawFillingToAllDirection { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.FILL_TO_ALL_DIRECTIONS,
              Description = TranslationCommandIds.DRAW_FILLING_TO_ALL_DIRECTIONS,
              ImageSourceSmallKey = "DrawFillingIconKey",
              ImageSourceLargeKey = "DrawFillingIconKey",
              Command = new RibbonCommand("DrawFillingToAllDirection", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(DrawFillingToAllDirection),
                  DependOnProperties = nameof(DrawFillingToAllDirection.IsChecked),
                  HotKey             = new KeyGesture(Key.X, ModifierKeys.Control | ModifierKeys.Shift),
                  HotKeys            = null,
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_DRAW_FILLING_TO_ALL_DIRECTIONS,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_DRAW_FILLING_TO_ALL_DIRECTIONS_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+Alt+F, the only gesture in this file that uses Alt. It is also the only
        /// command here that sets TargetType, naming the IDrawingFillingSearchAndReplace interface.
        /// As with the other filling commands, its icon key ReplaceKeyIconKey appears only in the
        /// two ImageSource keys and not as an IconKey.
        /// </summary>
        public static CommandTranslationReference DrawFillingSearchAndReplace { get; }
        = new CommandTranslationReference
        {
            Header = TranslationCommandIds.SEARCH_AND_REPLACE,
            Description = TranslationCommandIds.DRAW_FILLING_SEARCH_AND_REPLACE,
            ImageSourceSmallKey = "ReplaceKeyIconKey",
            ImageSourceLargeKey = "ReplaceKeyIconKey",
            Command = new RibbonCommand("DrawFillingSearchAndReplace", typeof(LanvemexCommands))
            {
                DependsOn = nameof(DrawFillingSearchAndReplace),
                DependOnProperties = nameof(DrawFillingSearchAndReplace.IsChecked),
                HotKey = new KeyGesture(Key.F, ModifierKeys.Control | ModifierKeys.Alt),
                HotKeys = null,
                HotKeyDescriptor = TranslationCommandIds.HOTK_DRAW_FILLING_SEARCH_AND_REPLACE,
                HotKeysDescriptor = TranslationCommandIds.HOTK_DRAW_FILLING_SEARCH_AND_REPLACE_SECONDARY,
                TargetType = typeof(IDrawingFillingSearchAndReplace)
            }
        };
        /// <summary>
        /// The edging and alignment commands occupy Ctrl+F4 through Ctrl+F10 in order, with no
        /// Shift. Unlike the filling commands, they also carry a Summary and repeat the icon key on
        /// the RibbonCommand. The ImageSourceSmallKey, the ImageSourceLargeKey and the Command's
        /// IconKey must name the same resource, or different surfaces show different icons.
        /// </summary>
        public static CommandTranslationReference SetEdgingFree { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.AUTOMATIC_SIZE_ADJUSTMENT,
              Description = TranslationCommandIds.SET_EDGING_FREE,
              Summary = TranslationCommandIds.SET_EDGING_FREE_TOOLTIP,
              ImageSourceSmallKey = "EdgeAutomaticIconKey",
              ImageSourceLargeKey = "EdgeAutomaticIconKey",
              Command = new RibbonCommand("SetEdgingFree", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(SetEdgingFree),
                  DependOnProperties = nameof(SetEdgingFree.IsChecked),
                  HotKey             = new KeyGesture(Key.F4, ModifierKeys.Control),
                  HotKeys            = null,
                  IconKey            = "EdgeAutomaticIconKey",
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_SET_EDGING_FREE,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_SET_EDGING_FREE_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+F5. Summary adds a third translated text, a tooltip id, beside the header
        /// and description. The header ADAPT_SIZE_EXACTLY and the description SET_EDGING_EXACT have
        /// unrelated id names, so searching for one does not find the other.
        /// </summary>
        public static CommandTranslationReference SetEdgingExact { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.ADAPT_SIZE_EXACTLY,
              Description = TranslationCommandIds.SET_EDGING_EXACT,
              Summary = TranslationCommandIds.SET_EDGING_EXACT_TOOLTIP,
              ImageSourceSmallKey = "EdgeExactIconKey",
              ImageSourceLargeKey = "EdgeExactIconKey",
              Command = new RibbonCommand("SetEdgingExact", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(SetEdgingExact),
                  DependOnProperties = nameof(SetEdgingExact.IsChecked),
                  HotKey             = new KeyGesture(Key.F5, ModifierKeys.Control),
                  HotKeys            = null,
                  IconKey            = "EdgeExactIconKey",
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_SET_EDGING_EXACT,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_SET_EDGING_EXACT_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+F6. Its header id is OVERLAY_ON_BOTTOM_LEFT, while its name and
        /// description speak of overlaid edging, so searching by the command name alone will not
        /// find the label text. HotKeysDescriptor is the last initializer and has no trailing
        /// comma, and both forms compile.
        /// </summary>
        public static CommandTranslationReference SetEdgingOverlaid { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.OVERLAY_ON_BOTTOM_LEFT,
              Description = TranslationCommandIds.SET_EDGING_OVERLAID,
              Summary = TranslationCommandIds.SET_EDGING_OVERLAID_TOOLTIP,
              ImageSourceSmallKey = "EdgeOverlaidIconKey",
              ImageSourceLargeKey = "EdgeOverlaidIconKey",
              Command = new RibbonCommand("SetEdgingOverlaid", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(SetEdgingOverlaid),
                  DependOnProperties = nameof(SetEdgingOverlaid.IsChecked),
                  HotKey             = new KeyGesture(Key.F6, ModifierKeys.Control),
                  HotKeys            = null,
                  IconKey            = "EdgeOverlaidIconKey",
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_SET_EDGING_OVERLAID,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_SET_EDGING_OVERLAID_SECONDARY
              }
          };
        /// <summary>
        /// Bound to Ctrl+F1, with Control only. Like the edging entries, it repeats its icon key in
        /// IconKey, but it sets no Summary, so no tooltip id is supplied. In this file, the
        /// function keys used with Control alone are F1 and F4 through F10; F2 and F3 are not
        /// taken.
        /// </summary>
        public static CommandTranslationReference ResetDrawingSettings { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.CLEAR_DRAW_SETTINGS,
              Description = TranslationCommandIds.RESET_DRAWING_SETTINGS,
              ImageSourceSmallKey = "DrawingResetIconKey",
              ImageSourceLargeKey = "DrawingResetIconKey",
              Command = new RibbonCommand("ResetDrawingSettings", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(ResetDrawingSettings),
                  DependOnProperties = nameof(ResetDrawingSettings.IsChecked),
                  HotKey             = new KeyGesture(Key.F1, ModifierKeys.Control),
                  HotKeys            = null,
                  IconKey            = "DrawingResetIconKey",
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_RESET_DRAWING_SETTINGS,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_RESET_DRAWING_SETTINGS_SECONDARY,
              }
          };
        /// <summary>
        /// Bound to Ctrl+F7. The three orientation commands use the icon keys MEDORIENT3KEY,
        /// MEDORIENT4KEY and MEDORIENT5KEY. Their hotkey descriptor ids end in _1 and _2 rather
        /// than the _SECONDARY suffix used above, so keep each pair matched when copying an entry.
        /// </summary>
        public static CommandTranslationReference SetLeftOrientation { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.ADJUST_TO_THE_LEFT_1,
              Description = TranslationCommandIds.SET_LEFT_ORIENTATION,
              Summary = TranslationCommandIds.SUMMARY_SET_TO_THE_LEFT,
              ImageSourceSmallKey = "MEDORIENT3KEY",
              ImageSourceLargeKey = "MEDORIENT3KEY",
              Command = new RibbonCommand("SetLeftOrientation", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(SetLeftOrientation),
                  DependOnProperties = nameof(SetLeftOrientation.IsChecked),
                  HotKey             = new KeyGesture(Key.F7, ModifierKeys.Control),
                  HotKeys            = null,
                  IconKey            = "MEDORIENT3KEY",
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_SET_LA0_ADJUST_LEFT_1,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_SET_LA0_ADJUST_LEFT_2
              }
          };
        /// <summary>
        /// Bound to Ctrl+F8. It follows the same layout as SetLeftOrientation, with MEDORIENT4KEY
        /// repeated in all three icon fields and the header id ADJUST_TO_THE_RIGHT_2.
        /// </summary>
        public static CommandTranslationReference SetRightOrientation { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.ADJUST_TO_THE_RIGHT_2,
              Description = TranslationCommandIds.SET_RIGHT_ORIENTATION,
              Summary = TranslationCommandIds.SUMMARY_SET_TO_THE_RIGHT,
              ImageSourceSmallKey = "MEDORIENT4KEY",
              ImageSourceLargeKey = "MEDORIENT4KEY",
              Command = new RibbonCommand("SetRightOrientation", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(SetRightOrientation),
                  DependOnProperties = nameof(SetRightOrientation.IsChecked),
                  HotKey             = new KeyGesture(Key.F8, ModifierKeys.Control),
                  HotKeys            = null,
                  IconKey            = "MEDORIENT4KEY",
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_SET_LA0_ADJUST_RIGHT_1,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_SET_LA0_ADJUST_RIGHT_2
              }
          };
        /// <summary>
        /// Bound to Ctrl+F9. Its header is ADJUST_TO_THE_CENTER_4 and its icon is MEDORIENT5KEY;
        /// otherwise it has the same shape as the left and right entries.
        /// </summary>
        public static CommandTranslationReference SetCenterOrientation { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.ADJUST_TO_THE_CENTER_4,
              Description = TranslationCommandIds.SET_CENTER_ORIENTATION,
              Summary = TranslationCommandIds.SUMMARY_SET_TO_THE_CENTER,
              ImageSourceSmallKey = "MEDORIENT5KEY",
              ImageSourceLargeKey = "MEDORIENT5KEY",
              Command = new RibbonCommand("SetCenterOrientation", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(SetCenterOrientation),
                  DependOnProperties = nameof(SetCenterOrientation.IsChecked),
                  HotKey             = new KeyGesture(Key.F9, ModifierKeys.Control),
                  HotKeys            = null,
                  IconKey            = "MEDORIENT5KEY",
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_SET_LA0_ADJUST_CENTER_1,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_SET_LA0_ADJUST_CENTER_2
              }
          };

        /// <summary>
        /// Bound to Ctrl+F10, the highest function key used in this file. The header, description
        /// and summary come from SET_VERTICAL, SET_VERTICAL_1 and SUMMARY_1, and the hotkey
        /// descriptors from HOTK_SET_VERTICAL_1 and HOTK_SET_VERTICAL_2. The name
        /// SetSelectionForBeginning appears in the property, the literal and DependsOn, so those
        /// three must change together.
        /// </summary>
        public static CommandTranslationReference SetSelectionForBeginning { get; }
          = new CommandTranslationReference
          {
              Header = TranslationCommandIds.SET_VERTICAL,
              Description = TranslationCommandIds.SET_VERTICAL_1,
              Summary = TranslationCommandIds.SUMMARY_1,
              ImageSourceSmallKey = "MEDORIENT2AKEY",
              ImageSourceLargeKey = "MEDORIENT2AKEY",
              Command = new RibbonCommand("SetSelectionForBeginning", typeof(LanvemexCommands))
              {
                  DependsOn          = nameof(SetSelectionForBeginning),
                  DependOnProperties = nameof(SetSelectionForBeginning.IsChecked),
                  HotKey             = new KeyGesture(Key.F10, ModifierKeys.Control),
                  HotKeys            = null,
                  IconKey            = "MEDORIENT2AKEY",
                  HotKeyDescriptor   = TranslationCommandIds.HOTK_SET_VERTICAL_1,
                  HotKeysDescriptor  = TranslationCommandIds.HOTK_SET_VERTICAL_2
              }
          };
    }
}
