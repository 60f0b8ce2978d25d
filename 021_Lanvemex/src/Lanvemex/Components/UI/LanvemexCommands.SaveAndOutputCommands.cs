/*
 * Lazily builds and hands out seventeen ribbon command descriptions. Each is a
 * CommandTranslationReference that holds translation ids, tooltip image names and a RibbonCommand
 * with its shortcut, embedded icon and suggestion keys. Every getter takes the same path: it calls
 * J.TryGetValue with its own integer key and returns what comes back on a hit. On a miss it fills
 * a new reference, creates and configures the RibbonCommand, attaches it, calls J.Add under the
 * same key and returns the new object. The keys run without gaps from 8568 to 8584, one per
 * property. Later calls therefore get whatever J returns for that key, and no getter reads another
 * getter's key.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Contains static classes for commands for this plugin
    /// </summary>
    public partial class LanvemexCommands
    {
        #region visual studio
        /// <summary>
        /// Gets a ProtectRemovePattern RibbonCommand
        /// </summary>
        public static CommandTranslationReference ProtectRemovePattern
        {
            // On the first call TryGetValue reports nothing under 8568, so the block below runs
            // once, stores the finished reference under 8568 and returns it. Later calls return
            // the object found under 8568 without building anything. The key belongs to this
            // property alone. Giving 8568 to another getter would make that getter return this
            // property's object instead of its own.
            get
            {
                // Filled by TryGetValue on a hit. On a miss it is overwritten with retval just
                // before the return, so the value TryGetValue leaves in it on failure is never
                // returned.
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8568, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    // Three translation ids are assigned: description, long tooltip and short
                    // tooltip. No Label is set here, so Label keeps the initial value of a new
                    // CommandTranslationReference. Only Save, SaveAs and ShowAllToolwindows in
                    // this file assign Label.
                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_ProtectRemovePattern_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_ProtectRemovePattern_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_ProtectRemovePattern_ToolTipTranslationCommandId;
                    // Both .jpg names are plain file names, formed as the property name plus
                    // _ToolTipImage or _DefaultValueImage. ImageSourcePath further down is a
                    // dotted resource path instead.
                    retval.ToolTipImageRessourceName = "ProtectRemovePattern_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "ProtectRemovePattern_DefaultValueImage.jpg";

                    // The owner type is LanvemexCommands for every command here. The name passed
                    // with it is the command's name, which is not always the same as the property
                    // name.
                    RibbonCommand newCommand = new RibbonCommand("ProtectRemovePattern", typeof(LanvemexCommands));
                    // A key of None combined with a modifier of None leaves this command without
                    // any keyboard shortcut. Only Redo and Save in this file set a real key.
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // The path points into Lanvemex.Components.UI.Commands.Images, and the
                    // EmbeddedImage type set next marks it as an embedded resource.
                    // ProtectRemoveSelection and the three layout commands use the same folder;
                    // every other getter uses Lanvemex.Components.UI.Ressources.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Commands.Images.ProtectRemovePattern.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // A suggestion is built from a key string and a second argument. Every
                    // suggestion in this file passes an empty string as that second argument.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_MESSERPATTERNSCHUETZEN", ""));
                 
                    // The command is attached before J.Add, so the object stored under 8568 is
                    // already complete at the moment it is added.
                    retval.Command = newCommand;

                    // The same retval is both stored and returned, so the first caller and every
                    // later caller that gets it back from J see one instance. Its command is not
                    // rebuilt.
                    J.Add(8568, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a ProtectRemoveSelection RibbonCommand
        /// </summary>
        public static CommandTranslationReference ProtectRemoveSelection
        {
            // Same build-once path as ProtectRemovePattern, keyed by 8569, the next integer after
            // it. The getter reads no state set by ProtectRemovePattern, so the two can be
            // requested in any order.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8569, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    // Vision_ ids named after the property, the pattern used by most getters here.
                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_ProtectRemoveSelection_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_ProtectRemoveSelection_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_ProtectRemoveSelection_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "ProtectRemoveSelection_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "ProtectRemoveSelection_DefaultValueImage.jpg";

                    // Here the name handed to the RibbonCommand equals the property name, unlike
                    // the three layout commands further down.
                    RibbonCommand newCommand = new RibbonCommand("ProtectRemoveSelection", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // The ProtectRemoveSelection.png resource lives in the same Commands.Images
                    // folder as the ProtectRemovePattern icon, so the two protect commands draw
                    // their images from one place.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Commands.Images.ProtectRemoveSelection.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // A single suggestion key is registered, the same count as
                    // ProtectRemovePattern.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_VORH_AUSWAHL_SCHUETZEN", ""));
                 
                    // Attached before the Add below, as in every getter, so J never holds this
                    // reference without its command.
                    retval.Command = newCommand;

                    J.Add(8569, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a RecalcYcs RibbonCommand
        /// </summary>
        public static CommandTranslationReference RecalcYcs
        {
            // Keyed by 8570. The property and the command name end in Ycs, while the translation
            // ids below use the Vision_RecalcYc_ prefix without the trailing s. Code that looks
            // the ids up must use that spelling.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8570, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_RecalcYc_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_RecalcYc_ToolTipLongTranslationCommandId;
                    // No ToolTipImageRessourceName or DefaultValueImageRessourceName is assigned
                    // here, so both keep their initial values on the stored object. RemoveGrasper,
                    // ShowAllToolwindows and ShowDebugOutput skip the same two fields; every other
                    // getter sets them.
                    retval.ToolTip = TranslationCommandIds.Vision_RecalcYc_ToolTipTranslationCommandId;

                    RibbonCommand newCommand = new RibbonCommand("RecalcYcs", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // 54_barcode.png is also the icon of ReplaceStart, so these two commands show
                    // the same image.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.54_barcode.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Only one suggestion key is added here, while ReplaceStart, which shares the
                    // icon, adds two.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_YC_INIT_ANALYSE_BUTTON", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8570, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a Redo RibbonCommand
        /// </summary>
        public static CommandTranslationReference Redo
        {
            // Keyed by 8571. This is one of the two getters in the file that bind a keyboard
            // gesture.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8571, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    // Redo, Save and SaveAs take the Commands_ ids, the others here the Vision_ ids.
                    // The Commands_ names carry no underscore before "Description".
                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Commands_RedoDescription;
                    // The long and short tooltip ids follow the same Commands_ prefix as the
                    // description id above.
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Commands_RedoToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Commands_RedoToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "Redo_ToolTipImage.jpg";
                    // Like the Vision commands, Redo sets both image file names, even though it
                    // takes its translation ids from the Commands_ group.
                    retval.DefaultValueImageRessourceName = "Redo_DefaultValueImage.jpg";

                    RibbonCommand newCommand = new RibbonCommand("Redo", typeof(LanvemexCommands));
                    // Bound to Ctrl+Y, pairing Y with Control in the same way that Save pairs S
                    // with Control.
                    newCommand.GestureKey = GestureKeys.Y;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.Control;
                    // The icon sits in the Ressources folder under a file named after the command.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.Redo.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Three suggestion keys are registered for Redo, each a separate
                    // RibbonCommandSuggestion with an empty second argument.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_WIEDERHOL", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_WIEDERHOLEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_WIEDER", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8571, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a RemoveGrasper RibbonCommand
        /// </summary>
        public static CommandTranslationReference RemoveGrasper
        {
            // Keyed by 8572. Like RecalcYcs, this getter sets only the three translation ids and
            // no tooltip or default image names.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8572, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_RemoveGrasper_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_RemoveGrasper_ToolTipLongTranslationCommandId;
                    // The image name fields are skipped here as well, so they keep the values a
                    // new CommandTranslationReference starts with.
                    retval.ToolTip = TranslationCommandIds.Vision_RemoveGrasper_ToolTipTranslationCommandId;

                    RibbonCommand newCommand = new RibbonCommand("RemoveGrasper", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // The icon is DialogSmilie.png from the Ressources folder. No other command in
                    // this file uses it.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.DialogSmilie.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Four keys are registered. Pairs of them differ only in an underscore or in
                    // spaces, for example LB_STELLEARBEITSBEREICHZUR and LB_STELLE ARBEITSBEREICH
                    // ZUR, so each spelling is its own suggestion entry.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_REINIGE_ARBEITSBEREICH", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_REINIGEARBEITSBEREICH", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_STELLEARBEITSBEREICHZUR", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_STELLE ARBEITSBEREICH ZUR", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8572, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a ReplaceStart RibbonCommand
        /// </summary>
        public static CommandTranslationReference ReplaceStart
        {
            // Keyed by 8573. The command shares its barcode icon with RecalcYcs but, unlike
            // RecalcYcs, also sets the two image file names.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8573, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_ReplaceStart_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_ReplaceStart_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_ReplaceStart_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "ReplaceStart_ToolTipImage.jpg";
                    // The file names follow the property-name pattern used throughout,
                    // ReplaceStart plus the two suffixes.
                    retval.DefaultValueImageRessourceName = "ReplaceStart_DefaultValueImage.jpg";

                    RibbonCommand newCommand = new RibbonCommand("ReplaceStart", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.54_barcode.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Two suggestion keys, LB_YSTART and the shorter LB_YS, are registered as
                    // separate entries.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_YSTART", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_YS", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8573, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a Save RibbonCommand
        /// </summary>
        public static CommandTranslationReference Save
        {
            // Keyed by 8574. Together with SaveAs, this is one of the two getters here that set a
            // Label in addition to the translation ids.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8574, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    // Label is filled from the Commands_Save id. The description and both tooltips
                    // also come from the Commands_ group, not from the Vision_ group.
                    retval.Label = TranslationCommandIds.Commands_Save;
                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Commands_SaveDescription;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Commands_SaveToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Commands_SaveToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "Save_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "Save_DefaultValueImage.jpg";

                    RibbonCommand newCommand = new RibbonCommand("Save", typeof(LanvemexCommands));
                    // Together with the Control modifier below, this makes Ctrl+S. Redo is the only
                    // other command in this region with a modifier key.
                    newCommand.GestureKey = GestureKeys.S;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.Control;
                    // Save.png comes from the Ressources folder. SaveAs uses its own SaveAs.png,
                    // so the two save commands have different icons.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.Save.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Four suggestion keys are added. LB_SPEICHERE is also added under SaveAs, so
                    // this same key belongs to two commands.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_SPEICHER", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_SPEICHERE", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_SICHERN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_DATEI", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8574, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a SaveAs RibbonCommand
        /// </summary>
        public static CommandTranslationReference SaveAs
        {
            // Keyed by 8575, directly after Save.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8575, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    // Mirrors Save: a Label from Commands_SaveAs plus Commands_ description and
                    // tooltip ids.
                    retval.Label = TranslationCommandIds.Commands_SaveAs;
                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Commands_SaveAsDescription;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Commands_SaveAsToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Commands_SaveAsToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "SaveAs_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "SaveAs_DefaultValueImage.jpg";

                    RibbonCommand newCommand = new RibbonCommand("SaveAs", typeof(LanvemexCommands));
                    // SaveAs sets no gesture, so of the two save commands only Save can be reached
                    // with a shortcut.
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.SaveAs.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // LB_SPEICHERE_UNTER and LB_SICHERN_UNTER are specific to this command. The
                    // plain LB_SPEICHERE also appears under Save.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_SPEICHERE_UNTER", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_SPEICHERE", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_SICHERN_UNTER", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KOPIEDATEI", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8575, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a SaveLastLayoutSettings RibbonCommand
        /// </summary>
        public static CommandTranslationReference SaveLastLayoutSettings
        {
            // Keyed by 8576, the first of three layout commands that share one icon and pass a
            // shortened command name.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8576, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    // The ids use the singular SaveLastLayoutSetting, while the property name ends
                    // in Settings.
                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_SaveLastLayoutSetting_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_SaveLastLayoutSetting_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_SaveLastLayoutSetting_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "SaveLastLayoutSetting_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "SaveLastLayoutSetting_DefaultValueImage.jpg";

                    // The command is named LastLayoutSetting, without the Save prefix or the
                    // trailing s of the property. Anything that reads the command's name gets this
                    // shorter string.
                    RibbonCommand newCommand = new RibbonCommand("LastLayoutSetting", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // SaveUserLayoutSettings.png serves all three layout getters, including this
                    // one for the last layout.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Commands.Images.SaveUserLayoutSettings.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_VORHERIGES_LAYOUT_SPEICHERN", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8576, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a SaveUserLayoutSettings1 RibbonCommand
        /// </summary>
        public static CommandTranslationReference SaveUserLayoutSettings1
        {
            // Keyed by 8577. It differs from SaveUserLayoutSettings2 only in the digit 1 in its
            // ids, names and suggestion key.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8577, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_SaveUserLayoutSetting1_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_SaveUserLayoutSetting1_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_SaveUserLayoutSetting1_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "SaveUserLayoutSetting1_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "SaveUserLayoutSetting1_DefaultValueImage.jpg";

                    // The command name UserLayoutSetting1 drops the Save prefix and the s of the
                    // property name, as in the other layout getters.
                    RibbonCommand newCommand = new RibbonCommand("UserLayoutSetting1", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Commands.Images.SaveUserLayoutSettings.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // The digit in LB_LAYOUT_1_SPEICHERN matches the digit in the property, so
                    // each layout slot has its own suggestion key.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_LAYOUT_1_SPEICHERN", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8577, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a SaveUserLayoutSettings2 RibbonCommand
        /// </summary>
        public static CommandTranslationReference SaveUserLayoutSettings2
        {
            // Keyed by 8578, the second user layout slot, built the same way as slot 1.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8578, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_SaveUserLayoutSetting2_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_SaveUserLayoutSetting2_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_SaveUserLayoutSetting2_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "SaveUserLayoutSetting2_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "SaveUserLayoutSetting2_DefaultValueImage.jpg";

                    // UserLayoutSetting2, the shortened form used by all three layout commands.
                    RibbonCommand newCommand = new RibbonCommand("UserLayoutSetting2", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Commands.Images.SaveUserLayoutSettings.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // LB_LAYOUT_2_SPEICHERN is distinct from the slot 1 key, so the two slots do
                    // not share a suggestion.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_LAYOUT_2_SPEICHERN", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8578, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a ShowAllToolwindows RibbonCommand
        /// </summary>
        public static CommandTranslationReference ShowAllToolwindows
        {
            // Keyed by 8579. This reference mixes the two id groups: Label comes from a Commands_
            // id, while the description and tooltips come from Vision_ ids.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8579, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.Label = TranslationCommandIds.Commands_ShowAllToolwindows;
                    // The Vision_ ids spell ToolWindows with a capital W, while the property, the
                    // command name and the Commands_ label id use Toolwindows.
                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_ShowAllToolWindows_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_ShowAllToolWindows_ToolTipLongTranslationCommandId;
                    // No image file names follow, so this command, like RecalcYcs, RemoveGrasper
                    // and ShowDebugOutput, keeps the initial values of those two fields.
                    retval.ToolTip = TranslationCommandIds.Vision_ShowAllToolWindows_ToolTipTranslationCommandId;

                    RibbonCommand newCommand = new RibbonCommand("ShowAllToolwindows", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // BlueThumbsUp.png from the Ressources folder is used by no other command
                    // here.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.BlueThumbsUp.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Three suggestion keys, ranging from the full LB_ALLE_TOOLFENSTER_ANZEIGEN
                    // down to LB_ALLEFENSTER.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_ALLE_TOOLFENSTER_ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_ALLETOOLFENSTER", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_ALLEFENSTER", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8579, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a KeCheck RibbonCommand
        /// </summary>
        public static CommandTranslationReference KeCheck
        {
            // Keyed by 8580. KeCheck and ShowKeState share their icon and four of their five
            // suggestion keys.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8580, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_KeCheck_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_KeCheck_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_KeCheck_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "KeCheck_ToolTipImage.jpg";
                    // Unlike its sibling ShowKeState, which uses its own file names, this getter
                    // names its images after KeCheck.
                    retval.DefaultValueImageRessourceName = "KeCheck_DefaultValueImage.jpg";

                    RibbonCommand newCommand = new RibbonCommand("KeCheck", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // KE.png is also the icon of ShowKeState.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.KE.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Only this first key is unique to KeCheck. The four that follow, with spaces
                    // in them, are the same strings ShowKeState adds.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KE_CHECK_ANZEIGEN_BUCHSTABE", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KE ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KEZEICHEN ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KONTROLLE ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KONTROLLZEICHEN ANZEIGEN", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8580, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a ShowDebugOutput RibbonCommand
        /// </summary>
        public static CommandTranslationReference ShowDebugOutput
        {
            // Keyed by 8581. Like the other debug-free getters without images, it sets only the
            // three translation ids.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8581, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_ShowDebugOutput_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_ShowDebugOutput_ToolTipLongTranslationCommandId;
                    // Neither image file name is assigned after the tooltip id, as in RecalcYcs,
                    // RemoveGrasper and ShowAllToolwindows.
                    retval.ToolTip = TranslationCommandIds.Vision_ShowDebugOutput_ToolTipTranslationCommandId;

                    RibbonCommand newCommand = new RibbonCommand("ShowDebugOutput", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // YingYang.png from the Ressources folder is used only here.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.YingYang.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Two suggestion keys are registered, LB_SHOWDEBUGOUTPUT and
                    // LB_DEBUGINFOANZEIGEN.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_SHOWDEBUGOUTPUT", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_DEBUGINFOANZEIGEN", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8581, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a ShowGridOptions RibbonCommand
        /// </summary>
        public static CommandTranslationReference ShowGridOptions
        {
            // Keyed by 8582, following the standard build-once path with both image file names
            // set.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8582, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_ShowGridOptions_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_ShowGridOptions_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_ShowGridOptions_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "ShowGridOptions_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "ShowGridOptions_DefaultValueImage.jpg";

                    RibbonCommand newCommand = new RibbonCommand("ShowGridOptions", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // Couple_Wineglasses.png from the Ressources folder is used only by this
                    // command.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.Couple_Wineglasses.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Three spellings of the same suggestion are registered: with an underscore,
                    // joined together, and a shorter LB_GITTERANZEIGEN.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_GITTERSTAEBE_ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_GITTERSTAEBEANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_GITTERANZEIGEN", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8582, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a ShowKeState RibbonCommand
        /// </summary>
        public static CommandTranslationReference ShowKeState
        {
            // Keyed by 8583, the companion of KeCheck with the same icon and overlapping
            // suggestions.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8583, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_ShowKeState_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_ShowKeState_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_ShowKeState_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "ShowKeState_ToolTipImage.jpg";
                    retval.DefaultValueImageRessourceName = "ShowKeState_DefaultValueImage.jpg";

                    RibbonCommand newCommand = new RibbonCommand("ShowKeState", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    // Same KE.png resource as KeCheck, so the two commands look alike in the
                    // ribbon.
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.KE.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // LB_KEANZEIGEN is the only key unique to this command. The four that follow
                    // are also added under KeCheck.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KEANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KE ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KEZEICHEN ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KONTROLLE ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_KONTROLLZEICHEN ANZEIGEN", ""));
                 
                    retval.Command = newCommand;

                    J.Add(8583, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        /// <summary>
        /// Gets a ShowOutput RibbonCommand
        /// </summary>
        public static CommandTranslationReference ShowOutput
        {
            // Keyed by 8584, the highest key in this file. It is the only getter here that sets a
            // Tag on its RibbonCommand.
            get
            {
                CommandTranslationReference commandReference;
                if (!J.TryGetValue(8584, out commandReference ))
                {
                    CommandTranslationReference retval = new CommandTranslationReference();

                    retval.DescriptionTranslationCommandId = TranslationCommandIds.Vision_ShowOutput_Description;
                    retval.ToolTipLongTranslationCommandId = TranslationCommandIds.Vision_ShowOutput_ToolTipLongTranslationCommandId;
                    retval.ToolTip = TranslationCommandIds.Vision_ShowOutput_ToolTipTranslationCommandId;
                    retval.ToolTipImageRessourceName = "ShowOutput_ToolTipImage.jpg";
                    // The image file names are assigned before the tag is built below, so they are
                    // already on retval when the tag reads from it.
                    retval.DefaultValueImageRessourceName = "ShowOutput_DefaultValueImage.jpg";

                    RibbonCommand newCommand = new RibbonCommand("ShowOutput", typeof(LanvemexCommands));
                    newCommand.GestureKey = GestureKeys.None;
                    newCommand.GestureModifierKeys = ActiproSoftware.Windows.Input.GestureModifierKeys.None;
                    newCommand.ImageSourcePath = "Lanvemex.Components.UI.Ressources.OpenYellowFolder.png";
                    newCommand.ImageType = RibbonCommandImageType.EmbeddedImage;
                    newCommand.IsShadowed = true;
                    // Four suggestion keys, mixing the German and English words for output, each
                    // with and without a space or underscore.
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_AUSGABE_ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_AUSGABEANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_OUTPUT ANZEIGEN", ""));
                    newCommand.Suggestions.Add(new RibbonCommandSuggestion("LB_OUTPUTANZEIGEN", ""));
                    // The main window reads the output tool window's image name from the tag, as the other pieces set it.
                    newCommand.Tag = new Business.LanvemexCommandTag(retval.ImageSourceSmallKey, retval.ImageSourceLargeKey);
                 
                    // This getter never assigns ImageSourceSmallKey or ImageSourceLargeKey itself.
                    // The tag built above therefore receives whatever retval yields for those two
                    // keys at that moment, after the ids and image names are set and before
                    // Command is attached.
                    retval.Command = newCommand;

                    // Stored last, after the tag and command are in place, so a later call for
                    // 8584 returns the reference with its tag already set.
                    J.Add(8584, retval);
                    commandReference=retval;
                }                        
                return commandReference;
            }
        }
        #endregion
    }
}
