/*
 * Holds one table item of the Ypi kind: a main node whose values serve every design region, plus
 * override nodes keyed by region key. The GetDescription, GetEngagingWidth and GetHeightOffset
 * methods look in the region's override first and fall back to the main node. The ItemType and
 * YpiIndex setters, AddNode and the RemoveNode overloads pass old and new values to ZA before
 * changing state, then call SetModified and raise a weak event. Process replays a recorded change,
 * taking the new value on Redo and the old one otherwise. Save writes storage version 2, and Load
 * reads either the version 1 layout or the version 2 layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using static Lanvemex.Components.Data.PatternData.FileReport;
using System.Xml.Serialization;
using Lanvemex.IO.PatternData.Tables;
using A;


namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Defines the class <see cref="TableItemRefYpi"/>
    /// </summary>
    internal sealed class TableItemRefYpi : SVD, ITableItemRefYpi
    {
        /// <summary>
        /// Defines the propertyChangedEvent
        /// </summary>
        private readonly WeakEvent propertyChangedEvent;

        /// <summary>
        /// Defines the nodesCollectionChangedEvent
        /// </summary>
        private readonly WeakEvent nodesCollectionChangedEvent;

        /// <summary>
        /// Defines the mainNode
        /// </summary>
        private readonly TableItemRefNodeYpi mainNode;

        /// <summary>
        /// Defines the nodes
        /// </summary>
        private readonly Dictionary<Key16, TableItemRefNodeYpi> nodes = new Dictionary<Key16, TableItemRefNodeYpi>();

        /// <summary>
        /// Defines the itemType
        /// </summary>
        private TableItemYpiType itemType;

        /// <summary>
        /// Defines the ypiIndex
        /// </summary>
        private ushort? ypiIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableItemRefYpi"/> class.
        /// </summary>
        /// <param name="table">The owning table</param>
        public TableItemRefYpi(TableRefCollectionBase table) : base(table)
        {
            // Each WeakEvent backs one public event through its add and remove accessors. Raising
            // goes only through OnItemChange and OnNodesCollectionChanged.
            this.propertyChangedEvent = new WeakEvent();
            this.nodesCollectionChangedEvent = new WeakEvent();

            // default data
            var mn = new TableItemRefNodeYpi(this, Key16.Empty);

            // The main node keeps Key16.Empty as its region key and is never stored in the nodes
            // dictionary. Filling its values here gives the Get* methods a fallback on a newly
            // built item.
            mn.EngagingWidthLeft = GlobalConstants.DefaultEngagingWidthValue;
            mn.EngagingWidthRight = GlobalConstants.DefaultEngagingWidthValue;
            // Height offsets start at 0. The description starts empty rather than null, which is
            // what GetDescription returns when no override supplies one.
            mn.HeightOffsetToLeft = 0;
            mn.HeightOffsetToRight = 0;
            mn.Description = string.Empty;
            // mainNode is readonly, so the same node object stays for the item's whole life;
            // CopyTo and Load overwrite its values in place instead of replacing it.
            this.mainNode = mn;
        }

        /// <summary>
        /// The Clone
        /// </summary>
        /// <returns>The <see cref="ITableItemRefBase"/></returns>
        public override ITableItemRefBase QC()
        {
            // The clone is built with a null table, so it starts unattached. Because ret is a
            // TableItemRefYpi, the typed CopyTo overload runs with withKey true. The clone's
            // ItemType is still Undefined, so copying any source type passes the setter's one-time
            // check.
            var ret = new TableItemRefYpi(null);
            this.CopyTo(ret, true);

            return ret;
        }

        /// <summary>
        /// The LanvemexClone
        /// </summary>
        /// <returns>The <see cref="ITableItemRefYpi"/></returns>
        public ITableItemRefYpi LanvemexClone()
        {
            // The cast cannot fail, because QC always constructs a TableItemRefYpi.
            return (ITableItemRefYpi)this.QC();
        }

        /// <summary>
        /// Handlers are kept by propertyChangedEvent rather than in a delegate field. The argument
        /// carries which property changed.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefYpiProperties>> TableItemChanged
        {
            add
            {
                this.propertyChangedEvent.Add(value);
            }
            remove
            {
                this.propertyChangedEvent.Remove(value);
            }
        }

        /// <summary>
        /// Raised after an override node has been added or removed. The argument carries the change
        /// type and the affected node.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeYpi>> NodesCollectionChanged
        {
            add
            {
                this.nodesCollectionChangedEvent.Add(value);
            }
            remove
            {
                this.nodesCollectionChangedEvent.Remove(value);
            }
        }

        /// <summary>
        /// After the base call, each override node is pointed at this item when a table is given,
        /// or detached with null when ptn is null. The main node is not in the dictionary, so this
        /// loop does not touch it.
        /// </summary>
        internal override void MC(TableRefCollectionBase ptn)
        {
            base.MC(ptn);

            foreach (var item in nodes)
            {
                item.Value.SetPattern(ptn == null ? null : this);
            }
        }

        /// <summary>
        /// The SetModified
        /// </summary>
        public void SetModified()
        {
            // The field is read once into a local, so the null test and the call use the same
            // reference. An item that belongs to no table is not marked anywhere.
            var ptn = cap;
            if (ptn == null)
            {
                return;
            }

            ptn.SetModified();
        }

        /// <summary>
        /// The OnItemChange
        /// </summary>
        /// <param name="property">The property<see cref="TableItemRefYpiProperties"/></param>
        private void OnItemChange(TableItemRefYpiProperties property)
        {
            // The item is the sender and the changed property is the payload, so one handler can
            // tell ItemType changes from YpiIndex changes and from mapped base properties.
            this.propertyChangedEvent.LockedRaise(this, new EventArgs<TableItemRefYpiProperties>(property));
        }

        /// <summary>
        /// The OnNodesCollectionChanged
        /// </summary>
        /// <param name="changeType"></param>
        /// <param name="node"></param>
        private void OnNodesCollectionChanged(TableItemRefNodesChangeType changeType, TableItemRefNodeYpi node)
        {
            this.nodesCollectionChangedEvent.LockedRaise(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeYpi>(changeType, node));
        }

        /// <summary>
        /// Gets the Kind
        /// </summary>
        public override TableKind Kind => TableKind.Ypi;

        /// <summary>
        /// Gets a value indicating whether IsDirectValue
        /// </summary>
        public override bool IsDirectValue => false;

        /// <summary>
        /// Gets or sets the ItemType
        /// </summary>
        [XmlIgnore]
        public TableItemYpiType ItemType
        {
            get => this.itemType;
            set
            {
                // Setting the current value returns before any ZA call, modification mark or
                // event.
                if (this.itemType == value)
                {
                    return;
                }

                // allow to set only from None
                if (this.itemType != TableItemYpiType.Undefined || value == TableItemYpiType.Undefined)
                {
                    // The type may be set at most once. For example, Undefined to Wheel passes,
                    // while Wheel to Undefined, or Wheel to any other type, throws
                    // InvalidOperationException. Process writes the field directly so that an undo
                    // can still go back to Undefined.
                    throw new InvalidOperationException();
                }

                // The old value is read as an argument before the field is overwritten on the next
                // line; swapping these two lines would pass the new value as both old and new.
                this.ZA(this.itemType, value, TableItemRefYpiProperties.ItemType);
                this.itemType = value;

                // The owning table is marked modified before subscribers hear of the change.
                this.SetModified();
                this.OnItemChange(TableItemRefYpiProperties.ItemType);
            }
        }

        /// <summary>
        /// Gets or sets the YpiIndex
        /// </summary>
        public ushort? YpiIndex
        {
            get => this.ypiIndex;
            set
            {
                // Both null, or both holding the same number (for example 5 and 5), count as no
                // change and return early. Null versus 0 counts as a change.
                if (this.ypiIndex == value || (this.ypiIndex != null && value != null && (int)this.ypiIndex == (int)value))
                {
                    return;
                }

                // As with ItemType, the old value goes to ZA before the assignment. Unlike
                // ItemType, any transition is allowed, including back to null.
                this.ZA(this.ypiIndex, value, TableItemRefYpiProperties.YpiIndex);
                this.ypiIndex = value;

                this.SetModified();
                this.OnItemChange(TableItemRefYpiProperties.YpiIndex);
            }
        }

        /// <summary>
        /// Gets the Nodes
        /// </summary>
        public IEnumerable<ITableItemRefNodeYpi> Nodes
        {
            get
            {
                // The main node always comes first, followed by the overrides in dictionary order.
                // The iterator is lazy, so it reads the dictionary while it is enumerated, and
                // adding or removing a node during enumeration makes Dictionary throw
                // InvalidOperationException.
                yield return this.mainNode;
                foreach (var item in this.nodes.Values)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Gets the MainNode
        /// </summary>
        public ITableItemRefNodeYpi MainNode => this.mainNode;

        /// <summary>
        /// The design region and shift key an M1 .spf import matches this item by; kept as set.
        /// </summary>
        public Key16 DesignRegionDataKey { get; set; }

        /// <summary>
        /// A plain auto property: setting it calls no ZA, no SetModified and raises no event,
        /// unlike ItemType and YpiIndex.
        /// </summary>
        public Key16 NodeYarnPathInputShiftKey { get; set; }

        /// <summary>
        /// The CreateNode
        /// </summary>
        /// <param name="designRegionKey">The designRegionKey<see cref="Key16"/></param>
        /// <returns>The <see cref="ITableItemRefNodeYpi"/></returns>
        public ITableItemRefNodeYpi CreateNode(Key16 designRegionKey)
        {
            // The node is built with no pattern and is not stored. It becomes part of this item
            // only when it is passed to AddNode, which attaches it.
            var node = new TableItemRefNodeYpi(null, designRegionKey);
            return node;
        }

        /// <summary>
        /// The CreateNode
        /// </summary>
        /// <param name="designRegionData">The designRegionData<see cref="IDesignRegionData"/></param>
        /// <returns>The <see cref="ITableItemRefNodeYpi"/></returns>
        public ITableItemRefNodeYpi CreateNode(IDesignRegionData designRegionData)
        {
            // Only the region's Key is used. A null designRegionData throws NullReferenceException
            // here.
            var node = new TableItemRefNodeYpi(null, designRegionData.Key);
            return node;
        }

        /// <summary>
        /// The AddNode
        /// </summary>
        /// <param name="node">The node<see cref="ITableItemRefNodeYpi"/></param>
        public void AddNode(ITableItemRefNodeYpi node)
        {
            // A second node with a region key already in the dictionary throws ArgumentException.
            // The main node's key is not in the dictionary, so this check never compares against
            // the main node.
            if (this.nodes.ContainsKey(node.RegionKey))
            {
                throw new ArgumentException(Strings.Common_Argument_Invalid, Strings.Data_RegionNodeExists);
            }

            // Nodes of any other ITableItemRefNodeYpi implementation fall through without being
            // added, recorded or reported.
            if (node is TableItemRefNodeYpi tableItemRefNodeYpi)
            {
                // The node is attached to this item before it is recorded and inserted.
                tableItemRefNodeYpi.SetPattern(this);

                // The ZA call, the insert and the modification mark run under the dictionary lock.
                // The event is raised after the lock is released, so handlers run without holding
                // it.
                lock (this.nodes)
                {
                    this.ZA<TableItemRefNodeYpi>(null, tableItemRefNodeYpi, TableItemRefNodesChangeType.Added);
                    this.nodes[tableItemRefNodeYpi.RegionKey] = tableItemRefNodeYpi;
                    this.SetModified();
                }

                this.OnNodesCollectionChanged(TableItemRefNodesChangeType.Added, tableItemRefNodeYpi);
            }
        }

        /// <summary>
        /// The RemoveNode
        /// </summary>
        /// <param name="node">The node<see cref="ITableItemRefNodeYpi"/></param>
        public void RemoveNode(ITableItemRefNodeYpi node)
        {
            // Removal goes by the node's RegionKey. The ZA call, the detach and the event then use
            // the node object that was passed in.
            if (node is TableItemRefNodeYpi tableItemRefNodeYpi)
            {
                bool removed;
                lock (this.nodes)
                {
                    removed = this.nodes.Remove(tableItemRefNodeYpi.RegionKey);
                }

                // When no entry had that key, nothing is recorded, detached or raised.
                if (removed)
                {
                    this.ZA<TableItemRefNodeYpi>(tableItemRefNodeYpi, null, TableItemRefNodesChangeType.Removed);
                    // The node is detached only after ZA has received it as the old value.
                    tableItemRefNodeYpi.SetPattern(null);
                    this.SetModified();

                    this.OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, tableItemRefNodeYpi);
                }
            }
        }

        /// <summary>
        /// The RemoveNode
        /// </summary>
        /// <param name="region">The region<see cref="IDesignRegionData"/></param>
        public void RemoveNode(IDesignRegionData region)
        {
            // The lookup supplies the stored node object for ZA, the detach and the event.
            // `removed` can only be false here if the entry disappeared between the lookup and the
            // locked Remove.
            if (this.nodes.TryGetValue(region.Key, out var node))
            {
                bool removed;
                lock (this.nodes)
                {
                    removed = this.nodes.Remove(region.Key);
                }

                if (removed)
                {
                    this.ZA<TableItemRefNodeYpi>(node, null, TableItemRefNodesChangeType.Removed);
                    node.SetPattern(null);
                    this.SetModified();

                    this.OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, node);
                }
            }
        }

        /// <summary>
        /// The RemoveNode
        /// </summary>
        /// <param name="designRegionKey">The designRegionKey<see cref="Key16"/></param>
        public void RemoveNode(Key16 designRegionKey)
        {
            // Works like the region overload but takes the raw key. An unknown key is a no-op.
            if (this.nodes.TryGetValue(designRegionKey, out var node))
            {
                bool removed;
                lock (this.nodes)
                {
                    removed = this.nodes.Remove(designRegionKey);
                }

                if (removed)
                {
                    this.ZA<TableItemRefNodeYpi>(node, null, TableItemRefNodesChangeType.Removed);
                    node.SetPattern(null);
                    this.SetModified();

                    this.OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, node);
                }
            }
        }

        /// <summary>
        /// The GetDescription
        /// </summary>
        /// <param name="region">The region<see cref="IDesignRegionData"/></param>
        /// <returns>The <see cref="string"/></returns>
        public string GetDescription(IDesignRegionData region)
        {
            // The region's override wins whenever its Description is not null. For example, an
            // override holding "" returns "", while an override holding null falls back to the
            // main node's description. A region without an override also uses the main node.
            if (this.nodes.TryGetValue(region.Key, out var node))
            {
                if (node.Description != null)
                {
                    return node.Description;
                }
            }

            return this.mainNode.Description;
        }

        /// <summary>
        /// The GetEngagingWidthLeft
        /// </summary>
        /// <param name="region">The region<see cref="IDesignRegionData"/></param>
        /// <returns>The <see cref="short"/></returns>
        public short GetEngagingWidthLeft(IDesignRegionData region)
        {
            // Uses the same two-step lookup. For example, if the override's EngagingWidthLeft is
            // null and the main node holds 5, the method returns 5.
            if (this.nodes.TryGetValue(region.Key, out var node))
            {
                if (node.EngagingWidthLeft != null)
                {
                    return node.EngagingWidthLeft.Value;
                }
            }

            if(this.mainNode.EngagingWidthLeft != null)
            {
                return this.mainNode.EngagingWidthLeft.Value;
            }

            // Reached only when the region's value is missing or null and the main node's value is
            // null too. The constructor fills the main node, so this happens only after that value
            // has been cleared.
            throw new InvalidOperationException($"Both {nameof(ITableItemRefYpi.MainNode)} and the node with the given region key don't contain the value {nameof(TableItemRefNodeYpi.EngagingWidthLeft)}");
        }

        /// <summary>
        /// The GetEngagingWidthRight
        /// </summary>
        /// <param name="region">The region<see cref="IDesignRegionData"/></param>
        /// <returns>The <see cref="short"/></returns>
        public short GetEngagingWidthRight(IDesignRegionData region)
        {
            // The right width resolves like the left one: region override, then main node, then
            // exception.
            if (this.nodes.TryGetValue(region.Key, out var node))
            {
                if (node.EngagingWidthRight != null)
                {
                    return node.EngagingWidthRight.Value;
                }
            }

            if (this.mainNode.EngagingWidthRight != null)
            {
                return this.mainNode.EngagingWidthRight.Value;
            }

            throw new InvalidOperationException($"Both {nameof(ITableItemRefYpi.MainNode)} and the node with the given region key don't contain the value {nameof(TableItemRefNodeYpi.EngagingWidthRight)}");
        }

        /// <summary>
        /// The GetHeightOffsetToLeft
        /// </summary>
        /// <param name="region">The region<see cref="IDesignRegionData"/></param>
        /// <returns>The <see cref="sbyte"/></returns>
        public sbyte GetHeightOffsetToLeft(IDesignRegionData region)
        {
            // Height offsets use the same lookup but are sbyte values, so they can be negative.
            if (this.nodes.TryGetValue(region.Key, out var node))
            {
                if (node.HeightOffsetToLeft != null)
                {
                    return node.HeightOffsetToLeft.Value;
                }
            }

            if (this.mainNode.HeightOffsetToLeft != null)
            {
                return this.mainNode.HeightOffsetToLeft.Value;
            }

            throw new InvalidOperationException($"Both {nameof(ITableItemRefYpi.MainNode)} and the node with the given region key don't contain the value {nameof(TableItemRefNodeYpi.HeightOffsetToLeft)}");
        }

        /// <summary>
        /// The GetHeightOffsetToRight
        /// </summary>
        /// <param name="region">The region<see cref="IDesignRegionData"/></param>
        /// <returns>The <see cref="sbyte"/></returns>
        public sbyte GetHeightOffsetToRight(IDesignRegionData region)
        {
            // Resolves like the left offset; a null on both levels throws.
            if (this.nodes.TryGetValue(region.Key, out var node))
            {
                if (node.HeightOffsetToRight != null)
                {
                    return node.HeightOffsetToRight.Value;
                }
            }

            if (this.mainNode.HeightOffsetToRight != null)
            {
                return this.mainNode.HeightOffsetToRight.Value;
            }

            throw new InvalidOperationException($"Both {nameof(ITableItemRefYpi.MainNode)} and the node with the given region key don't contain the value {nameof(TableItemRefNodeYpi.HeightOffsetToRight)}");
        }

        /// <summary>
        /// The CopyTo
        /// </summary>
        /// <param name="item">The item<see cref="ITableItemRefBase"/></param>
        /// <param name="withKey">The withKey<see cref="bool"/></param>
        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // Casts to the concrete type, so any other item type throws InvalidCastException.
            // withKey is passed through to the typed overload.
            this.CopyTo((TableItemRefYpi)item, withKey);
        }

        /// <summary>
        /// Defines whether this table item can copy to a certain table item of the same type (which means same kind)
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override bool CanCopyTo(ITableItemRefBase item)
        {
            // After the base check passes, the item types must also match. For example, an
            // Undefined source against a Wheel target returns false, because the setter would
            // refuse that assignment in CopyTo.
            if (!base.CanCopyTo(item))
            {
                return false;
            }

            return ((TableItemRefYpi)item).ItemType == this.itemType;
        }

        public void CopyTo(TableItemRefYpi item, bool withKey = false)
        {
            // The base-class part of the item is copied first.
            base.UC(item, withKey);

            // This goes through the setter. It succeeds when the target is Undefined or already
            // holds the same type, and throws InvalidOperationException when the target holds a
            // different type.
            item.ItemType = this.itemType;

            // Also goes through the setter, so ZA and the event run only when the index actually
            // differs.
            item.YpiIndex = this.ypiIndex;

            // The target's main node object is kept and receives this item's main-node values.
            this.MainNode.CopyTo(item.MainNode);

            // ToList takes a snapshot so entries can be removed without enumerating the live
            // dictionary. Removing straight from the dictionary calls no ZA, no SetPattern(null)
            // and raises no event for the cleared nodes.
            item.nodes.ToList().ForEach(kvp => item.nodes.Remove(kvp.Key));

            // Each override is rebuilt in the target as a new node with the same key and copied
            // values. AddNode attaches it, records it and raises Added, so source and target never
            // share node objects.
            foreach (var kvp in this.nodes)
            {
                var node = item.CreateNode(kvp.Key);
                kvp.Value.CopyTo(node);
                item.AddNode(node);
            }
        }

        /// <summary>
        /// The SetProperty
        /// </summary>
        /// <param name="eventArgs">The eventArgs<see cref="EventArgsProperty"/></param>
        protected override void OnPropertyChanged(TableItemRefBaseProperty eventArgs)
        {
            // Maps the base property to this item's enum by member name. Enum.Parse throws
            // ArgumentException when TableItemRefYpiProperties has no member with that name.
            this.OnItemChange((TableItemRefYpiProperties)Enum.Parse(
                typeof(TableItemRefYpiProperties), eventArgs.ToString()));
        }

        /// <summary>
        /// The SetProperty
        /// </summary>
        /// <param name="eventArgs">The eventArgs<see cref="DataTask"/></param>
        protected override void KC(DAD eventArgs)
        {
            // Uses the same name-based mapping, taking the argument's ToString as the member name.
            this.OnItemChange((TableItemRefYpiProperties)Enum.Parse(
                typeof(TableItemRefYpiProperties), eventArgs.ToString()));
        }

        /// <summary>
        /// The Process
        /// </summary>
        /// <param name="dataTaskRef">The dataTaskRef<see cref="IDataTaskRef"/></param>
        /// <param name="processType">The processType<see cref="ProcessType"/></param>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // `as T?` gives null when Property holds a value of another type. Each task therefore
            // matches at most one of the two switches. For example, a Property of
            // TableItemRefNodesChangeType.Added skips the first switch through its null case and
            // is handled in the second.
            base.Process(dataTaskRef, processType);

            switch (dataTaskRef.Property as TableItemRefYpiProperties?)
            {
                case TableItemRefYpiProperties.ItemType:
                    // Direct applies the new value and any other process type restores the old
                    // one. The field is written, as the setter refuses a return to Undefined.
                    this.itemType = processType == ProcessType.Redo ?
                        ((IDataTaskRef<TableItemYpiType>)dataTaskRef).NewValue :
                        ((IDataTaskRef<TableItemYpiType>)dataTaskRef).OldValue;
                    // ZA is not called on this path, unlike in the setter; only the modification
                    // mark and the event are repeated.
                    this.SetModified();
                    this.OnItemChange(TableItemRefYpiProperties.ItemType);

                    break;
                case TableItemRefYpiProperties.YpiIndex:
                    // This path runs the setter, including its equality early return and its ZA
                    // call.
                    this.YpiIndex = processType == ProcessType.Redo ?
                        ((IDataTaskRef<ushort?>)dataTaskRef).NewValue :
                        ((IDataTaskRef<ushort?>)dataTaskRef).OldValue;
                    break;
                // Null covers tasks whose Property belongs to another type, including node
                // changes.
                case null:
                    break;
                default:
                    // Any value of this enum that is not handled above throws.
                    throw new NotSupportedException();
            }

            switch (dataTaskRef.Property as TableItemRefNodesChangeType?)
            {
                case TableItemRefNodesChangeType.Added:
                    // A recorded add is redone by adding NewValue again and undone by removing it.
                    // A null NewValue is skipped. AddNode throws if the key is already present.
                    if (((IDataTaskRef<TableItemRefNodeYpi>)dataTaskRef).NewValue != null)
                    {
                        if (processType == ProcessType.Redo)
                        {
                            this.AddNode(((IDataTaskRef<TableItemRefNodeYpi>)dataTaskRef).NewValue);
                        }
                        else
                        {
                            this.RemoveNode(((IDataTaskRef<TableItemRefNodeYpi>)dataTaskRef).NewValue);
                        }
                    }

                    break;
                // Mirrors the add case: Redo removes OldValue again and any other process type
                // puts it back.
                case TableItemRefNodesChangeType.Removed:
                    if (((IDataTaskRef<TableItemRefNodeYpi>)dataTaskRef).OldValue != null)
                    {
                        if (processType == ProcessType.Redo)
                        {
                            this.RemoveNode(((IDataTaskRef<TableItemRefNodeYpi>)dataTaskRef).OldValue);
                        }
                        else
                        {
                            this.AddNode(((IDataTaskRef<TableItemRefNodeYpi>)dataTaskRef).OldValue);
                        }
                    }
                    break;
                case null:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Each member's ToString serves as the XML attribute or element name: t0 is the item type,
        /// t1 the index, n0 the main node, n1 an override node, pb the base-class data and v the
        /// storage version. Renaming a member changes the file format.
        /// </summary>
        private enum ElementNames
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
            // A schema version of 0 means the component is not stored, so the method returns null
            // instead of the element.
            int storageVersion = schema.GetVersion(StorageComponent.TableItemRefYpi);
            if (storageVersion == 0)
            {
                return null;
            }

            // Any version other than 2 throws NotSupportedException after this attribute has
            // already been written to targetNode.
            targetNode.SetXAttribute(ElementNames.v, storageVersion);
            switch (storageVersion)
            {
                case 2:
                    {
                        targetNode.SetXAttribute(ElementNames.v, storageVersion);

                        // An Undefined type and a null index are not written, so Load leaves those
                        // fields at whatever values they already hold.
                        if (this.itemType != TableItemYpiType.Undefined)
                        {
                            targetNode.SetXAttribute(ElementNames.t0, this.itemType);
                        }

                        if (this.ypiIndex.HasValue)
                        {
                            targetNode.SetXAttribute(ElementNames.t1, this.ypiIndex);
                        }

                        // The main node is always written as n0, and each override is written as
                        // one n1 child in dictionary order.
                        targetNode.Add(this.mainNode.Save(schema, new XElement(ElementNames.n0.ToString())));

                        foreach (var node in this.nodes.Values)
                        {
                            targetNode.Add(node.Save(schema, new XElement(ElementNames.n1.ToString())));
                        }

                        break;
                    }

                default:
                    throw new NotSupportedException(
                        this.GetType().Name + " The following storage version is not implemented: " + storageVersion);
            }

            // The base-class data is appended last, as a pb child element.
            targetNode.Add(base.Save(schema, new XElement(ElementNames.pb.ToString())));
            return targetNode;
        }

        /// <summary>
        /// The Load
        /// </summary>
        /// <param name="node">The node<see cref="XElement"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public override bool Load(XElement node)
        {
            // A missing v attribute returns false without a report. An unknown version, by
            // contrast, is reported and still returns true.
            var storageVersion = node.GetXAttribute<int>(ElementNames.v);
            if (!storageVersion.HasValue)
            {
                return false;
            }

            switch (storageVersion.Value)
            {
                // In version 1, the main node's widths and offsets sit on the element's own
                // attributes, and the remaining settings sit on "tk" children. Attribute names not
                // listed here are ignored without a warning.
                case 1:
                    {
                        foreach (var attribute in node.Attributes())
                        {
                            switch (attribute.Name.ToString())
                            {
                                case "tY0":
                                    if (!short.TryParse(attribute.Value, out var engagingWidthLeft))
                                    {
                                        // A bad number is reported with the flag false and loading
                                        // continues, so the main node keeps its earlier value.
                                        FileReport.AddError(node.Name.ToString(), attribute.Name.ToString(), ErrorType.InvalidValue, false);
                                    }
                                    else
                                    {
                                        this.mainNode.EngagingWidthLeft = engagingWidthLeft;
                                    }

                                    break;
                                case "tY1":
                                    if (!short.TryParse(attribute.Value, out var engagingWidthRight))
                                    {
                                        FileReport.AddError(node.Name.ToString(), attribute.Name.ToString(), ErrorType.InvalidValue, false);
                                    }
                                    else
                                    {
                                        this.mainNode.EngagingWidthRight = engagingWidthRight;
                                    }

                                    break;
                                case "HOL0":
                                    if (!sbyte.TryParse(attribute.Value, out var heightOffsetToLeft))
                                    {
                                        FileReport.AddError(node.Name.ToString(), attribute.Name.ToString(), ErrorType.InvalidValue, false);
                                    }
                                    else
                                    {
                                        this.mainNode.HeightOffsetToLeft = heightOffsetToLeft;
                                    }

                                    break;
                                case "HOL1":
                                    if (!sbyte.TryParse(attribute.Value, out var heightOffsetToRight))
                                    {
                                        FileReport.AddError(node.Name.ToString(), attribute.Name.ToString(), ErrorType.InvalidValue, false);
                                    }
                                    else
                                    {
                                        this.mainNode.HeightOffsetToRight = heightOffsetToRight;
                                    }

                                    break;
                            }
                        }

                        foreach (var child in node.Elements())
                        {
                            if (child.Name.ToString() != "tk")
                            {
                                FileReport.AddWarning(node.Name.ToString(), child.Name.ToString(), WarningType.NodeNameUnknown);
                                continue;
                            }

                            foreach (var setting in child.Attributes())
                            {
                                switch (setting.Name.ToString())
                                {
                                    case "tY0":
                                        // Only in version 1 does the key decide the item type: the
                                        // index split from it is compared with LegacyYpiNoneIndex.
                                        if (!Key16.TryParse(setting.Value, out var legacyKey))
                                        {
                                            FileReport.AddError(node.Name.ToString(), setting.Name.ToString(), ErrorType.InvalidValue, true);
                                            // A bad key or a bad act flag aborts the whole load
                                            // with false. Other bad values are only reported.
                                            return false;
                                        }

                                        this.Key = legacyKey;
                                        // The sub-index is discarded; only the index is kept.
                                        this.SplitLegacyKey(this.Key, out var index, out _);
                                        // Fields are written directly, bypassing the setters, so
                                        // no ZA call, modification mark or event happens during
                                        // load, and the one-time rule of ItemType does not apply.
                                        this.ypiIndex = index;
                                        if (this.YpiIndex == GlobalConstants.LegacyYpiNoneIndex)
                                        {
                                            this.itemType = TableItemYpiType.Undefined;
                                        }
                                        else
                                        {
                                            this.itemType = TableItemYpiType.Wheel;
                                        }

                                        break;
                                    case "tY1":
                                        try
                                        {
                                            // An exception from DataColor.Parse is caught, and its
                                            // message is added to the report together with the
                                            // rejected value.
                                            this.ItemColor = DataColor.Parse(setting.Value);
                                        }
                                        catch (Exception ex)
                                        {
                                            FileReport.AddError(
                                                node.Name.ToString(),
                                                setting.Name.ToString(),
                                                ErrorType.InvalidValue,
                                                setting.Value + " cannot be converted to " + typeof(DataColor) + ": " + ex.Message,
                                                false);
                                        }

                                        break;
                                    case "HOL0":
                                        // On a "tk" child, HOL0 holds the description, while on
                                        // the element itself the same name holds a height offset.
                                        this.mainNode.Description = setting.Value;
                                        break;
                                    case "act":
                                        if (!bool.TryParse(setting.Value, out var isActive))
                                        {
                                            FileReport.AddError(node.Name.ToString(), setting.Name.ToString(), ErrorType.InvalidValue, true);
                                            return false;
                                        }

                                        this.IsActive = isActive;
                                        break;
                                    case "vis":
                                        if (!bool.TryParse(setting.Value, out var isVisible))
                                        {
                                            FileReport.AddError(node.Name.ToString(), setting.Name.ToString(), ErrorType.InvalidValue, false);
                                        }
                                        else
                                        {
                                            this.IsVisible = isVisible;
                                        }

                                        break;
                                    case "lck":
                                        if (!bool.TryParse(setting.Value, out var isLocked))
                                        {
                                            FileReport.AddError(node.Name.ToString(), setting.Name.ToString(), ErrorType.InvalidValue, false);
                                        }
                                        else
                                        {
                                            this.IsLocked = isLocked;
                                        }

                                        break;
                                    case "ro":
                                        if (!bool.TryParse(setting.Value, out var isReadOnly))
                                        {
                                            FileReport.AddError(node.Name.ToString(), setting.Name.ToString(), ErrorType.InvalidValue, false);
                                        }
                                        else
                                        {
                                            this.IsReadOnly = isReadOnly;
                                        }

                                        break;
                                }
                            }
                        }

                        // This guarantees the main description is not null after a version 1 load.
                        if (this.mainNode.Description == null)
                        {
                            this.mainNode.Description = string.Empty;
                        }

                        break;
                    }

                // Attribute names are matched case-insensitively against ElementNames, while child
                // element names below are matched case-sensitively.
                case 2:
                    {
                        foreach (var attribute in node.Attributes())
                        {
                            if (!Enum.TryParse(attribute.Name.ToString(), true, out ElementNames attributeName))
                            {
                                FileReport.AddWarning(node.Name.ToString(), attribute.Name.ToString(), WarningType.AttributeUnknown);
                                continue;
                            }

                            switch (attributeName)
                            {
                                case ElementNames.t0:
                                    // When parsing fails, Enum.TryParse still writes its out
                                    // field, so itemType becomes the enum's default value. The
                                    // value text itself is matched case-sensitively.
                                    if (!Enum.TryParse(attribute.Value, out this.itemType))
                                    {
                                        FileReport.AddError(node.Name.ToString(), attributeName, ErrorType.InvalidValue, false);
                                    }

                                    break;
                                case ElementNames.t1:
                                    // An empty t1 clears the index to null. Text that is not a
                                    // valid ushort is reported and leaves the index unchanged.
                                    if (string.IsNullOrEmpty(attribute.Value))
                                    {
                                        this.ypiIndex = null;
                                    }
                                    else if (ushort.TryParse(attribute.Value, out var value))
                                    {
                                        this.ypiIndex = value;
                                    }
                                    else
                                    {
                                        FileReport.AddError(node.Name.ToString(), attributeName, ErrorType.InvalidValue, false);
                                    }

                                    break;
                                // The version has already been read, so it is skipped here.
                                case ElementNames.v:
                                    break;
                                // Reached when a known element name such as n0, n1 or pb appears
                                // as an attribute.
                                default:
                                    FileReport.AddWarning(node.Name.ToString(), attribute.Name.ToString(), WarningType.AttributeUnknown);
                                    break;
                            }
                        }

                        foreach (var child in node.Elements())
                        {
                            if (!Enum.TryParse(child.Name.ToString(), out ElementNames elementName))
                            {
                                FileReport.AddWarning(node.Name.ToString(), child.Name.ToString(), WarningType.NodeNameUnknown);
                                continue;
                            }

                            switch (elementName)
                            {
                                case ElementNames.n0:
                                    // The main node loads in place; a failure there aborts the
                                    // whole item load.
                                    if (!this.mainNode.Load(child))
                                    {
                                        return false;
                                    }

                                    break;
                                case ElementNames.n1:
                                    // The override starts with an empty key and is stored under
                                    // the RegionKey it has after Load. Dictionary.Add throws
                                    // ArgumentException on a duplicate key. No SetPattern call or
                                    // event happens here; the node's pattern is set only when MC
                                    // runs.
                                    var node2 = (TableItemRefNodeYpi)this.CreateNode(Key16.Empty);

                                    if (!node2.Load(child))
                                    {
                                        return false;
                                    }

                                    this.nodes.Add(node2.RegionKey, node2);

                                    break;
                                case ElementNames.pb:
                                    if (!base.Load(child))
                                    {
                                        return false;
                                    }

                                    break;
                                default:
                                    FileReport.AddWarning(node.Name.ToString(), elementName.ToString(), WarningType.NodeNameUnknown);
                                    break;
                            }
                        }

                        break;
                    }

                default:
                    // An unknown version is reported, yet Load still returns true with nothing
                    // read.
                    FileReport.AddError(node.Name.ToString(), nameof(ElementNames.v), ErrorType.UnknownVersion, false);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Splits a key of the older storage format into the index and the sub index
        /// </summary>
        /// <param name="key">The key<see cref="Key16"/></param>
        /// <param name="index">The index<see cref="ushort"/></param>
        /// <param name="subIndex">The subIndex<see cref="ushort"/></param>
        private void SplitLegacyKey(Key16 key, out ushort index, out ushort subIndex)
        {
            // Every path that returns also assigns both out values.
            subIndex = GlobalConstants.LegacyYpiDefaultSubIndex;
            index = GlobalConstants.LegacyYpiDefaultIndex;
            // Keys above LegacyYpiKeyMaximum throw ArgumentOutOfRangeException, and Load does not
            // catch it.
            if (key.Key > GlobalConstants.LegacyYpiKeyMaximum)
            {
                throw new ArgumentOutOfRangeException(nameof(key), "The key is out of the supported range.");
            }

            if (key.Key <= GlobalConstants.LegacyYpiKeyShiftLimit)
            {
                // Keys at or below the shift limit are moved down by LegacyYpiKeyShift before
                // being classified.
                key.Key = (ushort)(key.Key - GlobalConstants.LegacyYpiKeyShift);
            }

            // Keys in the special range get a fixed sub-index, and their index is measured from
            // LegacyYpiSpecialKeyOffset.
            if (key.Key >= GlobalConstants.LegacyYpiSpecialKeyStart)
            {
                subIndex = GlobalConstants.LegacyYpiSpecialSubIndex;
                index = (ushort)(key.Key - GlobalConstants.LegacyYpiSpecialKeyOffset);
                return;
            }

            // Any other key k splits by group size G into index k / G and sub-index k % G, so
            // consecutive keys fill one index before the next.
            subIndex = (ushort)(key.Key % GlobalConstants.LegacyYpiGroupSize);
            index = (ushort)(key.Key / GlobalConstants.LegacyYpiGroupSize);
        }
    }
}
