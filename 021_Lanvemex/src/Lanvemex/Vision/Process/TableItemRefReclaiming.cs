/*
 * Stores a reclaiming table item: a main node holding the default value and description, plus
 * optional per-region nodes that override them for single design regions. GetValue and
 * GetDescription resolve a region by looking at its node first and falling back to the main node.
 * Each change made through the ItemType and PnpIndex setters or the node methods passes old and
 * new values to ZA, marks the owner modified and raises a weak event. Process replays such steps
 * for undo and redo. Save writes storage version 1 as XML attributes and child elements, and Load
 * reads both that layout and an older version 0 layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Pattern.Tables;

/// <summary>
/// Доборы
/// </summary>
namespace Lanvemex.Vision.Process
{
    /// <summary>
    /// Keeps the item type, an optional index and the region nodes here; inherited members such as
    /// Key, ItemColor and the lock and visibility flags are only set directly by the version 0
    /// loader.
    /// </summary>
    internal sealed class TableItemRefReclaiming : global::A.SVD, ITableItemRefReclaiming
    {
        /// <summary>
        /// Backing store for TableItemChanged; subscribers are added and removed through the event
        /// accessors below.
        /// </summary>
        readonly WeakEvent _tableItemChanged = new WeakEvent();
        /// <summary>
        /// Backing store for NodesCollectionChanged, raised after a region node has been added or
        /// removed.
        /// </summary>
        readonly WeakEvent _designregionsChanged = new WeakEvent();

        /// <summary>
        /// Created once in the constructor with an empty region key and never replaced;
        /// CopyValuesTo and Load change its contents in place, so a reference returned by MainNode
        /// stays valid.
        /// </summary>
        readonly TableItemRefNodeReclaiming _nodeMain;
        /// <summary>
        /// Region nodes keyed by RegionKey, at most one per region; the main node is never stored
        /// here.
        /// </summary>
        readonly Dictionary<Key16, TableItemRefNodeReclaiming> _nodes = new Dictionary<Key16, TableItemRefNodeReclaiming>();


        TableItemReclaimingType _type;
        /// <summary>
        /// Null means no index is set, and Save then writes no n0 attribute.
        /// </summary>
        ushort? _pnpIndex;

        public TableItemRefReclaiming(global::A.TableRefCollectionBase owner) : base(owner)
        {
            // The main node starts with value 127 and an empty description, so GetValue has a
            // value to fall back on from the start.
            var  nodeMain = new TableItemRefNodeReclaiming(this, Key16.Empty);
            nodeMain.Value = 127;
            nodeMain.Description = String.Empty;
            _nodeMain = nodeMain;
        }

        public override ITableItemRefBase QC()
        {
            // Copies everything, including the key, into a new instance built with a null owner.
            var clone = new TableItemRefReclaiming(null);
            CopyValuesTo(clone, true);
            return clone;
        }

        #region ICloneable

        public ITableItemRefReclaiming LanvemexClone()
        {
            return (ITableItemRefReclaiming)QC();
        }

        #endregion

        #region ITableItemDataEvent

        public event EventHandler<EventArgs<TableItemRefReclaimingProperties>> TableItemChanged
        {
            add { _tableItemChanged.Add(value); }
            remove { _tableItemChanged.Remove(value); }
        }

        public event EventHandler<EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeReclaiming>> NodesCollectionChanged
        {
            add { _designregionsChanged.Add(value); }
            remove { _designregionsChanged.Remove(value); }
        }

        public override TableKind Kind
        {
            get { return TableKind.Reclaiming; }
        }

        #endregion
        #region DataReference

        internal override void MC(global::A.TableRefCollectionBase owner)
        {
            base.MC(owner);
            // When the owner is cleared, every region node's owner is cleared too; otherwise each
            // node points back at this item.
            foreach (var node in _nodes.Values)
            {
                node.SetOwner(owner != null ? this : null);
            }
        }

        public void SetModified()
        {
            // Marks the owner modified through cap; with no owner the call does nothing.
            var owner = cap;
            if (owner != null)
            {
                owner.SetModified();
            }
        }
        #endregion
        #region ITableItemRefValueProperty

        /// <summary>
        /// True only for the Direct type, which is also the only type ItemType can be changed away
        /// from.
        /// </summary>
        public override bool IsDirectValue { get { return _type == TableItemReclaimingType.Direct; } }

        [System.Xml.Serialization.XmlIgnore]
        public TableItemReclaimingType ItemType
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    // Only a change from Direct to a non-Direct type is accepted; any other
                    // change, including one back to Direct, throws NotSupportedException.
                    if (_type != TableItemReclaimingType.Direct || value == TableItemReclaimingType.Direct)
                    {
                        throw new NotSupportedException(GetType().ToString());
                    }
                    // ZA receives the current value, so this call must come before the field is
                    // overwritten.
                    ZA(_type, value, TableItemRefReclaimingProperties.ItemType);
                    _type = value;
                    SetModified();
                    OnPropertyChanged(TableItemRefReclaimingProperties.ItemType);
                }
            }
        }

        #endregion
        #region ITableItemRefReclaiming

        public ushort? PnpIndex
        {
            get { return _pnpIndex; }
            set
            {
                if (_pnpIndex != value)
                {
                    // As with ItemType, the old value is passed before the assignment; setting the
                    // same value does nothing at all.
                    ZA(_pnpIndex, value, TableItemRefReclaimingProperties.PnpIndex);
                    _pnpIndex = value;
                    SetModified();
                    OnPropertyChanged(TableItemRefReclaimingProperties.PnpIndex);
                }
            }
        }

        #endregion
        #region ITableItemRefReclaiming 

        public IEnumerable<ITableItemRefNodeReclaiming> Nodes
        {
            get
            {
                // The main node always comes first, followed by the region nodes.
                yield return _nodeMain;
                foreach (var item in _nodes.Values) { yield return item; }
            }
        }

        public ITableItemRefNodeReclaiming MainNode
        {
            get { return _nodeMain; }
        }

        /// <summary>
        /// Returns a detached node that is not in the collection; AddNode must be called to attach
        /// and register it.
        /// </summary>
        public ITableItemRefNodeReclaiming CreateNode(Key16 designRegionKey)
        {
            return new TableItemRefNodeReclaiming(null, designRegionKey);
        }

        public ITableItemRefNodeReclaiming CreateNode(IDesignRegionData designRegionData)
        {
            return new TableItemRefNodeReclaiming(null, designRegionData.Key);
        }

        /// <summary>
        /// The node is keyed by its region key, and a second node for the same region throws. A
        /// node that is not a TableItemRefNodeReclaiming is ignored without any error.
        /// </summary>
        public void AddNode(ITableItemRefNodeReclaiming node)
        {
            // The duplicate check runs before the type test, so even a node of another type throws
            // if its region key is already taken.
            if (_nodes.ContainsKey(node.RegionKey))
            {
                throw new ArgumentException("", "node");
            }
            var itemTyped = node as TableItemRefNodeReclaiming;
            if (itemTyped != null)
            {
                itemTyped.SetOwner(this);
                // The ZA call, the insert and the modification mark happen together under the
                // lock; the event is raised only after the lock is released.
                lock (_nodes)
                {
                    ZA(null, itemTyped, TableItemRefNodesChangeType.Added);
                    _nodes.Add(itemTyped.RegionKey, itemTyped);
                    SetModified();
                }
                OnNodesCollectionChanged(TableItemRefNodesChangeType.Added, itemTyped);
            }
        }

        public void RemoveNode(ITableItemRefNodeReclaiming node)
        {
            var itemTyped = node as TableItemRefNodeReclaiming;
            if (itemTyped != null)
            {
                bool isRemoved;
                lock (_nodes)
                {
                    // Removal goes by region key alone, so whatever node is stored under that key
                    // is removed; an absent key leaves everything unchanged and raises nothing.
                    isRemoved = _nodes.Remove(itemTyped.RegionKey);
                }
                if (isRemoved)
                {
                    // Only after a real removal is the node detached, the owner marked and the
                    // event raised.
                    ZA(itemTyped, null, TableItemRefNodesChangeType.Removed);
                    itemTyped.SetOwner(null);
                    SetModified();
                    OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, itemTyped);
                }
            }
        }

        public void RemoveNode(IDesignRegionData region)
        {
            TableItemRefNodeReclaiming node;
            // The stored node is fetched first so that the instance actually removed is the one
            // passed to ZA and to the event.
            if (_nodes.TryGetValue(region.Key, out node))
            {
                bool isRemoved;
                lock (_nodes)
                {
                    isRemoved = _nodes.Remove(region.Key);
                }
                if (isRemoved)
                {
                    ZA(node, null, TableItemRefNodesChangeType.Removed);
                    node.SetOwner(null);
                    SetModified();
                    OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, node);
                }
            }
        }

        public void RemoveNode(Key16 designRegionKey)
        {
            TableItemRefNodeReclaiming node;
            // Same steps as the overload taking a region, starting from a bare key.
            if (_nodes.TryGetValue(designRegionKey, out node))
            {
                bool isRemoved;
                lock (_nodes)
                {
                    isRemoved = _nodes.Remove(designRegionKey);
                }
                if (isRemoved)
                {
                    ZA(node, null, TableItemRefNodesChangeType.Removed);
                    node.SetOwner(null);
                    SetModified();
                    OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, node);
                }
            }
        }

        #endregion
        #region ITableItemRefParameterReclaiming 

        public string GetDescription(IDesignRegionData region)
        {
            TableItemRefNodeReclaiming node;
            // A region node wins only when its description is non-null; otherwise the main
            // description is used, and a null main description yields an empty string.
            if (_nodes.TryGetValue(region.Key, out node))
            {
                if (node.Description != null) return node.Description;
            }
            return _nodeMain.Description ?? string.Empty;
        }

        public short GetValue(IDesignRegionData region)
        {
            TableItemRefNodeReclaiming node;
            short? nodeIndex;
            // Resolution order is region node value, then main node value, then an exception. For
            // example, a region node with a null value and a main value of 127 returns 127.
            if (_nodes.TryGetValue(region.Key, out node))
            {
                nodeIndex = node.Value;
                if (nodeIndex.HasValue)
                {
                    nodeIndex = node.Value;
                    return nodeIndex.Value;
                }
            }
            nodeIndex = _nodeMain.Value;
            if (nodeIndex.HasValue)
            {
                nodeIndex = _nodeMain.Value;
                return nodeIndex.Value;
            }
            throw new Exception(GetType().ToString() + ": value is not set");
        }

        #endregion
        #region ITableItemRefBase

        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // Throws InvalidCastException if the target is not a TableItemRefReclaiming.
            CopyValuesTo((TableItemRefReclaiming)item, withKey);
        }

        public override bool CanCopyTo(ITableItemRefBase item)
        {
            if (!base.CanCopyTo(item))
            {
                return false;
            }
            // Copying is allowed only between items of the same ItemType, and only after the base
            // checks pass.
            return (((TableItemRefReclaiming)item)).ItemType == _type;
        }
        #endregion

        /// <summary>
        /// UC runs first, then type, index and main node are copied; the clone keeps its own main
        /// node instance and only its contents change.
        /// </summary>
        public void CopyValuesTo(TableItemRefReclaiming clone, bool withKey = false)
        {
            UC(clone, withKey);
            clone._type = _type;
            clone._pnpIndex = _pnpIndex;
            _nodeMain.CopyTo(clone._nodeMain);
            // The ToList snapshot lets the clone's dictionary be emptied while iterating; these
            // removals bypass RemoveNode, so no events fire for them.
            clone._nodes.ToList().ForEach(item => clone._nodes.Remove(item.Key));
            foreach (var nodeItem in _nodes)
            {
                // Each source node is copied into a fresh node added through AddNode, so the clone
                // owns its copies, is marked modified and raises Added once per node.
                var nodeCopy = clone.CreateNode(nodeItem.Key);
                nodeItem.Value.CopyTo(nodeCopy);
                clone.AddNode(nodeCopy);
            }
        }

        public override bool IsEqual(ITableItemRefBase other)
        {
            var otherTyped = other as TableItemRefReclaiming;
            if (otherTyped == null) { return false; }
            // Equality looks only at ItemType and the main node's value and description; PnpIndex
            // and the region nodes are not compared.
            if (otherTyped.ItemType == ItemType)
            {
                if (otherTyped._nodeMain.Value == _nodeMain.Value)
                {
                    return otherTyped._nodeMain.Description == _nodeMain.Description;
                }
            }
            return false;
        }

        #region NotificationObject

        protected override void OnPropertyChanged(TableItemRefBaseProperty item)
        {
            // Maps the base property to the TableItemRefReclaimingProperties member with the same
            // name; Enum.Parse throws ArgumentException when no such name exists.
            OnPropertyChanged((TableItemRefReclaimingProperties)Enum.Parse(typeof(TableItemRefReclaimingProperties), item.ToString()));
        }

        protected override void KC(global::A.DAD item)
        {
            // Same name-based mapping for the properties reported through KC.
            OnPropertyChanged((TableItemRefReclaimingProperties)Enum.Parse(typeof(TableItemRefReclaimingProperties), item.ToString()));
        }

        void OnPropertyChanged(TableItemRefReclaimingProperties prop)
        {
            // Each property notification carries this item as sender and the property as argument.
            _tableItemChanged.FireEvent(this, new EventArgs<TableItemRefReclaimingProperties>(prop));
        }

        void OnNodesCollectionChanged(TableItemRefNodesChangeType change, TableItemRefNodeReclaiming node)
        {
            _designregionsChanged.FireEvent(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeReclaiming>(change, node));
        }

        #endregion

        #region TableItemHandling

        /// <summary>
        /// Applies an undo or redo step. ProcessType.Redo restores NewValue, and the other type
        /// restores OldValue. Property steps write the fields directly, without queuing another
        /// change or raising events.
        /// </summary>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base class handles the step first; this method then checks whether the step
            // concerns one of this class's properties or the node set, and otherwise does nothing
            // more.
            base.Process(dataTaskRef, processType);
            var itemProperties = dataTaskRef.Property as TableItemRefReclaimingProperties?;
            if (itemProperties.HasValue)
            {
                switch (itemProperties.Value)
                {
                    case TableItemRefReclaimingProperties.ItemType:
                        _type = processType == ProcessType.Redo ? ((IDataTaskRef<TableItemReclaimingType>)(dataTaskRef)).NewValue : ((IDataTaskRef<TableItemReclaimingType>)(dataTaskRef)).OldValue;
                        return;
                    case TableItemRefReclaimingProperties.PnpIndex:
                        _pnpIndex = processType == ProcessType.Redo ? ((IDataTaskRef<ushort?>)(dataTaskRef)).NewValue : ((IDataTaskRef<ushort?>)(dataTaskRef)).OldValue;
                        return;
                }
                // A TableItemRefReclaimingProperties value other than ItemType or PnpIndex is not
                // expected here.
                throw new InvalidOperationException();
            }
            var nodeChange = dataTaskRef.Property as TableItemRefNodesChangeType?;
            if (nodeChange.HasValue)
            {
                switch (nodeChange.Value)
                {
                    case TableItemRefNodesChangeType.Added:
                        // Redo of an addition re-adds the node and undo removes it again; both go
                        // through AddNode and RemoveNode, so they call ZA, mark the owner modified
                        // and raise node events.
                        if (((IDataTaskRef<TableItemRefNodeReclaiming>)(dataTaskRef)).NewValue != null)
                        {
                            if (processType == ProcessType.Redo) { AddNode(((IDataTaskRef<TableItemRefNodeReclaiming>)(dataTaskRef)).NewValue); }
                            else { RemoveNode(((IDataTaskRef<TableItemRefNodeReclaiming>)(dataTaskRef)).NewValue); }
                        }
                        break;
                    case TableItemRefNodesChangeType.Removed:
                        // A removal is the mirror case: redo removes the stored old node, undo
                        // puts it back.
                        if (((IDataTaskRef<TableItemRefNodeReclaiming>)(dataTaskRef)).OldValue != null)
                        {
                            if (processType == ProcessType.Redo) { RemoveNode(((IDataTaskRef<TableItemRefNodeReclaiming>)(dataTaskRef)).OldValue); }
                            else { AddNode(((IDataTaskRef<TableItemRefNodeReclaiming>)(dataTaskRef)).OldValue); }
                        }
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        #endregion

        #region StorageHandling

        /// <summary>
        /// Member names double as XML attribute and element names, so renaming one changes the
        /// stored format.
        /// </summary>
        enum StorageName
        {
            t0,
            t1,
            n0,
            n1,
            pb,
            v
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema decides which table format version is written.
            var version = schema.GetVersion(StorageSchemaKind.Tables);
            switch (version)
            {
                case 0:
                    // Version 0 writes nothing and returns null.
                    return null;
                case 1:
                    {
                        // ver
                        targetNode.SetAttributeValue(StorageName.v, version);

                        // 1 level
                        if (_type != TableItemReclaimingType.Direct) { targetNode.SetAttributeValue(StorageName.t0, _type); }
                        // A Direct type and a null index are both left out, so on load the item
                        // keeps whatever it held for them. The name n0 is used twice, as this
                        // attribute and as the element holding the main node.
                        if (_pnpIndex != null) { targetNode.SetAttributeValue(StorageName.n0, _pnpIndex); }
                        targetNode.Add(_nodeMain.Save(schema, new XElement(StorageName.n0.ToString())));

                        // 2 level
                        foreach (var node1 in _nodes.Values)
                        {
                            // Each region node is saved as an n1 element, which Load turns back
                            // into a dictionary entry.
                            targetNode.Add(node1.Save(schema, new XElement(StorageName.n1.ToString())));
                        }
                    }
                    break;
                default:
                    // Any other version throws before the base data is written.
                    throw new NotSupportedException(GetType().Name + " version " + version);
            }
            // link
            targetNode.Add(base.Save(schema, new XElement(StorageName.pb.ToString())));
            // The base part has been appended last under a pb element, after all node elements.
            return targetNode;
        }

        public override Boolean Load(XElement node)
        {
            // Without a version value the problem is logged and the load fails.
            var version = node.GetEnumAttributeValue(StorageName.v);
            if (!version.HasValue)
            {
                FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.InvalidLoad, true);
                return false;
            }
            switch (version.Value)
            {
                // Version 0 is the older layout.
                case 0:
                {
                    // 1 level
                    foreach (var i1 in node.Attributes().Where(ak => ak.Name.LocalName != StorageName.v.ToString()))
                    {
                        StorageName t;
                        // Attribute names are matched case-sensitively here; names outside
                        // StorageName are logged as obsolete and skipped.
                        if (!Enum.TryParse(i1.Name.LocalName, false, out t))
                        {
                            FileReport.AddWarning(node.Name.LocalName, i1.Name.LocalName, WarningType.ObsoleteLoad);
                            continue;
                        }
                        switch (t)
                        {
                            // A t0 attribute holds the main node's value as a short; a bad number
                            // is logged and loading goes on.
                            case StorageName.t0: // Main node
                                short nodeIndex;
                                if (!short.TryParse(i1.Value, out nodeIndex)) { FileReport.AddError(node.Name.LocalName, t, ErrorType.InvalidLoad, true); continue; }
                                _nodeMain.Value = nodeIndex;
                                continue;
                            case StorageName.v:
                                continue;
                        }
                        // Valid StorageName members other than t0 and v are obsolete in this
                        // layout.
                        FileReport.AddWarning(node.Name.LocalName, i1.Name.LocalName, WarningType.ObsoleteLoad);
                    }
                    // 2 level
                    foreach (var node1 in node.Elements())
                    {
                        // Only n0 child elements are read; every other element is logged as
                        // obsolete.
                        var node1name = node1.Name.LocalName;
                        if (node1name != StorageName.n0.ToString())
                        {
                            FileReport.AddWarning(node.Name.LocalName, node1.Name.LocalName, WarningType.ObsoleteLoad);
                            continue;
                        }
                        // Attribute names not listed below fall through the switch and are ignored
                        // without any report.
                        foreach (var i2 in node1.Attributes())
                        {
                            bool flag;
                            switch (i2.Name.LocalName)
                            {
                                // A t1 key sets the inherited Key and decides the type: keys from
                                // 1 to 126 mean Direct, and all others are split into an index and
                                // set the type to Index.
                                case "t1":
                                    Key16 key;
                                    // An unreadable key aborts the whole load with false.
                                    if (!Key16.TryParse(i2.Value, out key)) { FileReport.AddError(node.Name.LocalName, i2.Name.LocalName, ErrorType.InvalidLoad, true); return false; }
                                    Key = key;
                                    if (IsDirectKey(Key))
                                    {
                                        _type = TableItemReclaimingType.Direct;
                                        continue;
                                    }
                                    ushort middleBitIndex, subIndex;
                                    // For example, key 128 gives index 1 and key 127 gives index
                                    // 0; keys above 128 make SplitKey throw, and nothing here
                                    // catches it.
                                    SplitKey(Key, out middleBitIndex, out subIndex);
                                    _pnpIndex = middleBitIndex;
                                    _type = TableItemReclaimingType.Index;
                                    continue;
                                case "color":
                                    try
                                    {
                                        // A color that fails to parse is logged together with the
                                        // exception message and then skipped.
                                        ItemColor = DataColor.Parse(i2.Value);
                                    }
                                    catch (Exception ex)
                                    {
                                        FileReport.AddError(node.Name.LocalName, i2.Name.LocalName, ErrorType.InvalidLoad, string.Concat(i2.Value, " -> ", typeof(DataColor), ": ", ex.Message), true);
                                    }
                                    continue;
                                case "description":
                                    _nodeMain.Description = i2.Value;
                                    continue;
                                case "locked":
                                    // An invalid locked flag aborts the load, whereas invalid
                                    // visible, active or default flags are only logged.
                                    if (!bool.TryParse(i2.Value, out flag)) { FileReport.AddError(node.Name.LocalName, i2.Name.LocalName, ErrorType.InvalidLoad, true); return false; }
                                    IsLocked = flag;
                                    continue;
                                case "visible":
                                    if (!bool.TryParse(i2.Value, out flag)) { FileReport.AddError(node.Name.LocalName, i2.Name.LocalName, ErrorType.InvalidLoad, true); continue; }
                                    IsVisible = flag;
                                    continue;
                                case "active":
                                    if (!bool.TryParse(i2.Value, out flag)) { FileReport.AddError(node.Name.LocalName, i2.Name.LocalName, ErrorType.InvalidLoad, true); continue; }
                                    IsActive = flag;
                                    continue;
                                case "default":
                                    if (!bool.TryParse(i2.Value, out flag)) { FileReport.AddError(node.Name.LocalName, i2.Name.LocalName, ErrorType.InvalidLoad, true); }
                                    else { IsDefault = flag; }
                                    continue;
                            }
                        }
                    }
                    // Version 0 returns true even when single values were logged as errors.
                    return true;
                }
                // Version 1 is the layout that Save writes.
                case 1:
                {
                    foreach (var attr1 in node.Attributes().Where(ak => ak.Name.LocalName != StorageName.v.ToString()))
                    {
                        StorageName t;
                        // Attribute names are matched ignoring case here, unlike in version 0;
                        // unknown names are logged with ReadOnlyLoad.
                        if (!Enum.TryParse(attr1.Name.LocalName, true, out t))
                        {
                            FileReport.AddWarning(node.Name.LocalName, attr1.Name.LocalName, WarningType.ReadOnlyLoad);
                            continue;
                        }
                        switch (t)
                        {
                            case StorageName.t0:
                                // A bad type name is logged and loading continues.
                                if (!Enum.TryParse(attr1.Value, out _type))
                                {
                                    FileReport.AddError(node.Name.LocalName, t, ErrorType.InvalidLoad, true);
                                }
                                continue;
                            case StorageName.n0:
                                // An empty n0 value clears the index; an unparsable one is logged
                                // and the previous index is kept.
                                if (!String.IsNullOrEmpty(attr1.Value))
                                {
                                    ushort pnp;
                                    if (!ushort.TryParse(attr1.Value, out pnp))
                                    {
                                        FileReport.AddError(node.Name.LocalName, t, ErrorType.InvalidLoad, true);
                                        continue;
                                    }
                                    _pnpIndex = pnp;
                                }
                                else
                                {
                                    _pnpIndex = null;
                                }
                                continue;
                            case StorageName.v:
                                continue;
                        }
                        FileReport.AddWarning(node.Name.LocalName, attr1.Name.LocalName, WarningType.ReadOnlyLoad);
                    }
                    // Child element names are matched case-sensitively against StorageName.
                    foreach (var node1 in node.Elements())
                    {
                        StorageName t;
                        if (!Enum.TryParse(node1.Name.LocalName, out t))
                        {
                            FileReport.AddWarning(node.Name.LocalName, node1.Name.LocalName, WarningType.ReadOnlyLoad);
                            continue;
                        }
                        switch (t)
                        {
                            case StorageName.n0:
                                // If the main node fails to load, the whole load fails.
                                if (!_nodeMain.Load(node1)) { return false; }
                                continue;
                            case StorageName.n1:
                                Key16 designRegionKey;
                                // A region node takes its key from its t1 attribute; a bad key
                                // aborts the load.
                                if (!Key16.TryParse(node1.Attribute(StorageName.t1.ToString()).Value, out designRegionKey)) { return false; }
                                var nodeItem = (TableItemRefNodeReclaiming)CreateNode(designRegionKey);
                                if (!nodeItem.Load(node1)) { return false; }
                                // Nodes are placed straight into the dictionary, not through
                                // AddNode, so there is no ZA call, owner assignment, modification
                                // mark or event; a repeated key overwrites the earlier node.
                                _nodes[nodeItem.RegionKey] = nodeItem;
                                continue;
                            case StorageName.pb:
                                // The pb element carries the base data that Save writes last.
                                if (!base.Load(node1)) { return false; }
                                continue;
                        }
                        // Known names such as t0 or v used as element names are logged and
                        // skipped.
                        FileReport.AddWarning(node.Name.LocalName, t.ToString(), WarningType.ReadOnlyLoad);
                    }
                    return true;
                }
                // An unknown version is logged as an error, yet Load still returns true without
                // reading anything.
                default:
                    FileReport.AddError(node.Name.LocalName, StorageName.v.ToString(), ErrorType.InvalidLoad, true);
                    return true;
            }
        }

        bool IsDirectKey(Key16 key)
        {
            // Keys 1 through 126 inclusive are direct; 0, 127 and higher are not.
            return key.Key >= 1 && key.Key < 127;
        }

        /// <summary>
        /// Splits a key into an index and a sub-index for the version 0 loader, which keeps only
        /// the index.
        /// </summary>
        void SplitKey(Key16 key, out ushort middleBitIndex, out ushort subIndex)
        {
            subIndex = 0;
            middleBitIndex = 127;
            // Keys above 128 throw ArgumentException; 128 itself is still accepted.
            if (key.Key > (8 * 16))
            {
                throw new ArgumentException("Key " + key.Key + " > 127", "key");
            }
            // Keys up to 127 are shifted down by one, while 128 keeps its value. Traced: 127
            // becomes 126 and takes the else branch below.
            if (key.Key <= 127)
            {
                key.Key -= 1;
            }
            // Key 128 reaches this branch and gives sub-index 1 and index 128 - 127 = 1.
            if (key.Key >= 127)
            {
                subIndex = 1;
                middleBitIndex = (ushort)(key.Key - (127));
            }
            else
            {
                // Otherwise the sub-index is the remainder and the index the quotient of dividing
                // by 127; for 126 that gives sub-index 126 and index 0.
                subIndex = (ushort)(key.Key % (127));
                middleBitIndex = (ushort)(key.Key / (127));
            }
        }

        #endregion
    }
}
