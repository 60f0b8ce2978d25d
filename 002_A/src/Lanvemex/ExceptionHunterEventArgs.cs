namespace Lanvemex
{
    using System;

    /// <summary>Message for exception handler intercepting exceptions.</summary>
    internal sealed class ExceptionHunterEventArgs : EventArgs
    {
        #region Static fields and constants

        /// <summary>
        /// Static, so CatchEnabled and DisplayEnabled set through any instance change the value for
        /// all instances and all later events.
        /// </summary>
        internal static bool catchEnabled = true;
        internal static bool displayEnabled = true;

        #endregion
        #region Fields

        /// <summary>
        ///     True if the sender has a UI.
        /// </summary>
        internal bool hasUserInterface;

        /// <summary>
        ///     True if the exception hunter should handle the exception.
        /// </summary>
        internal bool obfuscate;

        /// <summary>
        ///     True if the exeption was handled
        /// </summary>
        internal bool handled;

        /// <summary>
        ///     The exception
        /// </summary>
        internal Exception? exception;

        public string? TypeName;

        public string? MemberName;

        public string? Arguments;

        #endregion

        #region Properties

        public bool HasUserInterface
        {
            get { return this.hasUserInterface; }
        }

        /// <summary>
        /// The handler sets this to false to take over reporting.
        /// </summary>
        public bool Obfuscate
        {
            get { return this.obfuscate; }
            set { this.obfuscate = value; }
        }

        /// <summary>
        /// Set by the handler so the exception hunter treats the exception as dealt with and does
        /// not crash the app.
        /// </summary>
        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }

        public Exception? Exception
        {
            get { return this.exception; }
        }

        public bool CatchEnabled
        {
            get { return catchEnabled; }
            set { catchEnabled = value; }
        }

        public bool DisplayEnabled
        {
            get { return displayEnabled; }
            set { displayEnabled = value; }
        }

        #endregion
    }
}
