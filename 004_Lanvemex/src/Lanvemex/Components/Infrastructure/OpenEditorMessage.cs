/*
 * Message carrying editor data, a tag and a filter flag; the Obsolete attribute makes every use
 * raise a compiler warning.
 */
using System;

namespace Lanvemex.Components.Infrastructure
{
    [Obsolete("not supported anymore")]
    public sealed class OpenEditorMessage<T> : IEventAggregatorMessage
    {
        #region Properties

        public T Data { get; set; }

        public object Tag { get; set; }

        public bool DoOpenWithFilterOption { get; set; }

        #endregion Properties
    }
}
