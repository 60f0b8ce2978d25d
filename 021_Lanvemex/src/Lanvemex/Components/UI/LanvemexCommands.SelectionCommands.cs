/*
 * Builds the ribbon commands for fifteen static properties, each one lazily and only on the first
 * read of its getter. Every getter asks J for an entry under its own integer key. On a miss it
 * fills a CommandTranslationReference with translation ids, creates an ActiproSoftware
 * RibbonCommand with icons and tooltip data, attaches that command to the reference, passes the
 * pair to J.Add and returns it. A read that finds the key returns the stored reference, so images
 * are loaded and footer text is looked up only on the building read. No getter calls another, so
 * they can be read in any order.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;
using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    public partial class LanvemexCommands
    {
        #region - Command Properties -

        /// <summary>
        /// Key -282353164 marks this entry in J, and every getter in this file uses a different
        /// key. If two getters shared a key, whichever ran second would find the first one's entry
        /// and return that command instead of building its own. The translation ids come from the
        /// RecolorAllVignetteRegions set, while the RibbonCommand is named "RecolorAllRegions", so
        /// a search for either name alone finds only half of this command's wiring.
        /// </summary>
        public static CommandTranslationReference RecolorAllRegions
        {
            // There is no setter. From this file, an entry for this key only reaches J through the
            // miss branch of this getter.
            get
            {
                // TryGetValue fills this. On a hit it is returned as it is and nothing inside the
                // if runs.
                CommandTranslationReference reference;
                // The negated TryGetValue lets the building branch run only when the key is
                // missing. The three LoadImage calls and the GetTextById call therefore happen on
                // the first read of this key, not on every read.
                if (!LanvemexCommands.J.TryGetValue(-282353164, out reference))
                {
                    // The reference holds three translation ids: friendly name, command id and
                    // tooltip. They stay ids, unlike ToolTipFooterTitle on the RibbonCommand,
                    // which is resolved to text.
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_RecolorAllVignetteRegions,
                        TranslationCmdId = TranslationCommandIds.cmdId_RecolorAllVignetteRegions,
                        ToolTip = TranslationCommandIds.tp_RecolorAllVignetteRegions
                    };
                    // Here FriendlyName_Base and FriendlyName_Deu are assigned after the object
                    // initializer, while every other getter that sets them does so inside it. The
                    // result is the same, because nothing reads newReference between its creation
                    // and these two lines.
                    newReference.FriendlyName_Base = 0xBC65;
                    newReference.FriendlyName_Deu = 0xBC64;
                    // The first argument is the command name and the second is the owner type,
                    // which is LanvemexCommands for all fifteen commands. The small and large
                    // icons both come from the VignetteRegions images. The footer icon is the gray
                    // info image that every command in this file uses.
                    RibbonCommand ribbonCommand = new RibbonCommand("RecolorAllRegions", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_VignetteRegions),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_VignetteRegions),
                        TranslationCmdId = TranslationCommandIds.cmdId_RecolorAllVignetteRegions_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_RecolorAllVignetteRegions_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_RecolorAllVignetteRegions_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    // Command is attached before J.Add, so the entry stored in J already carries
                    // its RibbonCommand when a later read finds it.
                    newReference.Command = ribbonCommand;
                    // This Add runs only on the path where the lookup for this same key has just
                    // failed.
                    LanvemexCommands.J.Add(-282353164, newReference);
                    // Copying the new reference into reference lets the single return below serve
                    // both the hit path and the miss path.
                    reference = newReference;
                }
                // On a hit this is the stored entry; on a miss it is the reference built just
                // above.
                return reference;
            }
        }

        /// <summary>
        /// This command is named "ShowSymbolViewExp" for the RibbonCommand, but every translation
        /// id and both icons come from the ShowSymbolViewOperational and SymbolViewOperational
        /// sets. A rename on one side does not carry over to the other.
        /// </summary>
        public static CommandTranslationReference ShowSymbolViewExp
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(2088130980, out reference))
                {
                    // FriendlyName_Base and FriendlyName_Deu are set inside the initializer with
                    // literal values. Each getter carries its own pair, and no code in this file
                    // reads them.
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_ShowSymbolViewOperational,
                        TranslationCmdId = TranslationCommandIds.cmdId_ShowSymbolViewOperational,
                        ToolTip = TranslationCommandIds.tp_ShowSymbolViewOperational,
                        FriendlyName_Base = 0xE777,
                        FriendlyName_Deu = 0xE776
                    };
                    // ToolTipFooterTitle becomes text through TranslationManager.GetTextById while
                    // the command is built, but TranslationCmdId and
                    // ToolTipDescriptionTranslationId remain ids. The footer title is therefore
                    // whatever GetTextById returned on the first read of this property.
                    RibbonCommand ribbonCommand = new RibbonCommand("ShowSymbolViewExp", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_SymbolViewOperational),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_SymbolViewOperational),
                        TranslationCmdId = TranslationCommandIds.cmdId_ShowSymbolViewOperational_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_ShowSymbolViewOperational_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_ShowSymbolViewOperational_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    // Key 2088130980 must stay distinct from the ShowSymbolViewTech key, or the
                    // two symbol-view properties would return one and the same command.
                    LanvemexCommands.J.Add(2088130980, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Built the same way as ShowSymbolViewExp, but under key 2098415966 and from the
        /// ShowSymbolViewTechnical ids and SymbolViewTechnical icons. The two symbol-view commands
        /// are therefore separate entries in J.
        /// </summary>
        public static CommandTranslationReference ShowSymbolViewTech
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(2098415966, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_ShowSymbolViewTechnical,
                        TranslationCmdId = TranslationCommandIds.cmdId_ShowSymbolViewTechnical,
                        ToolTip = TranslationCommandIds.tp_ShowSymbolViewTechnical,
                        FriendlyName_Base = 0xE78E,
                        FriendlyName_Deu = 0xE78F
                    };
                    // The RibbonCommand gets the _RIBBONTOOLTIP variants of the ids, while the
                    // reference keeps the plain ones. The reference and the ribbon command
                    // therefore look up their tooltips by different ids.
                    RibbonCommand ribbonCommand = new RibbonCommand("ShowSymbolViewTech", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_SymbolViewTechnical),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_SymbolViewTechnical),
                        TranslationCmdId = TranslationCommandIds.cmdId_ShowSymbolViewTechnical_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_ShowSymbolViewTechnical_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_ShowSymbolViewTechnical_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(2098415966, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key 2114200008. The name string, the ids and the icons all follow the OpenSintralCode
        /// and Sintral naming, so this is the plain case of the pattern in this file.
        /// </summary>
        public static CommandTranslationReference OpenSintralCode
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(2114200008, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_OpenSintralCode,
                        TranslationCmdId = TranslationCommandIds.cmdId_OpenSintralCode,
                        ToolTip = TranslationCommandIds.tp_OpenSintralCode,
                        FriendlyName_Base = 0xE79D,
                        FriendlyName_Deu = 0xE79C
                    };
                    // The small, large and footer icons each cost one LoadImage call here, and
                    // these calls run only when J lacked the key.
                    RibbonCommand ribbonCommand = new RibbonCommand("OpenSintralCode", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_Sintral),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_Sintral),
                        TranslationCmdId = TranslationCommandIds.cmdId_OpenSintralCode_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_OpenSintralCode_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_OpenSintralCode_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(2114200008, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Built the same way as OpenSintralCode; only the key 2143642570, the OpenJacquardCode ids
        /// and the Jacquard icons differ.
        /// </summary>
        public static CommandTranslationReference OpenJacquardCode
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(2143642570, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_OpenJacquardCode,
                        TranslationCmdId = TranslationCommandIds.cmdId_OpenJacquardCode,
                        ToolTip = TranslationCommandIds.tp_OpenJacquardCode,
                        FriendlyName_Base = 0xE7BC,
                        FriendlyName_Deu = 0xE7BD
                    };
                    RibbonCommand ribbonCommand = new RibbonCommand("OpenJacquardCode", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_Jacquard),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_Jacquard),
                        TranslationCmdId = TranslationCommandIds.cmdId_OpenJacquardCode_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_OpenJacquardCode_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_OpenJacquardCode_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(2143642570, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key -2101994084. The ids and the name string both use StartTechnicalProcess1_Part, but
        /// the icons come from the PartOneTechProcessPackage images.
        /// </summary>
        public static CommandTranslationReference StartTechnicalProcess1_Part
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-2101994084, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_StartTechnicalProcess1_Part,
                        TranslationCmdId = TranslationCommandIds.cmdId_StartTechnicalProcess1_Part,
                        ToolTip = TranslationCommandIds.tp_StartTechnicalProcess1_Part,
                        FriendlyName_Base = 0x5870,
                        FriendlyName_Deu = 0x5871
                    };
                    // The name "StartTechnicalProcess1_Part" is the same text as the property
                    // name, as in most getters here. Renaming the property does not rename the
                    // command.
                    RibbonCommand ribbonCommand = new RibbonCommand("StartTechnicalProcess1_Part", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_PartOneTechProcessPackage),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_PartOneTechProcessPackage),
                        TranslationCmdId = TranslationCommandIds.cmdId_StartTechnicalProcess1_Part_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_StartTechnicalProcess1_Part_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_StartTechnicalProcess1_Part_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(-2101994084, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Counterpart of StartTechnicalProcess1_Part, under key -2077036501 with the
        /// StartTechnicalProcess2_Part ids and the PartTwoTechProcessPackage icons. If this getter
        /// were copied from the first and its key left as -2101994084, reading this property after
        /// the first would return the part-one command.
        /// </summary>
        public static CommandTranslationReference StartTechnicalProcess2_Part
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-2077036501, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_StartTechnicalProcess2_Part,
                        TranslationCmdId = TranslationCommandIds.cmdId_StartTechnicalProcess2_Part,
                        ToolTip = TranslationCommandIds.tp_StartTechnicalProcess2_Part,
                        FriendlyName_Base = 0x7DD3,
                        FriendlyName_Deu = 0x7DD4
                    };
                    RibbonCommand ribbonCommand = new RibbonCommand("StartTechnicalProcess2_Part", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_PartTwoTechProcessPackage),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_PartTwoTechProcessPackage),
                        TranslationCmdId = TranslationCommandIds.cmdId_StartTechnicalProcess2_Part_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_StartTechnicalProcess2_Part_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_StartTechnicalProcess2_Part_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    // The key passed to Add must be the same as the one tested in TryGetValue
                    // above. If they differed, each read would miss and build a new command, and
                    // the second Add would then meet a key J already has.
                    LanvemexCommands.J.Add(-2077036501, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key -2032146628. This is one of two getters here, along with ShowKePreview, that sets
        /// neither FriendlyName_Base nor FriendlyName_Deu, so those members keep the values
        /// CommandTranslationReference starts with.
        /// </summary>
        public static CommandTranslationReference ShowTooltip
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-2032146628, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_ShowTooltip,
                        TranslationCmdId = TranslationCommandIds.cmdId_ShowTooltip,
                        ToolTip = TranslationCommandIds.tp_ShowTooltip
                    };
                    // With no ImageSourceSmall or ImageSourceLarge set, this command has only the
                    // image properties the footer needs.
                    RibbonCommand ribbonCommand = new RibbonCommand("ShowTooltip", typeof(LanvemexCommands))
                    {
                        TranslationCmdId = TranslationCommandIds.cmdId_ShowTooltip_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_ShowTooltip_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_ShowTooltip_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    // On this path the only LoadImage call is for the footer icon.
                    LanvemexCommands.J.Add(-2032146628, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Built like ShowTooltip, under key -1985927108: it has no FriendlyName_Base or
        /// FriendlyName_Deu and no small or large icon, only the footer icon and footer title.
        /// </summary>
        public static CommandTranslationReference ShowKePreview
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-1985927108, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_ShowKePreview,
                        TranslationCmdId = TranslationCommandIds.cmdId_ShowKePreview,
                        ToolTip = TranslationCommandIds.tp_ShowKePreview
                    };
                    // Only the four tooltip-related properties are set on this RibbonCommand, the
                    // same four as for ShowTooltip.
                    RibbonCommand ribbonCommand = new RibbonCommand("ShowKePreview", typeof(LanvemexCommands))
                    {
                        TranslationCmdId = TranslationCommandIds.cmdId_ShowKePreview_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_ShowKePreview_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_ShowKePreview_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(-1985927108, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key -1944846604. The ids use GotoSelection, but both icons are the GoToFilterCommand
        /// images, so searching by the command name does not find its icons.
        /// </summary>
        public static CommandTranslationReference GotoSelection
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-1944846604, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_GotoSelection,
                        TranslationCmdId = TranslationCommandIds.cmdId_GotoSelection,
                        ToolTip = TranslationCommandIds.tp_GotoSelection,
                        FriendlyName_Base = 0xE8E2,
                        FriendlyName_Deu = 0xE8E1
                    };
                    // The footer title text is fetched from TranslationManager on the first read
                    // only; the ids beside it are kept as they are.
                    RibbonCommand ribbonCommand = new RibbonCommand("GotoSelection", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_GoToFilterCommand),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_GoToFilterCommand),
                        TranslationCmdId = TranslationCommandIds.cmdId_GotoSelection_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_GotoSelection_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_GotoSelection_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(-1944846604, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key -1895045596, with the ids and both icons under the InvertSelection naming.
        /// </summary>
        public static CommandTranslationReference InvertSelection
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-1895045596, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_InvertSelection,
                        TranslationCmdId = TranslationCommandIds.cmdId_InvertSelection,
                        ToolTip = TranslationCommandIds.tp_InvertSelection,
                        FriendlyName_Base = 0xE7F5,
                        FriendlyName_Deu = 0xE7F4
                    };
                    // As in most getters here, the command name, the id prefix and the icon name
                    // are the same word, InvertSelection.
                    RibbonCommand ribbonCommand = new RibbonCommand("InvertSelection", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_InvertSelection),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_InvertSelection),
                        TranslationCmdId = TranslationCommandIds.cmdId_InvertSelection_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_InvertSelection_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_InvertSelection_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(-1895045596, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key -1858762236. It pairs with DeselectPartlySelectedModules below, and each uses its
        /// own key, ids and icons of the matching name.
        /// </summary>
        public static CommandTranslationReference SelectPartlySelectedModules
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-1858762236, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_SelectPartlySelectedModules,
                        TranslationCmdId = TranslationCommandIds.cmdId_SelectPartlySelectedModules,
                        ToolTip = TranslationCommandIds.tp_SelectPartlySelectedModules,
                        FriendlyName_Base = 0xE808,
                        FriendlyName_Deu = 0xE809
                    };
                    // The small and large icons are the SelectPartlySelectedModules images. They
                    // are loaded only on the read that builds this entry.
                    RibbonCommand ribbonCommand = new RibbonCommand("SelectPartlySelectedModules", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_SelectPartlySelectedModules),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_SelectPartlySelectedModules),
                        TranslationCmdId = TranslationCommandIds.cmdId_SelectPartlySelectedModules_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_SelectPartlySelectedModules_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_SelectPartlySelectedModules_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(-1858762236, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key -1804136348, the deselect half of the partly-selected-modules pair. Its ids and
        /// icons are all under DeselectPartlySelectedModules.
        /// </summary>
        public static CommandTranslationReference DeselectPartlySelectedModules
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-1804136348, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_DeselectPartlySelectedModules,
                        TranslationCmdId = TranslationCommandIds.cmdId_DeselectPartlySelectedModules,
                        ToolTip = TranslationCommandIds.tp_DeselectPartlySelectedModules,
                        FriendlyName_Base = 0xE83C,
                        FriendlyName_Deu = 0xE83D
                    };
                    RibbonCommand ribbonCommand = new RibbonCommand("DeselectPartlySelectedModules", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_DeselectPartlySelectedModules),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_DeselectPartlySelectedModules),
                        TranslationCmdId = TranslationCommandIds.cmdId_DeselectPartlySelectedModules_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_DeselectPartlySelectedModules_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_DeselectPartlySelectedModules_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    // The stored reference already has its Command, so a later read returns both
                    // together.
                    LanvemexCommands.J.Add(-1804136348, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key -1751279292. It pairs with ExtendSelectionToColumn below, and the two differ only in
        /// key, ids, icons and literal values.
        /// </summary>
        public static CommandTranslationReference ExtendSelectionToRow
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-1751279292, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_ExtendSelectionToRow,
                        TranslationCmdId = TranslationCommandIds.cmdId_ExtendSelectionToRow,
                        ToolTip = TranslationCommandIds.tp_ExtendSelectionToRow,
                        FriendlyName_Base = 0xE870,
                        FriendlyName_Deu = 0xE86F
                    };
                    // The command name "ExtendSelectionToRow" matches the property name and the id
                    // prefix.
                    RibbonCommand ribbonCommand = new RibbonCommand("ExtendSelectionToRow", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_ExtendSelectionToRow),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_ExtendSelectionToRow),
                        TranslationCmdId = TranslationCommandIds.cmdId_ExtendSelectionToRow_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_ExtendSelectionToRow_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_ExtendSelectionToRow_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(-1751279292, newReference);
                    reference = newReference;
                }
                return reference;
            }
        }

        /// <summary>
        /// Key -1709875516, the column counterpart of ExtendSelectionToRow, with the
        /// ExtendSelectionToColumn ids and icons.
        /// </summary>
        public static CommandTranslationReference ExtendSelectionToColumn
        {
            get
            {
                CommandTranslationReference reference;
                if (!LanvemexCommands.J.TryGetValue(-1709875516, out reference))
                {
                    CommandTranslationReference newReference = new CommandTranslationReference()
                    {
                        FriendlyName = TranslationCommandIds.name_ExtendSelectionToColumn,
                        TranslationCmdId = TranslationCommandIds.cmdId_ExtendSelectionToColumn,
                        ToolTip = TranslationCommandIds.tp_ExtendSelectionToColumn,
                        FriendlyName_Base = 0xE86D,
                        FriendlyName_Deu = 0xE86D
                    };
                    // The footer icon and footer title follow the same scheme as in every other
                    // getter in this file.
                    RibbonCommand ribbonCommand = new RibbonCommand("ExtendSelectionToColumn", typeof(LanvemexCommands))
                    {
                        ImageSourceSmall = WPFHelper.LoadImage(WPFHelper.Icons.Small.IconImage_ExtendSelectionToColumn),
                        ImageSourceLarge = WPFHelper.LoadImage(WPFHelper.Icons.Large.IconImage_ExtendSelectionToColumn),
                        TranslationCmdId = TranslationCommandIds.cmdId_ExtendSelectionToColumn_RIBBONTOOLTIP,
                        ToolTipDescriptionTranslationId = TranslationCommandIds.tp_ExtendSelectionToColumn_RIBBONTOOLTIP,
                        ToolTipFooterImageSource = WPFHelper.LoadImage(WPFHelper.Icons.IconImage_ImageInfo16x16_OutlinedGray),
                        ToolTipFooterTitle = TranslationManager.GetTextById(TranslationCommandIds.tp_ExtendSelectionToColumn_RIBBONTOOLTIPFOOTERTITLE)
                    };
                    newReference.Command = ribbonCommand;
                    LanvemexCommands.J.Add(-1709875516, newReference);
                    reference = newReference;
                }
                // The returned reference is either the entry J already held or the one just added
                // to it.
                return reference;
            }
        }

        #endregion
    }
}
