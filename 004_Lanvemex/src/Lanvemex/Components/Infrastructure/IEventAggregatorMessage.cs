/*
 * Base class for every published message despite its interface-style name; each instance takes the
 * next value of a process-wide counter as its MsgId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace Lanvemex.Components.Infrastructure
{
    public class IEventAggregatorMessage : EventArgs
    {
        #region Fields

        protected static long iterator = 0;
        protected long id = 0;

        #endregion Fields

        public IEventAggregatorMessage()
        {
            // Interlocked.Increment keeps ids unique across threads; the first message gets 1.
            id = global::System.Threading.Interlocked.Increment(ref iterator);
        }

        #region Properties

        public long MsgId { get => id; }

        #endregion Properties
    }
}
