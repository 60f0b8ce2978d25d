using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    public partial class LanvemexCommands
    {
        /// <summary>The commands that the getters have built, by the key each getter gives.</summary>
        private static readonly Dictionary<int, CommandTranslationReference> J = new Dictionary<int, CommandTranslationReference>();

        /// <summary>Commands registered through GetRegisteredHelpCommand, by their index.</summary>
        private static readonly Dictionary<int, CommandTranslationReference> registeredHelpCommands = new Dictionary<int, CommandTranslationReference>();

        /// <summary>The commands registered through GetRegisteredCommand, by their identity's name.</summary>
        private static readonly Dictionary<string, RibbonCommand> registeredCommands = new Dictionary<string, RibbonCommand>();

        /// <summary>
        /// Returns the reference cached under <paramref name="key"/>; the first call for a key builds it through
        /// <paramref name="create"/> and caches it.
        /// </summary>
        private static CommandTranslationReference GetRegisteredTranslation(int key, System.Func<CommandTranslationReference> create)
        {
            lock (J)
            {
                CommandTranslationReference reference;
                if (!J.TryGetValue(key, out reference))
                {
                    reference = create();
                    J.Add(key, reference);
                }

                return reference;
            }
        }

        /// <summary>
        /// Returns the one command of the identity's name; the first call for a name creates it, owned by
        /// <paramref name="ownerType"/>, its tag holding no image names (the main window reads a command's tag).
        /// </summary>
        private static RibbonCommand GetRegisteredCommand(CommandIdentity identity, System.Type ownerType)
        {
            lock (registeredCommands)
            {
                RibbonCommand command;
                if (!registeredCommands.TryGetValue(identity.Name, out command))
                {
                    command = new RibbonCommand(identity.Name, ownerType);
                    command.Tag = new Business.LanvemexCommandTag(null, null);
                    registeredCommands.Add(identity.Name, command);
                }

                return command;
            }
        }

        /// <summary>
        /// Returns the command registered under <paramref name="index"/>; on the first call for an index,
        /// registers <paramref name="command"/> there with its label id and, after it, the tooltip (+1) and
        /// tooltip header (+2) ids, its tag holding its (unset) image names.
        /// </summary>
        private static CommandTranslationReference GetRegisteredHelpCommand(TranslationCommandIds labelId, int index, RibbonCommand command)
        {
            lock (registeredHelpCommands)
            {
                CommandTranslationReference reference;
                if (!registeredHelpCommands.TryGetValue(index, out reference))
                {
                    reference = new CommandTranslationReference
                    {
                        Label = labelId,
                        ToolTip = labelId + 1,
                        ToolTipHeader = labelId + 2,
                        Command = command
                    };
                    // The main window reads a command's image names from its tag, as the other pieces set it.
                    command.Tag = new Business.LanvemexCommandTag(reference.ImageSourceSmallKey, reference.ImageSourceLargeKey);
                    registeredHelpCommands.Add(index, reference);
                }

                return reference;
            }
        }
    }
}
