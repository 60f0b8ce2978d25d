/*
 * Lazily builds and caches one CommandTranslationReference per ribbon or context-menu command,
 * each paired with a RibbonCommand carrying a label, a tooltip, a command object and two images.
 * Every static property follows the same path: derive an integer key, look it up in the shared
 * _commands cache, and on a miss build the reference, attach its RibbonCommand, store it under
 * that key and return it. Later reads return the cached instance unchanged. The reference's
 * translation ids must be set before the RibbonCommand is built, because the label and some
 * tooltip titles are computed from them. Keys must differ between properties, or one property will
 * hand back another's cached entry.
 */
using System;
using System.ComponentModel;
using Lanvemex.Translation;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.IO;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Plaintext for Context menu commands.
    /// </summary>
    public partial class LanvemexCommands
    {
        /// <summary>
        /// Gets the context menu command for a particular needle type.
        /// </summary>
        public static CommandTranslationReference ShowNeedleOccupancyContextMenu
        {
            // Needle occupancy entry. The label is the string form of the singular id
            // NeedleOccupancy. The tooltip title is TranslationManager's text for the plural id
            // NeedleOccupancies. Label and tooltip therefore come from different ids and through
            // different routes.
            get
            {
                // ctr is assigned either by TryGetValue on a hit or by the builder on a miss, so
                // it is always set before the return.
                CommandTranslationReference ctr;
                // The cache key is the hash code of the constant, not the constant itself. It is
                // recomputed on every read, so it has to come out the same each time for the
                // stored entry to be found again.
                var translationId = Constants.ShowNeedleOccupancyContextMenu.GetHashCode();

                // On a hit the stored reference is returned as is. Any property a caller changes
                // on it therefore persists for all later reads of this property.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    // The chained Set calls assign the three translation ids on the new reference.
                    // The singular id is the one the label below is built from.
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.NeedleOccupancy)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.NeedleOccupancies)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.NeedleOccupancy);
                    // The command is registered as "ShowNeedleOccupancyContextMenu" with
                    // LanvemexCommands as owner type. Its lambdas read ctr, so ctr must already
                    // hold its ids at this point.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("ShowNeedleOccupancyContextMenu", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.NeedleOccupancies),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));  


                    // The entry is stored only after its RibbonCommand is attached, so a cached
                    // entry always carries one. If the builder throws, nothing is stored and the
                    // next read tries the build again.
                    _commands.Add(translationId, ctr);
                }
                // Every read after the first successful build returns this same instance.
                return ctr;
            }
        }

        /// <summary>
        /// Gets the context menu command for showing the yarn track.
        /// </summary> 
        public static CommandTranslationReference ShowYarnCarrierMovementsContextMenu
        {
            // Yarn carrier movements entry. Its plural and singular ids are both
            // YarnCarrierMovements, and the label is that id's string form. The tooltip title is
            // the translated text of ShowYarnCarrierMovementsCaption, the same id used as the
            // source id.
            get
            {
                CommandTranslationReference ctr;
                // The key comes from ShowYarnContextMenu, the same name the RibbonCommand below is
                // registered under, not from the property's own name.
                var translationId = Constants.ShowYarnContextMenu.GetHashCode();

                // A hit skips the builder entirely, so the builder runs to completion at most once
                // for this key.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    // The source id and the text ids differ here. The caption id is the source,
                    // while YarnCarrierMovements serves as both plural and singular text.
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.ShowYarnCarrierMovementsCaption)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.YarnCarrierMovements)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.YarnCarrierMovements);
                    // The command is registered as "ShowYarnContextMenu". Its images use the same
                    // two resource paths as every entry here: materials.png for the large image
                    // and materials16.png for the small one.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("ShowYarnContextMenu", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                             .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                 Title = TranslationManager.GetTextById(TranslationCommandIds.ShowYarnCarrierMovementsCaption),
                                 Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is stored under the key computed at the top of the getter, which
                    // keeps later lookups consistent with this store.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Anchor points dialog entry. Unlike the plain entries, it also sets ReferenceText and
        /// IsNotReferenceText. Its label and tooltip title come from String.Format, using the
        /// singular id's string form as the format and one of those two texts as the only argument.
        /// </summary>
        public static CommandTranslationReference ShowAnchorPointsDialog
        {
            get
            {
                CommandTranslationReference ctr;
                // The key is the hash of Constants.ShowAnchorPointsDialog. The
                // TranslationCommandIds member of the same name is a separate value and plays no
                // part in the key.
                var translationId = Constants.ShowAnchorPointsDialog.GetHashCode();

                // On a miss, the reference and its command are built together and cached under
                // that hash.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    // ReferenceText receives LANGTEXT.ANCHOR_POINT and IsNotReferenceText receives
                    // LANGTEXT.ANCHOR_POINTS. The format calls below choose between them, so both
                    // must be set before the command is built.
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.ShowAnchorPointsDialog)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.GlobalAnchorPoints)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.GlobalAnchorPointText)
                        .Set( cmd => cmd.ReferenceText = LANGTEXT.ANCHOR_POINT)
                        .Set(cmd => cmd.IsNotReferenceText = LANGTEXT.ANCHOR_POINTS);
                    // IsNotReferenceText is the condition of the conditional operator, so its type
                    // must be usable as a bool. When it is true its own value is passed; otherwise
                    // ReferenceText's value is. String.Format substitutes that value for {0}: the
                    // format "{0} list" with the value "X" gives "X list". A format without {0}
                    // ignores the argument, and a format using {1} or higher throws
                    // FormatException, which aborts the build before anything is cached.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("ShowAnchorPointsDialog", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = String.Format(ctr.TextTranslationSingularId.Value.ToString(), (ctr.IsNotReferenceText? ctr.IsNotReferenceText.value  : ctr.ReferenceText.value)))
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = String.Format(ctr.TextTranslationSingularId.Value.ToString(), (ctr.IsNotReferenceText ? ctr.IsNotReferenceText.value : ctr.ReferenceText.value)),
                                Description = ""
                                })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // Only a fully formatted entry reaches the cache, because a format failure
                    // above would have thrown first.
                    _commands.Add(translationId, ctr);
                }
                // Later reads return the label and tooltip exactly as they were formatted here.
                return ctr;
            }
        }

        /// <summary>
        /// Reset-to-yarn-colour entry. Its label and tooltip use the same String.Format scheme as
        /// the anchor-points entry and are fed the same ANCHOR_POINT and ANCHOR_POINTS texts. Its
        /// format string therefore receives one of those two values as {0}.
        /// </summary>
        public static CommandTranslationReference ResetToYarnColor
        {
            get
            {
                CommandTranslationReference ctr;
                // The key is derived from ResetToYarnColor, but the RibbonCommand below is
                // registered as "ResetColorToYarn". The cache key and the command name are spelled
                // differently, so a search for one will not find the other.
                var translationId = Constants.ResetToYarnColor.GetHashCode();

                // A miss builds the entry once. A hit returns the cached one along with its
                // already formatted label.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    // This entry uses three distinct ids: the caption id as source,
                    // ResetColorToYarnColor as plural text, and ResetColorToSingleYarnColor as the
                    // singular text that becomes the format string.
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.ResetColorToYarnCaption)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.ResetColorToYarnColor)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.ResetColorToSingleYarnColor)
                        .Set(cmd => cmd.ReferenceText = LANGTEXT.ANCHOR_POINT)
                        .Set(cmd => cmd.IsNotReferenceText = LANGTEXT.ANCHOR_POINTS);
                    // The label and the tooltip title are computed by identical expressions, so
                    // they come out equal. Changing one without the other makes them diverge.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("ResetColorToYarn", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = String.Format(ctr.TextTranslationSingularId.Value.ToString(), (ctr.IsNotReferenceText ? ctr.IsNotReferenceText.value : ctr.ReferenceText.value)))
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                             .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                 Title = String.Format(ctr.TextTranslationSingularId.Value.ToString(), (ctr.IsNotReferenceText ? ctr.IsNotReferenceText.value : ctr.ReferenceText.value)),
                                 Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is stored under the ResetToYarnColor hash, not under the command
                    // name.
                    _commands.Add(translationId, ctr);
                }
                // Every read returns the same reference and the same command object.
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command New Menu Item
        /// </summary>
        public static CommandTranslationReference NewMenuItemRibbonTemplateEdit
        {
            // New item of the template-edit ribbon. Each template-edit property from here through
            // the delete-row entry uses a single id for source, plural and singular text. The
            // label is that id's string form, and the tooltip title is TranslationManager's text
            // for the same id.
            get
            {
                CommandTranslationReference ctr;
                // The key comes from the Constants member TemplateEditRibbonNew. The
                // TranslationCommandIds member of the same name supplies the texts but is a
                // separate value.
                var translationId = Constants.TemplateEditRibbonNew.GetHashCode();

                // A miss builds the entry; a hit returns the cached one.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    // All three id slots get the same value, so the singular id used for the label
                    // equals the source id.
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonNew)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonNew)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonNew);
                    // The command is registered as "NewMenuItemRibbonTemplateEdit", the same as
                    // the property name. Each template-edit entry follows this naming rule.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("NewMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonNew),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonNew hash.
                    _commands.Add(translationId, ctr);
                }
                // The same instance comes back on every later read.
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Open Menu Item
        /// </summary>
        public static CommandTranslationReference OpenMenuItemRibbonTemplateEdit
        {
            // Open item. It uses the same single-id scheme, with TemplateEditRibbonOpen as both
            // the key's constant name and the text id.
            get
            {
                CommandTranslationReference ctr;
                // The key must not collide with any other property's hash, or this getter would
                // return that property's entry.
                var translationId = Constants.TemplateEditRibbonOpen.GetHashCode();

                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonOpen)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonOpen)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonOpen);
                    // The DelegateCommand is created once inside the builder. Every later read
                    // returns the ribbon command bound to that same command object.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("OpenMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonOpen),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is stored only after the label, tooltip and images have been
                    // assigned.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Save Menu Item
        /// </summary>
        public static CommandTranslationReference SaveMenuItemRibbonTemplateEdit
        {
            // Save item. Key, text id and command name all follow the TemplateEditRibbonSave and
            // SaveMenuItemRibbonTemplateEdit pattern.
            get
            {
                CommandTranslationReference ctr;
                // The hash is recomputed on each read and then used for both the lookup and the
                // store.
                var translationId = Constants.TemplateEditRibbonSave.GetHashCode();

                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonSave)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonSave)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonSave);
                    // The tooltip description is an empty string, as it is for every entry here,
                    // so only the title carries text.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("SaveMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonSave),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonSave hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Save As Menu Item
        /// </summary>
        public static CommandTranslationReference SaveAsMenuItemRibbonTemplateEdit
        {
            // Save As item. It is built exactly like the Save item, only with the SaveAs ids and
            // names.
            get
            {
                CommandTranslationReference ctr;
                // The SaveAs constant gives a key distinct from Save's only if the two hashes
                // differ.
                var translationId = Constants.TemplateEditRibbonSaveAs.GetHashCode();

                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonSaveAs)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonSaveAs)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonSaveAs);
                    // A new BitmapValueCommandImage is created for each size in each entry.
                    // Entries share the image paths but not the image objects.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("SaveAsMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonSaveAs),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is stored for reuse by later reads.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Save All Menu Item
        /// </summary>
        public static CommandTranslationReference SaveAllMenuItemRibbonTemplateEdit
        {
            // Save All item. It uses the single-id scheme with TemplateEditRibbonSaveAll.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonSaveAll.GetHashCode();

                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonSaveAll)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonSaveAll)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonSaveAll);
                    // The label and the tooltip title come from the same id by different routes:
                    // the label from the raw ToString() result, the title from GetTextById.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("SaveAllMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonSaveAll),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonSaveAll hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Close Menu Item
        /// </summary>
        public static CommandTranslationReference CloseMenuItemRibbonTemplateEdit
        {
            // Close item. It uses the single-id scheme with TemplateEditRibbonClose.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonClose.GetHashCode();

                // A hit returns the cached reference without rebuilding its command.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonClose)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonClose)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonClose);
                    // The command is registered as "CloseMenuItemRibbonTemplateEdit" with
                    // LanvemexCommands as owner type.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("CloseMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonClose),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is stored after the RibbonCommand is attached, so a cached entry
                    // never lacks one.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Close All Menu Item
        /// </summary>
        public static CommandTranslationReference CloseAllMenuItemRibbonTemplateEdit
        {
            // Close All item. It uses the single-id scheme with TemplateEditRibbonCloseAll.
            get
            {
                CommandTranslationReference ctr;
                // CloseAll and Close need different hashes to keep separate cache entries.
                var translationId = Constants.TemplateEditRibbonCloseAll.GetHashCode();

                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonCloseAll)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonCloseAll)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonCloseAll);
                    // The label and title derive from TemplateEditRibbonCloseAll, and the images
                    // are the shared materials pair.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("CloseAllMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonCloseAll),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonCloseAll hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Exit Menu Item
        /// </summary>
        public static CommandTranslationReference ExitMenuItemRibbonTemplateEdit
        {
            // Exit item. It uses the single-id scheme with TemplateEditRibbonExit.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonExit.GetHashCode();

                // The build runs only on the first successful read for this key.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonExit)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonExit)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonExit);
                    // The command is registered as "ExitMenuItemRibbonTemplateEdit". Its tooltip
                    // title is the translated TemplateEditRibbonExit text.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("ExitMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonExit),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is stored for later reads.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Cut Menu Item
        /// </summary>
        public static CommandTranslationReference CutMenuItemRibbonTemplateEdit
        {
            // Cut item. It uses the single-id scheme with TemplateEditRibbonCut.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonCut.GetHashCode();

                // A hit returns the cached Cut entry unchanged.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonCut)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonCut)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonCut);
                    // The label is the Cut id's string form; the tooltip title is its translated
                    // text.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("CutMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonCut),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonCut hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Copy Menu Item
        /// </summary>
        public static CommandTranslationReference CopyMenuItemRibbonTemplateEdit
        {
            // Copy item. It uses the single-id scheme with TemplateEditRibbonCopy.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonCopy.GetHashCode();

                // A miss builds the Copy entry once.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonCopy)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonCopy)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonCopy);
                    // The command is registered as "CopyMenuItemRibbonTemplateEdit" and uses the
                    // same images as the other entries.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("CopyMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonCopy),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonCopy hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Paste Menu Item
        /// </summary>
        public static CommandTranslationReference PasteMenuItemRibbonTemplateEdit
        {
            // Paste item. It uses the single-id scheme with TemplateEditRibbonPaste.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonPaste.GetHashCode();

                // A hit returns the cached Paste entry.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonPaste)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonPaste)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonPaste);
                    // The label and tooltip title both derive from TemplateEditRibbonPaste, set on
                    // ctr just above.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("PasteMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonPaste),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonPaste hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }


        /// <summary>
        /// Ribbon Command Add Main Row Menu Item
        /// </summary>
        public static CommandTranslationReference AddMainRowMenuItemRibbonTemplateEdit
        {
            // Add-main-row item. It uses the single-id scheme with TemplateEditRibbonAddMainRow.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonAddMainRow.GetHashCode();

                // The entry is built on the first read only.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonAddMainRow)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonAddMainRow)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonAddMainRow);
                    // The command is registered as "AddMainRowMenuItemRibbonTemplateEdit".
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("AddMainRowMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonAddMainRow),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonAddMainRow hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Add Subrow Menu Item
        /// </summary>
        public static CommandTranslationReference AddSubrowMenuItemRibbonTemplateEdit
        {
            // Add-subrow item. It uses the single-id scheme with TemplateEditRibbonAddSubrow.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonAddSubrow.GetHashCode();

                // A hit returns the cached Add Subrow entry.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonAddSubrow)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonAddSubrow)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonAddSubrow);
                    // The label and title come from TemplateEditRibbonAddSubrow; the description
                    // stays empty.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("AddSubrowMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonAddSubrow),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonAddSubrow hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }

        /// <summary>
        /// Ribbon Command Delete Row Menu Item
        /// </summary>
        public static CommandTranslationReference DeleteRowMenuItemRibbonTemplateEdit
        {
            // Delete-row item. It is the last entry built with the single-id scheme.
            get
            {
                CommandTranslationReference ctr;
                var translationId = Constants.TemplateEditRibbonDeleteRow.GetHashCode();

                // The entry is built on the first read only.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.TemplateEditRibbonDeleteRow)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.TemplateEditRibbonDeleteRow)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.TemplateEditRibbonDeleteRow);
                    // The command is registered as "DeleteRowMenuItemRibbonTemplateEdit". Its
                    // label is the TemplateEditRibbonDeleteRow id's string form.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("DeleteRowMenuItemRibbonTemplateEdit", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = ctr.TextTranslationSingularId.Value.ToString())
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip {
                                Title = TranslationManager.GetTextById(TranslationCommandIds.TemplateEditRibbonDeleteRow),
                                Description = "" })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is cached under the TemplateEditRibbonDeleteRow hash.
                    _commands.Add(translationId, ctr);
                }
                return ctr;
            }
        }
          /// <summary>
        /// Gets the context menu command for showing the yarn track.
        /// </summary>
        public static CommandTranslationReference ShowYarnCarrierTrack
        {
            // Yarn carrier track entry. It is the only property here whose key is used as stored,
            // with no GetHashCode call. Its entry stays separate only if that value never equals
            // one of the hashes used by the other properties.
            get
            {
                CommandTranslationReference ctr;
                // The constant itself is the key, so changing its value changes which cache slot
                // this property reads and writes.
                var translationId = Constants.ShowYarnCarrierTrackId;

                // A miss builds the entry; a hit returns the cached one.
                if (!_commands.TryGetValue(translationId, out ctr))
                {
                    // ShowYarnTrackCaption serves as source, plural and singular id. ReferenceText
                    // and IsNotReferenceText both receive LANGTEXT.YARN_TRACK, so whichever branch
                    // the format call takes, the argument comes from that same entry.
                    ctr = new CommandTranslationReference()
                        .Set(cmd => cmd.SourceTranslationCommandId = TranslationCommandIds.ShowYarnTrackCaption)
                        .Set(cmd => cmd.TextTranslationId = TranslationCommandIds.ShowYarnTrackCaption)
                        .Set(cmd => cmd.TextTranslationSingularId = TranslationCommandIds.ShowYarnTrackCaption)
                        .Set(cmd => cmd.ReferenceText = LANGTEXT.YARN_TRACK)
                        .Set(cmd => cmd.IsNotReferenceText = LANGTEXT.YARN_TRACK);
                    // The label and title are String.Format of the caption id's string form with
                    // the YARN_TRACK value as {0}. The same rule as for the anchor-points entry
                    // applies: a format using {1} or higher throws before caching.
                    ctr.ReferencedRibbonCommand =
                        new RibbonCommand("ShowYarnCarrierTrack", typeof(LanvemexCommands))
                            .Set(cmd => cmd.Label = String.Format(ctr.TextTranslationSingularId.Value.ToString(), (ctr.IsNotReferenceText ? ctr.IsNotReferenceText.value : ctr.ReferenceText.value)))
                            .Set(cmd => cmd.Command = new DelegateCommand("", "", null))
                            .Set(cmd => cmd.ToolTip = new RibbonToolTip
                            {
                                Title = String.Format(ctr.TextTranslationSingularId.Value.ToString(), (ctr.IsNotReferenceText ? ctr.IsNotReferenceText.value : ctr.ReferenceText.value)),
                                Description = ""
                            })
                            .Set(cmd => cmd.LargeImage =
                                new BitmapValueCommandImage("Resources/materials.png"))
                            .Set(cmd => cmd.SmallImage =
                                   new BitmapValueCommandImage("Resources/materials16.png"));


                    // The entry is stored under the raw ShowYarnCarrierTrackId value.
                    _commands.Add(translationId, ctr);
                }
                // Later reads return this instance with its label already formatted.
                return ctr;
            }
        }
    } 
}
