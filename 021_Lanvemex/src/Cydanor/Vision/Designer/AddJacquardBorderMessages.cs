using Lanvemex.Components.Infrastructure;

namespace Cydanor.Vision.Designer
{
    /// <summary>
    /// The messages the jacquard border (<see cref="AddJacquardBorder"/>) publishes to the output
    /// window, under its module area's short sign (JBD).
    /// </summary>
    internal enum AddJacquardBorderMessageId
    {
        Text = 1,
        SelectionNotSet,
        ApplicationSelectionEmpty,
        NoCornerCreated
    }

    /// <summary>A plain text line, such as the heading of a run's messages.</summary>
    internal sealed class TextEvidenceMessage : EvidenceMessage
    {
        internal TextEvidenceMessage(string text)
            : base(nameof(EvidenceMessageKind.JBD), AddJacquardBorderMessageId.Text)
        {
            DevelopmentMessage = text;
        }
    }

    /// <summary>Selection asked for, but the state holds none.</summary>
    internal sealed class SelectionNotSetMessage : EvidenceMessage
    {
        internal SelectionNotSetMessage()
            : base(nameof(EvidenceMessageKind.JBD), AddJacquardBorderMessageId.SelectionNotSet)
        {
            DevelopmentMessage = nameof(SelectionNotSetMessage);
        }
    }

    /// <summary>No row range to work on.</summary>
    internal sealed class ApplicationSelectionEmptyMessage : EvidenceMessage
    {
        internal ApplicationSelectionEmptyMessage()
            : base(nameof(EvidenceMessageKind.JBD), AddJacquardBorderMessageId.ApplicationSelectionEmpty)
        {
            DevelopmentMessage = nameof(ApplicationSelectionEmptyMessage);
        }
    }

    /// <summary>No corner was found to add to the border.</summary>
    internal sealed class ExportLogMessage_AddBorder : EvidenceMessage
    {
        internal ExportLogMessage_AddBorder()
            : base(nameof(EvidenceMessageKind.JBD), AddJacquardBorderMessageId.NoCornerCreated)
        {
            DevelopmentMessage = nameof(ExportLogMessage_AddBorder);
        }
    }
}

namespace Lanvemex.Language
{
    /// <summary>The texts the jacquard border shows as they are.</summary>
    internal static class LanguageText
    {
        /// <summary>A text given as it is, with no translation key.</summary>
        internal static string TextString(string text)
        {
            return text;
        }
    }
}
