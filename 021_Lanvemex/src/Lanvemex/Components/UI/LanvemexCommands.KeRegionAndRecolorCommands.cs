/*
 * Defines a block of static ribbon commands for region creation, region management, yarn-carrier
 * and recolor tools, each exposed as a lazily built CommandTranslationReference. Every getter
 * follows one pattern. It looks up its fixed integer key in the shared dictionary J. On a miss it
 * builds a reference and a RibbonCommand owned by LanvemexCommands, attaches the command to the
 * reference, stores the entry under the key and returns it. Later reads find the stored entry and
 * return it, so no further command is constructed while J keeps that key. The keys used here run
 * without gaps from 0x1f0 to 0x200, and the getters do not depend on one another or on any call
 * order.
 */
namespace Lanvemex.Components.UI {
    using ActiproSoftware.Windows.Controls.Ribbon;
    using ActiproSoftware.Windows.Controls.Ribbon.Input;
    using System.Collections.Generic;
    using Lanvemex.Translation;

    public partial class LanvemexCommands {
        /// <summary>
        /// Getter for the mirrored all-needle region command, cached under key 0x1f0 (496). The
        /// first read pays for building the reference and its command. Later reads return the entry
        /// stored in J, so callers that keep or compare the command are handed the one built on
        /// that first read.
        /// </summary>
        public static CommandTranslationReference CreateKeRegionAllNeedleMirrored {
            get {
                CommandTranslationReference commandTranslationReference;
                // On a hit, TryGetValue fills commandTranslationReference, the whole block is
                // skipped, and the cached entry goes straight to the return. On a miss the out
                // value is left at its default and is replaced at the end of the block.
                if (!J.TryGetValue(0x1f0, out commandTranslationReference)) {
                    // dictionary and key are only local names for J and the literal key, so the
                    // write at the end of the block goes to the same shared J that was just
                    // searched.
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f0;
                    // The reference's own help, main and secondary ids are the SetRegion set,
                    // which is repeated across the getters in this file. What tells the entries
                    // apart is the RibbonCommand attached below, with its own ids and icons.
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    CommandTranslationReference reference5 = item;
                    // The name string is the property name verbatim, and typeof(LanvemexCommands)
                    // is passed as the owner type.
                    RibbonCommand command5 = new RibbonCommand("CreateKeRegionAllNeedleMirrored", typeof(LanvemexCommands));
                    // The command gets the help, main and secondary ids specific to this action,
                    // while the reference above keeps the generic SetRegion ids.
                    command5.SetHelpTextTranslationId(TranslationCommandIds.HelpForCreateKeRegionAllNeedleMirrored);
                    command5.SetTranslationId(TranslationCommandIds.CreateKeRegionAllNeedleMirrored);
                    command5.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCreateKeRegionAllNeedleMirrored);
                    // Both icon sizes point at the same file name. The region-creation getters set
                    // no new-style icons, so among them this bare file name is the only visual
                    // difference.
                    command5.SetIconUri16("add_region_35x35.png");
                    command5.SetIconUri32("add_region_35x35.png");
                    command5.SetTertiaryTranslationId(TranslationCommandIds.TertiaryCreateKeRegionAllNeedleMirrored);
                    // The command is attached before the entry is written to J, so the stored
                    // entry already carries its RibbonCommand when it is cached.
                    reference5.SetRibbonCommand(command5);
                    CommandTranslationReference scalar =  item;
                    // The indexer overwrites an existing entry instead of throwing as Add would.
                    // The key must stay unique among all getters that use J, because a getter
                    // whose key holds another getter's entry returns that other command.
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                // Returns the cached entry on a hit, or the freshly stored one on a miss.
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Left single-cell region command under key 0x1f1 (497). It shares its help, main and
        /// secondary ids with CreateKeRegion1x1Right at 0x1f3. Only the icon file and the tertiary
        /// id differ between the two.
        /// </summary>
        public static CommandTranslationReference CreateKeRegion1x1Left {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f1, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f1;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    CommandTranslationReference reference6 = item;
                    RibbonCommand command6 = new RibbonCommand("CreateKeRegion1x1Left", typeof(LanvemexCommands));
                    // HelpForCreateKeRegion1x1, CreateKeRegion1x1 and SecondaryCreateKeRegion1x1
                    // are reused verbatim by the right-hand variant.
                    command6.SetHelpTextTranslationId(TranslationCommandIds.HelpForCreateKeRegion1x1);
                    command6.SetTranslationId(TranslationCommandIds.CreateKeRegion1x1);
                    command6.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCreateKeRegion1x1);
                    command6.SetIconUri16("add_region_1x1_35x35.png");
                    command6.SetIconUri32("add_region_1x1_35x35.png");
                    // The tertiary id is the only translation id that carries the Left/Right
                    // distinction for this pair.
                    command6.SetTertiaryTranslationId(TranslationCommandIds.TertiaryCreateKeRegion1x1Left);
                    reference6.SetRibbonCommand(command6);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1f2 (498). The property and command names say L1, but the help, main and secondary
        /// ids come from the CreateKeRegion1xN set and the icon is the 1xN image. Only the tertiary
        /// id uses the L1Left name.
        /// </summary>
        public static CommandTranslationReference CreateKeRegionL1Left {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f2, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f2;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    CommandTranslationReference reference7 = item;
                    RibbonCommand command7 = new RibbonCommand("CreateKeRegionL1Left", typeof(LanvemexCommands));
                    command7.SetHelpTextTranslationId(TranslationCommandIds.HelpForCreateKeRegion1xN);
                    command7.SetTranslationId(TranslationCommandIds.CreateKeRegion1xN);
                    command7.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCreateKeRegion1xN);
                    command7.SetIconUri16("add_region_1xN_35x35.png");
                    command7.SetIconUri32("add_region_1xN_35x35.png");
                    command7.SetTertiaryTranslationId(TranslationCommandIds.TertiaryCreateKeRegionL1Left);
                    reference7.SetRibbonCommand(command7);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Right counterpart of CreateKeRegion1x1Left, under key 0x1f3 (499). The keys of the 1x1
        /// and L1 pairs are interleaved rather than grouped by pair, so a key cannot be worked out
        /// from the order of the names.
        /// </summary>
        public static CommandTranslationReference CreateKeRegion1x1Right {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f3, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f3;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    CommandTranslationReference reference8 = item;
                    RibbonCommand command8 = new RibbonCommand("CreateKeRegion1x1Right", typeof(LanvemexCommands));
                    command8.SetHelpTextTranslationId(TranslationCommandIds.HelpForCreateKeRegion1x1);
                    command8.SetTranslationId(TranslationCommandIds.CreateKeRegion1x1);
                    command8.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCreateKeRegion1x1);
                    // The _right suffix on the icon file is the visual difference from the left
                    // twin, because the label ids above are the same.
                    command8.SetIconUri16("add_region_1x1_35x35_right.png");
                    command8.SetIconUri32("add_region_1x1_35x35_right.png");
                    command8.SetTertiaryTranslationId(TranslationCommandIds.TertiaryCreateKeRegion1x1Right);
                    reference8.SetRibbonCommand(command8);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1f4 (500). This is the right-hand partner of CreateKeRegionL1Left, likewise built
        /// from the 1xN translation ids, with a _right icon and its own tertiary id.
        /// </summary>
        public static CommandTranslationReference CreateKeRegionL1Right {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f4, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f4;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    CommandTranslationReference reference9 = item;
                    RibbonCommand command9 = new RibbonCommand("CreateKeRegionL1Right", typeof(LanvemexCommands));
                    command9.SetHelpTextTranslationId(TranslationCommandIds.HelpForCreateKeRegion1xN);
                    command9.SetTranslationId(TranslationCommandIds.CreateKeRegion1xN);
                    command9.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCreateKeRegion1xN);
                    // Same 1xN icon name as the left variant, with _right inserted before the
                    // extension.
                    command9.SetIconUri16("add_region_1xN_35x35_right.png");
                    command9.SetIconUri32("add_region_1xN_35x35_right.png");
                    command9.SetTertiaryTranslationId(TranslationCommandIds.TertiaryCreateKeRegionL1Right);
                    reference9.SetRibbonCommand(command9);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1f5 (501). The 2x1 pair sits at 0x1f5 and 0x1f6, next to each other unlike the 1x1
        /// and L1 pairs. It follows the same left/right scheme of shared help, main and secondary
        /// ids.
        /// </summary>
        public static CommandTranslationReference CreateKeRegion2x1Left {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f5, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f5;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    CommandTranslationReference reference10 = item;
                    RibbonCommand command10 = new RibbonCommand("CreateKeRegion2x1Left", typeof(LanvemexCommands));
                    command10.SetHelpTextTranslationId(TranslationCommandIds.HelpForCreateKeRegion2x1);
                    command10.SetTranslationId(TranslationCommandIds.CreateKeRegion2x1);
                    command10.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCreateKeRegion2x1);
                    command10.SetIconUri16("add_region_2x1_35x35.png");
                    command10.SetIconUri32("add_region_2x1_35x35.png");
                    command10.SetTertiaryTranslationId(TranslationCommandIds.TertiaryCreateKeRegion2x1Left);
                    reference10.SetRibbonCommand(command10);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1f6 (502), the right-hand twin of CreateKeRegion2x1Left.
        /// </summary>
        public static CommandTranslationReference CreateKeRegion2x1Right {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f6, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f6;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    CommandTranslationReference reference11 = item;
                    RibbonCommand command11 = new RibbonCommand("CreateKeRegion2x1Right", typeof(LanvemexCommands));
                    command11.SetHelpTextTranslationId(TranslationCommandIds.HelpForCreateKeRegion2x1);
                    command11.SetTranslationId(TranslationCommandIds.CreateKeRegion2x1);
                    command11.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCreateKeRegion2x1);
                    command11.SetIconUri16("add_region_2x1_35x35_right.png");
                    command11.SetIconUri32("add_region_2x1_35x35_right.png");
                    // TertiaryCreateKeRegion2x1Right is the only label-level difference from the
                    // left twin.
                    command11.SetTertiaryTranslationId(TranslationCommandIds.TertiaryCreateKeRegion2x1Right);
                    reference11.SetRibbonCommand(command11);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1f7 (503). Unlike the region-creation getters, the reference gets no secondary id.
        /// It does get new-style 16 and 32 icons, given as component resource paths.
        /// </summary>
        public static CommandTranslationReference ShowRegionManagement {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f7, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f7;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    item.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    CommandTranslationReference reference12 = item;
                    RibbonCommand command12 = new RibbonCommand("ShowRegionManagement", typeof(LanvemexCommands));
                    command12.SetHelpTextTranslationId(TranslationCommandIds.HelpForShowRegionManagement);
                    command12.SetTranslationId(TranslationCommandIds.ShowRegionManagement);
                    command12.SetSecondaryTranslationId(TranslationCommandIds.SecondaryShowRegionManagement);
                    command12.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    command12.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    // The command receives both icon kinds: the component-path image through
                    // SetNewIconUri16/32 and a separate bare file name through SetIconUri16/32.
                    command12.SetIconUri16("switch_region.png");
                    command12.SetIconUri32("switch_region.png");
                    command12.SetTertiaryTranslationId(TranslationCommandIds.TertiaryShowRegionManagement);
                    reference12.SetRibbonCommand(command12);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1f8 (504). This getter and the five after it give the same showKeRegion component
        /// image as new icon to both the reference and the command. Visually they differ only by
        /// the bare-file icon.
        /// </summary>
        public static CommandTranslationReference CalculateYarnColorArea {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f8, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f8;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    // Here the reference also gets the showKeRegion image, in addition to the
                    // three SetRegion ids.
                    item.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    item.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    CommandTranslationReference reference = item;
                    RibbonCommand command = new RibbonCommand("CalculateYarnColorArea", typeof(LanvemexCommands));
                    command.SetHelpTextTranslationId(TranslationCommandIds.HelpForCalculateYarnColorArea);
                    command.SetTranslationId(TranslationCommandIds.CalculateYarnColorArea);
                    command.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCalculateYarnColorArea);
                    command.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    command.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    // calculate_yarn_color_area.png is what separates this command's image from
                    // the other showKeRegion-based entries.
                    command.SetIconUri16("calculate_yarn_color_area.png");
                    command.SetIconUri32("calculate_yarn_color_area.png");
                    command.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForCalculateYarnColorArea);
                    reference.SetRibbonCommand(command);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1f9 (505). It is built the same way as CalculateYarnColorArea, with the
        /// render_and_recolor icon and the InitializeRecolorView ids. Its closing counterpart,
        /// CloseRecolorView, sits at 510.
        /// </summary>
        public static CommandTranslationReference InitializeRecolorView {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1f9, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1f9;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    item.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    item.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    CommandTranslationReference reference3 = item;
                    RibbonCommand command3 = new RibbonCommand("InitializeRecolorView", typeof(LanvemexCommands));
                    command3.SetHelpTextTranslationId(TranslationCommandIds.HelpForInitializeRecolorView);
                    command3.SetTranslationId(TranslationCommandIds.InitializeRecolorView);
                    command3.SetSecondaryTranslationId(TranslationCommandIds.SecondaryInitializeRecolorView);
                    command3.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    command3.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    command3.SetIconUri16("render_and_recolor.png");
                    command3.SetIconUri32("render_and_recolor.png");
                    command3.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForInitializeRecolorView);
                    reference3.SetRibbonCommand(command3);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1fa (506). It is built exactly like the neighbouring yarn getters, and only the
        /// AllocateYcToTrack ids and the yams_allocation icon set it apart.
        /// </summary>
        public static CommandTranslationReference AllocateYcToTrack {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1fa, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1fa;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    item.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    item.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    CommandTranslationReference reference4 = item;
                    RibbonCommand command4 = new RibbonCommand("AllocateYcToTrack", typeof(LanvemexCommands));
                    command4.SetHelpTextTranslationId(TranslationCommandIds.HelpForAllocateYcToTrack);
                    command4.SetTranslationId(TranslationCommandIds.AllocateYcToTrack);
                    command4.SetSecondaryTranslationId(TranslationCommandIds.SecondaryAllocateYcToTrack);
                    command4.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    command4.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    command4.SetIconUri16("yams_allocation.png");
                    command4.SetIconUri32("yams_allocation.png");
                    command4.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForAllocateYcToTrack);
                    reference4.SetRibbonCommand(command4);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1fb (507), same construction. The local names reference5 and command5 repeat those
        /// in CreateKeRegionAllNeedleMirrored, which is allowed because each getter's locals are
        /// scoped to its own block.
        /// </summary>
        public static CommandTranslationReference CheckYcHomePosition {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1fb, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1fb;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    item.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    item.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    CommandTranslationReference reference5 = item;
                    RibbonCommand command5 = new RibbonCommand("CheckYcHomePosition", typeof(LanvemexCommands));
                    command5.SetHelpTextTranslationId(TranslationCommandIds.HelpForCheckYcHomePosition);
                    command5.SetTranslationId(TranslationCommandIds.CheckYcHomePosition);
                    command5.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCheckYcHomePosition);
                    command5.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    command5.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    command5.SetIconUri16("yarncarrier_position.png");
                    command5.SetIconUri32("yarncarrier_position.png");
                    command5.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForCheckYcHomePosition);
                    reference5.SetRibbonCommand(command5);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1fc (508). Here the secondary ids on both the reference and the command are set
        /// after the new icons rather than before them.
        /// </summary>
        public static CommandTranslationReference ShowYarnCarrierTrackRibbonCommand {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1fc, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1fc;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    item.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    // The reference's secondary id is TertiaryForYarnColorMapping, where the other
                    // getters that set one use SecondarySetRegion.
                    item.SetSecondaryTranslationId(TranslationCommandIds.TertiaryForYarnColorMapping);
                    CommandTranslationReference reference = item;
                    RibbonCommand command = new RibbonCommand("ShowYarnCarrierTrackRibbonCommand", typeof(LanvemexCommands));
                    command.SetHelpTextTranslationId(TranslationCommandIds.HelpForShowYarnCarrierTrackRibbonCommand);
                    command.SetTranslationId(TranslationCommandIds.ShowYarnCarrierTrackRibbonCommand);
                    command.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    command.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    command.SetSecondaryTranslationId(TranslationCommandIds.SecondaryShowYarnCarrierTrackRibbonCommand);
                    command.SetIconUri16("yarncarrier_track.png");
                    command.SetIconUri32("yarncarrier_track.png");
                    command.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForShowYarnCarrierTrackRibbonCommand);
                    reference.SetRibbonCommand(command);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1fd (509). This is the standard yarn-getter construction, with the re_color_area
        /// icon and the RecolorYarnAreaToYcColor ids.
        /// </summary>
        public static CommandTranslationReference RecolorYarnAreaToYcColor {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1fd, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1fd;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    item.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    item.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    CommandTranslationReference reference = item;
                    RibbonCommand command = new RibbonCommand("RecolorYarnAreaToYcColor", typeof(LanvemexCommands));
                    command.SetHelpTextTranslationId(TranslationCommandIds.HelpForRecolorYarnAreaToYcColor);
                    command.SetTranslationId(TranslationCommandIds.RecolorYarnAreaToYcColor);
                    command.SetSecondaryTranslationId(TranslationCommandIds.SecondaryRecolorYarnAreaToYcColor);
                    command.SetNewIconUri16("/Lanvemex;component/Images/showKeRegion.png");
                    command.SetNewIconUri32("/Lanvemex;component/Images/showKeRegion.png");
                    command.SetIconUri16("re_color_area.png");
                    command.SetIconUri32("re_color_area.png");
                    command.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForRecolorYarnAreaToYcColor);
                    reference.SetRibbonCommand(command);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// The key is written in decimal as 510, which is 0x1fe, so it fills the slot between 0x1fd
        /// and 0x1ff. Any replacement value must still be unique among the keys in J.
        /// </summary>
        public static CommandTranslationReference CloseRecolorView {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(510, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 510;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    // This getter alone uses a different file per size, Accept16.png and
                    // Accept32.png. It also uses bare names instead of component paths for its new
                    // icons.
                    item.SetNewIconUri16("Accept16.png");
                    item.SetNewIconUri32("Accept32.png");
                    CommandTranslationReference reference = item;
                    RibbonCommand command = new RibbonCommand("CloseRecolorView", typeof(LanvemexCommands));
                    command.SetHelpTextTranslationId(TranslationCommandIds.HelpForCloseRecolorView);
                    command.SetTranslationId(TranslationCommandIds.CloseRecolorView);
                    command.SetSecondaryTranslationId(TranslationCommandIds.SecondaryCloseRecolorView);
                    command.SetNewIconUri16("Accept16.png");
                    command.SetNewIconUri32("Accept32.png");
                    // The bare-file icon is apply_recolored_design.png, while both new-icon slots
                    // hold the Accept images.
                    command.SetIconUri16("apply_recolored_design.png");
                    command.SetIconUri32("apply_recolored_design.png");
                    command.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForCloseRecolorView);
                    reference.SetRibbonCommand(command);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x1ff (511). It is built the same way as the yarn getters, but uses the
        /// mirroringLeftRight component image as new icon and mirroring_left_right.png as icon.
        /// </summary>
        public static CommandTranslationReference ShowMirroringDialog {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x1ff, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x1ff;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    item.SetNewIconUri16("/Lanvemex;component/Images/mirroringLeftRight.png");
                    item.SetNewIconUri32("/Lanvemex;component/Images/mirroringLeftRight.png");
                    CommandTranslationReference reference3 = item;
                    RibbonCommand command3 = new RibbonCommand("ShowMirroringDialog", typeof(LanvemexCommands));
                    command3.SetHelpTextTranslationId(TranslationCommandIds.HelpForShowMirroringDialog);
                    command3.SetTranslationId(TranslationCommandIds.ShowMirroringDialog);
                    command3.SetSecondaryTranslationId(TranslationCommandIds.SecondaryShowMirroringDialog);
                    command3.SetNewIconUri16("/Lanvemex;component/Images/mirroringLeftRight.png");
                    command3.SetNewIconUri32("/Lanvemex;component/Images/mirroringLeftRight.png");
                    command3.SetIconUri16("mirroring_left_right.png");
                    command3.SetIconUri32("mirroring_left_right.png");
                    command3.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForShowMirroringDialog);
                    reference3.SetRibbonCommand(command3);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Key 0x200 (512), the highest in this file. This entry sets no icon of any kind on either
        /// the reference or the command, only translation ids.
        /// </summary>
        public static CommandTranslationReference ShowYarnCarrierColorsContextMenu {
            get {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(0x200, out commandTranslationReference)) {
                    Dictionary<int, CommandTranslationReference> dictionary = J;
                    int key = 0x200;
                    CommandTranslationReference item = new CommandTranslationReference();
                    item.SetHelpTextTranslationId(TranslationCommandIds.HelpForSetRegionCenter);
                    item.SetTranslationId(TranslationCommandIds.SetRegion);
                    item.SetSecondaryTranslationId(TranslationCommandIds.SecondarySetRegion);
                    CommandTranslationReference reference6 = item;
                    RibbonCommand command6 = new RibbonCommand("ShowYarnCarrierColorsContextMenu", typeof(LanvemexCommands));
                    command6.SetHelpTextTranslationId(TranslationCommandIds.HelpForShowYarnCarrierColorsContextMenu);
                    command6.SetTranslationId(TranslationCommandIds.ShowYarnCarrierColorsContextMenu);
                    command6.SetSecondaryTranslationId(TranslationCommandIds.SecondaryShowYarnCarrierColorsContextMenu);
                    // With no icon calls in between, the tertiary id follows the secondary id
                    // directly. SetRibbonCommand still comes last, so the entry stored in J is
                    // complete.
                    command6.SetTertiaryTranslationId(TranslationCommandIds.TertiaryForShowYarnCarrierColorsContextMenu);
                    reference6.SetRibbonCommand(command6);
                    CommandTranslationReference scalar =  item;
                    dictionary[key] = item;
                    commandTranslationReference = scalar;
                }
                return commandTranslationReference;
            }
        }
    }
}
