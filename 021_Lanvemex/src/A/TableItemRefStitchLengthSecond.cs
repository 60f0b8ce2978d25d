/*
 * Keeps one stitch-length table entry made of a main node plus optional per-region override nodes
 * keyed by Key16, along with an item type and an optional index. Value and description lookups
 * check the region's own node first and fall back to the main node. The property setters and the
 * node add/remove methods each call ZA, then SetModified on the owning table, then raise a change
 * event. Process replays those changes forwards or backwards from an IDataTaskRef through the same
 * methods. Save writes format version 3 only, while Load reads versions 1 to 3 by writing fields
 * directly, so loading raises no events and marks nothing modified.
 */
namespace A
{
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Vision.Pattern.Tables;

    /// <summary>
    /// The main node is held apart from the region-node dictionary, and Nodes joins the two with
    /// the main node first.
    /// </summary>
    internal sealed class TableItemRefStitchLengthSecond : SVD, ITableItemRefStitchLengthSecond, IModifyEnqueue
    {
        /// <summary>
        /// Handlers for TableItemChanged; it is raised with the identifier of the property that
        /// changed.
        /// </summary>
        readonly WeakEvent tableItemChanged = new WeakEvent();
        /// <summary>
        /// Handlers for NodesCollectionChanged; it is raised with Added or Removed and the affected
        /// region node.
        /// </summary>
        readonly WeakEvent nodesCollectionChanged = new WeakEvent();
        /// <summary>
        /// Created in the constructor with Key16.Empty as its region key; GetValue and
        /// GetDescription fall back to it when a region has no node or the node leaves the field
        /// null.
        /// </summary>
        readonly TableItemRefNodeStitchLengthSecond mainNode;
        /// <summary>
        /// Region overrides keyed by each node's RegionKey, so a region holds at most one node:
        /// AddNode throws on a repeated key, and Load's Dictionary.Add throws ArgumentException on
        /// one.
        /// </summary>
        readonly Dictionary<Key16, TableItemRefNodeStitchLengthSecond> nodes = new Dictionary<Key16, TableItemRefNodeStitchLengthSecond>();

        /// <summary>
        /// Through the setter this changes only once, away from the default; Load and the undo/redo
        /// path in Process assign the field directly instead.
        /// </summary>
        TableItemStitchLengthSecondType itemType;
        /// <summary>
        /// Null means no index, and Save then leaves the t1 attribute out.
        /// </summary>
        ushort? npsIndex;

        public TableItemRefStitchLengthSecond(TableRefCollectionBase table)
            : base(table)
        {
            // The main node is owned by this item from the start, unlike nodes from CreateNode,
            // which have no owner until AddNode.
            mainNode = new TableItemRefNodeStitchLengthSecond(this, Key16.Empty)
            {
                Value = TableItemRefStitchLengthSecondDefaults.VALUE,
                Description = string.Empty
            };
        }

        /// <summary>
        /// Passing a null table gives a detached copy, so SetModified on it does nothing. Because
        /// the new item still has the default item type, the ItemType setter inside Copy accepts
        /// the source's type.
        /// </summary>
        public override ITableItemRefBase QC()
        {
            var item = new TableItemRefStitchLengthSecond(null);
            Copy(item, false);
            return item;
        }

        public ITableItemRefStitchLengthSecond LanvemexClone()
        {
            // The cast holds because QC constructs this same class.
            return (ITableItemRefStitchLengthSecond)QC();
        }

        public event EventHandler<EventArgs<TableItemRefStitchLengthSecondProperties>> TableItemChanged
        {
            // Subscriptions are stored in the WeakEvent field rather than in a compiler-generated
            // delegate field.
            add { tableItemChanged.Add(value); }
            remove { tableItemChanged.Remove(value); }
        }

        public event EventHandler<EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeStitchLengthSecond>> NodesCollectionChanged
        {
            add { nodesCollectionChanged.Add(value); }
            remove { nodesCollectionChanged.Remove(value); }
        }

        public override TableKind Kind
        {
            get { return TableKind.StitchLengthSecond; }
        }

