using System;
using System.Xml.Linq;
using System.Xml.Serialization;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Abstract class for items of <see cref="ITableRefBase"/>.
    /// </summary>
    internal abstract class FJD : ITableItemRefBase, IDataContractRef, IDataContract, ILanvemexCloneable<ITableItemRefBase>, IComparable
    {
        protected global::A.TableRefCollectionBase _table;
        private Key16 _key;
        private bool _isUsed;
        private bool _isUsedForSave; // saved only

        #region Constructor

        /// <summary>
        /// Do not use outside Vision
        /// </summary>
        protected FJD(global::A.TableRefCollectionBase table)
        {
            _table = table;
        }

        /// <summary>
        /// Do not use outside Vision
        /// </summary>
        public ITableItemRefBase LanvemexClone()
        {
            return QC();
        }
        #endregion

        #region ITableItemRefBase

        /// <summary>
        /// Kind of the item
        /// </summary>
        public abstract TableKind Kind { get; }

        /// <summary>
        /// Indicates if the object does not belong to a table
        /// </summary>
        public bool IsBare
        {
            get
            {
                return _table == null;
            }
        }

        /// <summary>
        /// Item's parental table
        /// </summary>
        public ITableRefBase Table
        {
            get
            {
                return _table;
            }
        }

        /// <summary>
        /// Item unique identifier
        /// </summary>
        public virtual Key16 Key
        {
            get
            {
                return _key;
            }
            set
            {
                if (_key.Key != value.Key)
                {
                    _table?.ChangeKey(_key, value);

                    // record the task only if a transaction is in progress
                    this.RecordTaskIfTransactionIsOpen(_key, value, TableItemRefBaseProperty.Key);

                    _key = value;
                    _table?.SetModified();
                    // Subclass hook runs after the key is stored and the table is told, and before
                    // the generic property notification.
                    GC();
                    OnPropertyChanged(TableItemRefBaseProperty.Key);
                }
            }
        }

        /// <summary>
        /// Return true if other item is equal to this item.
        /// </summary>
        public virtual bool IsEqual(ITableItemRefBase other)
        {
            return _key.Key == other.Key.Key && Kind == other.Kind;
        }

        #endregion

        #region Other

        /// <summary>
        /// Indicates if the item is used in the data
        /// </summary>
        public bool IsUsed
        {
            get
            {
                return _isUsed;
            }
            set
            {
                if (_isUsed != value)
                {
                    // record the task only if a transaction is in progress
                    this.RecordTaskIfTransactionIsOpen(_isUsed, value, TableItemRefBaseProperty.IsUsed);

                    _isUsed = value;
                    _table?.SetModified();
                    OnPropertyChanged(TableItemRefBaseProperty.IsUsed);
                }
            }
        }

        /// <summary>
        /// Indicates if the item must be saved with the rest of the data.
        /// For example, a style with <see cref="IsUsedForSave"/> true and <see cref="IsUsed"/> false
        /// will not appear in the normal user interface but will appear in the saved file.
        /// </summary>
        [XmlIgnore]
        public bool IsUsedForSave
        {
            get
            {
                return _isUsedForSave;
            }
            set
            {
                if (_isUsedForSave != value)
                {
                    // record the task only if a transaction is in progress
                    this.RecordTaskIfTransactionIsOpen(_isUsedForSave, value, TableItemRefBaseProperty.IsUsedForSave);

                    _isUsedForSave = value;
                    _table?.SetModified();
                    OnPropertyChanged(TableItemRefBaseProperty.IsUsedForSave);
                }
            }
        }

        /// <summary>
        /// Indicates if the item could be copied to item
        /// </summary>
        public virtual bool CanCopyTo(ITableItemRefBase item)
        {
            // !!! do not check id !!!
            return item.Kind == Kind;
        }

        /// <summary>
        /// Copies the item to item
        /// </summary>
        public abstract void CopyTo(ITableItemRefBase item, bool withKey);

        /// <summary>
        /// Copies part or all of the item to item if is possible.
        /// </summary>
        /// <param name="item">
        /// The item to copy to
        /// </param>
        /// <param name="withKey">
        /// Also copy the key
        /// </param>
        public virtual void CopyBaseTo(FJD item, bool withKey)
        {
            // The flags go through the target's setters, so each change is recorded and notified
            // on the target's own table.
            item.IsUsed = _isUsed;
            item.IsUsedForSave = _isUsedForSave;
            if (withKey)
            {
                item.Key = _key;
            }
        }

        /// <summary>
        /// Returns a copy of this item
        /// </summary>
        public abstract ITableItemRefBase QC();

        /// <summary>
        /// Changes only the owner reference; the table is not told, and IsBare follows the new
        /// value.
        /// </summary>
        internal virtual void SetTable(global::A.TableRefCollectionBase table)
        {
            _table = table;
        }

        /// <override/>
        public override string ToString()
        {
            return Kind.ToString() + @" " + Key;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares the current object with another object of the same type
        /// </summary>
        public int CompareTo(Object obj)
        {
            ValueType type = obj as ValueType;
            if (type != null)
            {
                // A boxed value such as a raw key number is compared directly against this item's
                // key, so items can be searched by key value without an item to hand.
                return Key.Key.CompareTo(type);
            }

            FJD op2 = obj as FJD;
            if (op2 != null)
            {
                return Key.Key.CompareTo(op2.Key.Key);
            }

            throw new LngUnexpectedException(@"CUSTOM", @"The operation is not supported.");
        }
        #endregion

        #region IDataContractRef

        /// <summary>
        /// Process the corresponding data element
        /// </summary>
        public virtual void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Properties of other enum types give no value here and are ignored, leaving
            // subclasses to handle their own properties in an override.
            TableItemRefBaseProperty? property = dataTaskRef.Property as TableItemRefBaseProperty?;
            if (property.HasValue)
            {
                switch (property.Value)
                {
                    case TableItemRefBaseProperty.Key:
                        // Normal replays the change (redo) and any other process type restores the
                        // old value (undo). Going through the setter means the replay is itself
                        // recorded if a transaction is open, and the table is notified again.
                        Key = processType == ProcessType.Redo ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                        break;
                    case TableItemRefBaseProperty.IsUsed:
                        IsUsed = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;
                    case TableItemRefBaseProperty.IsUsedForSave:
                        IsUsedForSave = (processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue);
                        break;
                    default:
                        throw new ArgumentNullException();
                }
            }
        }

        #endregion

        #region ISaveable Members
        /// <summary>
        /// Saves the item into the xml node
        /// </summary>
        /// <param name="schema">storage schema</param>
        /// <param name="targetNode">xml data node</param>
        public virtual XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int schemaVersion = schema.GetVersion(global::A.UOV.TableItemRef);
            switch (schemaVersion)
            {
                case 0:
                    // Schema version 0 writes nothing and returns null.
                    return null;
                case 1:
                    // A zero key and a false used flag are left out of the file; on load an absent
                    // attribute leaves the field at its current value, so the item must start from
                    // zero and false for a round trip to hold.
                    if (_key.Key != 0)
                    {
                        targetNode.SetAttributeValue(XInnerName.Key, _key);
                    }
                    if (_isUsed)
                    {
                        targetNode.SetAttributeValue(XInnerName.IsUsed, _isUsed);
                    }
                    // Write the version info
                    targetNode.SetAttributeValue(XInnerName.SchemaVersion, schemaVersion);
                    break;
                default:
                    throw new LngStorageSchemaException(GetType().Name, @"Unknown schemaVersion {0}", schemaVersion);
            }

            return targetNode;
        }

        public virtual bool Load(XElement node)
        {
            // Get the version info
            int? schemaVersion = node.ReadVersion(XInnerName.SchemaVersion);
            if (schemaVersion != null)
            {
                switch (schemaVersion)
                {
                    case 1:
                        // Attributes are read in document order, and the first bad value stops the
                        // load and returns false, so fields read before it keep their new values.
                        foreach (var attribute in node.Attributes())
                        {
                            var name = attribute.Name.LocalName;
                            if (name == XInnerName.Key)
                            {
                                Key16 keyData;
                                if (Key16.TryParse(attribute.Value, out keyData))
                                {
                                    // The key goes through the setter, so the table checks it and
                                    // a change is recorded if a transaction is open.
                                    Key = keyData;
                                }
                                else
                                {
                                    node.Document.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Hexadecimal);
                                    return false;
                                }
                            }
                            else if (name == XInnerName.IsUsed)
                            {
                                bool used;
                                if (bool.TryParse(attribute.Value, out used))
                                {
                                    // The used flag is set on the field directly, so no table
                                    // notification, property event or undo task follows from
                                    // loading it.
                                    _isUsed = used;
                                }
                                else
                                {
                                    node.Document.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Boolean);
                                    return false;
                                }
                            }
                            else if (name != XInnerName.SchemaVersion)
                            {
                                node.Document.ReportAttribute(node.Name.LocalName, attribute.Name.LocalName, WarningType.Attribute);
                            }
                        }
                        break;
                    default:
                        // An unknown version is reported but still returns true, with nothing read
                        // from the node.
                        node.Document.AddError(@"FJD", @"version", ErrorType.SchemaVersion);
                        break;
                }
            }
            else
            {
                // A node without version info cannot be read at all and the load fails.
                node.Document.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.SchemaVersion);
                return false;
            }
            return true;
        }
        #endregion

        #region protected

        /// <summary>
        /// Method called when properties value change: Key
        /// </summary>
        protected virtual void GC()
        {
        }

        /// <summary>
        /// Method called when a property value changes
        /// </summary>
        protected abstract void OnPropertyChanged(TableItemRefBaseProperty property);

        /// <summary>
        /// Records the change as a data task if a transaction is in progress
        /// </summary>
        protected void RecordTaskIfTransactionIsOpen<T>(T oldValue, T newValue, Enum property)
        {
            // Only items that belong to a table take part in undo recording.
            if (!IsBare)
            {
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, property);
            }
        }

        /// <summary>
        /// The owning table under the name the table items read it by (cap).
        /// </summary>
        protected global::A.TableRefCollectionBase cap
        {
            get { return _table; }
        }

        /// <summary>
        /// Another name of RecordTaskIfTransactionIsOpen, which its table items call (ZA).
        /// </summary>
        protected void ZA<T>(T oldValue, T newValue, Enum property)
        {
            RecordTaskIfTransactionIsOpen(oldValue, newValue, property);
        }

        /// <summary>
        /// The readable parameter items' name of RecordTaskIfTransactionIsOpen.
        /// </summary>
        protected void AddDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum property)
        {
            RecordTaskIfTransactionIsOpen(oldValue, newValue, property);
        }

        /// <summary>
        /// The owning table under the name the readable parameter items tell it of a changed value
        /// by (its <c>AddIdleElement</c>).
        /// </summary>
        protected global::A.TableRefCollectionBase m_TableDataSheetCycle
        {
            get { return _table; }
        }

        #endregion

        /// <summary>
        /// The attribute names of an item's stored form; the version is the attribute that the
        /// other data write their version in (TransactionClient.TemplateAttribute).
        /// </summary>
        private static class XInnerName
        {
            public const string Key = "Key";
            public const string IsUsed = "IsUsed";
            public const string SchemaVersion = TransactionClient.TemplateAttribute;
        }
    }
}
