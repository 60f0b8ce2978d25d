using System;
using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    public partial class LanvemexCommands
    {
        /// <summary>Commands built through GetReferencedCommand, by the key each getter gives.</summary>
        private static readonly Dictionary<int, CommandTranslationReference> referencedCommands = new Dictionary<int, CommandTranslationReference>();

        /// <summary>The context menu and template editor commands (LanvemexCommands.ContextMenuAndTemplateEditCommands.cs), by the key each getter gives.</summary>
        private static readonly Dictionary<int, CommandTranslationReference> _commands = new Dictionary<int, CommandTranslationReference>();

        /// <summary>
        /// Returns the command referenced under <paramref name="key"/>; on the first call for a key, builds it
        /// through <paramref name="create"/> and gives it <paramref name="name"/> as its text.
        /// </summary>
        private static CommandTranslationReference GetReferencedCommand(int key, string name, Func<CommandTranslationReference> create)
        {
            lock (referencedCommands)
            {
                CommandTranslationReference reference;
                if (!referencedCommands.TryGetValue(key, out reference))
                {
                    reference = create();
                    reference.Command.Text = name;
                    referencedCommands.Add(key, reference);
                }

                return reference;
            }
        }

        /// <summary>
        /// Builds the command <paramref name="name"/> of <paramref name="ownerType"/> with the states it takes under
        /// conditions over the model; its label and description are those of its first state.
        /// </summary>
        private static CommandTranslationReference CreateCommand(string name, Type ownerType, params (string Condition, bool IsEnabled, string Visibility, State State, TranslationCommandIds Label, Func<string> Description)[] states)
        {
            var command = new RibbonCommand(name, ownerType);
            var reference = new CommandTranslationReference { Command = command, Label = states[0].Label };
            foreach (var state in states)
            {
                reference.States.Add(new CommandState(state.Condition, state.IsEnabled, state.Visibility, state.State, state.Label, state.Description));
            }

            command.Label = TranslationManager.GetTextById(states[0].Label);
            command.Description = states[0].Description();
            // The main window reads a command's image names from its tag, as the other pieces set it.
            command.Tag = new Business.LanvemexCommandTag(reference.ImageSourceSmallKey, reference.ImageSourceLargeKey);
            return reference;
        }

        /// <summary>Builds the command <paramref name="name"/> of <paramref name="ownerType"/> with one state that always holds.</summary>
        private static CommandTranslationReference CreateCommand(string name, Type ownerType, (TranslationCommandIds Label, Func<string> Description) state)
        {
            return CreateCommand(name, ownerType, (null, true, "Normal", null, state.Label, state.Description));
        }

        /// <summary>The image under <paramref name="key"/> (the drawing tool commands' images).</summary>
        private static System.Windows.Media.ImageSource LoadImage(string key) => WPFHelper.LoadImage(key);

        /// <summary>
        /// What the command of <paramref name="id"/> hands its handler: its edit bar and context menu text names (the
        /// id's name) and the drawing tool type that handles it.
        /// </summary>
        private static CommandHandlerText CreateRegisteredRibbonCommand(TranslationCommandIds id, Type handlerType = null) =>
            new CommandHandlerText(id.ToString(), id.ToString(), handlerType);

        /// <summary>The part of the model that a command state needs to be editable.</summary>
        public class State
        {
            public State(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }

        /// <summary>The drawing states a command state names.</summary>
        public class DrawingState : State
        {
            public static readonly DrawingState Editable = new DrawingState("Editable");

            private DrawingState(string name) : base(name) { }
        }

        /// <summary>The knitting states a command state names.</summary>
        public class KnittingState : State
        {
            public static readonly KnittingState Editable = new KnittingState("Editable");

            private KnittingState(string name) : base(name) { }
        }

        /// <summary>The pattern states a command state names.</summary>
        public class PatternState : State
        {
            public static readonly PatternState Editable = new PatternState("Editable");

            private PatternState(string name) : base(name) { }
        }
    }

    /// <summary>
    /// A state of a command: the condition over the model under which it holds, whether the command is then
    /// enabled, its visibility, the part of the model it needs editable, its label and its description.
    /// </summary>
    public class CommandState
    {
        public CommandState(string condition, bool isEnabled, string visibility, LanvemexCommands.State state, TranslationCommandIds label, Func<string> description)
        {
            Condition = condition;
            IsEnabled = isEnabled;
            Visibility = visibility;
            State = state;
            Label = label;
            Description = description;
        }

        public string Condition { get; }

        public bool IsEnabled { get; }

        public string Visibility { get; }

        public LanvemexCommands.State State { get; }

        public TranslationCommandIds Label { get; }

        public Func<string> Description { get; }
    }

    /// <summary>Gives the texts of the commands.</summary>
    public class TranslationProvider
    {
        public static TranslationProvider Instance { get; } = new TranslationProvider();

        /// <summary>The text of the command id <paramref name="id"/>.</summary>
        public string GetCommand(TranslationCommandIds id) => TranslationManager.GetTextById(id);
    }
}