        /// <summary>
        /// After the base call, each region node's owner follows the item: it is set to this item
        /// when a table is assigned and to null when it is removed. The main node is not in the
        /// loop and keeps its owner.
        /// </summary>
        internal override void MC(TableRefCollectionBase value)
        {
            base.MC(value);

            foreach (var node in nodes)
            {
                node.Value.SetOwner(value == null ? null : this);
            }
        }

        public void SetModified()
        {
            // cap is read once into a local so the null test and the call use the same reference;
            // with no table, the change is not passed anywhere.
            var table = cap;

            if (table == null)
                return;

            table.SetModified();
        }

        public override bool IsDirectValue
        {
            // True only for the Direct type; any other type, including the default, gives false.
            get { return itemType == TableItemStitchLengthSecondType.Direct; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public TableItemStitchLengthSecondType ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                // Assigning the current value is a no-op, with no ZA call and no event.
                if (itemType == value)
                    return;

                // The type may only move from the default to a non-default value. For example,
                // default to Index is accepted, but Index to Direct throws, and so does any
                // assignment of the default.
                if (itemType != default(TableItemStitchLengthSecondType) ||
                    value == default(TableItemStitchLengthSecondType))
                {
                    throw new InvalidOperationException(this.ToString());
                }

                // ZA receives the old value, the new value and the property identifier before the
                // field is overwritten.
                this.ZA(itemType, value, TableItemRefStitchLengthSecondProperties.ItemType);
                itemType = value;
                this.SetModified();
                RaiseTableItemChanged(TableItemRefStitchLengthSecondProperties.ItemType);
            }
        }

        public ushort? NpsIndex
        {
            get { return npsIndex; }
            set
            {
                // Nullable equality makes null to null a no-op, the same as an unchanged number.
                if (npsIndex == value)
                    return;

                this.ZA(npsIndex, value, TableItemRefStitchLengthSecondProperties.NpsIndex);
                npsIndex = value;
                this.SetModified();
                RaiseTableItemChanged(TableItemRefStitchLengthSecondProperties.NpsIndex);
            }
        }

        public IEnumerable<ITableItemRefNodeStitchLengthSecond> Nodes
        {
            get
            {
                // force main node to be first
                yield return mainNode;

                // Region nodes follow in the order the dictionary enumerates them.
                foreach (var node in nodes)
                {
                    yield return node.Value;
                }
            }
        }

        public ITableItemRefNodeStitchLengthSecond MainNode
        {
            get { return mainNode; }
        }

        public ITableItemRefNodeStitchLengthSecond CreateNode(Key16 designRegionKey)
        {
            // The node is only created. It has no owner and is not stored until it is passed to
            // AddNode.
            return new TableItemRefNodeStitchLengthSecond(null, designRegionKey);
        }

        public ITableItemRefNodeStitchLengthSecond CreateNode(IDesignRegionData designRegionData)
        {
            // Uses only the region's key, so this gives the same result as the Key16 overload.
            return new TableItemRefNodeStitchLengthSecond(null, designRegionData.Key);
        }

        /// <summary>
        /// A duplicate region key throws before any change is made. Objects that are not TableItemRefNodeStitchLengthSecond are
        /// ignored without error, so no undo entry or event is produced for them.
        /// </summary>
        public void AddNode(ITableItemRefNodeStitchLengthSecond node)
        {
            if (nodes.ContainsKey(node.RegionKey))
            {
                throw new ArgumentException(@"Table item already contains this node.", "node");
            }

            var nodeImplement = node as TableItemRefNodeStitchLengthSecond;

            if (nodeImplement != null)
            {
                // The owner is set before the lock is taken. Inside the lock, ZA is called with
                // (null, node, Added) before the dictionary insertion, and the event is raised
                // after the lock is released, so handlers run outside it.
                nodeImplement.SetOwner(this);

                lock (nodes)
                {
                    this.ZA<TableItemRefNodeStitchLengthSecond>(null, nodeImplement, TableItemRefNodesChangeType.Added);
                    nodes.Add(nodeImplement.RegionKey, nodeImplement);
                    this.SetModified();
                }

                RaiseNodesCollectionChanged(TableItemRefNodesChangeType.Added, nodeImplement);
            }
        }

