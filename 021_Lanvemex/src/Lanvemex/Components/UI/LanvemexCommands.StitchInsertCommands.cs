/*
 * Supplies static properties that each hand out one CommandTranslationReference holding a single
 * RibbonCommand, which inserts a fixed pair of needle actions: one for Front and one for Rear.
 * Each getter checks J under its own integer key. Only when that lookup fails does it build the
 * reference: it initializes it from TranslationCommandIds, sets the help page and translation
 * keys, creates and labels the command, attaches a NeedleActionInput and two images, adds the
 * command, and stores the result back in J. Keys run from 2091 to 2235 in steps of 12. Eight of
 * the thirteen pairs leave Rear as Not. No getter reads another, so they can be used in any order.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    public partial class LanvemexCommands
    {
        /// <summary>
        /// Command for Front OptionalCollectingTransfer with Rear Not. The first read builds the
        /// reference and stores it under key 2091. Later reads that find 2091 return the stored
        /// reference and skip the whole build. Every getter here relies on having its own key: if
        /// two getters shared one, whichever ran first would decide what both return.
        /// </summary>
        public static CommandTranslationReference NA_InsertOptionalCollectingTransferNot
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                // The out variable is used as the result only when TryGetValue reports true. On
                // false it is replaced by the new instance built in the block below.
                if (!J.TryGetValue(2091, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertOptionalCollectingTransferNot);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertOptionalCollectingTransferNot_HelpPage);
                    // The tooltip prefix MI_364 and keyword id MI_366 are the same ids passed to
                    // Translate and NeedleActionInput.Create below. Changing one means changing it
                    // in all three places to keep the texts consistent.
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_364";
                    commandTranslationReference.KeywordTranslationId = "MI_366";
                    // The command is created with an identifier string and LanvemexCommands as its
                    // owner type. Each getter uses a different identifier that ends with its own
                    // property name.
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertOptionalCollectingTransferNot", typeof(LanvemexCommands));
                    // The translated text is formatted with two numbers taken as offsets from the
                    // getter's key. For key 2091, the description gets 2095 and 2096 (key+4,
                    // key+5) and the label on the next line gets 2097 and 2098 (key+6, key+7).
                    // Every getter in this class keeps that spacing.
                    command.Description = CommandText.Format(CommandText.Translate("MI_366", true), 2095, 2096);
                    command.Label = CommandText.Format(CommandText.Translate("MI_364", true), 2097, 2098);
                    // This Front/Rear pair is the only data that separates this command's input
                    // from the other getters. Everything else differs only in ids and strings.
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.OptionalCollectingTransfer;
                    needleActionIds.Rear = NeedleActionId.Not;
                    command.SetInput(NeedleActionInput.Create("MI_364", "MI_366", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertOptionalCollectingTransferNot_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertOptionalCollectingTransferNot_SmallImage);
                    // The command is added before the reference is stored. Storing into J is the
                    // last step, so if any earlier call throws, nothing is stored under 2091 and
                    // the next read starts the build again from scratch.
                    commandTranslationReference.AddCommand(command);
                    J[2091] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front ReceiveAdditionalCross with Rear Not, stored under key 2103, twelve
        /// above the previous getter.
        /// </summary>
        public static CommandTranslationReference NA_InsertReceiveAdditionalCrossNot
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2103, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertReceiveAdditionalCrossNot);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertReceiveAdditionalCrossNot_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_369";
                    commandTranslationReference.KeywordTranslationId = "MI_371";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertReceiveAdditionalCrossNot", typeof(LanvemexCommands));
                    // The description uses 2107 and 2108 (2103 + 4 and + 5) and the label uses
                    // 2109 and 2110 (+6 and +7), following the same offset rule as the first
                    // getter.
                    command.Description = CommandText.Format(CommandText.Translate("MI_371", true), 2107, 2108);
                    command.Label = CommandText.Format(CommandText.Translate("MI_369", true), 2109, 2110);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.ReceiveAdditionalCross;
                    needleActionIds.Rear = NeedleActionId.Not;
                    command.SetInput(NeedleActionInput.Create("MI_369", "MI_371", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertReceiveAdditionalCrossNot_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertReceiveAdditionalCrossNot_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // The store is reached only after AddCommand, so J never holds a reference at
                    // 2103 whose command is missing.
                    J[2103] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front ReceiveAutoAdditionalCross with Rear Not, stored under key 2115. It
        /// differs from the getter above only in its Front action and in its ids, strings and
        /// offsets.
        /// </summary>
        public static CommandTranslationReference NA_InsertReceiveAutoAdditionalCrossNot
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2115, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertReceiveAutoAdditionalCrossNot);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertReceiveAutoAdditionalCrossNot_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_374";
                    commandTranslationReference.KeywordTranslationId = "MI_376";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertReceiveAutoAdditionalCrossNot", typeof(LanvemexCommands));
                    command.Description = CommandText.Format(CommandText.Translate("MI_376", true), 2119, 2120);
                    command.Label = CommandText.Format(CommandText.Translate("MI_374", true), 2121, 2122);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.ReceiveAutoAdditionalCross;
                    needleActionIds.Rear = NeedleActionId.Not;
                    // NeedleActionInput.Create takes the label key MI_374 first and the
                    // description key MI_376 second. This is the same pairing set on
                    // Tooltip_LabelKeyPrefix and KeywordTranslationId above.
                    command.SetInput(NeedleActionInput.Create("MI_374", "MI_376", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertReceiveAutoAdditionalCrossNot_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertReceiveAutoAdditionalCrossNot_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // After this assignment, reading the property again finds key 2115 and returns
                    // this same reference without building a second command.
                    J[2115] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front SplitStitch with Rear Not, stored under key 2127. Its texts are
        /// formatted with 2131–2134.
        /// </summary>
        public static CommandTranslationReference NA_InsertSplitStitchNot
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2127, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertSplitStitchNot);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertSplitStitchNot_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_379";
                    commandTranslationReference.KeywordTranslationId = "MI_382";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertSplitStitchNot", typeof(LanvemexCommands));
                    command.Description = CommandText.Format(CommandText.Translate("MI_382", true), 2131, 2132);
                    command.Label = CommandText.Format(CommandText.Translate("MI_379", true), 2133, 2134);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.SplitStitch;
                    needleActionIds.Rear = NeedleActionId.Not;
                    // The input is built from the two translation ids MI_379 and MI_382 together
                    // with the action pair set just above.
                    command.SetInput(NeedleActionInput.Create("MI_379", "MI_382", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertSplitStitchNot_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertSplitStitchNot_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // Storing under 2127 ends the build. Any failure before this line leaves the
                    // key absent, so the next read builds the reference again.
                    J[2127] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front SplitStitchWithTransferToThisSide with Rear Not, stored under key
        /// 2139. Its texts use offsets 2143–2146.
        /// </summary>
        public static CommandTranslationReference NA_InsertSplitStitchWithTransferToThisSideNot
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2139, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertSplitStitchWithTransferToThisSideNot);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertSplitStitchWithTransferToThisSideNot_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_385";
                    commandTranslationReference.KeywordTranslationId = "MI_388";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertSplitStitchWithTransferToThisSideNot", typeof(LanvemexCommands));
                    // The description uses MI_388 formatted with 2143 and 2144, and the label uses
                    // MI_385 with 2145 and 2146, which keeps the key+4 to key+7 pattern.
                    command.Description = CommandText.Format(CommandText.Translate("MI_388", true), 2143, 2144);
                    command.Label = CommandText.Format(CommandText.Translate("MI_385", true), 2145, 2146);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.SplitStitchWithTransferToThisSide;
                    needleActionIds.Rear = NeedleActionId.Not;
                    command.SetInput(NeedleActionInput.Create("MI_385", "MI_388", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertSplitStitchWithTransferToThisSideNot_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertSplitStitchWithTransferToThisSideNot_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // Stores the finished reference so later reads return it instead of creating
                    // another RibbonCommand.
                    J[2139] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front Stitch with Rear Not, stored under key 2151. It is the first of three
        /// getters that share Front Stitch and differ only in the Rear action: Not, Stitch, then
        /// Tuck.
        /// </summary>
        public static CommandTranslationReference NA_InsertStitchNot
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2151, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertStitchNot);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertStitchNot_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_391";
                    commandTranslationReference.KeywordTranslationId = "MI_393";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertStitchNot", typeof(LanvemexCommands));
                    // The formatting numbers 2155–2158 follow from key 2151 by adding 4 through 7.
                    command.Description = CommandText.Format(CommandText.Translate("MI_393", true), 2155, 2156);
                    command.Label = CommandText.Format(CommandText.Translate("MI_391", true), 2157, 2158);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.Stitch;
                    needleActionIds.Rear = NeedleActionId.Not;
                    command.SetInput(NeedleActionInput.Create("MI_391", "MI_393", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertStitchNot_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertStitchNot_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // The reference is kept under 2151 only once the command, input and images are
                    // all attached.
                    J[2151] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command with Stitch on both Front and Rear, stored under key 2163. It is one of the five
        /// getters whose Rear action is something other than Not.
        /// </summary>
        public static CommandTranslationReference NA_InsertStitchStitch
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2163, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertStitchStitch);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertStitchStitch_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_394";
                    commandTranslationReference.KeywordTranslationId = "MI_396";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertStitchStitch", typeof(LanvemexCommands));
                    command.Description = CommandText.Format(CommandText.Translate("MI_396", true), 2167, 2168);
                    command.Label = CommandText.Format(CommandText.Translate("MI_394", true), 2169, 2170);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.Stitch;
                    // Setting Rear to Stitch here, instead of Not, is what separates this input
                    // from the one built by the getter above.
                    needleActionIds.Rear = NeedleActionId.Stitch;
                    command.SetInput(NeedleActionInput.Create("MI_394", "MI_396", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertStitchStitch_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertStitchStitch_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // Storing under 2163 makes this reference the one returned by every later read
                    // of this property.
                    J[2163] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front Stitch with Rear Tuck, stored under key 2175. Its texts are formatted
        /// with 2179–2182.
        /// </summary>
        public static CommandTranslationReference NA_InsertStitchTuck
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2175, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertStitchTuck);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertStitchTuck_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_397";
                    commandTranslationReference.KeywordTranslationId = "MI_399";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertStitchTuck", typeof(LanvemexCommands));
                    command.Description = CommandText.Format(CommandText.Translate("MI_399", true), 2179, 2180);
                    command.Label = CommandText.Format(CommandText.Translate("MI_397", true), 2181, 2182);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.Stitch;
                    // Rear is Tuck, the third Rear choice in the Stitch family after Not and
                    // Stitch.
                    needleActionIds.Rear = NeedleActionId.Tuck;
                    command.SetInput(NeedleActionInput.Create("MI_397", "MI_399", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertStitchTuck_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertStitchTuck_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // Writing to J after AddCommand means a half-built reference is never visible
                    // at 2175.
                    J[2175] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front StitchWithTransferToOtherSide with Rear Not, stored under key 2187. It
        /// opens a group of three that keep this Front action and vary the Rear action.
        /// </summary>
        public static CommandTranslationReference NA_InsertStitchWithTransferToOtherSideNot
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2187, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideNot);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideNot_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_400";
                    commandTranslationReference.KeywordTranslationId = "MI_402";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertStitchWithTransferToOtherSideNot", typeof(LanvemexCommands));
                    // The translated texts take the numbers 2191 through 2194, which are key 2187
                    // plus 4 to 7.
                    command.Description = CommandText.Format(CommandText.Translate("MI_402", true), 2191, 2192);
                    command.Label = CommandText.Format(CommandText.Translate("MI_400", true), 2193, 2194);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.StitchWithTransferToOtherSide;
                    needleActionIds.Rear = NeedleActionId.Not;
                    command.SetInput(NeedleActionInput.Create("MI_400", "MI_402", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideNot_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideNot_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // Only this assignment makes key 2187 present, so this getter runs the build
                    // block at most once as long as it completes.
                    J[2187] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front StitchWithTransferToOtherSide with Rear Stitch, stored under key 2199.
        /// Its texts use offsets 2203–2206.
        /// </summary>
        public static CommandTranslationReference NA_InsertStitchWithTransferToOtherSideStitch
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2199, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideStitch);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideStitch_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_404";
                    commandTranslationReference.KeywordTranslationId = "MI_406";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertStitchWithTransferToOtherSideStitch", typeof(LanvemexCommands));
                    command.Description = CommandText.Format(CommandText.Translate("MI_406", true), 2203, 2204);
                    command.Label = CommandText.Format(CommandText.Translate("MI_404", true), 2205, 2206);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.StitchWithTransferToOtherSide;
                    // Rear Stitch is the only difference in input from the getter above.
                    needleActionIds.Rear = NeedleActionId.Stitch;
                    command.SetInput(NeedleActionInput.Create("MI_404", "MI_406", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideStitch_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideStitch_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // Stores the completed reference under 2199 for reuse by later reads.
                    J[2199] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front StitchWithTransferToOtherSide with Rear Tuck, stored under key 2211.
        /// Its texts use offsets 2215–2218.
        /// </summary>
        public static CommandTranslationReference NA_InsertStitchWithTransferToOtherSideTuck
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2211, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideTuck);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideTuck_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_408";
                    commandTranslationReference.KeywordTranslationId = "MI_410";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertStitchWithTransferToOtherSideTuck", typeof(LanvemexCommands));
                    command.Description = CommandText.Format(CommandText.Translate("MI_410", true), 2215, 2216);
                    command.Label = CommandText.Format(CommandText.Translate("MI_408", true), 2217, 2218);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.StitchWithTransferToOtherSide;
                    // Rear Tuck completes the set of three Rear choices for this Front action.
                    needleActionIds.Rear = NeedleActionId.Tuck;
                    command.SetInput(NeedleActionInput.Create("MI_408", "MI_410", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideTuck_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToOtherSideTuck_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // The reference becomes visible in J only at this final step of the build.
                    J[2211] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front StitchWithTransferToThisSide with Rear Not, stored under key 2223.
        /// Unlike the other getters, it uses the single id MI_412 for both the tooltip prefix and
        /// the keyword.
        /// </summary>
        public static CommandTranslationReference NA_InsertStitchWithTransferToThisSideNot
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2223, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertStitchWithTransferToThisSideNot);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertStitchWithTransferToThisSideNot_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_412";
                    commandTranslationReference.KeywordTranslationId = "MI_412";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertStitchWithTransferToThisSideNot", typeof(LanvemexCommands));
                    // Because both ids are MI_412, the description here and the label on the next
                    // line are translated from the same text. They differ only in their format
                    // numbers: 2227 and 2228 for the description, 2229 and 2230 for the label.
                    command.Description = CommandText.Format(CommandText.Translate("MI_412", true), 2227, 2228);
                    command.Label = CommandText.Format(CommandText.Translate("MI_412", true), 2229, 2230);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.StitchWithTransferToThisSide;
                    needleActionIds.Rear = NeedleActionId.Not;
                    // Create receives MI_412 in both positions, matching the two properties set
                    // above.
                    command.SetInput(NeedleActionInput.Create("MI_412", "MI_412", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToThisSideNot_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToThisSideNot_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // Stores the reference under 2223 once the command is fully set up.
                    J[2223] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
        /// <summary>
        /// Command for Front StitchWithTransferToThisSide with Rear Stitch, stored under key 2235.
        /// This is the highest key in this part of the class.
        /// </summary>
        public static CommandTranslationReference NA_InsertStitchWithTransferToThisSideStitch
        {
            get
            {
                CommandTranslationReference commandTranslationReference;
                if (!J.TryGetValue(2235, out commandTranslationReference))
                {
                    commandTranslationReference = new CommandTranslationReference();
                    commandTranslationReference.Initialize(TranslationCommandIds.NA_InsertStitchWithTransferToThisSideStitch);
                    commandTranslationReference.HelpPage_SetAt(TranslationCommandIds.NA_InsertStitchWithTransferToThisSideStitch_HelpPage);
                    commandTranslationReference.Tooltip_LabelKeyPrefix = "MI_414";
                    commandTranslationReference.KeywordTranslationId = "MI_416";
                    RibbonCommand command = new RibbonCommand("IDC_VISION_InsertStitchWithTransferToThisSideStitch", typeof(LanvemexCommands));
                    // The format numbers 2239–2242 are key 2235 plus 4 through 7, the same rule
                    // used by every getter above.
                    command.Description = CommandText.Format(CommandText.Translate("MI_416", true), 2239, 2240);
                    command.Label = CommandText.Format(CommandText.Translate("MI_414", true), 2241, 2242);
                    NeedleActionIds needleActionIds = new NeedleActionIds();
                    needleActionIds.Front = NeedleActionId.StitchWithTransferToThisSide;
                    needleActionIds.Rear = NeedleActionId.Stitch;
                    command.SetInput(NeedleActionInput.Create("MI_414", "MI_416", needleActionIds));
                    command.ImageSourceLarge = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToThisSideStitch_LargeImage);
                    command.ImageSourceSmall = CommandImages.Get(TranslationCommandIds.NA_InsertStitchWithTransferToThisSideStitch_SmallImage);
                    commandTranslationReference.AddCommand(command);
                    // Once stored under 2235, this reference is what every later read of the
                    // property returns, until something else changes that key in J.
                    J[2235] = commandTranslationReference;
                }
                return commandTranslationReference;
            }
        }
    }
}
