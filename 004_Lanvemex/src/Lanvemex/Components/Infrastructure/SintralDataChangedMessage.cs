/*
 * Message naming which item changed, by Guid, and how, by ChangeKind. Both values are set once by
 * the constructor and are read-only to other code.
 */
using JetBrains.Annotations;
using System;

namespace Lanvemex.Components.Infrastructure
{
    public sealed class SintralDataChangedMessage : IEventAggregatorMessage
    {
        #region Fields

        private ChangeKind _changeKind;
        private Guid _id;

        #endregion Fields

        public SintralDataChangedMessage(Guid id, ChangeKind changeKind)
        {
            Id = id;
            ChangeKind = changeKind;
        }

        #region Properties

        public ChangeKind ChangeKind
        {
            get => _changeKind;

            // UsedImplicitly only tells JetBrains code analysis not to report the private setter
            // as unused.
            [UsedImplicitly]
            private set => _changeKind = value;
        }

        public Guid Id
        {
            get => _id;

            [UsedImplicitly]
            private set => _id = value;
        }

        #endregion Properties
    }
}
