using System;
using System.Diagnostics;
using System.Reflection;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// The members that the evidence message classes of the suite set and that the other piece
    /// lacks; each family of messages names its own share of them. Where a family names an existing
    /// member another way, the member here hands on to it (the context, the development message,
    /// the parameters).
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
        /// The development message, as the import and synchronisation messages set it.
        /// </summary>
        public string Message
        {
            get => _developmentMessage;
            protected set => _developmentMessage = value;
        }

        /// <summary>
        /// The text shown to the user.
        /// </summary>
        public string UserMessage { get; protected set; }

        /// <summary>
        /// Whether the message asks to be logged.
        /// </summary>
        public bool LogRequest { get; protected set; }

        /// <summary>
        /// The object the message refers to: its Context.
        /// </summary>
        public WeakReference<object> Source
        {
            get => Context;
            protected set => Context = value;
        }

        /// <summary>
        /// The object the message refers to, as the technique messages name it: its Source.
        /// </summary>
        public WeakReference<object> Subject
        {
            get => Source;
            protected set => Source = value;
        }

        /// <summary>
        /// The message's text, as the technique messages name it: its development message, whose
        /// placeholders take the message's arguments.
        /// </summary>
        public string Body
        {
            get => DevelopmentMessage;
            protected set => DevelopmentMessage = value;
        }

        /// <summary>
        /// Whether the message can be selected to lead back to its subject.
        /// </summary>
        public bool SelectableMessage { get; protected set; }

        /// <summary>
        /// The lines a technique message adds to its text: one text or an array of them.
        /// </summary>
        protected object extensions;

        /// <summary>
        /// Short sign of the technique messages, which tell their kind by their class.
        /// </summary>
        protected const string ErrorId = "ERROR";

        /// <summary>
        /// Kinds of the technique messages, passed as their message number.
        /// </summary>
        protected enum ErrorType
        {
            /// <summary>An error.</summary>
            E
        }

        /// <summary>
        /// Identifier of the affected item within the object the message refers to.
        /// </summary>
        public string TechnicalModuleId { get; protected internal set; }

        /// <summary>
        /// Identifiers of the affected items within the object the message refers to.
        /// </summary>
        public string[] TechnicalModuleIds { get; protected internal set; }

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
            SetOwnText("Text", values);
            Debug.WriteLine(DevelopmentMessage);
        }

        /// <summary>
        /// Keeps the values of the fault as the message's parameters, with the message's own text
        /// (its private constant MESSAGE) as the development message.
        /// </summary>
        protected void WhyArgs(params object[] values)
        {
            SetOwnText("MESSAGE", values);
        }

        /// <summary>
        /// The number under which the fault is known to technical support.
        /// </summary>
        protected void IssueId(string id)
        {
            TechnicalSupportReference = id;
        }

        /// <summary>
        /// The object the message refers to.
        /// </summary>
        protected void SetAffectedObject(object affected)
        {
            ChangeContext(affected);
        }

        /// <summary>
        /// The causes of the fault.
        /// </summary>
        public string[] Causes { get; private set; }

        protected void InitCause(params string[] causes)
        {
            Causes = causes;
        }

        /// <summary>
        /// Fills the finished message's text with its values; a text that asks for more values
        /// than were given throws a FormatException.
        /// </summary>
        protected void CheckArguments()
        {
            _ = DevelopmentMessage;
        }

        /// <summary>
        /// Whether the message's fault has been cleared.
        /// </summary>
        public bool IsCleared { get; set; }

        /// <summary>
        /// Keeps the values that fill the message's text.
        /// </summary>
        protected void AddArgumentsObject(object[] arguments)
        {
            Params = arguments;
        }

        /// <summary>
        /// The object that reports the message: its context.
        /// </summary>
        protected void SetSender(object sender)
        {
            ChangeContext(sender);
        }

        protected void SetResult(string result)
        {
            TechnicalModuleId = result;
        }

        protected void SetResults(string[] results)
        {
            TechnicalModuleIds = results;
        }

        /// <summary>
        /// The title the output's monitor shows.
        /// </summary>
        public string Title { get; protected set; }

        /// <summary>
        /// Whether the message is shown in the output's monitor.
        /// </summary>
        public bool IsMessageInMonitor { get; protected set; }

        /// <summary>
        /// The instruction text a validation message reports.
        /// </summary>
        public string DeveloperSuppliedText { get; protected set; }

        /// <summary>
        /// The instruction texts a validation message reports, or the values that fill a pattern
        /// engineering message's text.
        /// </summary>
        public object[] Arguments { get; protected set; }

        /// <summary>
        /// Keeps the values of the fault as the message's parameters.
        /// </summary>
        protected void ToPropertyList(params object[] values)
        {
            Params = values;
        }

        /// <summary>
        /// Short sign of the Vision component's evidence messages.
        /// </summary>
        protected static readonly string ComponentId = "Vision";

        /// <summary>
        /// Whether the message reports a success.
        /// </summary>
        public bool Success { get; protected set; }

        /// <summary>
        /// The message's description.
        /// </summary>
        public string Description { get; protected set; }

        /// <summary>
        /// The description of a message: the name of its message id.
        /// </summary>
        protected string EvidenceMessageDescription => MessageIdAsEnumName;

        /// <summary>
        /// Whether the message is the original report rather than a copy.
        /// </summary>
        public bool IsOriginal { get; protected set; }

        /// <summary>
        /// The element the message refers to: its Context.
        /// </summary>
        public WeakReference<object> Element
        {
            get => Context;
            protected set => Context = value;
        }

        /// <summary>
        /// The details of the fault: one text or several.
        /// </summary>
        public object Details { get; protected set; }

        /// <summary>
        /// The values that fill the message's text, with the message's own text (its private
        /// constant cMessage) as the development message.
        /// </summary>
        public object[] Data
        {
            get => Params;
            protected set => SetOwnText("cMessage", value);
        }

        /// <summary>
        /// Whether the user may hide the message.
        /// </summary>
        public bool CanBeSuppressed { get; protected set; }

        /// <summary>
        /// The technique object the message refers to: its Context.
        /// </summary>
        public WeakReference<object> TechnicObject
        {
            get => Context;
            protected set => Context = value;
        }

        /// <summary>
        /// A detail of the fault that is not translated.
        /// </summary>
        public string NotTranslated { get; protected set; }

        /// <summary>
        /// Details of the fault that are not translated.
        /// </summary>
        public string[] NotTranslatedArray { get; protected set; }

        /// <summary>
        /// The finished text of a verification message: its development message.
        /// </summary>
        public string Invariant
        {
            get => _developmentMessage;
            protected set => _developmentMessage = value;
        }

        /// <summary>
        /// The key of a verification message.
        /// </summary>
        public Enum Code { get; protected set; }

        /// <summary>
        /// Whether the checked item is valid.
        /// </summary>
        public bool IsValid { get; protected set; }

        /// <summary>
        /// The colour a verification message reports.
        /// </summary>
        public string ColorStyle { get; protected set; }

        /// <summary>
        /// The colours a verification message reports.
        /// </summary>
        public string[] Styles { get; protected set; }

        /// <summary>
        /// The unformatted text of a pattern engineering message: its development message.
        /// </summary>
        public string MessageText
        {
            get => _developmentMessage;
            protected set => _developmentMessage = value;
        }

        /// <summary>
        /// Whether the message reports an error.
        /// </summary>
        public bool IsError { get; protected set; }

        /// <summary>
        /// The object that reports the message: its Context.
        /// </summary>
        public WeakReference<object> Sender
        {
            get => Context;
            protected set => Context = value;
        }

        /// <summary>
        /// The region a message reports.
        /// </summary>
        public string RegionName { get; protected set; }

        /// <summary>
        /// The regions a message reports.
        /// </summary>
        public string[] RegionNames { get; protected set; }

        /// <summary>
        /// Keeps the values of the fault as the message's parameters, with the message's own text
        /// (its private constant MessageFormat) as the development message.
        /// </summary>
        protected void SetArguments(params object[] values)
        {
            SetOwnText("MessageFormat", values);
        }

        /// <summary>
        /// The name under which the message's text is known (the verification messages' class
        /// name).
        /// </summary>
        public string Text { get; protected set; }

        private void SetOwnText(string constantName, object[] values)
        {
            var text = GetType().GetField(constantName, BindingFlags.NonPublic | BindingFlags.Static);
            DevelopmentMessage = (string)text?.GetValue(null);
            Params = values;
        }
    }
}
