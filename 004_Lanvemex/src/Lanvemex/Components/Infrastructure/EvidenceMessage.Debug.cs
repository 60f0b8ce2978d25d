using System.Diagnostics;
using System.Reflection;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// The members of the pattern data checker's messages: their short sign, their support reference
    /// and warning flag, and the values of the fault.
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
