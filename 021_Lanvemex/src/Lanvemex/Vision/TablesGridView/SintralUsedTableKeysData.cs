/*
 * Holds, for each TableKind, a set of Key16 values marked as used, and hands them out as copied
 * arrays. Clear, the indexer setter and Add each pass the old and new state to RecordChange before
 * the change lands and then call the owner's SetModified. RecordChange enqueues an undo/redo
 * element with the TransactionManager only while an owner is set. Process later replays those
 * elements in either direction, so the value shape recorded for each change type must match the
 * cast Process uses for it. Save and Load turn the sets into XML elements named by the private
 * XmlKey values and back, and format version 0 is the only layout written or read.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Vision.TablesGridView
{
    internal sealed partial class SintralUsedTableKeysData : ISintralUsedTableKeysData, IDataContractRef, IDataContract
    {
        /// <summary>
        /// Receives SetModified after each change; while it is null, changes are neither recorded
        /// for undo nor reported.
        /// </summary>
        private IModifyEnqueue owner;

        /// <summary>
        /// Each kind maps to its own set instance; the indexer setter and Load replace whole
        /// instances, while Add edits the stored instance in place.
        /// </summary>
        private readonly Dictionary<TableKind, HashSet<Key16>> usedKeys = new Dictionary<TableKind, HashSet<Key16>>();

        public SintralUsedTableKeysData(IModifyEnqueue owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Lets the holder be attached or replaced after construction; passing null turns off both
        /// change recording and modification reporting.
        /// </summary>
        public void SetOwner(IModifyEnqueue owner)
        {
            this.owner = owner;
        }

        public void Clear(TableKind kind)
        {
            if (usedKeys.ContainsKey(kind))
            {
                // The live set is recorded as the old value and the entry is then dropped, so no
                // later Add can alter what undo restores; for an absent kind nothing is recorded
                // or reported.
                RecordChange(new KeyValuePair<TableKind, HashSet<Key16>>(kind, usedKeys[kind]), new KeyValuePair<TableKind, HashSet<Key16>>(), SintralUsedTableKeysDataChangeType.Removed);
                usedKeys.Remove(kind);
                owner?.SetModified();
            }
        }

        public bool ContainsKey(TableKind kind)
        {
            return usedKeys.ContainsKey(kind);
        }

        /// <summary>
        /// Each entry is yielded as a fresh array, so callers cannot change the stored sets through
        /// it; changing the dictionary while this enumeration runs makes the Dictionary enumerator
        /// throw.
        /// </summary>
        public IEnumerator<KeyValuePair<TableKind, Key16[]>> GetEnumerator()
        {
            foreach (KeyValuePair<TableKind, HashSet<Key16>> item in usedKeys)
            {
                yield return new KeyValuePair<TableKind, Key16[]>(item.Key, item.Value.ToArray());
            }
        }

        public Key16[] this[TableKind kind]
        {
            get
            {
                // Returns a copy, or null when the kind has no entry, which callers can tell apart
                // from an existing but empty set (an empty array).
                if (usedKeys.ContainsKey(kind))
                {
                    return usedKeys[kind].ToArray();
                }
                return null;
            }
            set
            {
                // A null assignment is ignored: it neither clears the kind nor records a change,
                // so Clear is the way to drop a kind.
                if (value != null)
                {
                    // When the kind is absent, an empty default pair stands for the old value, and
                    // Process then takes the Changed undo path that clears the kind. The recorded
                    // new set is a separate copy from the one stored next, so later Add calls on
                    // the stored set do not alter it. Duplicates collapse, e.g. keys {a, a, b}
                    // store as {a, b}.
                    RecordChange(usedKeys.ContainsKey(kind) ? new KeyValuePair<TableKind, HashSet<Key16>>(kind, usedKeys[kind]) : new KeyValuePair<TableKind, HashSet<Key16>>(), new KeyValuePair<TableKind, HashSet<Key16>>(kind, new HashSet<Key16>(value)), SintralUsedTableKeysDataChangeType.Changed);
                    usedKeys[kind] = new HashSet<Key16>(value);
                    owner?.SetModified();
                }
            }
        }

        public void Add(TableKind kind, Key16 key)
        {
            if (!usedKeys.ContainsKey(kind))
            {
                // Creating the set for a new kind is not recorded as a change of its own; only the
                // key insertion below is.
                usedKeys[kind] = new HashSet<Key16>();
            }
            // HashSet.Add returns false for a key already present, so re-adding a key records
            // nothing.
            if (usedKeys[kind].Add(key))
            {
                RecordChange(new KeyValuePair<TableKind, Key16>(), new KeyValuePair<TableKind, Key16>(kind, key), SintralUsedTableKeysDataChangeType.Added);
            }
            // SetModified is still called when the key was already present and nothing changed.
            owner?.SetModified();
        }

        /// <summary>
        /// T must be the pair type that Process casts back for the given change type: a
        /// KeyValuePair of TableKind and Key16 for Added, and of TableKind and HashSet for Changed
        /// and Removed.
        /// </summary>
        private void RecordChange<T>(T currentValue, T newValue, Enum type)
        {
            if (owner != null)
            {
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, currentValue, newValue, type);
            }
        }

        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Elements whose Property is not this enum are skipped silently, because the as-cast
            // leaves the nullable empty.
            SintralUsedTableKeysDataChangeType? sintralUsedTableKeysDataChangeType = dataTaskRef.Property as SintralUsedTableKeysDataChangeType?;
            if (sintralUsedTableKeysDataChangeType.HasValue)
            {
                switch (sintralUsedTableKeysDataChangeType.Value)
                {
                case SintralUsedTableKeysDataChangeType.Added:
                {
                    KeyValuePair<TableKind, Key16> keyValuePair = ((IDataTaskRef<KeyValuePair<TableKind, Key16>>)dataTaskRef).NewValue;
                    TableKind item = keyValuePair.Key;
                    Key16 value = keyValuePair.Value;
                    if (processType == ProcessType.Redo)
                    {
                        if (item != TableKind.None)
                        {
                            // Redo re-inserts the key into the kind's existing set by indexing the
                            // dictionary directly, so that kind's entry must be present at this
                            // point; undo goes through Remove instead.
                            usedKeys[item].Add(value);
                        }
                    }
                    else if (item != TableKind.None)
                    {
                        Remove(item, value);
                    }
                    break;
                }
                case SintralUsedTableKeysDataChangeType.Changed:
                {
                    KeyValuePair<TableKind, HashSet<Key16>> keyValuePair2 = ((IDataTaskRef<KeyValuePair<TableKind, HashSet<Key16>>>)dataTaskRef).OldValue;
                    KeyValuePair<TableKind, HashSet<Key16>> keyValuePair3 = ((IDataTaskRef<KeyValuePair<TableKind, HashSet<Key16>>>)dataTaskRef).NewValue;
                    // A Changed element with no kind on either side carries nothing to apply and
                    // is skipped.
                    if (keyValuePair2.Key == TableKind.None)
                    {
                        if (keyValuePair3.Key == TableKind.None)
                        {
                            break;
                        }
                    }
                    if (processType == ProcessType.Undo)
                    {
                        if (keyValuePair2.Key != TableKind.None)
                        {
                            // For the undo pass, the recorded old set is written back; if there was none, the
                            // category that the new value created is cleared instead.
                            this[keyValuePair2.Key] = keyValuePair2.Value.ToArray();
                        }
                        else if (keyValuePair3.Key != TableKind.None)
                        {
                            Clear(keyValuePair3.Key);
                        }
                    }
                    else if (keyValuePair3.Key != TableKind.None)
                    {
                        // Redo writes the recorded new set back through the indexer setter, which
                        // copies it and reports the change like a normal assignment.
                        this[keyValuePair3.Key] = keyValuePair3.Value.ToArray();
                    }
                    else if (keyValuePair2.Key != TableKind.None)
                    {
                        // If only an old set was recorded, redo clears that kind.
                        Clear(keyValuePair2.Key);
                    }
                    break;
                }
                case SintralUsedTableKeysDataChangeType.Removed:
                {
                    KeyValuePair<TableKind, HashSet<Key16>> keyValuePair4 = ((IDataTaskRef<KeyValuePair<TableKind, HashSet<Key16>>>)dataTaskRef).OldValue;
                    if (keyValuePair4.Key != TableKind.None)
                    {
                        // For the undo pass, the category that Clear removed is restored from the recorded
                        // set; the redo pass clears it again.
                        if (processType == ProcessType.Undo)
                        {
                            this[keyValuePair4.Key] = keyValuePair4.Value.ToArray();
                        }
                        else
                        {
                            Clear(keyValuePair4.Key);
                        }
                    }
                    break;
                }
                default:
                    // An enum value outside the three handled change types is rejected with an
                    // exception.
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The layout version comes from the schema rather than from this object; 0 writes the
            // sets, -1 writes nothing and returns null, and any other value throws.
            int formatVersion = schema.GetVersion(global::A.UOV.FileRepresentation);
            switch (formatVersion)
            {
            default:
                throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, Resources.UnsupportedStorageSchemaVersion, GetType().FullName, formatVersion));
            case 0:
            {
                // The version is stored on the target node so Load can choose the matching reader.
                targetNode.SetAttributeValue(XmlKey.v.ToString(), formatVersion);
                foreach (KeyValuePair<TableKind, HashSet<Key16>> item in usedKeys)
                {
                    XElement xElement = new XElement(XmlKey.n0.ToString());
                    xElement.SetAttributeValue(XmlKey.t0.ToString(), item.Key);
                    // The kind is written by name in t0, and the keys are joined with '|' in t1,
                    // which Load splits on; two keys give their two string forms with one '|'
                    // between them.
                    xElement.SetAttributeValue(XmlKey.t1.ToString(), string.Join("|", item.Value.ToArray()));
                    targetNode.Add(xElement);
                }
                return targetNode;
            }
            case -1:
                return null;
            }
        }

        public bool Load(XElement node)
        {
            // keys receives each parsed array and is only copied into a new set when parsing
            // succeeds.
            Key16[] keys = null;
            int? num = node.ReadVersion(XmlKey.v);
            // Load adds to the existing dictionary without clearing it, so a kind absent from the
            // XML keeps its current set while a loaded kind replaces its set. Every path returns
            // true; problems are only reported to FileReport.
            if (num.HasValue)
            {
                switch (num.Value)
                {
                case 0:
                {
                    foreach (XAttribute item in node.Attributes())
                    {
                        // On the outer node, attribute names are matched ignoring case, and any
                        // known key other than v is reported as unexpected.
                        if (Enum.TryParse<XmlKey>(item.Name.LocalName, true, out var result2))
                        {
                            if (result2 != XmlKey.v)
                            {
                                FileReport.AddWarning(node.Name.LocalName, item.Name.LocalName, WarningType.UnexpectedAttribute);
                            }
                        }
                        else
                        {
                            FileReport.AddWarning(node.Name.LocalName, item.Name.LocalName, WarningType.UnknownAttribute);
                        }
                    }
                    foreach (XElement item2 in node.Elements())
                    {
                        // Element names are matched case-sensitively, unlike attribute names, so
                        // an element written as N0 is reported as unknown.
                        if (!Enum.TryParse<XmlKey>(item2.Name.LocalName, out var result3))
                        {
                            FileReport.AddWarning(node.Name.LocalName, item2.Name.LocalName, WarningType.UnknownElement);
                        }
                        else if (result3 == XmlKey.n0)
                        {
                            // tableKind starts at None for each element and is set only by a t0
                            // attribute read earlier in the same element.
                            TableKind tableKind = TableKind.None;
                            foreach (XAttribute item3 in item2.Attributes())
                            {
                                if (Enum.TryParse<XmlKey>(item3.Name.LocalName, true, out var result4))
                                {
                                    switch (result4)
                                    {
                                    case XmlKey.t0:
                                        // A failed parse reports an error on the element and
                                        // leaves tableKind at the default TableKind value.
                                        if (!Enum.TryParse<TableKind>(item3.Value, out tableKind))
                                        {
                                            FileReport.AddError(node.Name.LocalName, result3, ErrorType.InvalidValue, false);
                                        }
                                        break;
                                    case XmlKey.t1:
                                    {
                                        // Attribute order matters: a t1 that comes before t0, or
                                        // follows no valid kind, is skipped without any warning.
                                        if (tableKind == TableKind.None)
                                        {
                                            break;
                                        }
                                        if (!ArrayExtension.TryParse<Key16>(item3.Value, '|', out keys))
                                        {
                                            FileReport.AddError(node.Name.LocalName, result3, ErrorType.InvalidValue, false);
                                        }
                                        else
                                        {
                                            // A repeated element for the same kind replaces the
                                            // earlier set rather than merging with it.
                                            usedKeys[tableKind] = new HashSet<Key16>(keys);
                                        }
                                        break;
                                    }
                                    default:
                                        FileReport.AddWarning(node.Name.LocalName, item3.Name.LocalName, WarningType.UnexpectedAttribute);
                                        break;
                                    }
                                }
                                else
                                {
                                    FileReport.AddWarning(node.Name.LocalName, item3.Name.LocalName, WarningType.UnknownAttribute);
                                }
                            }
                        }
                        else
                        {
                            // Known keys other than n0, such as t0 or v, are not valid element
                            // names here.
                            FileReport.AddWarning(node.Name.LocalName, result3.ToString(), WarningType.UnexpectedElement);
                        }
                    }
                    break;
                }
                default:
                    FileReport.AddError(node.Name.LocalName, nameof(XmlKey.v), ErrorType.UnsupportedVersion, false);
                    break;
                }
            }
            else
            {
                // A missing version attribute is reported as an error, no elements are read, and
                // the method still returns true.
                FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.MissingAttribute, false);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Names used in the XML: t0 and t1 are the kind and key-list attributes of each n0
        /// element, and v is the version attribute of the parent node.
        /// </summary>
        private enum XmlKey
        {
            t0 = 0,
            t1 = 1,
            n0 = 2,
            v = 3
        }
    }
}
