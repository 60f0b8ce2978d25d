using System;
using System.Windows.Media;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A condition text that a command's state is bound to (<c>LanvemexCommands.ShapeToolAndCastOffCommands.cs</c>: the condition under which a command is
    /// enabled, or the text of the state under which it is checked), and whether it is negated.
    /// </summary>
    public sealed class CommandFragment
    {
        public CommandFragment(string text, bool isNegated)
        {
            Text = text;
            IsNegated = isNegated;
        }

        public string Text { get; }

        public bool IsNegated { get; }
    }

    /// <summary>
    /// Binds a command's enabled or checked state to a fragment, with the value the state takes where the fragment holds and where it
    /// does not.
    /// </summary>
    public sealed class CommandFragmentBinding
    {
        public CommandFragmentBinding(CommandFragment fragment, int trueValue, int falseValue)
        {
            Fragment = fragment;
            TrueValue = trueValue;
            FalseValue = falseValue;
        }

        public CommandFragment Fragment { get; }

        public int TrueValue { get; }

        public int FalseValue { get; }
    }

    /// <summary>
    /// The parameter a fragment command carries: its description, its condition and its payload (a tool's type, the needle actions
    /// it inserts, or none).
    /// </summary>
    public sealed class CommandFragmentParameter
    {
        public CommandFragmentParameter(string description, string condition, object payload)
        {
            Description = description;
            Condition = condition;
            Payload = payload;
        }

        public string Description { get; }

        public string Condition { get; }

        public object Payload { get; }
    }

    /// <summary>
    /// The images of the commands by their translation id: the image library's vector graphic under the id's name, as
    /// <see cref="WPFHelper.LoadImage"/> gives it (null where the library holds none).
    /// </summary>
    public static class TranslationCommandImages
    {
        public static ImageSource GetImage(TranslationCommandIds id)
        {
            return WPFHelper.LoadImage(id.ToString());
        }
    }
}
