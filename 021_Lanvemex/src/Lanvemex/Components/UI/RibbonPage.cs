using System;
using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A page of ribbon commands (<c>LanvemexCommands.NotationCommands.cs</c>: an instruction's settings page): its title's text key,
    /// the type that owns it and its commands.
    /// </summary>
    public sealed class RibbonPage
    {
        public RibbonPage(string title, Type ownerType)
        {
            Title = title;
            OwnerType = ownerType;
        }

        public string Title { get; }

        public Type OwnerType { get; }

        public List<RibbonCommand> Commands { get; } = new List<RibbonCommand>();
    }

    /// <summary>
    /// The parameter of a notation instruction's command: the text keys of its title and of its ribbon title, and the needle actions
    /// the instruction inserts.
    /// </summary>
    public sealed class InstructionCommandParameter
    {
        public InstructionCommandParameter(string title, string ribbonTitle, NeedleActionIds needleActionIds)
        {
            Title = title;
            RibbonTitle = ribbonTitle;
            NeedleActionIds = needleActionIds;
        }

        public string Title { get; }

        public string RibbonTitle { get; }

        public NeedleActionIds NeedleActionIds { get; }
    }

    /// <summary>
    /// The translation references of the notation instructions' commands.
    /// </summary>
    public static class RibbonCommandTranslationExtensions
    {
        /// <summary>
        /// Adds to the command a translation reference of the given command id, shown in the given tab page (its group); returns
        /// the command.
        /// </summary>
        public static RibbonCommand AddCommandTranslationReference(this RibbonCommand command, TranslationCommandIds commandId, TranslationCommandIds tabPageId)
        {
            command.TranslationReferences.Add(new CommandTranslationReference { TranslationCmdId = commandId, CommandGroupId = tabPageId });
            return command;
        }
    }
}
