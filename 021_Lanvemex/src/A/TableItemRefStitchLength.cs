/*
 * Holds one stitch-length table row: an item type that can be set once, an optional NP index, a
 * main node with fallback values and one node per design region, keyed by Key16. Region lookups
 * for description, power tension, right-carriage correction and the NP and MM values of the
 * pattern's gauge read the region's node first and fall back to the main node. Each change of the
 * item type, NP index or region-node set passes its old and new values to ZA, marks cap modified
 * and raises TableItemChanged or NodesCollectionChanged. Process applies a data task's old or new
 * value on undo or redo. Save writes schema version 1 XML, and Load reads version 1 or the flat
 * version 0 layout, where gauges are numbered attributes and the row key decides the item type.
 */
namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Lanvemex.Vision;

    internal sealed class TableItemRefStitchLength : SVD, ITableItemRefStitchLength, IModifyEnqueue
    {
        /// <summary>
        /// Backs TableItemChanged. It is raised after the ItemType and NpIndex setters change a
        /// value, and whenever the base reports a property change through OnPropertyChanged or KC.
        /// </summary>
        private readonly WeakEvent tableItemChanged;
        /// <summary>
        /// Backs NodesCollectionChanged. AddNode and the RemoveNode overloads raise it after the
        /// dictionary has changed and outside its lock. UC's clearing step and LoadVersion1 write
        /// the dictionary directly and never raise it.
        /// </summary>
        private readonly WeakEvent nodesCollectionChanged;
        /// <summary>
        /// Row-wide node with the default region key. It is never stored in nodes, always comes
        /// first from Nodes, and supplies the value whenever a region node lacks one.
        /// </summary>
        private readonly TableItemRefNodeStitchLength mainNode;
        /// <summary>
        /// Region nodes keyed by their RegionKey, so each region has at most one node. AddNode and
        /// RemoveNode lock on this dictionary while changing it.
        /// </summary>
        private readonly Dictionary<Key16, TableItemRefNodeStitchLength> nodes;
        /// <summary>
        /// Starts at the enum's default and can leave it only once through the ItemType setter.
        /// Process, UC and both loaders assign the field directly.
        /// </summary>
        private TableItemStitchLengthType itemType;
        /// <summary>
        /// Null until set. Save writes the t6 attribute only when it has a value, and LoadVersion0
        /// fills it from the row key of a direct item.
        /// </summary>
        private ushort? npIndex;

        public TableItemRefStitchLength(TableRefCollectionBase owner)
            : base(owner)
        {
            this.tableItemChanged = new WeakEvent();
            this.nodesCollectionChanged = new WeakEvent();
            this.nodes = new Dictionary<Key16, TableItemRefNodeStitchLength>();
            // The main node starts with Off, an empty description and a zero correction, so the
            // fallbacks in GetDescription, GetPowerTensionSettings and GetCorrectionRightCarriage
            // have a value on a fresh item. It is parented to this item from the start.
            TableItemRefNodeStitchLength kVD = new TableItemRefNodeStitchLength(this, default(Key16));
            kVD.PowerTensionSettings = PowerTensionSettingsMode.Off;
            kVD.Description = string.Empty;
            kVD.CorrectionRightCarriage = 0;
            this.mainNode = kVD;
        }

        public override ITableItemRefBase QC()
        {
            // The clone is built with a null owner and filled by UC with withKey set. It gets the
            // item type, the NP index, a copy of the main node and new copies of every region
            // node.
            TableItemRefStitchLength clone = new TableItemRefStitchLength(null);
            this.UC(clone, true);
            return clone;
        }

        /// <summary>
        /// Typed form of QC; the cast holds because QC always builds this class.
        /// </summary>
        public ITableItemRefStitchLength LanvemexClone()
        {
            return (ITableItemRefStitchLength)this.QC();
        }

        public event EventHandler<EventArgs<TableItemRefStitchLengthProperties>> TableItemChanged
        {
            add
            {
                this.tableItemChanged.Add(value);
            }
            remove
            {
                this.tableItemChanged.Remove(value);
            }
        }

        public event EventHandler<EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeStitchLength>> NodesCollectionChanged
        {
            add
            {
                this.nodesCollectionChanged.Add(value);
            }
            remove
            {
                this.nodesCollectionChanged.Remove(value);
            }
        }

        public override TableKind Kind
        {
            get
            {
                return TableKind.StitchLength;
            }
        }

        /// <summary>
        /// After the base hands the item to its new owner, each region node is parented to this
        /// item, or detached when owner is null. The main node keeps the parent it was given in the
        /// constructor. Nodes loaded by LoadVersion1 start without a parent and get one here.
        /// </summary>
        internal override void MC(TableRefCollectionBase owner)
        {
            base.MC(owner);
            foreach (KeyValuePair<Key16, TableItemRefNodeStitchLength> current in this.nodes)
            {
                current.Value.SetParent((owner != null) ? this : null);
            }
        }

        /// <summary>
        /// Forwards to cap; with no cap the call does nothing.
        /// </summary>
        public void SetModified()
        {
            TableRefCollectionBase cap = this.cap;
            if (cap == null)
            {
                return;
            }
            cap.SetModified();
        }

        /// <summary>
        /// True only for Direct. LoadVersion0 chooses Direct when the row key falls outside 376 to
        /// 615.
        /// </summary>
        public override bool IsDirectValue
        {
            get
            {
                return this.itemType == TableItemStitchLengthType.Direct;
            }
        }

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing this property. Save writes the value itself
        /// as the t0 attribute.
        /// </summary>
        [XmlIgnore]
        public TableItemStitchLengthType ItemType
        {
            get
            {
                return this.itemType;
            }
            // The type can be set once, from the default to any other value. Assigning the same
            // value does nothing. Leaving a non-default value, or assigning the default, throws
            // InvalidOperationException: default to Index works, but Index to Direct then throws.
            // Process restores old values without this check.
            set
            {
                if (this.itemType != value)
                {
                    if (this.itemType != default(TableItemStitchLengthType) || value == default(TableItemStitchLengthType))
                    {
                        throw new InvalidOperationException(GetType().Name);
                    }
                    // ZA gets the old value before the field is assigned, and listeners raised
                    // afterwards read the new value.
                    base.ZA<TableItemStitchLengthType>(this.itemType, value, TableItemRefStitchLengthProperties.ItemType);
                    this.itemType = value;
                    TableRefCollectionBase cap = this.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    this.OnTableItemChanged(TableItemRefStitchLengthProperties.ItemType);
                }
            }
        }

        public ushort? NpIndex
        {
            get
            {
                return this.npIndex;
            }
            set
            {
                // Nullable comparison: null to null is no change, but null to 0 is one. Unlike
                // ItemType, any value is accepted, with the same order of ZA, SetModified and
                // event.
                if (this.npIndex != value)
                {
                    base.ZA<ushort?>(this.npIndex, value, TableItemRefStitchLengthProperties.NpIndex);
                    this.npIndex = value;
                    TableRefCollectionBase cap = this.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    this.OnTableItemChanged(TableItemRefStitchLengthProperties.NpIndex);
                }
            }
        }

        /// <summary>
        /// Keeps only the pair for gaugeId in the main node and in every region node. For pairs of
        /// gauges 3, 5 and 7 and a gaugeId of 5, only the gauge 5 pair stays. A node without a
        /// gauge 5 pair ends up empty.
        /// </summary>
        public void ClearNpMmPairsExcept(byte gaugeId)
        {
            foreach (ITableItemRefNodeStitchLength current in this.Nodes)
            {
                // ToList takes a snapshot, so DeleteGaugeNpMmValue can change the node's
                // collection while this loop runs.
                foreach (IStitchLengthGaugeNpMmValue current2 in current.GaugeNpMmValues.ToList())
                {
                    if (current2.GaugeId != gaugeId)
                    {
                        current.DeleteGaugeNpMmValue(current2);
                    }
                }
            }
        }

        /// <summary>
        /// The gauge's pair becomes the first of each node, the one read as the actual value: the
        /// other pairs are taken out and added back behind it.
        /// </summary>
        public void MakeActual(byte gaugeId)
        {
            foreach (ITableItemRefNodeStitchLength current in this.Nodes)
            {
                // Each other pair is deleted and re-added in turn. For gauges 3, 5, 7 and a
                // gaugeId of 7, the order after moving 3 is 5, 7, 3, and after moving 5 it is 7,
                // 3, 5. With no pair for gaugeId, every pair goes round once and the order comes
                // back unchanged. The list is snapshotted because the collection changes inside
                // the loop.
                foreach (IStitchLengthGaugeNpMmValue current2 in current.GaugeNpMmValues.Where(v => v.GaugeId != gaugeId).ToList())
                {
                    current.DeleteGaugeNpMmValue(current2);
                    current.AddGaugeNpMmValue(current2);
                }
            }
        }

        /// <summary>The protected flag of an old (version 0) row, kept as loaded.</summary>
        public bool IsProtected { get; set; }

        /// <summary>
        /// Empties the pair list of the main node and of every region node. Afterwards GetNpValue
        /// and GetMmValue throw ArgumentException until a pair for the pattern's gauge is added
        /// again.
        /// </summary>
        public void ClearNpMmPairs()
        {
            foreach (ITableItemRefNodeStitchLength current in this.Nodes)
            {
                foreach (IStitchLengthGaugeNpMmValue current2 in current.GaugeNpMmValues.ToList())
                {
                    current.DeleteGaugeNpMmValue(current2);
                }
            }
        }

        /// <summary>
        /// Lazy iterator: the main node comes first, then the region nodes in dictionary order.
        /// Adding or removing a region node while a caller is still enumerating makes the
        /// dictionary enumerator throw InvalidOperationException. The pair-editing methods above
        /// leave the dictionary unchanged.
        /// </summary>
        public IEnumerable<ITableItemRefNodeStitchLength> Nodes
        {
            get
            {
                yield return this.mainNode;
                foreach (TableItemRefNodeStitchLength node in this.nodes.Values)
                {
                    yield return node;
                }
            }
        }

        public ITableItemRefNodeStitchLength MainNode
        {
            get
            {
                return this.mainNode;
            }
        }

        /// <summary>
        /// The new node has no parent and is not stored. It joins the item only when passed to
        /// AddNode, as UC does.
        /// </summary>
        public ITableItemRefNodeStitchLength CreateNode(Key16 designRegionKey)
        {
            return new TableItemRefNodeStitchLength(null, designRegionKey);
        }

        /// <summary>
        /// Same as the Key16 overload, using the region's Key.
        /// </summary>
        public ITableItemRefNodeStitchLength CreateNode(IDesignRegionData designRegionData)
        {
            return new TableItemRefNodeStitchLength(null, designRegionData.Key);
        }

        /// <summary>
        /// A duplicate region key throws ArgumentException before anything changes. A node of
        /// another ITableItemRefNodeStitchLength implementation passes that check and is then
        /// ignored without error. For a stored node the order is: parent set, ZA with a null old
        /// value, dictionary entry, owner marked modified, and the Added event after the lock is
        /// released.
        /// </summary>
        public void AddNode(ITableItemRefNodeStitchLength node)
        {
            if (this.nodes.ContainsKey(node.RegionKey))
            {
                throw new ArgumentException("ITableItemRefStitchLength", "AddNode");
            }
            TableItemRefNodeStitchLength kVD = node as TableItemRefNodeStitchLength;
            if (kVD != null)
            {
                kVD.SetParent(this);
                lock (this.nodes)
                {
                    base.ZA<TableItemRefNodeStitchLength>(null, kVD, TableItemRefNodesChangeType.Added);
                    this.nodes[kVD.RegionKey] = kVD;
                    TableRefCollectionBase cap = this.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                }
                this.OnNodesCollectionChanged(TableItemRefNodesChangeType.Added, kVD);
            }
        }

        /// <summary>
        /// Removes the entry stored under the node's RegionKey. If nothing was stored there, or the
        /// node is another implementation, nothing is passed to ZA, marked or raised. Otherwise ZA
        /// gets the node as the old value, the node is detached, cap is marked modified and Removed
        /// is raised.
        /// </summary>
        public void RemoveNode(ITableItemRefNodeStitchLength node)
        {
            TableItemRefNodeStitchLength kVD = node as TableItemRefNodeStitchLength;
            if (kVD != null)
            {
                bool flag;
                lock (this.nodes)
                {
                    flag = this.nodes.Remove(kVD.RegionKey);
                }
                if (flag)
                {
                    base.ZA<TableItemRefNodeStitchLength>(kVD, null, TableItemRefNodesChangeType.Removed);
                    kVD.SetParent(null);
                    TableRefCollectionBase cap = this.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    this.OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, kVD);
                }
            }
        }

        /// <summary>
        /// Looks the node up by the region's Key so the removed instance can be detached and
        /// reported. The lookup runs outside the lock and the removal inside it. Only a successful
        /// removal leads to ZA, SetModified and the Removed event.
        /// </summary>
        public void RemoveNode(IDesignRegionData region)
        {
            TableItemRefNodeStitchLength kVD;
            if (this.nodes.TryGetValue(region.Key, out kVD))
            {
                bool flag;
                lock (this.nodes)
                {
                    flag = this.nodes.Remove(region.Key);
                }
                if (flag)
                {
                    base.ZA<TableItemRefNodeStitchLength>(kVD, null, TableItemRefNodesChangeType.Removed);
                    kVD.SetParent(null);
                    TableRefCollectionBase cap = this.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    this.OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, kVD);
                }
            }
        }

        /// <summary>
        /// Same steps as the region overload, keyed directly by designRegionKey; an unknown key
        /// changes nothing.
        /// </summary>
        public void RemoveNode(Key16 designRegionKey)
        {
            TableItemRefNodeStitchLength kVD;
            if (this.nodes.TryGetValue(designRegionKey, out kVD))
            {
                bool flag;
                lock (this.nodes)
                {
                    flag = this.nodes.Remove(designRegionKey);
                }
                if (flag)
                {
                    base.ZA<TableItemRefNodeStitchLength>(kVD, null, TableItemRefNodesChangeType.Removed);
                    kVD.SetParent(null);
                    TableRefCollectionBase cap = this.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    this.OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, kVD);
                }
            }
        }

        /// <summary>
        /// A region node's description wins when it is non-null, even if it is empty. A missing
        /// node or a null description falls back to the main node, which holds empty text on a new
        /// item.
        /// </summary>
        public string GetDescription(IDesignRegionData region)
        {
            TableItemRefNodeStitchLength kVD;
            if (this.nodes.TryGetValue(region.Key, out kVD) && kVD.Description != null)
            {
                return kVD.Description;
            }
            return this.mainNode.Description;
        }

        /// <summary>
        /// The region node's value comes first, then the main node's. When neither has a value,
        /// ArgumentException is thrown. On a new item the main node holds Off.
        /// </summary>
        public PowerTensionSettingsMode GetPowerTensionSettings(IDesignRegionData region)
        {
            TableItemRefNodeStitchLength kVD;
            if (this.nodes.TryGetValue(region.Key, out kVD) && kVD.PowerTensionSettings.HasValue)
            {
                return kVD.PowerTensionSettings.Value;
            }
            if (this.mainNode.PowerTensionSettings.HasValue)
            {
                PowerTensionSettingsMode value = this.mainNode.PowerTensionSettings.Value;
                return value;
            }
            throw new ArgumentException(GetType().Name, "PowerTensionSettings");
        }

        /// <summary>
        /// Same two-step fallback: the region node's value, else the main node's (0 on a new item),
        /// else ArgumentException.
        /// </summary>
        public short GetCorrectionRightCarriage(IDesignRegionData region)
        {
            TableItemRefNodeStitchLength kVD;
            if (this.nodes.TryGetValue(region.Key, out kVD) && kVD.CorrectionRightCarriage.HasValue)
            {
                short value = kVD.CorrectionRightCarriage.Value;
                return value;
            }
            if (this.mainNode.CorrectionRightCarriage.HasValue)
            {
                short value = this.mainNode.CorrectionRightCarriage.Value;
                return value;
            }
            throw new ArgumentException(GetType().Name, "CorrectionRightCarriage");
        }

        /// <summary>
        /// Needs a cap whose Presenter is an IPatternData. A null cap throws NullReferenceException
        /// and any other presenter throws InvalidOperationException. Only the first pair for the
        /// pattern's gauge in each node is read. Example: gauge 12 with a region pair of (12, NP
        /// null, MM 30) takes NP from the main node's gauge 12 pair. If that pair is missing or
        /// lacks NP, ArgumentException follows.
        /// </summary>
        public ushort GetNpValue(IDesignRegionData region)
        {
            IPatternData patternData = this.cap.Presenter as IPatternData;
            if (patternData == null)
            {
                throw new InvalidOperationException();
            }
            byte patternGaugeId = patternData.MachineData.Attrib.Gauges.GaugeId;
            TableItemRefNodeStitchLength kVD;
            if (this.nodes.TryGetValue(region.Key, out kVD))
            {
                IStitchLengthGaugeNpMmValue nodeValue = kVD.GaugeNpMmValues.FirstOrDefault(v => v.GaugeId == patternGaugeId);
                if (nodeValue != null && nodeValue.NpValue.HasValue)
                {
                    return nodeValue.NpValue.Value;
                }
            }
            IStitchLengthGaugeNpMmValue iStitchLengthGaugeNpMmValue = this.mainNode.GaugeNpMmValues.FirstOrDefault(v => v.GaugeId == patternGaugeId);
            if (iStitchLengthGaugeNpMmValue == null || !iStitchLengthGaugeNpMmValue.NpValue.HasValue)
            {
                throw new ArgumentException(GetType().Name, "NpMmValue");
            }
            return iStitchLengthGaugeNpMmValue.NpValue.Value;
        }

        /// <summary>
        /// Same lookup as GetNpValue but on MmValue. The two fall back independently, so one
        /// region's NP and MM values can come from different nodes.
        /// </summary>
        public ushort GetMmValue(IDesignRegionData region)
        {
            IPatternData patternData = this.cap.Presenter as IPatternData;
            if (patternData == null)
            {
                throw new InvalidOperationException();
            }
            byte patternGaugeId = patternData.MachineData.Attrib.Gauges.GaugeId;
            TableItemRefNodeStitchLength kVD;
            if (this.nodes.TryGetValue(region.Key, out kVD))
            {
                IStitchLengthGaugeNpMmValue nodeValue = kVD.GaugeNpMmValues.FirstOrDefault(v => v.GaugeId == patternGaugeId);
                if (nodeValue != null && nodeValue.MmValue.HasValue)
                {
                    return nodeValue.MmValue.Value;
                }
            }
            IStitchLengthGaugeNpMmValue iStitchLengthGaugeNpMmValue = this.mainNode.GaugeNpMmValues.FirstOrDefault(v => v.GaugeId == patternGaugeId);
            if (iStitchLengthGaugeNpMmValue == null || !iStitchLengthGaugeNpMmValue.MmValue.HasValue)
            {
                throw new ArgumentException(GetType().Name, "NpMmValue");
            }
            return iStitchLengthGaugeNpMmValue.MmValue.Value;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other item class.
        /// </summary>
        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            this.UC((TableItemRefStitchLength)item, withKey);
        }

        public override bool CanCopyTo(ITableItemRefBase item)
        {
            // The cast runs only after base.CanCopyTo returns true. Matching item types are
            // required because UC overwrites the target's type without the setter's one-way check.
            return base.CanCopyTo(item) && ((TableItemRefStitchLength)item).itemType == this.itemType;
        }

        /// <summary>
        /// Copies in this order: base data; the item type and NP index straight into the fields,
        /// with no setter rules, ZA or events; the main node's values into the target's own main
        /// node; then the region nodes. The target's old region nodes are dropped without ZA,
        /// events or a parent reset. Each source node is copied into a new node and stored through
        /// AddNode, so the target raises Added for each one and shares no node with the source.
        /// </summary>
        public void UC(TableItemRefStitchLength target, bool withKey = false)
        {
            base.UC(target, withKey);
            target.itemType = this.itemType;
            target.npIndex = this.npIndex;
            this.mainNode.CopyTo(target.mainNode);
            // ToList snapshots the entries because the loop removes from the same dictionary.
            target.nodes.ToList().ForEach(pair => target.nodes.Remove(pair.Key));
            foreach (KeyValuePair<Key16, TableItemRefNodeStitchLength> current in this.nodes)
            {
                ITableItemRefNodeStitchLength node = target.CreateNode(current.Key);
                current.Value.CopyTo(node);
                target.AddNode(node);
            }
        }

        /// <summary>
        /// Compares only the item type, the main node's pairs in order, and the main node's
        /// description. NP index, region nodes and base data are ignored, so items that differ only
        /// there count as equal. Items whose pairs differ only in order, as after MakeActual, do
        /// not.
        /// </summary>
        public override bool IsEqual(ITableItemRefBase other)
        {
            TableItemRefStitchLength item = other as TableItemRefStitchLength;
            return item != null
                && item.itemType == this.itemType
                && item.mainNode.GaugeNpMmValues.SequenceEqual(this.mainNode.GaugeNpMmValues)
                && item.mainNode.Description == this.mainNode.Description;
        }

        /// <summary>
        /// Maps the base property to this class's enum by name. Enum.Parse throws ArgumentException
        /// if TableItemRefStitchLengthProperties has no member of that name.
        /// </summary>
        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
        {
            this.OnTableItemChanged((TableItemRefStitchLengthProperties)Enum.Parse(typeof(TableItemRefStitchLengthProperties), property.ToString()));
        }

        /// <summary>
        /// Same mapping by name for DAD properties, with the same ArgumentException on an unmatched
        /// name.
        /// </summary>
        protected override void KC(DAD property)
        {
            this.OnTableItemChanged((TableItemRefStitchLengthProperties)Enum.Parse(typeof(TableItemRefStitchLengthProperties), property.ToString()));
        }

        private void OnTableItemChanged(TableItemRefStitchLengthProperties property)
        {
            this.tableItemChanged.LockedRaise(this, new EventArgs<TableItemRefStitchLengthProperties>(property));
        }

        private void OnNodesCollectionChanged(TableItemRefNodesChangeType changeType, TableItemRefNodeStitchLength node)
        {
            this.nodesCollectionChanged.LockedRaise(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeStitchLength>(changeType, node));
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            base.Process(dataTaskRef, processType);
            // The as cast yields a value only when the task's property is a
            // TableItemRefStitchLengthProperties. Otherwise the node-change check below is tried,
            // and a property of neither kind is left to the base.
            TableItemRefStitchLengthProperties? tableItemRefStitchLengthProperties = dataTaskRef.Property as TableItemRefStitchLengthProperties?;
            if (tableItemRefStitchLengthProperties.HasValue)
            {
                switch (tableItemRefStitchLengthProperties.Value)
                {
                    case TableItemRefStitchLengthProperties.ItemType:
                        // Redo takes the new value, and any other process type takes the old one.
                        // The field is written directly, with no one-way check, ZA, SetModified or
                        // TableItemChanged, so undo can return the type to its default.
                        this.itemType = (processType == ProcessType.Redo) ? ((IDataTaskRef<TableItemStitchLengthType>)dataTaskRef).NewValue : ((IDataTaskRef<TableItemStitchLengthType>)dataTaskRef).OldValue;
                        return;
                    case TableItemRefStitchLengthProperties.NpIndex:
                        this.npIndex = (processType == ProcessType.Redo) ? ((IDataTaskRef<ushort?>)dataTaskRef).NewValue : ((IDataTaskRef<ushort?>)dataTaskRef).OldValue;
                        return;
                    default:
                        // Any other member of this enum has no field to restore here, so it
                        // throws.
                        throw new ArgumentOutOfRangeException();
                }
            }
            // Added tasks carry their node in NewValue and Removed tasks in OldValue.
            TableItemRefNodesChangeType? tableItemRefNodesChangeType = dataTaskRef.Property as TableItemRefNodesChangeType?;
            if (tableItemRefNodesChangeType.HasValue)
            {
                switch (tableItemRefNodesChangeType.Value)
                {
                    // Undoing an add removes the node, and undoing a remove adds it back, through
                    // AddNode and RemoveNode.
                    case TableItemRefNodesChangeType.Added:
                        // A task whose node value is null does nothing. Because these paths run
                        // through the public methods, events fire and cap is marked modified as on
                        // a live edit. Re-adding a node whose region is already present throws
                        // ArgumentException.
                        if (((IDataTaskRef<TableItemRefNodeStitchLength>)dataTaskRef).NewValue != null)
                        {
                            if (processType == ProcessType.Redo)
                            {
                                this.AddNode(((IDataTaskRef<TableItemRefNodeStitchLength>)dataTaskRef).NewValue);
                            }
                            else
                            {
                                this.RemoveNode(((IDataTaskRef<TableItemRefNodeStitchLength>)dataTaskRef).NewValue);
                            }
                        }
                        break;
                    case TableItemRefNodesChangeType.Removed:
                        if (((IDataTaskRef<TableItemRefNodeStitchLength>)dataTaskRef).OldValue != null)
                        {
                            if (processType == ProcessType.Redo)
                            {
                                this.RemoveNode(((IDataTaskRef<TableItemRefNodeStitchLength>)dataTaskRef).OldValue);
                            }
                            else
                            {
                                this.AddNode(((IDataTaskRef<TableItemRefNodeStitchLength>)dataTaskRef).OldValue);
                            }
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Schema version 0 writes nothing and returns null, leaving targetNode unchanged. Version
        /// 1 writes the item, and any other version throws NotSupportedException.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int num = schema.GetVersion(StorageComponent.TableItemRefStitchLength);
            if (num == 0)
            {
                return null;
            }
            if (num != 1)
            {
                throw new NotSupportedException(string.Concat(GetType().Name, ": Unknown schema: ", num));
            }
            // Attribute and element names are the XmlNames member names (v, t0, t6, n0, n1, pb),
            // the same strings that LoadVersion1 parses back.
            targetNode.Add(new XAttribute(XmlNames.v.ToString(), num));
            // A default item type is left out, and LoadVersion1 then keeps the field at its
            // default.
            if (this.itemType != default(TableItemStitchLengthType))
            {
                targetNode.Add(new XAttribute(XmlNames.t0.ToString(), this.itemType));
            }
            if (this.npIndex.HasValue)
            {
                targetNode.Add(new XAttribute(XmlNames.t6.ToString(), this.npIndex.Value));
            }
            targetNode.Add(this.mainNode.Save(schema, new XElement(XmlNames.n0.ToString())));
            // One n1 element per region node, in dictionary order. LoadVersion1 finds each one
            // again by its t0 attribute.
            foreach (TableItemRefNodeStitchLength current in this.nodes.Values)
            {
                targetNode.Add(current.Save(schema, new XElement(XmlNames.n1.ToString())));
            }
            targetNode.Add(base.Save(schema, new XElement(XmlNames.pb.ToString())));
            return targetNode;
        }

        /// <summary>
        /// A null gauge index makes version 0 loading read every numbered gauge.
        /// </summary>
        public override bool Load(XElement node)
        {
            return this.HC(node, null);
        }

        /// <summary>
        /// Dispatches on the version attribute. A missing version or an unknown number is reported
        /// through AddError and still returns true with nothing read. Only the version loaders can
        /// return false.
        /// </summary>
        internal bool HC(XElement node, byte? gaugeIndex)
        {
            int? version = node.ReadVersion(XmlNames.v);
            if (!version.HasValue)
            {
                AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.InvalidAttributeValueException, true);
                return true;
            }
            switch (version.Value)
            {
                case 0:
                    return this.LoadVersion0(node, gaugeIndex);
                case 1:
                    return this.LoadVersion1(node);
                default:
                    AddError(node.Name.LocalName, "Version", ErrorType.UnknownVersionException, true);
                    return true;
            }
        }

        /// <summary>
        /// Version 0 keeps everything in flat attributes and a BaseProperties child. The attributes
        /// are read twice: first the named settings, then the numbered gauges. Unknown attributes
        /// are skipped silently, and a bad value is reported while loading goes on.
        /// </summary>
        private bool LoadVersion0(XElement node, byte? gaugeIndex)
        {
            foreach (XAttribute attribute in node.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (name == "Version")
                {
                    continue;
                }
                // Both spellings are accepted. When both are present, the later attribute in
                // document order wins.
                if (name == "PowerTensionSettings" || name == "PowerTensionSetting")
                {
                    PowerTensionSettingsMode mode;
                    if (!Enum.TryParse<PowerTensionSettingsMode>(attribute.Value, out mode))
                    {
                        AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                    }
                    else
                    {
                        this.mainNode.PowerTensionSettings = mode;
                    }
                }
                else if (name == "CorrectionRightCarriage" || name == "Crc")
                {
                    short correction;
                    if (!short.TryParse(attribute.Value, out correction))
                    {
                        AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                    }
                    else
                    {
                        this.mainNode.CorrectionRightCarriage = correction;
                    }
                }
            }

            // Gauge pairs are numbered from 0. Np{i} or NpMain{i} holds the gauge ID as a byte,
            // Mm{i} the NP value and Rgi{i} the MM value. Without gaugeIndex, indexes 0, 1, 2 and
            // so on are read until one has neither Np nor NpMain, so a gap ends reading. With
            // gaugeIndex only that index is read. Example: Np0=3, Mm0=120, Rgi0=45 gives a gauge 3
            // pair with NP 120 and MM 45.
            int i = gaugeIndex.HasValue ? gaugeIndex.Value : 0;
            XAttribute gaugeAttribute;
            do
            {
                gaugeAttribute = node.Attribute("Np" + i) ?? node.Attribute("NpMain" + i);
                if (gaugeAttribute != null)
                {
                    byte gaugeId;
                    if (!byte.TryParse(gaugeAttribute.Value, out gaugeId))
                    {
                        AddError(node.Name.LocalName, gaugeAttribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                    }
                    else
                    {
                        XAttribute valueAttribute = node.Attribute("Mm" + i) ?? node.Attribute("MmMain" + i);
                        if (valueAttribute == null)
                        {
                            AddError(node.Name.LocalName, node.Name.LocalName, ErrorType.MissingAttributeException, true);
                        }
                        else
                        {
                            ushort npValue;
                            if (!ushort.TryParse(valueAttribute.Value, out npValue))
                            {
                                AddError(node.Name.LocalName, valueAttribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                            }
                            else
                            {
                                valueAttribute = node.Attribute("Rgi" + i) ?? node.Attribute("RgiMain" + i);
                                if (valueAttribute == null)
                                {
                                    AddError(node.Name.LocalName, node.Name.LocalName, ErrorType.MissingAttributeException, true);
                                }
                                else
                                {
                                    ushort mmValue;
                                    if (!ushort.TryParse(valueAttribute.Value, out mmValue))
                                    {
                                        AddError(node.Name.LocalName, valueAttribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                                    }
                                    else
                                    {
                                        IStitchLengthGaugeNpMmValue iStitchLengthGaugeNpMmValue = this.mainNode.CreateGaugeNpMmValue(gaugeId);
                                        iStitchLengthGaugeNpMmValue.NpValue = npValue;
                                        iStitchLengthGaugeNpMmValue.MmValue = mmValue;
                                        this.mainNode.AddGaugeNpMmValue(iStitchLengthGaugeNpMmValue);
                                    }
                                }
                            }
                        }
                    }
                    // The index advances whenever the gauge attribute exists, even after a bad
                    // value, so one faulty pair does not stop the following ones.
                    i++;
                }
                // With a fixed gaugeIndex the loop ends after one pass.
                if (gaugeIndex.HasValue)
                {
                    gaugeAttribute = null;
                }
            }
            while (gaugeAttribute != null);

            // Only BaseProperties children are read, and every other element gets an
            // UnknownElement warning. A bad Np key or a bad Crc flag returns false at once and
            // leaves later attributes and elements unread. Bad Mm, Hid, Lck or Def values are
            // reported and skipped.
            foreach (XElement element in node.Elements())
            {
                if (element.Name.LocalName == "BaseProperties")
                {
                    foreach (XAttribute attribute in element.Attributes())
                    {
                        switch (attribute.Name.LocalName)
                        {
                            // In this element Np holds the row key, which also decides the item
                            // type.
                            case "Np":
                            {
                                Key16 designRegionKey;
                                if (!Key16.TryParse(attribute.Value, out designRegionKey))
                                {
                                    AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                                    return false;
                                }
                                this.Key = designRegionKey;
                                // Keys 376 to 615 give Index and leave npIndex alone. Other keys
                                // give Direct, with the index from SplitKey: key 100 gives 100 /
                                // 49 = 2. A key above 615 fails this check and makes SplitKey
                                // throw ArgumentOutOfRangeException, which is not caught here. The
                                // type is written to the field, outside the setter.
                                if (this.IsNodeKey(this.Key))
                                {
                                    this.itemType = TableItemStitchLengthType.Index;
                                }
                                else
                                {
                                    ushort index;
                                    ushort range;
                                    this.SplitKey(this.Key, out index, out range);
                                    this.npIndex = index;
                                    this.itemType = TableItemStitchLengthType.Direct;
                                }
                                break;
                            }
                            // Mm here carries the item color. An exception of any type from
                            // DataColor.Parse is caught and reported as BadCastException with the
                            // value and the message.
                            case "Mm":
                                try
                                {
                                    this.ItemColor = DataColor.Parse(attribute.Value);
                                }
                                catch (Exception ex)
                                {
                                    AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.BadCastException, string.Concat(new object[]
                                    {
                                        attribute.Value,
                                        " can't cast to ",
                                        typeof(DataColor),
                                        ". ",
                                        ex.Message
                                    }), true);
                                }
                                break;
                            // Rgi here is the main node's description; an empty value is kept as
                            // empty text.
                            case "Rgi":
                                this.mainNode.Description = attribute.Value;
                                break;
                            // In this element Crc is a boolean for IsProtected, not the correction
                            // value read from the row's own Crc attribute above.
                            case "Crc":
                            {
                                bool isProtected;
                                if (!bool.TryParse(attribute.Value, out isProtected))
                                {
                                    AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                                    return false;
                                }
                                this.IsProtected = isProtected;
                                break;
                            }
                            case "Hid":
                            {
                                bool isHidden;
                                if (!bool.TryParse(attribute.Value, out isHidden))
                                {
                                    AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                                }
                                else
                                {
                                    this.IsHidden = isHidden;
                                }
                                break;
                            }
                            case "Lck":
                            {
                                bool isLocked;
                                if (!bool.TryParse(attribute.Value, out isLocked))
                                {
                                    AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                                }
                                else
                                {
                                    this.IsLocked = isLocked;
                                }
                                break;
                            }
                            case "Def":
                            {
                                bool isDefault;
                                if (!bool.TryParse(attribute.Value, out isDefault))
                                {
                                    AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValueException, true);
                                }
                                else
                                {
                                    this.IsDefault = isDefault;
                                }
                                break;
                            }
                        }
                    }
                    continue;
                }
                AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
            }
            // Keeps the main node's description non-null after a version 0 load, so the fallback
            // in GetDescription has text.
            if (this.mainNode.Description == null)
            {
                this.mainNode.Description = string.Empty;
            }
            return true;
        }

        /// <summary>
        /// Reads the item's attributes, then its child elements. Unknown attribute names are
        /// skipped silently, and unknown elements draw a warning.
        /// </summary>
        private bool LoadVersion1(XElement node)
        {
            foreach (XAttribute attribute in node.Attributes())
            {
                XmlNames name;
                if (Enum.TryParse<XmlNames>(attribute.Name.LocalName, out name))
                {
                    if (name == XmlNames.t0)
                    {
                        // TryParse writes straight into the field. On a failed parse it sets the
                        // field to the enum's default before the error is reported. It also
                        // accepts numeric text, even a number with no named member.
                        if (!Enum.TryParse<TableItemStitchLengthType>(attribute.Value, out this.itemType))
                        {
                            AddError(node.Name.LocalName, name, ErrorType.InvalidAttributeValueException, true);
                        }
                    }
                    else if (name == XmlNames.t6)
                    {
                        // An empty t6 clears npIndex. Text that does not parse is reported and
                        // leaves npIndex unchanged.
                        if (string.IsNullOrEmpty(attribute.Value))
                        {
                            this.npIndex = null;
                        }
                        else
                        {
                            ushort value;
                            if (!ushort.TryParse(attribute.Value, out value))
                            {
                                AddError(node.Name.LocalName, name, ErrorType.InvalidAttributeValueException, true);
                            }
                            else
                            {
                                this.npIndex = value;
                            }
                        }
                    }
                }
            }
            foreach (XElement element in node.Elements())
            {
                XmlNames name;
                if (!Enum.TryParse<XmlNames>(element.Name.LocalName, out name))
                {
                    AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
                    continue;
                }
                switch (name)
                {
                    case XmlNames.n0:
                        // A failed main node load stops the whole load with false.
                        if (!this.mainNode.Load(element))
                        {
                            return false;
                        }
                        break;
                    case XmlNames.n1:
                    {
                        Key16 designRegionKey;
                        // An n1 element is found again by the region key its node writes (t0); one
                        // without it throws a NullReferenceException. A bad key returns false.
                        if (!Key16.TryParse(element.Attribute("t0").Value, out designRegionKey))
                        {
                            return false;
                        }
                        // The node is created detached and added straight to the dictionary,
                        // bypassing AddNode: no ZA, no SetModified, no event and no parent. MC
                        // sets the parent once it runs with a non-null owner. A second n1 with the
                        // same key makes Dictionary.Add throw ArgumentException.
                        TableItemRefNodeStitchLength kVD = (TableItemRefNodeStitchLength)this.CreateNode(designRegionKey);
                        if (!kVD.Load(element))
                        {
                            return false;
                        }
                        this.nodes.Add(kVD.RegionKey, kVD);
                        break;
                    }
                    case XmlNames.pb:
                        if (!base.Load(element))
                        {
                            return false;
                        }
                        break;
                    // XmlNames members read only as attributes here (t0, t6, v) end up in this
                    // case when they appear as element names.
                    default:
                        AddWarning(node.Name.LocalName, name.ToString(), WarningType.UnknownElement);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Inclusive range 376 to 615, which is 240 keys. In version 0 data such a key marks an
        /// Index item.
        /// </summary>
        private bool IsNodeKey(Key16 key)
        {
            return key.Key >= 376 && key.Key <= 615;
        }

        /// <summary>
        /// Splits a row key into an index and a range, and every path that returns overwrites the
        /// initial values. Keys 376 to 615 give range 51 and an index of the key minus 376, so 400
        /// gives 24. Lower keys are split by 49: key 100 gives index 2 and range 2, since 100 = 2 *
        /// 49 + 2. Keys above 615 throw ArgumentOutOfRangeException.
        /// </summary>
        private void SplitKey(Key16 key, out ushort index, out ushort range)
        {
            range = 49;
            index = key.Key;
            if (key.Key > 615)
            {
                throw new ArgumentOutOfRangeException("npMmDataPairIndex", "NP or MM range error.");
            }
            if (key.Key >= 376)
            {
                range = 51;
                index = (ushort)(key.Key - 376);
                return;
            }
            range = (ushort)(key.Key % 49);
            index = (ushort)(key.Key / 49);
        }

        /// <summary>
        /// The member names double as the version 1 XML names through ToString and Enum.TryParse,
        /// so renaming a member changes the file format. The numeric values are not written.
        /// </summary>
        private enum XmlNames
        {
            t0 = 0,
            t6 = 1,
            n0 = 2,
            n1 = 3,
            pb = 4,
            v = 5,
        }
    }
}
