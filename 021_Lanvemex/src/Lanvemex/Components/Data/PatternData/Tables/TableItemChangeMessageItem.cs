/*
 * Describes one change to one table item for notification: the table, the item's key, the kind of
 * change, the change flags and, when given, an earlier key. Every value is set once in a
 * constructor and exposed read-only. The oldKey constructor runs the four-value one first and then
 * fills OldKey.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    public class TableItemChangeMessageItem
    {
        private ITable _table;
        private Key16 _key;
        private TableChangeType _type;
        private TableItemChangeInfo _info;
        /// <summary>
        /// Stays null unless the constructor taking oldKey was used, so readers must check HasValue
        /// before using it.
        /// </summary>
        private Key16? _oldKey;

        public TableItemChangeMessageItem(
            ITable table,
            Key16 key,
            TableChangeType changeType,
            TableItemChangeInfo info)
        {
            Table = table;
            Key = key;
            Type = changeType;
            Info = info;
        }

        public TableItemChangeMessageItem(
            ITable table,
            Key16 key,
            TableChangeType changeType,
            TableItemChangeInfo info,
            Key16 oldKey)
            : this(table, key, changeType, info)
        {
            OldKey = oldKey;
        }        
        
        public ITable Table
        {
            get { return _table;  }
            private set { _table = value; }
        }

        public Key16 Key 
        {
            get { return _key;  }
            private set { _key = value; }
        }
        
        public TableChangeType Type
        {
            get { return _type;  }
            private set { _type = value; }
        }

        public TableItemChangeInfo Info 
        {
            get { return _info;  }
            private set { _info = value; }
        }
        
        public Key16? OldKey
        {
            get { return _oldKey; }
            private set { _oldKey = value; }
        }

    }
}
