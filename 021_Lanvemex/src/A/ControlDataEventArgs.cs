using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A {
    /// <summary>
    ///     Represents arguments for an event informing about changes in a data object's state.
    /// </summary>
    internal sealed class ControlDataEventArgs : EventArgs {
        #region Members

        /// <summary>
        /// Holds only the kind of control data, not the object itself, despite the field and
        /// property names.
        /// </summary>
        private ControlDataKind dataObject;

        #endregion

        #region Constructors

        /// <summary>
        ///     Constructs a new instance with no data.
        /// </summary>
        public ControlDataEventArgs() { }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the kind of control data handled by the current event.
        /// </summary>
        public ControlDataKind DataObject {
            get { return dataObject; }
            set { dataObject = value; }
        }

        #endregion
    }
}
