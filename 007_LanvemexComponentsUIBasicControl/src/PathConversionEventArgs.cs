using System;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// Event data of PathConversionEventHandler: a breadcrumb path converted between the form it
    /// is displayed in and the form it is edited in. The handler reads the path of the side given
    /// by Mode and writes the other one.
    /// </summary>
    public class PathConversionEventArgs : EventArgs
    {
        /// <summary>
        /// The direction of the conversion.
        /// </summary>
        public enum ConversionMode
        {
            /// <summary>
            /// From DisplayPath to EditPath, when editing starts.
            /// </summary>
            ToEdit,

            /// <summary>
            /// From EditPath to DisplayPath, when the edited text is taken.
            /// </summary>
            ToDisplay
        }

        public ConversionMode Mode { get; set; }

        public string DisplayPath { get; set; }

        public string EditPath { get; set; }
    }
}