        public void RemoveNode(ITableItemRefNodeStitchLengthSecond node)
        {
            // The node is removed by its RegionKey, so any node object with that key removes the
            // stored entry.
            var nodeImplement = node as TableItemRefNodeStitchLengthSecond;

            if (nodeImplement != null)
            {
                bool remove;

                lock (nodes)
                {
                    // Whether anything happens next depends only on the result of Remove inside
                    // the lock.
                    remove = nodes.Remove(nodeImplement.RegionKey);
                }

                if (remove)
                {
                    // Mirrors AddNode with (node, null, Removed). The owner is cleared so that a
                    // removed node no longer refers to this item.
                    this.ZA<TableItemRefNodeStitchLengthSecond>(nodeImplement, null, TableItemRefNodesChangeType.Removed);
                    nodeImplement.SetOwner(null);
                    this.SetModified();

                    RaiseNodesCollectionChanged(TableItemRefNodesChangeType.Removed, nodeImplement);
                }
            }
        }

        public void RemoveNode(IDesignRegionData region)
        {
            TableItemRefNodeStitchLengthSecond node;

            // The lookup happens outside the lock and the removal inside it. If the key vanishes
            // in between, Remove returns false and nothing else runs.
            if (nodes.TryGetValue(region.Key, out node))
            {
                bool remove;

                lock (nodes)
                {
                    remove = nodes.Remove(region.Key);
                }

                if (remove)
                {
                    // ZA, the owner reset and the event use the node found by the lookup, the same
                    // object the dictionary held.
                    this.ZA<TableItemRefNodeStitchLengthSecond>(node, null, TableItemRefNodesChangeType.Removed);
                    node.SetOwner(null);
                    this.SetModified();

                    RaiseNodesCollectionChanged(TableItemRefNodesChangeType.Removed, node);
                }
            }
        }

        public void RemoveNode(Key16 designRegionKey)
        {
            TableItemRefNodeStitchLengthSecond node;

            // Same sequence as the region overload, keyed directly; a key with no node does
            // nothing.
            if (nodes.TryGetValue(designRegionKey, out node))
            {
                bool remove;

                lock (nodes)
                {
                    remove = nodes.Remove(designRegionKey);
                }

                if (remove)
                {
                    this.ZA<TableItemRefNodeStitchLengthSecond>(node, null, TableItemRefNodesChangeType.Removed);
                    node.SetOwner(null);
                    this.SetModified();

                    RaiseNodesCollectionChanged(TableItemRefNodesChangeType.Removed, node);
                }
            }
        }

        public string GetDescription(IDesignRegionData region)
        {
            TableItemRefNodeStitchLengthSecond node;

            // A region's own description wins whenever it is not null, even if it is empty. For
            // example, a node description of "" returns "" rather than the main node's text.
            if (nodes.TryGetValue(region.Key, out node))
            {
                if (node.Description != null)
                    return node.Description;
            }

            // With no region override the main description is used, and a null main description
            // becomes an empty string.
            return mainNode.Description ?? string.Empty;
        }

        public short GetValue(IDesignRegionData region)
        {
            TableItemRefNodeStitchLengthSecond node;
            short? value;

            // The region node's value wins when present. For example, if the node's Value is null
            // and the main Value is 5, the result is 5.
            if (nodes.TryGetValue(region.Key, out node))
            {
                value = node.Value;
                if (value.HasValue)
                    return value.Value;
            }

            value = mainNode.Value;
            if (value.HasValue)
                return value.Value;

            // Reached only when neither the region node nor the main node has a value.
            throw new InvalidOperationException();
        }

        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // A target of any other class throws InvalidCastException from this cast.
            Copy((TableItemRefStitchLengthSecond)item, withKey);
        }

        public override bool CanCopyTo(ITableItemRefBase item)
        {
            if (!base.CanCopyTo(item))
                return false;

            // Requiring equal item types keeps the ItemType setter inside Copy from throwing on a
            // target that already has a different type.
            return ((TableItemRefStitchLengthSecond)item).ItemType == itemType;
        }

