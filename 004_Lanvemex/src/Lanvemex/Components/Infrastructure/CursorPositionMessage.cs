/*
 * Message carrying a cursor position: the sending WPF control, a data object, a message part, a
 * needle index and a row id, all settable without checks.
 */
using System.Windows.Controls;

namespace Lanvemex.Components.Infrastructure
{
    public sealed class CursorPositionMessage : IEventAggregatorMessage
    {
        #region Properties

        public ContentControl Sender { get; set; }

        public object Data { get; set; }

        public CursorPositionMessagePart Part { get; set; }

        public int NeedleIndex { get; set; }

        public uint RowId { get; set; }

        #endregion Properties
    }
}
