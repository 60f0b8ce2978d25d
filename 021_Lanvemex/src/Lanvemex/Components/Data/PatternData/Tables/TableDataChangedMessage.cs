using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Eventclass bei TableItemChanges
    /// 
    public class TableDataChangedMessage : Lanvemex.Components.Infrastructure.IEventAggregatorMessage
    {
        ///
        /// Initialisiert eine neue Instanz der <see cref="TableDataChangedMessage"/> class.
        /// 
        public TableDataChangedMessage(ITable table, IEnumerable<TableItemChangeMessageItem> messages)
        {
            // Messages is kept by reference. If a lazy sequence is passed, it is enumerated each
            // time a subscriber reads it.
            Table = table;
            Messages = messages;
        }

        ///
        /// Callingtable of event
        /// 
        public ITable Table { get; private set; }

        ///
        /// Eventmessages
        /// 
        public IEnumerable<TableItemChangeMessageItem> Messages { get; private set; }
    }
}