        public void Copy(TableItemRefStitchLengthSecond item, bool withKey = false)
        {
            // The base part is copied first, passing withKey through.
            base.UC(item, withKey);

            // This goes through the setter, so a target that already has a different non-default
            // type throws here, after the base part has been copied.
            item.ItemType = itemType;
            item.NpsIndex = npsIndex;

            // Values are copied into the target's existing main node, so the target keeps its own
            // main-node object.
            MainNode.CopyTo(item.MainNode);
            // A ToList snapshot is needed because removing entries from a dictionary while
            // enumerating it throws. These removals bypass ZA, owner reset and events.
            item.nodes.ToList().ForEach(pair => item.nodes.Remove(pair.Key));
            foreach (var pair in nodes)
            {
                // A fresh node is created for each region so that source and target share no node
                // objects. AddNode then sets the owner, calls ZA and raises Added on the target.
                var newNode = item.CreateNode(pair.Key);
                pair.Value.CopyTo(newNode);
                item.AddNode(newNode);
            }
        }

        public override bool IsEqual(ITableItemRefBase other)
        {
            // Only item type and the main node's value and description are compared. NpsIndex,
            // region nodes and base state are ignored, and an argument that is null or of another
            // class gives false.
            var item = other as TableItemRefStitchLengthSecond;

            if (item == null)
                return false;

            if (item.ItemType == ItemType
                && item.MainNode.Value == MainNode.Value)
            {
                return item.MainNode.Description == MainNode.Description;
            }

            return false;
        }

        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
        {
            // The base property is mapped to this class's property enum by member name. Enum.Parse
            // throws ArgumentException when that name is missing from the enum.
            RaiseTableItemChanged((TableItemRefStitchLengthSecondProperties)Enum.Parse(typeof(TableItemRefStitchLengthSecondProperties), property.ToString()));
        }

        protected override void KC(DAD property)
        {
            // Same name-based mapping for DAD properties.
            RaiseTableItemChanged((TableItemRefStitchLengthSecondProperties)Enum.Parse(typeof(TableItemRefStitchLengthSecondProperties), property.ToString()));
        }

        private void RaiseTableItemChanged(TableItemRefStitchLengthSecondProperties property)
        {
            // Every TableItemChanged notification from this class passes through here.
            tableItemChanged.LockedRaise(this, new EventArgs<TableItemRefStitchLengthSecondProperties>(property));
        }

