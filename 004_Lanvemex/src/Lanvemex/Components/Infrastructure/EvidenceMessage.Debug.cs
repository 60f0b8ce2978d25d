using System.Diagnostics;
using System.Reflection;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// The members the pattern messages set: the values of the fault (its context), the message text
    /// they fill and, for the pattern data checker's messages, their short sign, support reference and
    /// warning flag.
    /// </summary>
    public partial class EvidenceMessage
    {
        /// <summary>
        /// Short sign of the pattern data checker's messages, the kind of checks.
        /// </summary>
        protected static readonly string ValidationName = nameof(EvidenceMessageKind.CHK);

        public string TechnicalSupportReference { get; protected set; }

        public bool HasWarning { get; protected set; }

        /// <summary>
        /// The unformatted text of the message; DevelopmentMessage fills its placeholders with the
        /// context values.
        /// </summary>
        public string ExceptionMessageText
        {
            get => _developmentMessage;
            protected internal set => _developmentMessage = value;
        }

        public bool HasDevelopmentMessageText { get; protected internal set; }

        /// <summary>
        /// Identifier within the object the message refers to (its Context).
        /// </summary>
        public string TargetId { get; protected internal set; }

        /// <summary>
        /// Identifiers within the object the message refers to (its Context).
        /// </summary>
        public string[] TargetIds { get; protected internal set; }

        /// <summary>
        /// Keeps the values of the fault as the message's parameters.
        /// </summary>
        protected internal void AddContext(params object[] values)
        {
            Params = values;
        }

        /// <summary>
        /// Keeps the values of the fault as the message's parameters, with the message's own text
        /// (its private constant Text, whose placeholders take the values in their order) as the
        /// development message, and writes the message to the debug output.
        /// </summary>
        protected void WriteDebugInformations(params object[] values)
        {
            var text = GetType().GetField("Text", BindingFlags.NonPublic | BindingFlags.Static);
            DevelopmentMessage = (string)text?.GetValue(null);
            Params = values;
            Debug.WriteLine(DevelopmentMessage);
        }
    }
}
