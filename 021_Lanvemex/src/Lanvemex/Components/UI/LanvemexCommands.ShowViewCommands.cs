/*
 * Builds the ribbon command descriptors for a set of view-showing commands on first request and
 * caches each one in J under a fixed integer key, so later reads of the same property return the
 * stored CommandTranslationReference. Every getter takes the same path: look up its key and, on a
 * miss, create a reference holding menu and toolbar group ids, text identifiers and a
 * RibbonCommand with icons, a size definition and translated texts, then store it and return it.
 * Icon choice reads TranslationManager.ShowTranslationIds and Preferences.IsIconColorSchemeEnabled
 * only while an entry is being built. Each key used in this file is distinct.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Contains a list of commands, which are used in Lanvemex.Vision
    /// </summary>
    public partial class LanvemexCommands
    {
        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowKnittingElements command.
        /// </summary>
        public static CommandTranslationReference ShowKnittingElements
        {
            // The first read builds the entry and stores it under 22528. Any later read that finds
            // the key in J gets back that same instance, so callers can compare or reuse it by
            // reference.
            get
            {
                // d is only meaningful when the lookup hits. On a miss it is replaced by the newly
                // built instance before the return, so the value the lookup left in it never
                // reaches the caller.
                CommandTranslationReference d;
                // Key 22528 is this command's slot in J. If another getter used the same key, both
                // properties would return whichever instance was stored first, and the second
                // command's settings would never be seen.
                if (!J.TryGetValue(22528, out d))
                {
                    // The chained assignment writes the new reference into J and gives the same
                    // object to d2. Storing before returning means the next read takes the cached
                    // branch instead of building a second instance with a second RibbonCommand.
                    CommandTranslationReference d2 = (J[22528] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWKNITTEXT_KIE_NAME_31847",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWKNITTEXT_KIE_NAME_10215",
                        Command = new RibbonCommand("VovKnitText_KnittingElements", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovKnitText_KnittingElements_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovKnitText_KnittingElements_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovKnitText_KnittingElements_20x20.png", "Images/30x30/vovKnitText_KnittingElements_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWKNITTEXT_KIE_NAME_31847),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWKNITTEXT_KIE_NAME_10215)
                        }
                    });
                    // Copying d2 into d lets the single return below serve both the cache-hit and
                    // the freshly-built paths.
                    d = d2;
                }
                // The result is the cached instance on a hit or the one just stored on a miss.
                // Both paths return the object held in J under 22528.
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowKnitExplorerFavoritesToolwindow command.
        /// </summary>
        public static CommandTranslationReference ShowKnitExplorerFavoritesToolwindow
        {
            get
            {
                CommandTranslationReference d;
                // A miss on 22576 is the only case in which this getter constructs anything. Every
                // other read is a lookup and a return.
                if (!J.TryGetValue(22576, out d))
                {
                    // Each image name is picked by the condition ShowTranslationIds ||
                    // !IsIconColorSchemeEnabled. With ShowTranslationIds false and
                    // IsIconColorSchemeEnabled true, the condition is false || false = false, so
                    // the small icon is "Images/20x20/vovaovFavoriteListToolWindow_20x20.png".
                    // With ShowTranslationIds true, the Debug_20x20 image is chosen whatever the
                    // preference says. Because the choice happens only here, a setting changed
                    // after the entry is cached does not alter it.
                    CommandTranslationReference d2 = (J[22576] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWFAVORITES_KE_NAME_29638",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWFAVORITES_KE_NAME_57205",
                        Command = new RibbonCommand("VovFavoritesKE_FavoriteListToolwindow", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovaovFavoriteListToolWindow_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovaovFavoriteListToolWindow_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovaovFavoriteListToolWindow_20x20.png", "Images/30x30/vovaovFavoriteListToolWindow_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWFAVORITES_KE_NAME_29638),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWFAVORITES_KE_NAME_57205)
                        }
                    });
                    d = d2;
                }
                // The same instance is handed out for as long as J keeps key 22576.
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowShapes command.
        /// </summary>
        public static CommandTranslationReference ShowShapes
        {
            get
            {
                CommandTranslationReference d;
                // Key 22624 must stay distinct from the other keys in this file so the ShowShapes
                // entry is not confused with another command's entry.
                if (!J.TryGetValue(22624, out d))
                {
                    // SizeDefinition is always computed from the command-specific 20x20 and 30x30
                    // paths, even when the displayed icons are the Debug images. The ribbon size
                    // therefore does not depend on which icon the condition picks. The third
                    // argument to GetRibbonSizeDefinitionFromImageSources is passed as null.
                    CommandTranslationReference d2 = (J[22624] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWSHAPES_KE_NAME_36120",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWSHAPES_KE_NAME_41929",
                        Command = new RibbonCommand("VovShapes_ShapeCategoryToolwindow", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vov_shapecategorytoolwindow_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vov_shapecategorytoolwindow_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vov_shapecategorytoolwindow_20x20.png", "Images/30x30/vov_shapecategorytoolwindow_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWSHAPES_KE_NAME_36120),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWSHAPES_KE_NAME_41929)
                        }
                    });
                    // After this assignment, d and the entry stored under 22624 are the same
                    // object.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowPatternElements command.
        /// </summary>
        public static CommandTranslationReference ShowPatternElements
        {
            get
            {
                CommandTranslationReference d;
                // On a hit for 22672 the stored reference is returned unchanged. Nothing in it is
                // rebuilt or refreshed.
                if (!J.TryGetValue(22672, out d))
                {
                    // MenuTextIdentifier and ToolTipTextIdentifier repeat, as string literals, the
                    // names of the TranslationCommandIds members passed to MenuText and
                    // ToolTipText below. Renaming one side without the other leaves the string and
                    // the reference pointing at different identifiers.
                    CommandTranslationReference d2 = (J[22672] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWMUSTERTEXT_KIE_NAME_47205",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWMUSTERTEXT_KIE_NAME_32187",
                        Command = new RibbonCommand("VovMustertext_KnittedStructureElements", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovMusterText_KnittedStructureElements_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovMusterText_KnittedStructureElements_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovMusterText_KnittedStructureElements_20x20.png", "Images/30x30/vovMusterText_KnittedStructureElements_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWMUSTERTEXT_KIE_NAME_47205),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWMUSTERTEXT_KIE_NAME_32187)
                        }
                    });
                    // d now holds the new entry, so the return below serves the first caller the
                    // same object later callers will receive.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowKnittingElementSymbols command.
        /// </summary>
        public static CommandTranslationReference ShowKnittingElementSymbols
        {
            get
            {
                CommandTranslationReference d;
                // Key 22720 selects the ShowKnittingElementSymbols entry. The lookup either finds
                // the instance built by an earlier read or falls through to build it.
                if (!J.TryGetValue(22720, out d))
                {
                    // Menu and tooltip both use IDS_MENU_VOVIEWSTITCHTABLE_KIE_NAME_35494, in the
                    // string identifiers and in the StringTranslationReference objects. The
                    // tooltip therefore shows the same translated text as the menu entry.
                    CommandTranslationReference d2 = (J[22720] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWSTITCHTABLE_KIE_NAME_35494",
                        ToolTipTextIdentifier = "IDS_MENU_VOVIEWSTITCHTABLE_KIE_NAME_35494",
                        Command = new RibbonCommand("VovStitchtable_KnittingElementSymbols", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovStitchtable_KnittingElementSymbols_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovStitchtable_KnittingElementSymbols_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovStitchtable_KnittingElementSymbols_20x20.png", "Images/30x30/vovStitchtable_KnittingElementSymbols_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWSTITCHTABLE_KIE_NAME_35494),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWSTITCHTABLE_KIE_NAME_35494)
                        }
                    });
                    // Assigning here keeps the single exit point, so both paths return through d.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowNeedleActions command.
        /// </summary>
        public static CommandTranslationReference ShowNeedleActions
        {
            get
            {
                CommandTranslationReference d;
                // Key 22768 is the slot for ShowNeedleActions.
                if (!J.TryGetValue(22768, out d))
                {
                    // The RibbonCommand name "VovWorkflowtools_WorkflowTools" and its icon files
                    // do not carry the property name ShowNeedleActions. Code that looks the
                    // command up by its name string must use that string, not the property name.
                    CommandTranslationReference d2 = (J[22768] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWWORKFLOWTOOLS_KE_NAME_19282",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWWORKFLOWTOOLS_KE_NAME_1615",
                        Command = new RibbonCommand("VovWorkflowtools_WorkflowTools", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovWorkflowtools_WorkflowTools_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovWorkflowtools_WorkflowTools_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovWorkflowtools_WorkflowTools_20x20.png", "Images/30x30/vovWorkflowtools_WorkflowTools_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWWORKFLOWTOOLS_KE_NAME_19282),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWWORKFLOWTOOLS_KE_NAME_1615)
                        }
                    });
                    // From here on, J under 22768 and the returned value refer to one instance.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowStitchNotationViewExp command.
        /// </summary>
        public static CommandTranslationReference ShowStitchNotationViewExp
        {
            get
            {
                CommandTranslationReference d;
                // Key 22816 belongs to the stitch-notation Exp variant. Its Tech counterpart uses
                // 22864, so the two are cached separately and can be shown independently.
                if (!J.TryGetValue(22816, out d))
                {
                    // This entry is grouped under IDS_SIMULATE_MENU and IDS_SIMULATE_TOOLBAR
                    // rather than MenuKnitting and ToolKnitting. That places it with the other
                    // simulate-group commands in this file: the Tech variant, the two fabric views
                    // and ShowRootState.
                    CommandTranslationReference d2 = (J[22816] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.IDS_SIMULATE_MENU,
                        ToolGroupId = TranslationCommandIds.IDS_SIMULATE_TOOLBAR,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWMASCHENSCHEMAEXP_KIE_NAME_42156",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWMASCHENSCHEMAEXP_KIE_NAME_32257",
                        Command = new RibbonCommand("VovMaschenschemaExp_StitchNotationView", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovMaschenschemaExp_StitchNotationView_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovMaschenschemaExp_StitchNotationView_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovMaschenschemaExp_StitchNotationView_20x20.png", "Images/30x30/vovMaschenschemaExp_StitchNotationView_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWMASCHENSCHEMAEXP_KIE_NAME_42156),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWMASCHENSCHEMAEXP_KIE_NAME_32257)
                        }
                    });
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowStitchNotationViewTech command.
        /// </summary>
        public static CommandTranslationReference ShowStitchNotationViewTech
        {
            get
            {
                CommandTranslationReference d;
                // A hit on 22864 returns the Tech entry built by an earlier read.
                if (!J.TryGetValue(22864, out d))
                {
                    // This entry differs from ShowStitchNotationViewExp only in its key, its text
                    // identifiers, its command name and its image files. Group ids and the
                    // icon-selection rule are the same.
                    CommandTranslationReference d2 = (J[22864] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.IDS_SIMULATE_MENU,
                        ToolGroupId = TranslationCommandIds.IDS_SIMULATE_TOOLBAR,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWMASCHENSCHEMATECH_KIE_NAME_1741",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWMASCHENSCHEMATECH_KIE_NAME_62581",
                        Command = new RibbonCommand("VovMaschenschemaTech_StitchNotationView", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovMaschenschemaTech_StitchNotationView_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovMaschenschemaTech_StitchNotationView_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovMaschenschemaTech_StitchNotationView_20x20.png", "Images/30x30/vovMaschenschemaTech_StitchNotationView_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWMASCHENSCHEMATECH_KIE_NAME_1741),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWMASCHENSCHEMATECH_KIE_NAME_62581)
                        }
                    });
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowFabricViewExp command.
        /// </summary>
        public static CommandTranslationReference ShowFabricViewExp
        {
            get
            {
                CommandTranslationReference d;
                // Key 22912 caches the fabric-view Exp command, separate from the Tech variant
                // under 22960.
                if (!J.TryGetValue(22912, out d))
                {
                    // The command name "VovWarenbildExp_FabricView" and the image base name
                    // "vovWarenbildExp_FabricView" match here. The size definition and both
                    // display icons come from that one base name, in its 20x20 and 30x30 folders.
                    CommandTranslationReference d2 = (J[22912] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.IDS_SIMULATE_MENU,
                        ToolGroupId = TranslationCommandIds.IDS_SIMULATE_TOOLBAR,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWWARENBILDEXP_KIE_NAME_59330",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWWARENBILDEXP_KIE_NAME_53309",
                        Command = new RibbonCommand("VovWarenbildExp_FabricView", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovWarenbildExp_FabricView_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovWarenbildExp_FabricView_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovWarenbildExp_FabricView_20x20.png", "Images/30x30/vovWarenbildExp_FabricView_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWWARENBILDEXP_KIE_NAME_59330),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWWARENBILDEXP_KIE_NAME_53309)
                        }
                    });
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowFabricViewTech command.
        /// </summary>
        public static CommandTranslationReference ShowFabricViewTech
        {
            get
            {
                CommandTranslationReference d;
                // A miss on 22960 leads to building the Tech fabric-view entry once. Later reads
                // reuse it.
                if (!J.TryGetValue(22960, out d))
                {
                    // The group ids match the Exp variant, so both fabric views land in the same
                    // simulate menu and toolbar groups and differ only in their texts and icons.
                    CommandTranslationReference d2 = (J[22960] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.IDS_SIMULATE_MENU,
                        ToolGroupId = TranslationCommandIds.IDS_SIMULATE_TOOLBAR,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWWARENBILDTECH_KIE_NAME_24120",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWWARENBILDTECH_KIE_NAME_45611",
                        Command = new RibbonCommand("VovWarenbildTech_FabricView", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovWarenbildTech_FabricView_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovWarenbildTech_FabricView_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovWarenbildTech_FabricView_20x20.png", "Images/30x30/vovWarenbildTech_FabricView_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWWARENBILDTECH_KIE_NAME_24120),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWWARENBILDTECH_KIE_NAME_45611)
                        }
                    });
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowPatternRows command.
        /// </summary>
        public static CommandTranslationReference ShowPatternRows
        {
            get
            {
                CommandTranslationReference d;
                // Key 23008 caches ShowPatternRows. Like the other getters, the entry is created
                // only when the key is absent.
                if (!J.TryGetValue(23008, out d))
                {
                    // This entry sets no MenuTextIdentifier, no ToolTipTextIdentifier and no
                    // SmallImageSourceName or MediumImageSourceName. Those members are left as the
                    // constructors give them. Its size definition is computed from the Debug
                    // images, and its texts come only from the two StringTranslationReference
                    // objects.
                    CommandTranslationReference d2 = (J[23008] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        Command = new RibbonCommand("VovMusterreihen_KnittedStructureRows", typeof(LanvemexCommands))
                        {
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/Debug_20x20.png", "Images/30x30/Debug_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWMUSTERREIHEN_KIE_NAME_6305),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWMUSTERREIHEN_KIE_NAME_63027)
                        }
                    });
                    // d takes the new instance so that it is returned together with the entry just
                    // stored in J.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowRacking command.
        /// </summary>
        public static CommandTranslationReference ShowRacking
        {
            get
            {
                CommandTranslationReference d;
                // Key 23032 selects the ShowRacking entry.
                if (!J.TryGetValue(23032, out d))
                {
                    // This is the only entry in this file that sets ContextMenuGroupId and
                    // StatusBarText. It is registered for a context-menu group as well as menu and
                    // toolbar groups, and it carries a status bar text from
                    // IDS_STATUSBAR_VOVIEWJACQUARDEINZUG_KIE_NAME. Its icons use the base name
                    // vovJacquardeinzug_MachineProgram, which differs from the command name
                    // string.
                    CommandTranslationReference d2 = (J[23032] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        ContextMenuGroupId = TranslationCommandIds.ContextMenuKnitting,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWJACQUARDEINZUG_KIE_NAME_18742",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWJACQUARDEINZUG_KIE_NAME_38611",
                        Command = new RibbonCommand("VovJacquardeinzug_UniversalJacquardGUI_Knitting", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovJacquardeinzug_MachineProgram_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovJacquardeinzug_MachineProgram_30x30.png"),
                            StatusBarText = new StringTranslationReference(TranslationCommandIds.IDS_STATUSBAR_VOVIEWJACQUARDEINZUG_KIE_NAME),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovJacquardeinzug_MachineProgram_20x20.png", "Images/30x30/vovJacquardeinzug_MachineProgram_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWJACQUARDEINZUG_KIE_NAME_18742),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWJACQUARDEINZUG_KIE_NAME_38611)
                        }
                    });
                    // Both the cache slot 23032 and d now hold the instance built above.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowRootState command.
        /// </summary>
        public static CommandTranslationReference ShowRootState
        {
            get
            {
                CommandTranslationReference d;
                // A hit on 23088 returns the stored ShowRootState entry without reading the icon
                // settings again.
                if (!J.TryGetValue(23088, out d))
                {
                    // This entry uses the simulate group ids like the stitch-notation and
                    // fabric-view entries. Its icons follow the same rule: the Debug image when
                    // translation ids are shown or the color scheme is off, otherwise the
                    // vovRundgewirktExp_RootState images.
                    CommandTranslationReference d2 = (J[23088] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.IDS_SIMULATE_MENU,
                        ToolGroupId = TranslationCommandIds.IDS_SIMULATE_TOOLBAR,
                        MenuTextIdentifier = "IDS_MENU_VOVIEWRUNDGEWIRKTEXP_KIE_NAME_58419",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_VOVIEWRUNDGEWIRKTEXP_KIE_NAME_58655",
                        Command = new RibbonCommand("VovRundgewirktExp_RootState", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovRundgewirktExp_RootState_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovRundgewirktExp_RootState_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovRundgewirktExp_RootState_20x20.png", "Images/30x30/vovRundgewirktExp_RootState_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VOVIEWRUNDGEWIRKTEXP_KIE_NAME_58419),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_VOVIEWRUNDGEWIRKTEXP_KIE_NAME_58655)
                        }
                    });
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowShapeAttributes command.
        /// </summary>
        public static CommandTranslationReference ShowShapeAttributes
        {
            get
            {
                CommandTranslationReference d;
                // Key 23136 is the slot for ShowShapeAttributes.
                if (!J.TryGetValue(23136, out d))
                {
                    // Both the menu and the tooltip use IDS_TOOLTIP_SHAPEFORMAT, as literals and
                    // as StringTranslationReference ids. The menu text and tooltip therefore
                    // resolve to the same translated string.
                    CommandTranslationReference d2 = (J[23136] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_TOOLTIP_SHAPEFORMAT",
                        ToolTipTextIdentifier = "IDS_TOOLTIP_SHAPEFORMAT",
                        Command = new RibbonCommand("VovShapeformat_ShapeAttributes", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovShapeFormat_ShapeAttributes_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovShapeFormat_ShapeAttributes_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovShapeFormat_ShapeAttributes_20x20.png", "Images/30x30/vovShapeFormat_ShapeAttributes_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_SHAPEFORMAT),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_TOOLTIP_SHAPEFORMAT)
                        }
                    });
                    // d receives the stored instance so the shared return below serves the miss
                    // path.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowStatusbar command.
        /// </summary>
        public static CommandTranslationReference ShowStatusbar
        {
            get
            {
                CommandTranslationReference d;
                // Key 23184 caches ShowStatusbar.
                if (!J.TryGetValue(23184, out d))
                {
                    // The group ids are MenuSimulate and ToolSimulate, not the IDS_SIMULATE_MENU
                    // and IDS_SIMULATE_TOOLBAR ids used by other entries here. As with
                    // ShowPatternRows, no text identifiers or display image names are set, and the
                    // size definition comes from the Debug images. The menu and tooltip share
                    // IDS_MENU_VIEWSTATUSBAREXP_KIE_NAME_28768.
                    CommandTranslationReference d2 = (J[23184] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuSimulate,
                        ToolGroupId = TranslationCommandIds.ToolSimulate,
                        Command = new RibbonCommand("ViewStatusbarExp_Statusbar", typeof(LanvemexCommands))
                        {
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/Debug_20x20.png", "Images/30x30/Debug_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VIEWSTATUSBAREXP_KIE_NAME_28768),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VIEWSTATUSBAREXP_KIE_NAME_28768)
                        }
                    });
                    // d now holds the entry stored under 23184.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowTableColor command.
        /// </summary>
        public static CommandTranslationReference ShowTableColor
        {
            get
            {
                CommandTranslationReference d;
                // Key 23208 caches ShowTableColor. Like every getter here, it returns the stored
                // instance when one is present.
                if (!J.TryGetValue(23208, out d))
                {
                    // Menu and tooltip both use IDS_MENU_VIEWCOLORCHOICETABLE__53383, and the
                    // image base name vovColorChoiceTable differs from the command name
                    // "ViewColorChoiceTable_ColorChoice".
                    CommandTranslationReference d2 = (J[23208] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_MENU_VIEWCOLORCHOICETABLE__53383",
                        ToolTipTextIdentifier = "IDS_MENU_VIEWCOLORCHOICETABLE__53383",
                        Command = new RibbonCommand("ViewColorChoiceTable_ColorChoice", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovColorChoiceTable_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovColorChoiceTable_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovColorChoiceTable_20x20.png", "Images/30x30/vovColorChoiceTable_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VIEWCOLORCHOICETABLE__53383),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VIEWCOLORCHOICETABLE__53383)
                        }
                    });
                    // d takes the newly built entry before the return.
                    d = d2;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns the cached CommandTranslationReference that represents the ShowTablePatternColors command.
        /// </summary>
        public static CommandTranslationReference ShowTablePatternColors
        {
            get
            {
                CommandTranslationReference d;
                // Key 23256 caches ShowTablePatternColors and is the highest key used in this
                // file.
                if (!J.TryGetValue(23256, out d))
                {
                    // Menu and tooltip share IDS_MENU_VIEWMUSTERCOLORS_40466. The colored icons
                    // use the base name vovMusterColors, shown unless ShowTranslationIds is set or
                    // the icon color scheme is disabled.
                    CommandTranslationReference d2 = (J[23256] = new CommandTranslationReference
                    {
                        MenuGroupId = TranslationCommandIds.MenuKnitting,
                        ToolGroupId = TranslationCommandIds.ToolKnitting,
                        MenuTextIdentifier = "IDS_MENU_VIEWMUSTERCOLORS_40466",
                        ToolTipTextIdentifier = "IDS_MENU_VIEWMUSTERCOLORS_40466",
                        Command = new RibbonCommand("ViewMusterColors_PatternColors", typeof(LanvemexCommands))
                        {
                            SmallImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/20x20/Debug_20x20.png" : "Images/20x20/vovMusterColors_20x20.png"),
                            MediumImageSourceName = ((TranslationManager.ShowTranslationIds || !Preferences.IsIconColorSchemeEnabled) ? "Images/30x30/Debug_30x30.png" : "Images/30x30/vovMusterColors_30x30.png"),
                            SizeDefinition = RibbonControlService.GetRibbonSizeDefinitionFromImageSources("Images/20x20/vovMusterColors_20x20.png", "Images/30x30/vovMusterColors_30x30.png", null),
                            MenuText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VIEWMUSTERCOLORS_40466),
                            ToolTipText = new StringTranslationReference(TranslationCommandIds.IDS_MENU_VIEWMUSTERCOLORS_40466)
                        }
                    });
                    d = d2;
                }
                // The returned object is the one J holds under 23256, whether it was just built or
                // found there.
                return d;
            }
        }
    }
}
