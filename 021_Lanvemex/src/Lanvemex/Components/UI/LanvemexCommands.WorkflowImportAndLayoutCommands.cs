/*
 * Builds sixteen ribbon entries on the LanvemexCommands class, each a CommandTranslationReference
 * that joins a RibbonCommand to key-tip ids, text keys, icons and the CommonText resource manager.
 * They cover workflow start, status monitor, help, import, insert and layout-loading commands.
 * Every getter follows one pattern: it looks J up under its own number and returns any hit. On a
 * miss it builds the entry, writes it four numbers higher, then writes it at the lookup number and
 * returns it. Shared state is J plus SelectedProject.Project, read by the enable lambdas on each
 * call and by the two workflow getters once, at build time.
 */
using System.Resources;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    public partial class LanvemexCommands
    {
        /// <summary>
        /// Ribbon entry for the Technic workflow; its command is enabled only while the selected
        /// project reports a workflow available and its WorkflowType equals WorkflowType.Technic.
        /// </summary>
        public static CommandTranslationReference StartTechnicWorkflow
        {
            // The enabled check is a lambda and rereads the project on every call, but
            // TooltipTitle and TooltipDescription are picked once, when the entry is built, from
            // the same condition. Example: if no workflow is available at the first read, the
            // OFFTOOLTIP texts are stored and stay in the returned entry even after the project
            // state changes.
            get
            {
                // Receives the stored entry when the lookup below succeeds; on a miss its value is
                // not used.
                CommandTranslationReference result;
                // A hit on 20152 ends the getter at once, so the build, the Translate calls and
                // the project reads below run only on a read that finds nothing there.
                if (J.TryGetValue(20152, out result))
                    return result;

                // The new entry is written first at 20156, four above the lookup key; this getter
                // never reads 20156, so an entry there alone does not stop a rebuild.
                // SelectedProject.Project must be readable at this point, since the tooltip choice
                // dereferences it while the object initializer runs.
                var ctrStartTechnicWorkflow = J[20156] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerStartWorkflow,
                    Keys = TranslationCommandIds.CommandContainerStartWorkflow,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_START_TECHNIC_WORKFLOW",
                    TextDetailKey = "TEXTDB_START_TECHNIC_WORKFLOW_DETAIL",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_StartWorkflow, typeof(LanvemexCommands))
                    {
                        IsEnabledDelegate = () => SelectedProject.Project.IsWorkflowAvailable && SelectedProject.Project.WorkflowType == WorkflowType.Technic,
                        TooltipTitle = SelectedProject.Project.IsWorkflowAvailable && SelectedProject.Project.WorkflowType == WorkflowType.Technic ? "TEXTDB_COMMAND_STARTWORKFLOW_ONTOOLTIP_TITLE".Translate() : "TEXTDB_COMMAND_STARTWORKFLOW_OFFTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = SelectedProject.Project.IsWorkflowAvailable && SelectedProject.Project.WorkflowType == WorkflowType.Technic ? "TEXTDB_COMMAND_STARTWORKFLOW_ONTOOLTIP_MESSAGE".Translate() : "TEXTDB_COMMAND_STARTWORKFLOW_OFFTOOLTIP_MESSAGE".Translate(), 
                        GalleryGroupsPriority = AbstractSelectedProjectViewModel.WorkflowCommandPriority,
                        ActiveImageAlignment = AbstractSelectedProjectViewModel.WorkflowCommandActiveImageAlignment,
                        IsGallery = AbstractSelectedProjectViewModel.WorkflowCommandIsGallery,
                        GalleryAdvancedKeyTips = () => SelectedProject.Project.WorkflowType == WorkflowType.Technic ? "TEXTDB_KEYTIP_WORKFLOWTECHNIC".Translate() : "",
                        GalleryItemsWidth = AbstractSelectedProjectViewModel.WorkflowCommandGalleryItemsWidth,
                        GalleryItemsHeight = AbstractSelectedProjectViewModel.WorkflowCommandGalleryItemsHeight,
                        HasDropDownList = AbstractSelectedProjectViewModel.WorkflowCommandHasDropDownList,
                        HasDropDownListDelegate = AbstractSelectedProjectViewModel.WorkflowCommandHasDropDownListDelegate()
                    }
                };

                // The chained assignment stores the same instance at 20152 and in cr, so every
                // later read is answered by the lookup above with this one object.
                var cr = J[20152] = ctrStartTechnicWorkflow;
                // Returns the freshly stored instance; callers that compare against an earlier
                // read get reference equality from the second read on.
                return cr;
            }
        }

        /// <summary>
        /// Same construction as StartTechnicWorkflow, keyed at 20200 with its build written at
        /// 20204, but tied to WorkflowType.TechnicAndSintral and to its own command and
        /// TECHNIC_SINTRAL text keys.
        /// </summary>
        public static CommandTranslationReference StartTechnicAndSintralAllRegions
        {
            // Gallery priority, image alignment, item size and drop-down flags come from the same
            // AbstractSelectedProjectViewModel members the Technic entry uses, so changing one of
            // those members changes both workflow entries.
            get
            {
                // Holds the stored entry on a hit.
                CommandTranslationReference result;
                // On a hit the entry built at the first read is returned unchanged, including
                // tooltip texts chosen from the project state at that time.
                if (J.TryGetValue(20200, out result))
                    return result;

                // GalleryAdvancedKeyTips returns the TEXTDB_KEYTIP_WORKFLOWTECHNIC text only while
                // the type is TechnicAndSintral and an empty string otherwise.
                // StartTechnicWorkflow uses the same text key for the Technic type, so for any
                // single WorkflowType at most one of the two lambdas returns text.
                // WorkflowCommandHasDropDownListDelegate() is called once here and its result is
                // stored.
                var ctrStartTechnicWorkflow = J[20204] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerStartWorkflow,
                    Keys = TranslationCommandIds.CommandContainerStartWorkflow,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_START_TECHNIC_SINTRAL_WORKFLOW",
                    TextDetailKey = "TEXTDB_START_TECHNIC_SINTRAL_WORKFLOW_DETAIL",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_StartTechnicAndSintralAllRegions, typeof(LanvemexCommands))
                    {
                        IsEnabledDelegate = () => SelectedProject.Project.IsWorkflowAvailable && SelectedProject.Project.WorkflowType == WorkflowType.TechnicAndSintral,
                        TooltipTitle = SelectedProject.Project.IsWorkflowAvailable && SelectedProject.Project.WorkflowType == WorkflowType.TechnicAndSintral ? "TEXTDB_COMMAND_STARTTECHNICSINTRALWORKFLOW_ONTOOLTIP_TITLE".Translate() : "TEXTDB_COMMAND_STARTTECHNICSINTRALWORKFLOW_OFFTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = SelectedProject.Project.IsWorkflowAvailable && SelectedProject.Project.WorkflowType == WorkflowType.TechnicAndSintral ? "TEXTDB_COMMAND_STARTTECHNICSINTRALWORKFLOW_ONTOOLTIP_MESSAGE".Translate() : "TEXTDB_COMMAND_STARTTECHNICSINTRALWORKFLOW_OFFTOOLTIP_MESSAGE".Translate(), 
                        GalleryGroupsPriority = AbstractSelectedProjectViewModel.WorkflowCommandPriority,
                        ActiveImageAlignment = AbstractSelectedProjectViewModel.WorkflowCommandActiveImageAlignment,
                        IsGallery = AbstractSelectedProjectViewModel.WorkflowCommandIsGallery,
                        GalleryAdvancedKeyTips = () => SelectedProject.Project.WorkflowType == WorkflowType.TechnicAndSintral ? "TEXTDB_KEYTIP_WORKFLOWTECHNIC".Translate() : "",
                        GalleryItemsWidth = AbstractSelectedProjectViewModel.WorkflowCommandGalleryItemsWidth,
                        GalleryItemsHeight = AbstractSelectedProjectViewModel.WorkflowCommandGalleryItemsHeight,
                        HasDropDownList = AbstractSelectedProjectViewModel.WorkflowCommandHasDropDownList,
                        HasDropDownListDelegate = AbstractSelectedProjectViewModel.WorkflowCommandHasDropDownListDelegate()
                    }
                };

                // Writing at 20200 is what lets the lookup above succeed on the next read; the
                // write at 20204 alone would not.
                var cr = J[20200] = ctrStartTechnicWorkflow;
                // Returns the instance now held at 20200.
                return cr;
            }
        }

        /// <summary>
        /// Entry for the global status monitor; it sets no IsEnabledDelegate and its tooltips use
        /// fixed ONTOOLTIP keys, so building it reads no project state and it can be built before
        /// any project is selected.
        /// </summary>
        public static CommandTranslationReference ShowGlobalStatusMonitor
        {
            // Lookup at 20248, build written at 20252.
            get
            {
                CommandTranslationReference result;
                // A hit returns the earlier instance; nothing below depends on when the first read
                // happens.
                if (J.TryGetValue(20248, out result))
                    return result;

                // Key tip and Keys both use CommandContainerHelp, a different id from the
                // CommandContainerHelpView used by the two help entries below.
                var ctrShowGlobalStatusMonitor = J[20252] = new CommandTranslationReference()
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerHelp,
                    Keys = TranslationCommandIds.CommandContainerHelp,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_COMMAND_SHOWGLOBALSTATUSMONITOR_TEXT",
                    TextDetailKey = "TEXTDB_COMMAND_SHOWGLOBALSTATUSMONITOR_DETAILTEXT",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_ShowGlobalStatusMonitor, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_SHOWGLOBALSTATUSMONITOR_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_SHOWGLOBALSTATUSMONITOR_ONTOOLTIP_MESSAGE".Translate()
                    }
                };

                // Stores at the lookup key so later reads take the early return.
                var cr = J[20248] = ctrShowGlobalStatusMonitor;
                return cr;
            }
        }

        /// <summary>
        /// Help entry whose IsEnabledDelegate returns true on every call, so its enabled state
        /// never depends on the selected project.
        /// </summary>
        public static CommandTranslationReference Help
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20272; the build below is written at 20276 and then here.
                if (J.TryGetValue(20272, out result))
                    return result;

                // Tooltip title and description reuse the same PHXHELP keys as TextKey and
                // TextDetailKey, so the button text and tooltip come from one pair of resource
                // entries.
                var ctrHelp = J[20276] = new CommandTranslationReference()
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerHelpView,
                    Keys = TranslationCommandIds.CommandContainerHelpView,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "PHXHELP_TITLE",
                    TextDetailKey = "PHXHELP_MESSAGE",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_Help, typeof(LanvemexCommands))
                    {
                        IsEnabledDelegate = () => true,
                        TooltipTitle = "PHXHELP_TITLE".Translate(), 
                        TooltipDescription = "PHXHELP_MESSAGE".Translate()
                    }
                };

                // After this write, reads of Help are answered by the lookup at 20272.
                var cr = J[20272] = ctrHelp;
                return cr;
            }
        }

        /// <summary>
        /// Built like Help with the same key tip, text keys and tooltip keys; only the command and
        /// the numbers 20320 and 20324 differ. An edit to the PHXHELP resources therefore shows in
        /// both entries.
        /// </summary>
        public static CommandTranslationReference ShowTELROZOHelp
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20320, distinct from Help's 20272, so the two entries are stored and
                // returned separately.
                if (J.TryGetValue(20320, out result))
                    return result;

                // The always-true enable lambda matches Help, so both help commands stay enabled
                // in every project state.
                var ctrHelp = J[20324] = new CommandTranslationReference()
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerHelpView,
                    Keys = TranslationCommandIds.CommandContainerHelpView,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "PHXHELP_TITLE",
                    TextDetailKey = "PHXHELP_MESSAGE",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_ShowTELROZOHelp, typeof(LanvemexCommands))
                    {
                        IsEnabledDelegate = () => true,
                        TooltipTitle = "PHXHELP_TITLE".Translate(), 
                        TooltipDescription = "PHXHELP_MESSAGE".Translate()
                    }
                };

                // Stores at 20320 for the early return on later reads.
                var cr = J[20320] = ctrHelp;
                return cr;
            }
        }

        /// <summary>
        /// Image import entry; its command is enabled only while a drawing is selected and no shape
        /// is selected, checked on each evaluation of the lambda.
        /// </summary>
        public static CommandTranslationReference ImportImage
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20368, build written at 20372.
                if (J.TryGetValue(20368, out result))
                    return result;

                // The tooltip is fixed to the OFFTOOLTIP keys, with no branch on enabled state as
                // in the workflow entries. ConfigureKeytip() runs on the RibbonCommand after its
                // object initializer has set every property, DescriptionKeytip included, and its
                // return value is what Command receives.
                var ctrImportImage = J[20372] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerImportimage,
                    Keys = TranslationCommandIds.CommandContainerImportimage,
                    SmallIconResourceName = TranslationCommandIds.IconImportImage_16,
                    LargeIconResourceName = TranslationCommandIds.IconImportImage_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "LANVEMEX_IMPORTIMAGE_BUTTON_LABEL",
                    TextDetailKey = "LANVEMEX_IMPORTIMAGE_BUTTON_DETAILS",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_ImportImage, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_IMPORTIMAGE_OFFTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_IMPORTIMAGE_OFFTOOLTIP_MESSAGE".Translate(), 
                        IsEnabledDelegate = () => SelectedProject.Project.IsDrawingSelected && !SelectedProject.Project.IsShapeSelected,
                        DescriptionKeytip = TranslationCommandIds.CommandContainerImportimage
                    }
                    .ConfigureKeytip()
                };

                // Stores at 20368 so later reads skip the build and the ConfigureKeytip call.
                var cr = J[20368] = ctrImportImage;
                return cr;
            }
        }

        /// <summary>
        /// Shape import entry with the same enable rule as ImportImage: a drawing selected and no
        /// shape selected.
        /// </summary>
        public static CommandTranslationReference ImportShape
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20424, build written at 20428.
                if (J.TryGetValue(20424, out result))
                    return result;

                // Uses the EDITSHAPE tooltip keys and the ImportShape icons, both shared with
                // ImportM1plusShape. ConfigureKeytip() is again applied after DescriptionKeytip is
                // set.
                var ctrImportShape = J[20428] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerImportshape,
                    Keys = TranslationCommandIds.CommandContainerImportshape,
                    SmallIconResourceName = TranslationCommandIds.IconImportShape_16,
                    LargeIconResourceName = TranslationCommandIds.IconImportShape_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "LANVEMEX_IMPORTSHAPE_BUTTON_LABEL",
                    TextDetailKey = "LANVEMEX_IMPORTSHAPE_RESSOURCETEXT",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_ImportShape, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_EDITSHAPE_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_EDITSHAPE_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandContainerImportshape,
                        IsEnabledDelegate = () => SelectedProject.Project.IsDrawingSelected && !SelectedProject.Project.IsShapeSelected
                    }
                    .ConfigureKeytip()
                };

                // Stores at 20424 for later reads.
                var cr = J[20424] = ctrImportShape;
                return cr;
            }
        }

        /// <summary>
        /// Variant of ImportShape that shares its icons, tooltip keys and enable rule and differs
        /// only in key tip, text keys and command.
        /// </summary>
        public static CommandTranslationReference ImportM1plusShape
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20480, build written at 20484.
                if (J.TryGetValue(20480, out result))
                    return result;

                // Because the icons are shared, changing IconImportShape_16 or IconImportShape_32
                // in TranslationCommandIds changes the images of both shape-import entries.
                var ctrImportM1plusShape = J[20484] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerImportshapem1plus,
                    Keys = TranslationCommandIds.CommandContainerImportshapem1plus,
                    SmallIconResourceName = TranslationCommandIds.IconImportShape_16,
                    LargeIconResourceName = TranslationCommandIds.IconImportShape_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "LANVEMEX_IMPORTSHAPEM1PLUS_BUTTON_LABEL",
                    TextDetailKey = "LANVEMEX_IMPORTSHAPEM1PLUS_RESSOURCETEXT",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_ImportM1plusShape, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_EDITSHAPE_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_EDITSHAPE_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandContainerImportshapem1plus,
                        IsEnabledDelegate = () => SelectedProject.Project.IsDrawingSelected && !SelectedProject.Project.IsShapeSelected
                    }
                    .ConfigureKeytip()
                };

                // Stores at 20480 for later reads.
                var cr = J[20480] = ctrImportM1plusShape;
                return cr;
            }
        }

        /// <summary>
        /// Setup import entry with the drawing-selected, no-shape-selected enable rule and its own
        /// IMPORTSETUP icons, texts and key tip.
        /// </summary>
        public static CommandTranslationReference ImportSetup
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20536, build written at 20540.
                if (J.TryGetValue(20536, out result))
                    return result;

                // ConfigureKeytip() receives the command with DescriptionKeytip already set to
                // CommandContainerImportsetup.
                var ctrImportSetup = J[20540] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerImportsetup,
                    Keys = TranslationCommandIds.CommandContainerImportsetup,
                    SmallIconResourceName = TranslationCommandIds.IconImportSetup_16,
                    LargeIconResourceName = TranslationCommandIds.IconImportSetup_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_COMMAND_IMPORTSETUP_TEXT",
                    TextDetailKey = "TEXTDB_COMMAND_IMPORTSETUP_DETAILTEXT",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_ImportSetup, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_IMPORTSETUP_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_IMPORTSETUP_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandContainerImportsetup,
                        IsEnabledDelegate = () => SelectedProject.Project.IsDrawingSelected && !SelectedProject.Project.IsShapeSelected
                    }
                    .ConfigureKeytip()
                };

                // Stores at 20536 for later reads.
                var cr = J[20536] = ctrImportSetup;
                return cr;
            }
        }

        /// <summary>
        /// Needle insertion entry with the same enable rule as the import entries; the
        /// SelectedProject.Project getter must be reachable whenever the ribbon evaluates that
        /// lambda.
        /// </summary>
        public static CommandTranslationReference InsertNeedle
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20592, build written at 20596.
                if (J.TryGetValue(20592, out result))
                    return result;

                // typeof(Components.UI.LanvemexCommands) resolves from inside the Lanvemex
                // namespace to this same class, so the owner type matches the other entries.
                var ctrDrawingInsertNeedle = J[20596] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerReinsertneedle,
                    Keys = TranslationCommandIds.CommandContainerReinsertneedle,
                    SmallIconResourceName = TranslationCommandIds.IconDrawingInserNeedle_16,
                    LargeIconResourceName = TranslationCommandIds.IconDrawingInserNeedle_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TREX_NEEDLE_BUTTONLABEL",
                    TextDetailKey = "TREX_NEEDLE_ACITIVEBUTTONLABEL",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_DrawingInsertNeedle, typeof(Components.UI.LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_INSERTROWORNEEDLE_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_INSERTROWORNEEDLE_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandContainerReinsertneedle,
                        IsEnabledDelegate = () => SelectedProject.Project.IsDrawingSelected && !SelectedProject.Project.IsShapeSelected
                    }
                    .ConfigureKeytip()
                };

                // Stores at 20592 for later reads.
                var cr = J[20592] = ctrDrawingInsertNeedle;
                return cr;
            }
        }

        /// <summary>
        /// Row insertion entry that mirrors InsertNeedle with its own icons, TREX_NEWTITLE text
        /// keys, key tip and command.
        /// </summary>
        public static CommandTranslationReference InsertRow
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20648, build written at 20652.
                if (J.TryGetValue(20648, out result))
                    return result;

                // The enable lambda is evaluated on demand, not at build time, so the entry can be
                // built before a drawing exists.
                var ctrDrawingInsertRow = J[20652] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerReinsertrow,
                    Keys = TranslationCommandIds.CommandContainerReinsertrow,
                    SmallIconResourceName = TranslationCommandIds.IconDrawingInserRow_16,
                    LargeIconResourceName = TranslationCommandIds.IconDrawingInserRow_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TREX_NEWTITLE_BUTTONLABEL",
                    TextDetailKey = "TREX_NEWTITLE_ACTIVEBUTTONLABEL",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_DrawingInsertRow, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_INSERTROW_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_INSERTROW_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandContainerReinsertrow,
                        IsEnabledDelegate = () => SelectedProject.Project.IsDrawingSelected && !SelectedProject.Project.IsShapeSelected
                    }
                    .ConfigureKeytip()
                };

                // Stores at 20648 for later reads.
                var cr = J[20648] = ctrDrawingInsertRow;
                return cr;
            }
        }

        /// <summary>
        /// Entry with no TextDetailKey, no icons and no IsEnabledDelegate, and unlike the import
        /// entries it does not call ConfigureKeytip() even though DescriptionKeytip is set.
        /// </summary>
        public static CommandTranslationReference KAFromSelection
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20704, build written at 20708.
                if (J.TryGetValue(20704, out result))
                    return result;

                // Tooltip title and description are both read from
                // TEXTDB_COMMAND_KAFROMSELECTION_ONTOOLTIP_MESSAGE, so they show the same text.
                var ctrKAFromSelection = J[20708] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandContainerDefine,
                    Keys = TranslationCommandIds.CommandContainerDefine,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_COMMAND_KAFROMSELECTION_TITLE",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_KAFromSelection, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_KAFROMSELECTION_ONTOOLTIP_MESSAGE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_KAFROMSELECTION_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandContainerDefine
                    }
                };

                // Stores at 20704 for later reads.
                var cr = J[20704] = ctrKAFromSelection;
                return cr;
            }
        }

        /// <summary>
        /// Layout entry that loads the default settings; it sets only a large icon and no enable
        /// lambda, and its tooltip keys are fixed.
        /// </summary>
        public static CommandTranslationReference LoadDefaultLayoutSettings
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20736, build written at 20740.
                if (J.TryGetValue(20736, out result))
                    return result;

                var ctrLoadDefaultLayoutSettings = J[20740] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandDocumentStylesforevery,
                    Keys = TranslationCommandIds.CommandDocumentStylesforevery,
                    LargeIconResourceName = TranslationCommandIds.IconLoadDefaultLayout_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_COMMAND_LOADDEFAULTLAYOUTSETTINGS_TEXT",
                    TextDetailKey = "TEXTDB_COMMAND_LOADDEFAULTLAYOUTSETTINGS_DETAILTEXT",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_LoadDefaultLayoutSettings, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_LOADDEFAULTLAYOUTSETTINGS_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_LOADDEFAULTLAYOUTSETTINGS_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandDocumentStylesforevery
                    }
                };

                // Stores at 20736 for later reads.
                var cr = J[20736] = ctrLoadDefaultLayoutSettings;
                return cr;
            }
        }

        /// <summary>
        /// Entry for loading the last layout settings; it sets no icon resource at all, and its key
        /// tip id CommandDocumentStylesforfor differs from the other layout entries.
        /// </summary>
        public static CommandTranslationReference LoadLastLayoutSettings
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20784, build written at 20788.
                if (J.TryGetValue(20784, out result))
                    return result;

                var ctrLoadLastLayoutSettings = J[20788] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandDocumentStylesforfor,
                    Keys = TranslationCommandIds.CommandDocumentStylesforfor,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_COMMAND_LOADLASTLAYOUTSETTINGS_TEXT",
                    TextDetailKey = "TEXTDB_COMMAND_LOADLASTLAYOUTSETTINGS_DETAILTEXT",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_LoadLastLayoutSettings, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_LOADLASTLAYOUTSETTINGS_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_LOADLASTLAYOUTSETTINGS_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandDocumentStylesforfor
                    }
                };

                // Stores at 20784 for later reads.
                var cr = J[20784] = ctrLoadLastLayoutSettings;
                return cr;
            }
        }

        /// <summary>
        /// First user layout entry, with large icon IconLoadUserLayout1_32 and key tip
        /// CommandDocumentStylesforwith.
        /// </summary>
        public static CommandTranslationReference LoadUserLayoutSettings1
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20832, build written at 20836.
                if (J.TryGetValue(20832, out result))
                    return result;

                var ctrLoadUserLayoutSettings1 = J[20836] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandDocumentStylesforwith,
                    Keys = TranslationCommandIds.CommandDocumentStylesforwith,
                    LargeIconResourceName = TranslationCommandIds.IconLoadUserLayout1_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_COMMAND_LOADUSERLAYOUTSETTINGS1_TEXT",
                    TextDetailKey = "TEXTDB_COMMAND_LOADUSERLAYOUTSETTINGS1_DETAILTEXT",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_LoadUserLayoutSettings1, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_LOADUSERLAYOUTSETTINGS1_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_LOADUSERLAYOUTSETTINGS1_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandDocumentStylesforwith
                    }
                };

                // Stores at 20832 for later reads.
                var cr = J[20832] = ctrLoadUserLayoutSettings1;
                return cr;
            }
        }

        /// <summary>
        /// Second user layout entry; it shares key tip and Keys CommandDocumentStylesforwith with
        /// LoadUserLayoutSettings1 and differs in icon, text keys and command. Among all sixteen
        /// entries no lookup or build number repeats, and a new entry needs its own pair to keep
        /// that true.
        /// </summary>
        public static CommandTranslationReference LoadUserLayoutSettings2
        {
            get
            {
                CommandTranslationReference result;
                // Lookup at 20880, build written at 20884.
                if (J.TryGetValue(20880, out result))
                    return result;

                var ctrLoadUserLayoutSettings2 = J[20884] = new CommandTranslationReference
                {
                    KeyTipTranslationId = TranslationCommandIds.CommandDocumentStylesforwith,
                    Keys = TranslationCommandIds.CommandDocumentStylesforwith,
                    LargeIconResourceName = TranslationCommandIds.IconLoadUserLayout2_32,
                    ResourceManager = Lanvemex.Translation.Pool.CommonText.ResourceManager,
                    TextKey = "TEXTDB_COMMAND_LOADUSERLAYOUTSETTINGS2_TEXT",
                    TextDetailKey = "TEXTDB_COMMAND_LOADUSERLAYOUTSETTINGS2_DETAILTEXT",
                    Command = new RibbonCommand(LanvemexUIMultilingualService.Command_LoadUserLayoutSettings2, typeof(LanvemexCommands))
                    {
                        TooltipTitle = "TEXTDB_COMMAND_LOADUSERLAYOUTSETTINGS2_ONTOOLTIP_TITLE".Translate(), 
                        TooltipDescription = "TEXTDB_COMMAND_LOADUSERLAYOUTSETTINGS2_ONTOOLTIP_MESSAGE".Translate(), 
                        DescriptionKeytip = TranslationCommandIds.CommandDocumentStylesforwith
                    }
                };

                // Stores at 20880 so the next read returns this instance from the lookup.
                var cr = J[20880] = ctrLoadUserLayoutSettings2;
                return cr;
            }
        }
    }
}
