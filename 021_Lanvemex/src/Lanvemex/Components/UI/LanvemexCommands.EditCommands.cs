/*
 * Defines static properties on LanvemexCommands that each return one CommandTranslationReference
 * stored in J under a fixed integer key, from 1000 up to 1068 in steps of four. Every getter
 * follows the same path. It calls J.TryGetValue with its key and returns that result on a hit. On
 * a miss it fills in the reference's key ids and images, builds a RibbonCommand named "XK" with
 * LanvemexCommands as owner type, attaches it to the reference, passes the reference to J.Add and
 * returns it. In most of the non-test getters, the values in Keys and KeyDown decide whether the
 * routed command gets a real key gesture and whether a key binding is created. J is the only state
 * the getters share, so each getter relies on having a key no other getter uses.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// LanvemexCommands definition
    /// </summary>
    public partial class LanvemexCommands
    {
        /// <summary>
        /// TestMethodPattern10
        /// </summary>
        public static CommandTranslationReference TestMethodPattern10
        {
            // The getter returns whatever J.TryGetValue supplies for key 1000. It builds a new
            // reference only when that call reports false, so the RibbonCommand and its command
            // objects are not rebuilt on a read that hits.
            get
            {
                // Because result is passed as an out argument, TryGetValue must assign it. On a
                // miss that value is replaced below before the return.
                CommandTranslationReference result;
                // The number here must equal the one passed to J.Add below. If they differed, the
                // lookup would miss on every read, and the build and Add would run again each
                // time.
                if (!J.TryGetValue(1000, out result))
                {
                    // Only Command is set on this reference. The test getters leave its key ids
                    // and images at whatever the constructor gives them.
                    var ctr = new CommandTranslationReference();
                    // The six test getters differ only in their key and in the two validation
                    // texts. The three ending in 10 use empty strings and the three ending in 11
                    // use "test". All six use the same "TechnicProject" routed and text commands
                    // and a two-argument CommandHandlerText built from CommandStrings.New and an
                    // empty string.
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand("TechnicProject"),
                        Text = new LanvemexRoutedUICommand("TechnicProject"),
                        Command = new CommandHandlerText(CommandStrings.New, string.Empty),
                        ValidatedText = string.Empty,
                        ValidatingText = string.Empty,
                    };
                    // Command is attached before caching, so a cached entry is never seen
                    // without its ribbon command.
                    ctr.Command = ribbonCommand;
                    // The same object becomes both the return value and the entry given to J, so
                    // callers on this first read get the instance that later lookups are expected
                    // to find.
                    result = ctr;
                    J.Add(1000, ctr);
                }
                // On a hit this returns the reference from TryGetValue. On a miss it returns the
                // one just built.
                return result;
            }
        }

        /// <summary>
        /// TestMethodKe10
        /// </summary>
        public static CommandTranslationReference TestMethodKe10
        {
            // Same construction as TestMethodPattern10 but under key 1004. Each build creates its
            // own CommandTranslationReference and RibbonCommand, so the two properties do not
            // share command objects even though their settings match.
            get
            {
                CommandTranslationReference result;
                // Key 1004 sits four above TestMethodPattern10's key and must stay distinct from
                // every other key used with J.
                if (!J.TryGetValue(1004, out result))
                {
                    var ctr = new CommandTranslationReference();
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand("TechnicProject"),
                        Text = new LanvemexRoutedUICommand("TechnicProject"),
                        Command = new CommandHandlerText(CommandStrings.New, string.Empty),
                        ValidatedText = string.Empty,
                        ValidatingText = string.Empty,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1004, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// TestMethodShape10
        /// </summary>
        public static CommandTranslationReference TestMethodShape10
        {
            // Same construction as the two getters above, under key 1008, with empty validation
            // texts.
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1008, out result))
                {
                    var ctr = new CommandTranslationReference();
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand("TechnicProject"),
                        Text = new LanvemexRoutedUICommand("TechnicProject"),
                        Command = new CommandHandlerText(CommandStrings.New, string.Empty),
                        ValidatedText = string.Empty,
                        ValidatingText = string.Empty,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1008, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// TestMethodPattern11
        /// </summary>
        public static CommandTranslationReference TestMethodPattern11
        {
            // Under key 1012. It matches the 10 variants except that ValidatedText and
            // ValidatingText are both "test" instead of empty strings.
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1012, out result))
                {
                    var ctr = new CommandTranslationReference();
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand("TechnicProject"),
                        Text = new LanvemexRoutedUICommand("TechnicProject"),
                        Command = new CommandHandlerText(CommandStrings.New, string.Empty),
                        ValidatedText = "test",
                        ValidatingText = "test",
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1012, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// TestMethodKe11
        /// </summary>
        public static CommandTranslationReference TestMethodKe11
        {
            // Same as TestMethodPattern11, with its own key 1016 and "test" validation texts.
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1016, out result))
                {
                    var ctr = new CommandTranslationReference();
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand("TechnicProject"),
                        Text = new LanvemexRoutedUICommand("TechnicProject"),
                        Command = new CommandHandlerText(CommandStrings.New, string.Empty),
                        ValidatedText = "test",
                        ValidatingText = "test",
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1016, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// TestMethodShape11
        /// </summary>
        public static CommandTranslationReference TestMethodShape11
        {
            // Last of the six test getters, under key 1020, again with "test" for both validation
            // texts.
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1020, out result))
                {
                    var ctr = new CommandTranslationReference();
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand("TechnicProject"),
                        Text = new LanvemexRoutedUICommand("TechnicProject"),
                        Command = new CommandHandlerText(CommandStrings.New, string.Empty),
                        ValidatedText = "test",
                        ValidatingText = "test",
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1020, ctr);
                }
                return result;
            }
        }
        
        /// <summary>
        /// CAFromSelection
        /// </summary>
        public static CommandTranslationReference CAFromSelection
        {
            // Under key 1024. Unlike the image-based getters further down, this one passes
            // TranslationCommandIds.CAFromSelection directly to CommandRoutedUICommand, with no
            // check against Undefined. It also sets no KeyBinding, so that property keeps the
            // value RibbonCommand starts with. No images are assigned, the handler gets two empty
            // strings and a null third argument, and both validation texts are CommandStrings.Ok.
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1024, out result))
                {
                    var ctr = new CommandTranslationReference();
                    // All three key fields carry the same id,
                    // TranslationCommandIds.CAFromSelection. The routed command below is built
                    // from that id directly rather than from these fields.
                    ctr.Keys = TranslationCommandIds.CAFromSelection;
                    ctr.KeyDown = TranslationCommandIds.CAFromSelection;
                    ctr.KeyUp = TranslationCommandIds.CAFromSelection;
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new CommandRoutedUICommand(TranslationCommandIds.CAFromSelection),
                        Text = new LanvemexRoutedUICommand("CAFromSelection"),
                        Command = new CommandHandlerText(string.Empty, string.Empty, null),
                        ValidatedText = CommandStrings.Ok,
                        ValidatingText = CommandStrings.Ok,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1024, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds the copy command under key 1028. One resource image is reused for EditBar,
        /// ContextMenuImage, Image and SmallImage. nameof(ctr.EditBar) is evaluated at compile time
        /// to the string "EditBar". That literal names the routed command and the text command and
        /// is both string arguments of CommandHandlerText; it does not depend on the image stored
        /// in EditBar.
        /// </summary>
        public static CommandTranslationReference Copy
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1028, out result))
                {
                    var ctr = new CommandTranslationReference();
                    // Keys and KeyDown must be set before the initializer below, because it reads
                    // them to choose between a real gesture and LanvemexInputGestures.Empty.
                    ctr.Keys = TranslationCommandIds.Copy;
                    ctr.KeyDown = TranslationCommandIds.Copy;
                    ctr.KeyUp = TranslationCommandIds.Copy;
                    // The image assigned to EditBar is the same resource used for
                    // ContextMenuImage, Image and SmallImage below.
                    ctr.EditBar = Properties.Resources.bTranslationCopy;
                    ctr.ContextMenuImage = Properties.Resources.bTranslationCopy;
                    // Worked case: Keys holds TranslationCommandIds.Copy, which is not Undefined,
                    // so the gesture argument becomes new
                    // LanvemexKeyGesture(TranslationCommandIds.Copy). KeyDown holds the same id,
                    // so KeyBinding becomes new LanvemexKeyBinding(TranslationCommandIds.Copy,
                    // null) rather than the default value.
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.EditBar), null),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.bTranslationCopy,
                        SmallImage = Properties.Resources.bTranslationCopy,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1028, ctr);
                }
                // Later reads of Copy take the TryGetValue path and skip all of the construction
                // above.
                return result;
            }
        }

        /// <summary>
        /// Builds key 1032 in the same style as CAFromSelection, passing
        /// TranslationCommandIds.CreateRegion directly to CommandRoutedUICommand. Unlike
        /// CAFromSelection, it also sets KeyBinding to a CommandKeyBinding built from that id, with
        /// no Undefined check. No images are assigned and both validation texts are
        /// CommandStrings.Ok.
        /// </summary>
        public static CommandTranslationReference CreateRegion
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1032, out result))
                {
                    var ctr = new CommandTranslationReference();
                    ctr.Keys = TranslationCommandIds.CreateRegion;
                    ctr.KeyDown = TranslationCommandIds.CreateRegion;
                    ctr.KeyUp = TranslationCommandIds.CreateRegion;
                    // The empty handler texts and null third argument match CAFromSelection. The
                    // Text command's name is a separate literal, not derived from the command id.
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new CommandRoutedUICommand(TranslationCommandIds.CreateRegion),
                        KeyBinding = new CommandKeyBinding(TranslationCommandIds.CreateRegion),
                        Command = new CommandHandlerText(string.Empty, string.Empty, null),
                        Text = new LanvemexRoutedUICommand("CreateRegioinFromSelection"),
                        ValidatedText = CommandStrings.Ok,
                        ValidatingText = CommandStrings.Ok,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1032, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds key 1036. It follows the same pattern as Copy, with one difference: the second
        /// CommandHandlerText argument is nameof(ctr.ContextMenuImage), which evaluates to
        /// "ContextMenuImage", while Copy passes "EditBar" for both arguments.
        /// </summary>
        public static CommandTranslationReference CreateSintralFromTechnic
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1036, out result))
                {
                    var ctr = new CommandTranslationReference();
                    ctr.Keys = TranslationCommandIds.CreateSintralFromTechnic;
                    ctr.KeyDown = TranslationCommandIds.CreateSintralFromTechnic;
                    ctr.KeyUp = TranslationCommandIds.CreateSintralFromTechnic;
                    ctr.EditBar = Properties.Resources.bInsertSintralFromTechnic;
                    // EditBar and ContextMenuImage hold the same resource, and that resource is
                    // also set as Image and SmallImage in the initializer.
                    ctr.ContextMenuImage = Properties.Resources.bInsertSintralFromTechnic;
                    // Because Keys is not None here, the routed command receives an
                    // LanvemexKeyGesture built from that id.
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), null),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.bInsertSintralFromTechnic,
                        SmallImage = Properties.Resources.bInsertSintralFromTechnic,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1036, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds key 1040 exactly like CreateSintralFromTechnic. Its own command id goes into all
        /// three key fields and its own resource image goes into all four image slots.
        /// </summary>
        public static CommandTranslationReference CreateSintralFromDesign
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1040, out result))
                {
                    var ctr = new CommandTranslationReference();
                    ctr.Keys = TranslationCommandIds.CreateSintralFromDesign;
                    ctr.KeyDown = TranslationCommandIds.CreateSintralFromDesign;
                    ctr.KeyUp = TranslationCommandIds.CreateSintralFromDesign;
                    // Changing the image here does not change any command name, because the names
                    // come from nameof and are fixed strings.
                    ctr.EditBar = Properties.Resources.bInsertSintralFromDesign;
                    ctr.ContextMenuImage = Properties.Resources.bInsertSintralFromDesign;
                    // Because KeyDown is not None here, a real LanvemexKeyBinding is created rather
                    // than the default value.
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), null),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.bInsertSintralFromDesign,
                        SmallImage = Properties.Resources.bInsertSintralFromDesign,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1040, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds the cut command under key 1044 with TranslationCommandIds.Cut in every key field,
        /// so both conditional expressions take their non-default branch. The handler gets
        /// "EditBar" and "ContextMenuImage", as in the CreateSintral getters.
        /// </summary>
        public static CommandTranslationReference Cut
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1044, out result))
                {
                    var ctr = new CommandTranslationReference();
                    ctr.Keys = TranslationCommandIds.Cut;
                    ctr.KeyDown = TranslationCommandIds.Cut;
                    ctr.KeyUp = TranslationCommandIds.Cut;
                    ctr.EditBar = Properties.Resources.bTranslationCut;
                    ctr.ContextMenuImage = Properties.Resources.bTranslationCut;
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), null),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.bTranslationCut,
                        SmallImage = Properties.Resources.bTranslationCut,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1044, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds key 1048 with the same construction as Cut, using
        /// TranslationCommandIds.DatabaseExplorer and its own resource image. With a real id in
        /// Keys and KeyDown, it gets both a LanvemexKeyGesture and a LanvemexKeyBinding.
        /// </summary>
        public static CommandTranslationReference DatabaseExplorer
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1048, out result))
                {
                    var ctr = new CommandTranslationReference();
                    ctr.Keys = TranslationCommandIds.DatabaseExplorer;
                    ctr.KeyDown = TranslationCommandIds.DatabaseExplorer;
                    ctr.KeyUp = TranslationCommandIds.DatabaseExplorer;
                    ctr.EditBar = Properties.Resources.bDatabaseExplorer;
                    ctr.ContextMenuImage = Properties.Resources.bDatabaseExplorer;
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), null),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.bDatabaseExplorer,
                        SmallImage = Properties.Resources.bDatabaseExplorer,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1048, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds key 1052. Its handler's third argument is null. DeleteNeedle and DeleteRow below
        /// pass an interface type in that position.
        /// </summary>
        public static CommandTranslationReference DeleteSelection
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1052, out result))
                {
                    var ctr = new CommandTranslationReference();
                    // With Keys equal to None, the routed command below takes
                    // LanvemexInputGestures.Empty. With KeyDown equal to None, KeyBinding becomes
                    // default(LanvemexKeyBinding).
                    ctr.Keys = TranslationCommandIds.Undefined;
                    ctr.KeyDown = TranslationCommandIds.Undefined;
                    ctr.KeyUp = TranslationCommandIds.Undefined;
                    // One delete image is reused for EditBar, ContextMenuImage, Image and
                    // SmallImage.
                    ctr.EditBar = Properties.Resources.bDelete;
                    ctr.ContextMenuImage = Properties.Resources.bDelete;
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), null),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.bDelete,
                        SmallImage = Properties.Resources.bDelete,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1052, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds key 1056 with TranslationCommandIds.DeleteNeedle in every key field. It passes
        /// typeof(IDrawingDeleteNeedle) as the third CommandHandlerText argument, where Copy, Cut
        /// and the other getters above pass null.
        /// </summary>
        public static CommandTranslationReference DeleteNeedle
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1056, out result))
                {
                    var ctr = new CommandTranslationReference();
                    ctr.Keys = TranslationCommandIds.DeleteNeedle;
                    ctr.KeyDown = TranslationCommandIds.DeleteNeedle;
                    ctr.KeyUp = TranslationCommandIds.DeleteNeedle;
                    ctr.EditBar = Properties.Resources.bDeleteNeedle;
                    ctr.ContextMenuImage = Properties.Resources.bDeleteNeedle;
                    // The Type object given to the handler is fixed when the reference is first
                    // built and stays with the stored entry.
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), typeof(IDrawingDeleteNeedle)),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.bDeleteNeedle,
                        SmallImage = Properties.Resources.bDeleteNeedle,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1056, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds key 1060 like DeleteNeedle, but with TranslationCommandIds.DeleteRow and
        /// typeof(IDrawingDeleteRow) as the handler's third argument.
        /// </summary>
        public static CommandTranslationReference DeleteRow
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1060, out result))
                {
                    var ctr = new CommandTranslationReference();
                    ctr.Keys = TranslationCommandIds.DeleteRow;
                    ctr.KeyDown = TranslationCommandIds.DeleteRow;
                    ctr.KeyUp = TranslationCommandIds.DeleteRow;
                    ctr.EditBar = Properties.Resources.bDeleteRow;
                    ctr.ContextMenuImage = Properties.Resources.bDeleteRow;
                    // A real id in Keys and KeyDown means this command gets both a key gesture and
                    // a key binding, built from TranslationCommandIds.DeleteRow.
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), typeof(IDrawingDeleteRow)),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.bDeleteRow,
                        SmallImage = Properties.Resources.bDeleteRow,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1060, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds key 1064. It combines the Undefined key fields of DeleteSelection with a typed
        /// handler: typeof(IDrawingCircle) is the third CommandHandlerText argument, and
        /// EditBarCircle is used for all four images.
        /// </summary>
        public static CommandTranslationReference DrawEllipse
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1064, out result))
                {
                    var ctr = new CommandTranslationReference();
                    // Worked case: with Keys at Undefined the routed command receives
                    // LanvemexInputGestures.Empty, and with KeyDown at Undefined KeyBinding
                    // becomes default(LanvemexKeyBinding).
                    ctr.Keys = TranslationCommandIds.Undefined;
                    ctr.KeyDown = TranslationCommandIds.Undefined;
                    ctr.KeyUp = TranslationCommandIds.Undefined;
                    ctr.EditBar = Properties.Resources.EditBarCircle;
                    ctr.ContextMenuImage = Properties.Resources.EditBarCircle;
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), typeof(IDrawingCircle)),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.EditBarCircle,
                        SmallImage = Properties.Resources.EditBarCircle,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    J.Add(1064, ctr);
                }
                return result;
            }
        }

        /// <summary>
        /// Builds key 1068, the highest key in this partial. It matches DrawEllipse, but with
        /// typeof(IDrawingLine) as the handler type and EditBarLine for every image.
        /// </summary>
        public static CommandTranslationReference DrawLine
        {
            get
            {
                CommandTranslationReference result;
                if (!J.TryGetValue(1068, out result))
                {
                    var ctr = new CommandTranslationReference();
                    // The three key fields stay at Undefined, so this command ends up with the
                    // empty gesture and the default key binding, as in DrawEllipse.
                    ctr.Keys = TranslationCommandIds.Undefined;
                    ctr.KeyDown = TranslationCommandIds.Undefined;
                    ctr.KeyUp = TranslationCommandIds.Undefined;
                    ctr.EditBar = Properties.Resources.EditBarLine;
                    ctr.ContextMenuImage = Properties.Resources.EditBarLine;
                    var ribbonCommand = new RibbonCommand("XK", typeof(LanvemexCommands))
                    {
                        RoutedCommand = new LanvemexRoutedUICommand(nameof(ctr.EditBar),
                                                               (ctr.Keys == TranslationCommandIds.Undefined) ? LanvemexInputGestures.Empty : new LanvemexKeyGesture(ctr.Keys)),
                        KeyBinding = (ctr.KeyDown == TranslationCommandIds.Undefined) ? default(LanvemexKeyBinding) : new LanvemexKeyBinding(ctr.KeyDown, null),
                        Command = new CommandHandlerText(nameof(ctr.EditBar), nameof(ctr.ContextMenuImage), typeof(IDrawingLine)),
                        Text = new LanvemexRoutedUICommand(nameof(ctr.EditBar)),
                        Image = Properties.Resources.EditBarLine,
                        SmallImage = Properties.Resources.EditBarLine,
                    };
                    ctr.Command = ribbonCommand;
                    result = ctr;
                    // Any getter added after this one needs a key not already passed to
                    // J.TryGetValue or J.Add elsewhere, or it would return another property's
                    // stored reference.
                    J.Add(1068, ctr);
                }
                return result;
            }
        }
    }
}
