/*
 * Names the table, the item's key and the error type of an invalid-data report. The three values
 * are fixed in the constructor through private setters and are only readable afterwards. As an
 * IEventAggregatorMessage the object can be published through the event aggregator.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Messages that announce that the data belonging to a table item was invalid.
    /// These messages are sent via the Messaging System.
    /// </summary>
    public sealed class TableDataInfoErrorMessage : IEventAggregatorMessage
    {
        private ITable _table;
        private Key16 _key;
        private TableDataErrorType _errorType;

        /// <summary>
        /// No argument is checked; a null table is stored and returned as given.
        /// </summary>
        public TableDataInfoErrorMessage(
            ITable table,
            Key16 key,
            TableDataErrorType errorType)
        {
            Table = table;
            Key = key;
            ErrorType = errorType;
        }

        public ITable Table
        {
            get
            {
                return _table;
            }
            private set
            {
                _table = value;
            }
        }

        public Key16 Key
        {
            get
            {
                return _key;
            }
            private set
            {
                _key = value;
            }
        }

        public TableDataErrorType ErrorType
        {
            get
            {
                return _errorType;
            }
            private set
            {
                _errorType = value;
            }
        }
    }
}
