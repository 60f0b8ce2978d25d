/*
 * Builds diagnostic messages that carry a short sign, a numeric id with its enum name, an optional
 * parent, a developer text and optionally an exception. Instances come from the static factory
 * methods, since the constructor is protected. DevelopmentMessage and ToString(mask) fill format
 * placeholders from Params when it is set.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Infrastructure
{
    public partial class EvidenceMessage : EvidenceMessageCommon, IEvidenceMessageBase
    {
        #region Fields

        private string _developmentMessage;

        #endregion Fields

        protected EvidenceMessage(string shortSign, Enum msgNr, IEvidenceMessageBase parentMsg = null)
        {
            ShortSign = shortSign;
            // Convert.ToInt32 turns a null enum into 0 and an enum value into its underlying
            // number.
            MessageId = Convert.ToInt32(msgNr);
            // GetEnumName returns null for a value that is not a defined member.
            MessageIdAsEnumName = msgNr == null ? string.Empty : msgNr.GetType().GetEnumName(msgNr);
            ParentMsg = parentMsg;
        }

        #region Properties

        public string ShortSign { get; protected set; }

        public string SelectionQuery { get; protected set; }

        public object[] Params { get; protected set; }

        public IEvidenceMessageBase ParentMsg { get; set; }

        public bool IsCritical { get; set; }

        /// <summary>
        /// Developer oriented message format. It may make sense to include more details.
        /// </summary>
        public string DevelopmentMessage
        {
            // The stored text acts as a composite format string whenever Params is non-null, so
            // "{0} of {1}" with Params {3, 5} gives "3 of 5"; without Params the text is returned
            // unchanged, braces included.
            get => Params != null ? string.Format(_developmentMessage, Params) : _developmentMessage;
            protected set => _developmentMessage = value;
        }

        /// <summary>
        /// A null or empty mask falls back to ToString(); otherwise the mask is formatted with
        /// Params, or with no arguments when Params is null.
        /// </summary>
        public string ToString(string mask) => string.IsNullOrEmpty(mask) ? ToString() : string.Format(mask, Params ?? new object[0]);

        public int MessageId { get; private set; }

        /// <summary>
        /// Well known constants with numeric values.
        /// </summary>
        public string MessageIdAsEnumName { get; }

        /// <summary>
        /// Provides context specific information
        /// </summary>
        public WeakReference<object> Context { get; protected internal set; }

        public string[] SelectionQueryList { get; protected set; }

        public Exception Exception { get; protected set; }

        #endregion Properties

        #region Methods

        public void ChangeContext(object newContext)
        {
            // Replaces the reference rather than updating it; being weak, it lets the context be
            // collected, so readers must check TryGetTarget.
            Context = new WeakReference<object>(newContext);
        }

        public static IEvidenceMessageBase CreateSeparationMessage(string text)
        {
            // Both constructor arguments are null, leaving ShortSign null and the enum name empty;
            // MessageId goes from 0 to 777 through the object initializer.
            var msg = new EvidenceMessage(null, null) { DevelopmentMessage = text, MessageId = 777 };
            return msg;
        }

        public static IEvidenceMessageBase CreateExceptionMessage(Exception e)
        {
            // Exception message and stack trace are joined directly, with no separator.
            EvidenceMessage msg = new EvidenceMessage("GENERAL_EXCEPTION_EEV",
                                                      ExceptionMessageKind.GeneralProtection)
            {
                DevelopmentMessage = $"{e.Message}{e.StackTrace}",
                Exception = e,
                IsCritical = false
            };
            return msg;
        }

        public static IEvidenceMessageBase CreateFileIoMessage(string message, Enum kind)
        {
            // The caller's enum supplies both MessageId and MessageIdAsEnumName.
            EvidenceMessage msg = new EvidenceMessage("FILE_IO", kind) { DevelopmentMessage = message, IsCritical = false };
            return msg;
        }

        #endregion Methods

        #region Nested Types

        private enum ExceptionMessageKind {
            GeneralProtection
        }

        #endregion Nested Types
    }
}