        private void RaiseNodesCollectionChanged(TableItemRefNodesChangeType nodesCollectionChangeType, TableItemRefNodeStitchLengthSecond nodeItem)
        {
            nodesCollectionChanged.LockedRaise(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeStitchLengthSecond>(nodesCollectionChangeType, nodeItem));
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base class handles its own properties first.
            base.Process(dataTaskRef, processType);

            // The nullable cast yields null when Property is null or holds a value of another
            // type, and then the node branch is tried instead.
            var enumItem = dataTaskRef.Property as TableItemRefStitchLengthSecondProperties?;

            if (enumItem != null)
            {
                switch (enumItem.Value)
                {
                    case TableItemRefStitchLengthSecondProperties.ItemType:
                        {
                            // The field is written, as the setter rejects a switch back to
                            // Value, which undoing a change away from Value needs.
                            itemType = processType == ProcessType.Redo
                                ? ((IDataTaskRef<TableItemStitchLengthSecondType>)dataTaskRef).NewValue
                                : ((IDataTaskRef<TableItemStitchLengthSecondType>)dataTaskRef).OldValue;
                            // SetModified and the event are raised by hand because the setter is
                            // bypassed.
                            this.SetModified();
                            RaiseTableItemChanged(TableItemRefStitchLengthSecondProperties.ItemType);
                            break;
                        }
                    case TableItemRefStitchLengthSecondProperties.NpsIndex:
                        {
                            // This goes through the setter, so its no-op check, ZA, SetModified
                            // and event all run again as for a direct edit.
                            NpsIndex = processType == ProcessType.Redo
                                ? ((IDataTaskRef<ushort?>)dataTaskRef).NewValue
                                : ((IDataTaskRef<ushort?>)dataTaskRef).OldValue;
                            break;
                        }
                    default:
                        {
                            throw new NotSupportedException();
                        }
                }
            }
            else
            {
                var nodeItemProperty = dataTaskRef.Property as TableItemRefNodesChangeType?;

                if (nodeItemProperty != null)
                {
                    TableItemRefNodesChangeType property = nodeItemProperty.Value;

                    switch (property)
                    {
                        case TableItemRefNodesChangeType.Added:
                            {
                                // For Added, redo re-adds NewValue and undo removes it; a null
                                // value is skipped. Re-adding a region key that is already present
                                // throws from AddNode.
                                if (((IDataTaskRef<TableItemRefNodeStitchLengthSecond>)dataTaskRef).NewValue != null)
                                {
                                    if (processType == ProcessType.Redo)
                                    {
                                        AddNode(((IDataTaskRef<TableItemRefNodeStitchLengthSecond>)dataTaskRef).NewValue);
                                    }
                                    else
                                    {
                                        RemoveNode(((IDataTaskRef<TableItemRefNodeStitchLengthSecond>)dataTaskRef).NewValue);
                                    }
                                }
                                break;
                            }
                        case TableItemRefNodesChangeType.Removed:
                            {
                                // The inverse of Added: redo removes OldValue again and undo puts
                                // it back.
                                if (((IDataTaskRef<TableItemRefNodeStitchLengthSecond>)dataTaskRef).OldValue != null)
                                {
                                    if (processType == ProcessType.Redo)
                                    {
                                        RemoveNode(((IDataTaskRef<TableItemRefNodeStitchLengthSecond>)dataTaskRef).OldValue);
                                    }
                                    else
                                    {
                                        AddNode(((IDataTaskRef<TableItemRefNodeStitchLengthSecond>)dataTaskRef).OldValue);
                                    }
                                }
                                break;
                            }
                        default:
                            {
                                // A node change type other than Added or Removed is rejected.
                                throw new NotSupportedException();
                            }
                    }
                }
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // A schema version of 0 writes nothing and returns null before targetNode is touched.
            var version = schema.GetVersion(StorageComponent.TableItemRefStitchLengthSecond);
            if (version == 0)
                return null;

            if (version == 3)
            {
                targetNode.SetAttributeValue(StorageNames.v.ToString(), version);
                // Direct is not written. When t0 is absent, Load leaves itemType at whatever value
                // it already held.
                if (itemType != TableItemStitchLengthSecondType.Direct)
                    targetNode.SetAttributeValue(StorageNames.t0.ToString(), itemType);
                if (npsIndex != null)
                    targetNode.SetAttributeValue(StorageNames.t1.ToString(), npsIndex);
                // Order written: the main node as n0, one n1 element per region node in dictionary
                // order, then the base data as pb after the branch. Load matches elements by name,
                // so it does not depend on this order.
                targetNode.Add(mainNode.Save(schema, new XElement(StorageNames.n0.ToString())));

                foreach (var node in nodes.Values)
                {
                    targetNode.Add(node.Save(schema, new XElement(StorageNames.n1.ToString())));
                }
            }
            else
            {
                // Any version other than 0 or 3 throws before the base data is appended.
                throw new NotSupportedException(this + @" can't be saved using unsupported storage version " + version);
            }

            targetNode.Add(base.Save(schema, new XElement(StorageNames.pb.ToString())));
            return targetNode;
        }

        public override bool Load(XElement node)
        {
            var versionAttribute = node.Attribute(StorageNames.v.ToString());
            int version;
            // A missing or non-integer v attribute reports UnsupportedFormat and returns false
            // with nothing changed.
            if (versionAttribute == null || !int.TryParse(versionAttribute.Value, out version))
            {
                node.ReportError(node.Name.ToString(), ErrorType.UnsupportedFormat);
                return false;
            }

            switch (version)
            {
                case 1:
                    {
                        // In version 1, the t0 attribute holds the main node's value as a short,
                        // unlike in versions 2 and 3, where it holds the item type.
                        foreach (var attribute in node.Attributes())
                        {
                            StorageNames attrName;
                            if (!System.Enum.TryParse(attribute.Name.ToString(), true, out attrName))
                            {
                                node.ReportWarning(attribute.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                continue;
                            }

                            switch (attrName)
                            {
                                case StorageNames.t0:
                                    {
                                        short mainValue;
                                        // A value that does not parse is reported, and reading
                                        // continues with the main node's value unchanged.
                                        if (!short.TryParse(attribute.Value, out mainValue))
                                        {
                                            node.ReportError(attrName.ToString(), ErrorType.TableValueReadError);
                                            continue;
                                        }
                                        mainNode.Value = mainValue;
                                        break;
                                    }
                                case StorageNames.v:
                                    {
                                        break;
                                    }
                                default:
                                    {
                                        node.ReportWarning(attribute.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                        break;
                                    }
                            }
                        }

                        foreach (var element in node.Elements())
                        {
                            if (element.Name.ToString() != "")
                            {
                                node.ReportWarning(element.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                continue;
                            }

                            foreach (var attribute in element.Attributes())
                            {
                                string attributeName = attribute.Name.ToString();

                                // The Key attribute sets the base Key and decides the item type
                                // from it.
                                if (attributeName == @"Key")
                                {
                                    Key16 key;
                                    if (!Key16.TryParse(attribute.Value, out key))
                                    {
                                        node.ReportError(attributeName, ErrorType.TableValueReadError);
                                        // An unparsable key stops the load with false; attributes
                                        // read before it stay applied.
                                        return false;
                                    }

                                    Key = key;
                                    // A key in the main-node range makes the item Direct; any
                                    // other key is decoded into an index and makes the item Index.
                                    if (_IsMainNode(Key))
                                    {
                                        itemType = TableItemStitchLengthSecondType.Direct;
                                    }
                                    else
                                    {
                                        ushort nInc;
                                        ushort p;
                                        // Only the decoded nInc is kept as npsIndex; p is
                                        // discarded.
                                        _Decode(Key, out nInc, out p);
                                        npsIndex = nInc;
                                        itemType = TableItemStitchLengthSecondType.Index;
                                    }
                                }
                                else if (attributeName == "")
                                {
                                    try
                                    {
                                        ItemColor = DataColor.Parse(attribute.Value);
                                    }
                                    catch (Exception ex)
                                    {
                                        node.ReportError(attributeName, ErrorType.TableValueReadError,
                                            string.Concat(attribute.Value, "", typeof(DataColor), "", ex.Message));
                                    }
                                }
                                else if (attributeName == "")
                                {
                                    MainNode.Description = attribute.Value;
                                }
                                else if (attributeName == "")
                                {
                                    bool flag;
                                    if (!bool.TryParse(attribute.Value, out flag))
                                    {
                                        node.ReportError(attributeName, ErrorType.TableValueReadError);
                                        return false;
                                    }
                                    IsUsed = flag;
                                }
                                else if (attributeName == "")
                                {
                                    bool flag;
                                    if (!bool.TryParse(attribute.Value, out flag))
                                    {
                                        node.ReportError(attributeName, ErrorType.TableValueReadError);
                                        continue;
                                    }
                                    IsLocked = flag;
                                }
                                else if (attributeName == "")
                                {
                                    bool flag;
                                    if (!bool.TryParse(attribute.Value, out flag))
                                    {
                                        node.ReportError(attributeName, ErrorType.TableValueReadError);
                                        continue;
                                    }
                                    IsHidden = flag;
                                }
                                else if (attributeName == "")
                                {
                                    bool flag;
                                    if (!bool.TryParse(attribute.Value, out flag))
                                    {
                                        node.ReportError(attributeName, ErrorType.TableValueReadError);
                                        continue;
                                    }
                                    IsDefault = flag;
                                }
                            }
                        }

                        // For example, a key that decodes to nInc 0 sets npsIndex to 0, and this
                        // step then turns the item back into Direct.
                        if (npsIndex == 0)
                        {
                            itemType = TableItemStitchLengthSecondType.Direct;
                        }
                        break;
                    }
                case 2:
                    {
                        // Version 2 reads the item type from t0 and the index from t1 as
                        // attributes, then reads the main node, region nodes and base data as
                        // child elements.
                        foreach (var attribute in node.Attributes())
                        {
                            StorageNames attrName;
                            if (!System.Enum.TryParse(attribute.Name.ToString(), true, out attrName))
                            {
                                node.ReportWarning(attribute.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                continue;
                            }

                            switch (attrName)
                            {
                                case StorageNames.t0:
                                    {
                                        // This writes the field directly, bypassing the setter's
                                        // once-only rule. On a parse failure, Enum.TryParse leaves
                                        // the default value in itemType, and the error is reported
                                        // without stopping the load.
                                        if (!System.Enum.TryParse(attribute.Value, out itemType))
                                        {
                                            node.ReportError(attrName.ToString(), ErrorType.TableValueReadError);
                                        }
                                        break;
                                    }
                                case StorageNames.t1:
                                    {
                                        // An empty t1 clears the index. Text that does not parse
                                        // is reported, and the earlier npsIndex stays.
                                        if (!string.IsNullOrEmpty(attribute.Value))
                                        {
                                            ushort newIndex;
                                            if (!ushort.TryParse(attribute.Value, out newIndex))
                                            {
                                                node.ReportError(attrName.ToString(), ErrorType.TableValueReadError);
                                                continue;
                                            }
                                            npsIndex = newIndex;
                                        }
                                        else
                                        {
                                            npsIndex = null;
                                        }
                                        break;
                                    }
                                case StorageNames.v:
                                    {
                                        break;
                                    }
                                default:
                                    {
                                        node.ReportWarning(attribute.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                        break;
                                    }
                            }
                        }

                        foreach (var element in node.Elements())
                        {
                            StorageNames elementDeclarationName;

                            // Element names are matched case-sensitively, while attribute names
                            // above use ignoreCase.
                            if (!System.Enum.TryParse(element.Name.ToString(), out elementDeclarationName))
                            {
                                node.ReportWarning(element.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                continue;
                            }

                            switch (elementDeclarationName)
                            {
                                case StorageNames.n0:
                                    {
                                        // A failing child stops the whole load with false;
                                        // anything read before it stays applied.
                                        if (!mainNode.Load(element))
                                            return false;
                                        break;
                                    }
                                case StorageNames.n1:
                                    {
                                        Key16 key;
                                        // A node element with no region key attribute (t0, as the node writes it) throws
                                        // NullReferenceException here instead of returning false.
                                        if (!Key16.TryParse(element.Attribute(@"t0").Value, out key))
                                        {
                                            return false;
                                        }

                                        // The node is created ownerless and stored straight into
                                        // the dictionary under the RegionKey it has after its own
                                        // Load. No SetOwner, ZA or event happens here, and a
                                        // repeated key throws from Dictionary.Add.
                                        var newNode = (TableItemRefNodeStitchLengthSecond)CreateNode(key);
                                        if (!newNode.Load(element))
                                        {
                                            return false;
                                        }

                                        nodes.Add(newNode.RegionKey, newNode);
                                        break;
                                    }
                                case StorageNames.pb:
                                    {
                                        if (!base.Load(element))
                                            return false;
                                        break;
                                    }
                                default:
                                    {
                                        node.ReportWarning(elementDeclarationName.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                        break;
                                    }
                            }
                        }

                        // For example, t0="Index" with t1="0" is read as Index and then forced to
                        // Direct here.
                        if (npsIndex == 0)
                        {
                            itemType = TableItemStitchLengthSecondType.Direct;
                        }
                        break;
                    }
                case 3:
                    {
                        // Version 3 reads the same attributes and elements as version 2 but has no
                        // index-0 step, so t0="Index" with t1="0" stays Index.
                        foreach (var attribute in node.Attributes())
                        {
                            StorageNames attrName;
                            if (!System.Enum.TryParse(attribute.Name.ToString(), true, out attrName))
                            {
                                node.ReportWarning(attribute.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                continue;
                            }

                            switch (attrName)
                            {
                                case StorageNames.t0:
                                    {
                                        if (!System.Enum.TryParse(attribute.Value, out itemType))
                                        {
                                            node.ReportError(attrName.ToString(), ErrorType.TableValueReadError);
                                        }
                                        break;
                                    }
                                case StorageNames.t1:
                                    {
                                        if (!string.IsNullOrEmpty(attribute.Value))
                                        {
                                            ushort newIndex;
                                            if (!ushort.TryParse(attribute.Value, out newIndex))
                                            {
                                                node.ReportError(attrName.ToString(), ErrorType.TableValueReadError);
                                                continue;
                                            }
                                            npsIndex = newIndex;
                                        }
                                        else
                                        {
                                            npsIndex = null;
                                        }
                                        break;
                                    }
                                case StorageNames.v:
                                    {
                                        break;
                                    }
                                default:
                                    {
                                        node.ReportWarning(attribute.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                        break;
                                    }
                            }
                        }

                        foreach (var element in node.Elements())
                        {
                            StorageNames elementDeclarationName;

                            if (!System.Enum.TryParse(element.Name.ToString(), out elementDeclarationName))
                            {
                                node.ReportWarning(element.Name.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                continue;
                            }

                            switch (elementDeclarationName)
                            {
                                case StorageNames.n0:
                                    {
                                        if (!mainNode.Load(element))
                                            return false;
                                        break;
                                    }
                                case StorageNames.n1:
                                    {
                                        Key16 key;
                                        if (!Key16.TryParse(element.Attribute(@"t0").Value, out key))
                                        {
                                            return false;
                                        }

                                        var newNode = (TableItemRefNodeStitchLengthSecond)CreateNode(key);
                                        if (!newNode.Load(element))
                                        {
                                            return false;
                                        }

                                        nodes.Add(newNode.RegionKey, newNode);
                                        break;
                                    }
                                case StorageNames.pb:
                                    {
                                        if (!base.Load(element))
                                            return false;
                                        break;
                                    }
                                default:
                                    {
                                        node.ReportWarning(elementDeclarationName.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                default:
                    {
                        // An unknown version is reported as UnsupportedFormat; no field has been
                        // changed at this point.
                        node.ReportError(@"version", ErrorType.UnsupportedFormat);
                        break;
                    }
            }

            return true;
        }

        private bool _IsMainNode(Key16 key)
        {
            // A key counts as the main node when it lies from Key16.Empty.Key up to and including
            // Key16.Empty.Key shifted right by 12.
            return key.Key >= Key16.Empty.Key &&
                   key.Key < (Key16.Empty.Key >> 12) + 1;
        }

        private void _Decode(Key16 key, out ushort nInc, out ushort p)
        {
            p = 0;
            nInc = 0;

            // Keys above the complement of PrimaryBorderKind.Right shifted left by 12, cut to 16
            // bits, throw ArgumentOutOfRangeException.
            if (key.Key > unchecked((ushort)(~((ushort)PrimaryBorderKind.Right) << 12)))
            {
                throw new ArgumentOutOfRangeException(@"primaryBorder", @"Value is incorrect.");
            }

            // A key at or below PrimaryBorderKind.Right shifted left by 12 is first reduced by
            // Right. The copy is a parameter, so the caller's key is unchanged.
            if (key.Key <= (((ushort)PrimaryBorderKind.Right) << 12))
            {
                key.Key -= (ushort)PrimaryBorderKind.Right;
            }

            // Keys at or above Key16.Empty.Key give a fixed p, and nInc is their offset from
            // Empty.Key. Smaller keys are split into remainder p and quotient nInc by Empty.Key.
            if (key.Key >= Key16.Empty.Key)
            {
                p = (((ushort)PrimaryBorderKind.Right) << 12);
                nInc = (ushort)(key.Key - Key16.Empty.Key);
            }
            else
            {
                p = (ushort)(key.Key % Key16.Empty.Key);
                nInc = (ushort)(key.Key / Key16.Empty.Key);
            }
        }

        /// <summary>
        /// Short names used for both attributes and elements. t0 means the item type in versions 2
        /// and 3, the main value in version 1, and the region key attribute on n1 elements. The
        /// names, not the numbers, are what is written.
        /// </summary>
        private enum StorageNames
        {
            t0 = 0,
            t1 = 1,
            n0 = 2,
            n1 = 3,
            pb = 4,
            v = 5,
        }
    }
}
