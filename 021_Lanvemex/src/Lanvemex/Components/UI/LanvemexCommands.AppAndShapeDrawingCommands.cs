/*
 * Builds each ribbon command's CommandTranslationReference on first request and keeps it in the
 * shared collection J under a UData key, so every property is a lookup that falls back to
 * construction and insertion. A reference carries translation ids for name, tooltip caption and
 * tooltip, plus small and large image keys from the IconStack16 and IconStack32 members of
 * LanvemexImages. It also holds a RibbonCommand made from a command member of AhH, APHAH or ScC,
 * with typeof(LanvemexCommands) as its owner. The ids are written twice, on the reference and on
 * its RibbonCommand, under different property names. A text change must therefore be made in both
 * places.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// All standard Commands for Melnoro, which may be used in the Ribbon or elsewhere in the System
    /// </summary>
    public partial class LanvemexCommands
    {
        /// <summary>
        /// Each property follows the same rule: the first read builds the reference and stores it
        /// in J under its UData key, and every later read returns that same stored instance.
        /// Anything set on the returned object therefore persists for all callers of the property.
        /// </summary>
        public static CommandTranslationReference CreateSinJacSetFile
        {
            // On a hit the getter builds nothing. The initializer, including its new
            // RibbonCommand, sits inside the Add argument and is evaluated only on a miss. As a
            // result AhH.CreateSinJacSetFile is handed to a RibbonCommand constructor once while
            // its entry stays in J.
            get
            {
                // No initializer is needed here. As an out argument of TryGetValue, result is
                // assigned by the callee before the condition is tested, which C# requires of
                // every out parameter.
                CommandTranslationReference result;
                // TryGetValue runs first, so Add is reached only when the key is absent. Add on a
                // key already present throws, so this order keeps a second read from failing.
                if (!J.TryGetValue(UData.CreateSinJacSetFile, out result))
                {
                    // The assignment inside the Add call sets result and stores it in one
                    // expression, so the value returned below is the very object now held in J.
                    J.Add(
                        UData.CreateSinJacSetFile,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCreateSinJacSetFile,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCreateSinJacSetFileCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiCreateSinJacSetFileDescription,
                            ImageSourceSmallKey = LanvemexImages.CreateSinJacSetFileIconStack16,
                            ImageSourceLargeKey = LanvemexImages.CreateSinJacSetFileIconStack32,
                            Command = new RibbonCommand(AhH.CreateSinJacSetFile, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCreateSinJacSetFile,
                                CaptionTranslationId = TranslationCommandIds.GuiCreateSinJacSetFileCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiCreateSinJacSetFileDescription
                            }
                        });
                }
                // When the key was found, result is the cached instance. Otherwise it is the one
                // just added. Either way it is never left unassigned on this path.
                return result;
            }
        }

        /// <summary>
        /// The key and the translation ids carry the SintralCheck name, but the RibbonCommand is
        /// built from AhH.OpenSintralNodeNames. The command identity comes from that AhH member,
        /// not from this property's name.
        /// </summary>
        public static CommandTranslationReference OpenAppSintralCheck
        {
            // The small and large image slots take SintralCheckIconStack16 and
            // SintralCheckIconStack32, so the button art follows the SintralCheck naming although
            // the command member is named OpenSintralNodeNames.
            get
            {
                // The lookup uses UData.OpenAppSintralCheck, the same key as the Add below, so
                // repeated reads hit.
                CommandTranslationReference result;
                // This reference sets no ToolTipTranslationId, so only a name and a caption are
                // supplied for its tooltip.
                if (!J.TryGetValue(UData.OpenAppSintralCheck, out result))
                {
                    // The RibbonCommand also gets only NameTranslationId and CaptionTranslationId.
                    // Its TooltipTranslationId keeps whatever value its constructor leaves, just
                    // as the reference's ToolTipTranslationId keeps its own default.
                    J.Add(
                        UData.OpenAppSintralCheck,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiAppSintralCheck,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiAppSintralCheckCaption,
                            ImageSourceSmallKey = LanvemexImages.SintralCheckIconStack16,
                            ImageSourceLargeKey = LanvemexImages.SintralCheckIconStack32,
                            Command = new RibbonCommand(AhH.OpenSintralNodeNames, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiAppSintralCheck,
                                CaptionTranslationId = TranslationCommandIds.GuiAppSintralCheckCaption
                            }
                        });
                }
                // Returns the entry whether it was found or added. A caller cannot tell from the
                // result which path ran.
                return result;
            }
        }

        /// <summary>
        /// Built the same way as the other Open entries: name and caption ids only, with no tooltip
        /// description id.
        /// </summary>
        public static CommandTranslationReference OpenAppOrdering
        {
            // Trace for a fresh J: the first read misses, adds the Ordering entry and returns it.
            // A second read finds the key and returns that entry without touching the initializer.
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(UData.OpenAppOrdering, out result))
                {
                    // Name and caption ids are GuiAppOrdering and GuiAppOrderingCaption on both
                    // objects. The command member is AhH.OpenOrdering, whose name drops the App
                    // part used in the key.
                    J.Add(
                        UData.OpenAppOrdering,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiAppOrdering,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiAppOrderingCaption,
                            ImageSourceSmallKey = LanvemexImages.OrderingIconStack16,
                            ImageSourceLargeKey = LanvemexImages.OrderingIconStack32,
                            Command = new RibbonCommand(AhH.OpenOrdering, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiAppOrdering,
                                CaptionTranslationId = TranslationCommandIds.GuiAppOrderingCaption
                            }
                        });
                }
                // Returns the Ordering entry. The RibbonCommand inside it is the one built on the
                // first read, since hits never rebuild it.
                return result;
            }
        }

        /// <summary>
        /// OpenAppSequenceEditor and OpenAppSequenceListEditor are separate entries with separate
        /// UData keys, ids and icons. Each is cached independently.
        /// </summary>
        public static CommandTranslationReference OpenAppSequenceEditor
        {
            get
            {
                CommandTranslationReference result;
                // Reading OpenAppSequenceEditor and then OpenAppSequenceListEditor on a fresh J
                // adds two entries. Reading either one again adds none, because each lookup uses
                // its own UData key.
                if (!J.TryGetValue(UData.OpenAppSequenceEditor, out result))
                {
                    // Both objects get the SequenceEditor name and caption ids only; neither sets
                    // a tooltip description id.
                    J.Add(
                        UData.OpenAppSequenceEditor,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiAppSequenceEditor,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiAppSequenceEditorCaption,
                            ImageSourceSmallKey = LanvemexImages.SequenceEditorIconStack16,
                            ImageSourceLargeKey = LanvemexImages.SequenceEditorIconStack32,
                            Command = new RibbonCommand(AhH.OpenSequenceEditor, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiAppSequenceEditor,
                                CaptionTranslationId = TranslationCommandIds.GuiAppSequenceEditorCaption
                            }
                        });
                }
                // Returns the SequenceEditor entry as stored. Reading this property does not
                // create or return the SequenceListEditor entry.
                return result;
            }
        }

        /// <summary>
        /// Built the same way as OpenAppSequenceEditor, with SequenceListEditor ids, icons and
        /// AhH.OpenSequenceListEditor in place of the SequenceEditor ones.
        /// </summary>
        public static CommandTranslationReference OpenAppSequenceListEditor
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(UData.OpenAppSequenceListEditor, out result))
                {
                    // The reference's caption property is ToolTipCaptionTranslationId while the
                    // command's is CaptionTranslationId. The same id goes into both.
                    J.Add(
                        UData.OpenAppSequenceListEditor,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiAppSequenceListEditor,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiAppSequenceListEditorCaption,
                            ImageSourceSmallKey = LanvemexImages.SequenceListEditorIconStack16,
                            ImageSourceLargeKey = LanvemexImages.SequenceListEditorIconStack32,
                            Command = new RibbonCommand(AhH.OpenSequenceListEditor, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiAppSequenceListEditor,
                                CaptionTranslationId = TranslationCommandIds.GuiAppSequenceListEditorCaption
                            }
                        });
                }
                // Returns the SequenceListEditor entry, found or just added under its own key.
                return result;
            }
        }

        /// <summary>
        /// Unlike the other Open entries, the setup editor supplies a tooltip description id, both
        /// on the reference and on its RibbonCommand.
        /// </summary>
        public static CommandTranslationReference OpenAppSetupEditor
        {
            // Trace: the first read builds a reference with three text ids and a command with
            // three, six text assignments in all. Later reads make none.
            get
            {
                // Same local-result pattern: result comes from TryGetValue on a hit, or from the
                // assignment inside Add on a miss.
                CommandTranslationReference result;
                if (!J.TryGetValue(UData.OpenAppSetupEditor, out result))
                {
                    // Mapping of ids to slots: GuiAppSetupEditor goes to both names.
                    // GuiAppSetupEditorCaption goes to ToolTipCaptionTranslationId and
                    // CaptionTranslationId. GuiAppSetupEditorDescription goes to
                    // ToolTipTranslationId and TooltipTranslationId. The two tooltip property
                    // names differ only in the case of the T in Tip.
                    J.Add(
                        UData.OpenAppSetupEditor,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiAppSetupEditor,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiAppSetupEditorCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiAppSetupEditorDescription,
                            ImageSourceSmallKey = LanvemexImages.SetupEditorIconStack16,
                            ImageSourceLargeKey = LanvemexImages.SetupEditorIconStack32,
                            Command = new RibbonCommand(AhH.OpenSetupEditor, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiAppSetupEditor,
                                CaptionTranslationId = TranslationCommandIds.GuiAppSetupEditorCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiAppSetupEditorDescription
                            }
                        });
                }
                // Returns the setup editor entry. Its Command property holds the RibbonCommand
                // made from AhH.OpenSetupEditor on the first read.
                return result;
            }
        }

        /// <summary>
        /// The reference uses GuiDeleteOutputWindowMessages for its name, caption and tooltip. Its
        /// RibbonCommand uses GuiDeleteOutputMessages for all three. Changing one id does not
        /// change the other.
        /// </summary>
        public static CommandTranslationReference DeleteOutputWindowMessages
        {
            // This is the only entry here whose command member comes from APHAH rather than AhH or
            // ScC. Lookup still depends only on UData.DeleteOutputWindowMessages, not on the APHAH
            // member's name.
            get
            {
                CommandTranslationReference result;
                // Lookup and Add both use UData.DeleteOutputWindowMessages, so after the first
                // read the initializer below is not evaluated again while the entry stays in J.
                if (!J.TryGetValue(UData.DeleteOutputWindowMessages, out result))
                {
                    // The icons are DeleteMessageIconStack16 and DeleteMessageIconStack32, whose
                    // names match neither the key nor the command member. Each image key is set
                    // independently of the ids.
                    J.Add(
                        UData.DeleteOutputWindowMessages,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiDeleteOutputWindowMessages,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiDeleteOutputWindowMessages,
                            ToolTipTranslationId = TranslationCommandIds.GuiDeleteOutputWindowMessages,
                            ImageSourceSmallKey = LanvemexImages.DeleteMessageIconStack16,
                            ImageSourceLargeKey = LanvemexImages.DeleteMessageIconStack32,
                            Command = new RibbonCommand(APHAH.DeleteCommandOutput, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiDeleteOutputMessages,
                                CaptionTranslationId = TranslationCommandIds.GuiDeleteOutputMessages,
                                TooltipTranslationId = TranslationCommandIds.GuiDeleteOutputMessages
                            }
                        });
                }
                // Returns the entry stored under UData.DeleteOutputWindowMessages, whose command
                // is the APHAH one.
                return result;
            }
        }

        /// <summary>
        /// The drawing entries below all share one layout. ToolTipTranslationId reuses the Caption
        /// id, so the tooltip body and tooltip caption resolve to the same text.
        /// </summary>
        public static CommandTranslationReference DrawEmptyEllipse
        {
            // This is the first drawing entry. Every drawing entry takes its command from the ScC
            // member with the same name as its UData key. DrawFillingToLeftAndRight is the
            // exception, since its property name differs from both.
            get
            {
                CommandTranslationReference result;
                // Drawing entries take their icons from LanvemexImages members ending in
                // IconStack16 for the small slot and IconStack32 for the large slot, as the App
                // entries above do.
                if (!J.TryGetValue(UData.DrawEmptyEllipse, out result))
                {
                    // GuiCanvasDrawEmptyEllipseCaption fills four slots: tooltip caption and
                    // tooltip on the reference, and caption and tooltip on the command.
                    // GuiCanvasDrawEmptyEllipse fills only the two name slots.
                    J.Add(
                        UData.DrawEmptyEllipse,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyEllipse,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyEllipseCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyEllipseCaption,
                            ImageSourceSmallKey = LanvemexImages.EmptyEllipseByMelnoroIconStack16,
                            ImageSourceLargeKey = LanvemexImages.EmptyEllipseByMelnoroIconStack32,
                            Command = new RibbonCommand(ScC.DrawEmptyEllipse, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyEllipse,
                                CaptionTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyEllipseCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyEllipseCaption
                            }
                        });
                }
                // Hits return the stored entry without evaluating the ScC.DrawEmptyEllipse
                // argument again.
                return result;
            }
        }

        /// <summary>
        /// Filled and empty variants of a shape are distinct keys. Reading one never creates or
        /// returns the other.
        /// </summary>
        public static CommandTranslationReference DrawFilledEllipse
        {
            get
            {
                CommandTranslationReference result;
                // Trace on a fresh J: reading DrawEmptyEllipse and then DrawFilledEllipse leaves
                // two entries. A further read of DrawFilledEllipse hits its key and leaves the
                // count at two.
                if (!J.TryGetValue(UData.DrawFilledEllipse, out result))
                {
                    // The filled variant swaps Empty for Filled in every id, icon key and ScC
                    // member. Nothing here checks that these agree, so the parts of one entry must
                    // be edited together by hand.
                    J.Add(
                        UData.DrawFilledEllipse,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCanvasDrawFilledEllipse,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCanvasDrawFilledEllipseCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiCanvasDrawFilledEllipseCaption,
                            ImageSourceSmallKey = LanvemexImages.FilledEllipseByMelnoroIconStack16,
                            ImageSourceLargeKey = LanvemexImages.FilledEllipseByMelnoroIconStack32,
                            Command = new RibbonCommand(ScC.DrawFilledEllipse, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCanvasDrawFilledEllipse,
                                CaptionTranslationId = TranslationCommandIds.GuiCanvasDrawFilledEllipseCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiCanvasDrawFilledEllipseCaption
                            }
                        });
                }
                // Returns the filled ellipse entry. The empty ellipse entry stays under its own
                // key.
                return result;
            }
        }

        /// <summary>
        /// Rectangles repeat the ellipse layout: the Caption id is reused for the tooltip, the
        /// icons come from the 16 and 32 stacks, and ScC.DrawEmptyRectangle is the command.
        /// </summary>
        public static CommandTranslationReference DrawEmptyRectangle
        {
            get
            {
                CommandTranslationReference result;
                // This is its own key, so reading DrawEmptyRectangle never returns an ellipse or
                // the filled rectangle entry.
                if (!J.TryGetValue(UData.DrawEmptyRectangle, out result))
                {
                    J.Add(
                        UData.DrawEmptyRectangle,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyRectangle,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyRectangleCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyRectangleCaption,
                            ImageSourceSmallKey = LanvemexImages.EmptyRectangleByMelnoroIconStack16,
                            ImageSourceLargeKey = LanvemexImages.EmptyRectangleByMelnoroIconStack32,
                            Command = new RibbonCommand(ScC.DrawEmptyRectangle, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyRectangle,
                                CaptionTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyRectangleCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiCanvasDrawEmptyRectangleCaption
                            }
                        });
                }
                // Returns the empty rectangle entry, found or just added.
                return result;
            }
        }

        /// <summary>
        /// Filled counterpart of DrawEmptyRectangle under the separate key
        /// UData.DrawFilledRectangle. The two are built and cached independently.
        /// </summary>
        public static CommandTranslationReference DrawFilledRectangle
        {
            get
            {
                CommandTranslationReference result;
                // Misses only on the first read for UData.DrawFilledRectangle. The Add below then
                // fills the key, so later reads hit.
                if (!J.TryGetValue(UData.DrawFilledRectangle, out result))
                {
                    // The name slots take GuiCanvasDrawFilledRectangle, and the other four text
                    // slots all take GuiCanvasDrawFilledRectangleCaption.
                    J.Add(
                        UData.DrawFilledRectangle,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCanvasDrawFilledRectangle,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCanvasDrawFilledRectangleCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiCanvasDrawFilledRectangleCaption,
                            ImageSourceSmallKey = LanvemexImages.FilledRectangleByMelnoroIconStack16,
                            ImageSourceLargeKey = LanvemexImages.FilledRectangleByMelnoroIconStack32,
                            Command = new RibbonCommand(ScC.DrawFilledRectangle, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCanvasDrawFilledRectangle,
                                CaptionTranslationId = TranslationCommandIds.GuiCanvasDrawFilledRectangleCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiCanvasDrawFilledRectangleCaption
                            }
                        });
                }
                return result;
            }
        }

        /// <summary>
        /// Closed polygons come in empty and filled variants. The open polygon below has only an
        /// empty variant.
        /// </summary>
        public static CommandTranslationReference DrawClosedEmptyPolygon
        {
            // Closed and open polygons are distinct keys. DrawClosedEmptyPolygon and
            // DrawOpenEmptyPolygon never share an entry, though both are empty variants.
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(UData.DrawClosedEmptyPolygon, out result))
                {
                    // Text ids follow the GuiCanvasDraw prefix plus the key name, with Caption
                    // appended for every slot except the names.
                    J.Add(
                        UData.DrawClosedEmptyPolygon,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCanvasDrawClosedEmptyPolygon,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCanvasDrawClosedEmptyPolygonCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiCanvasDrawClosedEmptyPolygonCaption,
                            ImageSourceSmallKey = LanvemexImages.ClosedEmptyPolygonByMelnoroIconStack16,
                            ImageSourceLargeKey = LanvemexImages.ClosedEmptyPolygonByMelnoroIconStack32,
                            Command = new RibbonCommand(ScC.DrawClosedEmptyPolygon, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCanvasDrawClosedEmptyPolygon,
                                CaptionTranslationId = TranslationCommandIds.GuiCanvasDrawClosedEmptyPolygonCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiCanvasDrawClosedEmptyPolygonCaption
                            }
                        });
                }
                // Returns the closed empty polygon entry for its UData key.
                return result;
            }
        }

        /// <summary>
        /// Filled counterpart of DrawClosedEmptyPolygon. The open polygon has no filled variant.
        /// </summary>
        public static CommandTranslationReference DrawClosedFilledPolygon
        {
            get
            {
                CommandTranslationReference result;
                // Looks up UData.DrawClosedFilledPolygon, the same key the Add below writes.
                if (!J.TryGetValue(UData.DrawClosedFilledPolygon, out result))
                {
                    J.Add(
                        UData.DrawClosedFilledPolygon,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCanvasDrawClosedFilledPolygon,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCanvasDrawClosedFilledPolygonCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiCanvasDrawClosedFilledPolygonCaption,
                            ImageSourceSmallKey = LanvemexImages.ClosedFilledPolygonByMelnoroIconStack16,
                            ImageSourceLargeKey = LanvemexImages.ClosedFilledPolygonByMelnoroIconStack32,
                            Command = new RibbonCommand(ScC.DrawClosedFilledPolygon, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCanvasDrawClosedFilledPolygon,
                                CaptionTranslationId = TranslationCommandIds.GuiCanvasDrawClosedFilledPolygonCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiCanvasDrawClosedFilledPolygonCaption
                            }
                        });
                }
                // Returns the closed filled polygon entry, whose command is
                // ScC.DrawClosedFilledPolygon.
                return result;
            }
        }

        /// <summary>
        /// Same layout as the closed polygon entries, but with its own key, ids, icons and ScC
        /// command.
        /// </summary>
        public static CommandTranslationReference DrawOpenEmptyPolygon
        {
            get
            {
                CommandTranslationReference result;
                // Lookup and insertion both use UData.DrawOpenEmptyPolygon, so the second read
                // hits. There is one entry per key however often the property is read.
                if (!J.TryGetValue(UData.DrawOpenEmptyPolygon, out result))
                {
                    // Tooltip text falls back to the Caption id here as well:
                    // GuiCanvasDrawOpenEmptyPolygonCaption fills four slots.
                    J.Add(
                        UData.DrawOpenEmptyPolygon,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCanvasDrawOpenEmptyPolygon,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCanvasDrawOpenEmptyPolygonCaption,
                            ToolTipTranslationId = TranslationCommandIds.GuiCanvasDrawOpenEmptyPolygonCaption,
                            ImageSourceSmallKey = LanvemexImages.OpenEmptyPolygonByMelnoroIconStack16,
                            ImageSourceLargeKey = LanvemexImages.OpenEmptyPolygonByMelnoroIconStack32,
                            Command = new RibbonCommand(ScC.DrawOpenEmptyPolygon, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCanvasDrawOpenEmptyPolygon,
                                CaptionTranslationId = TranslationCommandIds.GuiCanvasDrawOpenEmptyPolygonCaption,
                                TooltipTranslationId = TranslationCommandIds.GuiCanvasDrawOpenEmptyPolygonCaption
                            }
                        });
                }
                // Returns the open polygon entry under UData.DrawOpenEmptyPolygon.
                return result;
            }
        }

        /// <summary>
        /// The property name differs from the key it uses. It reads and writes the entry under
        /// UData.DrawManifoldFill. Any other access through that key returns this same instance,
        /// whatever property built it first.
        /// </summary>
        public static CommandTranslationReference DrawFillingToLeftAndRight
        {
            // Trace: the first read misses DrawManifoldFill, then builds and stores the entry. The
            // second read hits and returns it. No read looks up a key named after the property.
            get
            {
                CommandTranslationReference result;
                // Lookup and insertion must use the same key. If they differed, every read would
                // miss the cache and Add would throw on the second call.
                if (!J.TryGetValue(UData.DrawManifoldFill, out result))
                {
                    // Unlike the other drawing entries, neither object gets a tooltip id, and both
                    // text ids end in TextualAmbiguity. Only
                    // GuiCanvasDrawManifoldFillTextualAmbiguity and its Caption id reach the
                    // reference and the command.
                    J.Add(
                        UData.DrawManifoldFill,
                        result = new CommandTranslationReference
                        {
                            NameTranslationId = TranslationCommandIds.GuiCanvasDrawManifoldFillTextualAmbiguity,
                            ToolTipCaptionTranslationId = TranslationCommandIds.GuiCanvasDrawManifoldFillTextualAmbiguityCaption,
                            ImageSourceSmallKey = LanvemexImages.ManifoldFillByMelnoroIconStack16,
                            ImageSourceLargeKey = LanvemexImages.ManifoldFillByMelnoroIconStack32,
                            Command = new RibbonCommand(ScC.DrawManifoldFill, typeof(LanvemexCommands))
                            {
                                NameTranslationId = TranslationCommandIds.GuiCanvasDrawManifoldFillTextualAmbiguity,
                                CaptionTranslationId = TranslationCommandIds.GuiCanvasDrawManifoldFillTextualAmbiguityCaption
                            }
                        });
                }
                // The returned reference is the instance stored under DrawManifoldFill, not a new
                // one per read.
                return result;
            }
        }
    }

}
