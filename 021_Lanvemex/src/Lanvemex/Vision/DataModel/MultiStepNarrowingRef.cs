/*
 * Holds the settings of a multi-step narrowing (a filling key, spike and pleat values) and a list
 * of narrowing items, and keeps edits, undo and the XML file form in step. Each property setter
 * and each item add or delete first hands the old and new values to the transaction manager
 * through OnStateChange, then changes the field, marks the owner modified through the shared
 * IModifyEnqueue, and raises an event last. Process replays those recorded changes for undo and
 * redo through the same setters and item methods. Save and Load write and read one XML node, whose
 * version comes from the storage schema. Load sets the fields directly, so loading records no undo
 * step and raises no event.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using A;

namespace Lanvemex.Vision.DataModel
{
    /// <exclude/>
    internal sealed partial class MultiStepNarrowingRef : IMultiStepNarrowingRef
    {
        #region enums

        /// <summary>
        /// Each member name is written to the file as an attribute or element name, so renaming a
        /// member changes the file format. The integer values are not written.
        /// </summary>
        /// <summary>
        /// Its storage schema entry (the schema reads an entry by its name).
        /// </summary>
        private enum ChunkName
        {
            MultiStepNarrowingRef,
        }

        /// <summary>
        /// The versions of its entry: 0 writes nothing, 1 is the one written and read.
        /// </summary>
        private enum ChunkVersion
        {
            NoSupport = 0,
            MainVersion = 1,
        }

        /// <summary>
        /// Save writes t0 to t8 and v as attribute names and n0 as the element name of each child
        /// item; Load matches attribute names case-insensitively but element names
        /// case-sensitively, and it ignores t1.
        /// </summary>
        private enum XmlAttributeId
        {
            t0 = 0,     // filling union key or id
            t1 = 1,     // previous union key or id
            t2 = 2,     // spike type
            t3 = 3,     // spike rib width
            t4 = 4,     // spike distance
            t5 = 5,     // spike distance to center
            t6 = 6,     // pleat overlap
            t7 = 7,     // pleat distance
            t8 = 8,     // pleat number
            n0 = 9,     // multi step narrowing item
            v = 10,     // version
        }

        #endregion enums
        #region constructors

        /// <summary>
        /// A null modifyEnqueue leaves the object detached. It then marks nothing modified and,
        /// because OnStateChange checks the same field, records no undo steps until
        /// SetModifyEnqueue attaches it.
        /// </summary>
        public MultiStepNarrowingRef(IModifyEnqueue? modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
        }

        #endregion constructors
        #region IMultiStepNarrowingRef

        /// <summary>
        /// The values go through the target's setters rather than its fields, so the target records
        /// its own undo steps, marks itself modified and raises Changed for each value that
        /// differs.
        /// </summary>
        public void CopyTo(IMultiStepNarrowingRef target)
        {
            // via properties
            target.FillingUnionKeyOrId = this.fillingUnionKeyOrId;
            target.SpikeType = this.spikeType;
            target.SpikeRibWidth = this.spikeRibWidth;
            target.SpikeDistance = this.spikeDistance;
            target.SpikeDistanceToCenter = this.spikeDistanceToCenter;
            target.PleatOverlap = this.pleatOverlap;
            target.PleatDistance = this.pleatDistance;
            target.PleatNumber = this.pleatNumber;

            // via items
            foreach (var item in target.MultiStepNarrowingItems.ToList())
                target.DeleteMultiStepNarrowingItem(item);

            // Each source item is copied into a new item made by the target, so the two objects
            // never share item instances. The old target items are deleted first over a ToList
            // snapshot, because the live list cannot change while it is being enumerated.
            foreach (var sourceItem in this.MultiStepNarrowingItems)
            {
                var targetItem = target.CreateMultiStepNarrowingItem();
                sourceItem.CopyTo(targetItem);
                target.AddMultiStepNarrowingItem(targetItem);
            }
        }

        /// <summary>
        /// Handlers are kept in the WeakEvent field and are raised by OnPropertyChanged after the
        /// field already holds the new value.
        /// </summary>
        public event EventHandler<EventArgs<MultiStepNarrowingRefProperties>> Changed
        {
            add => this.changed.Add(value);
            remove => this.changed.Remove(value);
        }

        public event EventHandler<EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>> ItemsCollectionChanged
        {
            add => this.itemsCollectionChanged.Add(value);
            remove => this.itemsCollectionChanged.Remove(value);
        }

        /// <summary>
        /// A null value means no filling key is set. In that case Save writes neither t0 nor t1.
        /// </summary>
        public UnionKeyOrId? FillingUnionKeyOrId
        {
            get => this.fillingUnionKeyOrId;
            set
            {
                // Nullable.Equals treats two nulls as equal, so setting null when the value is
                // already null records nothing and raises no event.
                if (!Nullable.Equals(this.fillingUnionKeyOrId, value))
                {
                    OnStateChange(this.fillingUnionKeyOrId, value, MultiStepNarrowingRefProperties.FillingUnionKeyOrId);
                    this.fillingUnionKeyOrId = value;
                    this.modifyEnqueue?.SetModified();
                    OnPropertyChanged(MultiStepNarrowingRefProperties.FillingUnionKeyOrId);
                }
            }
        }

        public ShapeMultiStepSpikeType SpikeType
        {
            get => this.spikeType;
            set
            {
                if (this.spikeType != value)
                {
                    // The old value is recorded before the field changes, so the undo entry holds
                    // the value from before the edit and NewValue the new one. The same order is
                    // used in every setter below.
                    OnStateChange(this.spikeType, value, MultiStepNarrowingRefProperties.SpikeType);
                    this.spikeType = value;
                    this.modifyEnqueue?.SetModified();
                    // The event is raised last, so a handler that reads the property sees the new
                    // value and the modified mark already set.
                    OnPropertyChanged(MultiStepNarrowingRefProperties.SpikeType);
                }
            }
        }

        public ushort SpikeRibWidth
        {
            get => this.spikeRibWidth;
            set
            {
                if (this.spikeRibWidth != value)
                {
                    OnStateChange(this.spikeRibWidth, value, MultiStepNarrowingRefProperties.SpikeRibWidth);
                    this.spikeRibWidth = value;
                    this.modifyEnqueue?.SetModified();
                    OnPropertyChanged(MultiStepNarrowingRefProperties.SpikeRibWidth);
                }
            }
        }

        public ushort SpikeDistance
        {
            get => this.spikeDistance;
            set
            {
                if (this.spikeDistance != value)
                {
                    OnStateChange(this.spikeDistance, value, MultiStepNarrowingRefProperties.SpikeDistance);
                    this.spikeDistance = value;
                    this.modifyEnqueue?.SetModified();
                    OnPropertyChanged(MultiStepNarrowingRefProperties.SpikeDistance);
                }
            }
        }

        public ushort SpikeDistanceToCenter
        {
            get => this.spikeDistanceToCenter;
            set
            {
                if (this.spikeDistanceToCenter != value)
                {
                    OnStateChange(this.spikeDistanceToCenter, value, MultiStepNarrowingRefProperties.SpikeDistanceToCenter);
                    this.spikeDistanceToCenter = value;
                    this.modifyEnqueue?.SetModified();
                    OnPropertyChanged(MultiStepNarrowingRefProperties.SpikeDistanceToCenter);
                }
            }
        }

        public ushort PleatOverlap
        {
            get => this.pleatOverlap;
            set
            {
                if (this.pleatOverlap != value)
                {
                    OnStateChange(this.pleatOverlap, value, MultiStepNarrowingRefProperties.PleatOverlap);
                    this.pleatOverlap = value;
                    this.modifyEnqueue?.SetModified();
                    OnPropertyChanged(MultiStepNarrowingRefProperties.PleatOverlap);
                }
            }
        }

        public ushort PleatDistance
        {
            get => this.pleatDistance;
            set
            {
                if (this.pleatDistance != value)
                {
                    OnStateChange(this.pleatDistance, value, MultiStepNarrowingRefProperties.PleatDistance);
                    this.pleatDistance = value;
                    this.modifyEnqueue?.SetModified();
                    OnPropertyChanged(MultiStepNarrowingRefProperties.PleatDistance);
                }
            }
        }

        public ushort PleatNumber
        {
            get => this.pleatNumber;
            set
            {
                if (this.pleatNumber != value)
                {
                    OnStateChange(this.pleatNumber, value, MultiStepNarrowingRefProperties.PleatNumber);
                    this.pleatNumber = value;
                    this.modifyEnqueue?.SetModified();
                    OnPropertyChanged(MultiStepNarrowingRefProperties.PleatNumber);
                }
            }
        }

        /// <summary>
        /// AsEnumerable returns the live list without copying it. A caller that adds or deletes
        /// items while enumerating must enumerate a copy instead, as CopyTo does.
        /// </summary>
        public IEnumerable<IMultiStepNarrowingItemRef> MultiStepNarrowingItems => this.multiStepNarrowingItems.AsEnumerable();

        /// <summary>
        /// The new item is not yet in the list and has no modifyEnqueue. AddMultiStepNarrowingItem
        /// attaches it, so until then edits to it record no undo steps.
        /// </summary>
        public IMultiStepNarrowingItemRef CreateMultiStepNarrowingItem()
        {
            return new MultiStepNarrowingItemRef(null);
        }

        public void AddMultiStepNarrowingItem(IMultiStepNarrowingItemRef item)
        {
            // The cast throws InvalidCastException for an item of any other
            // IMultiStepNarrowingItemRef type. The list holds only MultiStepNarrowingItemRef,
            // which Save and Load need.
            var myItem = (MultiStepNarrowingItemRef)item;
            myItem.SetModifyEnqueue(this.modifyEnqueue);
            // A null old value with the item as the new value marks an addition. Process reads
            // NewValue to redo it and removes that item to undo it.
            OnStateChange(null, myItem, MultiStepNarrowingItemsChangeType.Added);

            // No duplicate check is made, so adding the same instance twice puts it in the list
            // twice and saves it twice.
            this.multiStepNarrowingItems.Add(myItem);

            this.modifyEnqueue?.SetModified();
            OnItemsCollectionChanged(MultiStepNarrowingItemsChangeType.Added, myItem);
        }

        public void DeleteMultiStepNarrowingItem(IMultiStepNarrowingItemRef item)
        {
            // An item that is not in the list is ignored. That call records nothing, marks nothing
            // modified and raises no event.
            if (this.multiStepNarrowingItems.Contains(item))
            {
                var myItem = (MultiStepNarrowingItemRef)item;

                // Unlike the setters, the item leaves the list before the change is recorded.
                // Process uses only the item stored in OldValue, so this order does not change
                // what undo restores.
                var internalResult = this.multiStepNarrowingItems.Remove(myItem);
                OnStateChange(myItem, null, MultiStepNarrowingItemsChangeType.Removed);
                // The removed item is detached so that later edits to it no longer mark the owner
                // modified. If undo adds it back, AddMultiStepNarrowingItem attaches it again.
                myItem.SetModifyEnqueue(null);

                this.modifyEnqueue?.SetModified();
                OnItemsCollectionChanged(MultiStepNarrowingItemsChangeType.Removed, myItem);
            }
        }

        /// <summary>
        /// The same modifyEnqueue is passed down to every item, so the whole tree is attached or
        /// detached together. Passing null also stops OnStateChange from recording here.
        /// </summary>
        internal void SetModifyEnqueue(IModifyEnqueue? modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
            foreach (var item in this.multiStepNarrowingItems)
                item.SetModifyEnqueue(this.modifyEnqueue);
        }
        #endregion IMultiStepNarrowingRef
        #region events

        private void OnPropertyChanged(MultiStepNarrowingRefProperties property)
        {
            this.changed.FireEvent(this, new EventArgs<MultiStepNarrowingRefProperties>(property));
        }

        private void OnItemsCollectionChanged(MultiStepNarrowingItemsChangeType changeType, IMultiStepNarrowingItemRef item)
        {
            this.itemsCollectionChanged.FireEvent(this, new EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>(changeType, item));
        }

        #endregion events
        #region utils

        /// <summary>
        /// T is taken from the arguments, and Process later casts to IDataTaskRef&lt;T&gt; with
        /// that same T. Examples are ushort for the width, count and distance values, UnionKeyOrId?
        /// for the filling key, and MultiStepNarrowingItemRef for item changes, where the null old
        /// value still infers that type.
        /// </summary>
        private void OnStateChange<T>(T oldValue, T newValue, Enum property)
        {
            if (this.modifyEnqueue != null)
                TransactionManager.Instance
                    ?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
        }

        /// <summary>
        /// A change is replayed through the public setters and item methods, so a replay also marks
        /// the owner modified and raises the same events as the edit did. A setter whose value is
        /// already the target value does nothing.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // A Property of any other enum type matches neither branch and is ignored without an
            // error.
            if (dataTaskRef.Property is MultiStepNarrowingRefProperties propertyElement)
                switch (propertyElement)
                {
                    // Redo applies NewValue, the new value, and undo applies OldValue, the old value.
                    case MultiStepNarrowingRefProperties.FillingUnionKeyOrId: FillingUnionKeyOrId = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId?>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId?>)dataTaskRef).OldValue; break;
                    case MultiStepNarrowingRefProperties.SpikeType: SpikeType = processType == ProcessType.Redo ? ((IDataTaskRef<ShapeMultiStepSpikeType>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeMultiStepSpikeType>)dataTaskRef).OldValue; break;
                    // For example, changing SpikeRibWidth from 4 to 6 records OldValue 4 and
                    // NewValue 6. Undo sets the width back to 4 and redo sets it to 6 again.
                    case MultiStepNarrowingRefProperties.SpikeRibWidth: SpikeRibWidth = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case MultiStepNarrowingRefProperties.SpikeDistance: SpikeDistance = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case MultiStepNarrowingRefProperties.SpikeDistanceToCenter: SpikeDistanceToCenter = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case MultiStepNarrowingRefProperties.PleatOverlap: PleatOverlap = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case MultiStepNarrowingRefProperties.PleatDistance: PleatDistance = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    case MultiStepNarrowingRefProperties.PleatNumber: PleatNumber = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue; break;
                    // A MultiStepNarrowingRefProperties value with no case here throws
                    // ArgumentOutOfRangeException, so each new property needs its own case.
                    default: throw new ArgumentOutOfRangeException(nameof(dataTaskRef));
                }
            else if (dataTaskRef.Property is MultiStepNarrowingItemsChangeType item)
                switch (item)
                {
                    case MultiStepNarrowingItemsChangeType.Added:
                        // An addition is stored with the item in NewValue, so undoing it deletes
                        // that item.
                        if (((IDataTaskRef<MultiStepNarrowingItemRef>)dataTaskRef).NewValue != null)
                            if (processType == ProcessType.Redo) AddMultiStepNarrowingItem(((IDataTaskRef<MultiStepNarrowingItemRef>)dataTaskRef).NewValue);
                            else DeleteMultiStepNarrowingItem(((IDataTaskRef<MultiStepNarrowingItemRef>)dataTaskRef).NewValue);
                        break;
                    case MultiStepNarrowingItemsChangeType.Removed:
                        // A removal is stored with the item in OldValue, so undoing it adds that
                        // item back.
                        if (((IDataTaskRef<MultiStepNarrowingItemRef>)dataTaskRef).OldValue != null)
                            if (processType == ProcessType.Redo) DeleteMultiStepNarrowingItem(((IDataTaskRef<MultiStepNarrowingItemRef>)dataTaskRef).OldValue);
                            else AddMultiStepNarrowingItem(((IDataTaskRef<MultiStepNarrowingItemRef>)dataTaskRef).OldValue);
                        break;
                    default: throw new ArgumentOutOfRangeException(nameof(dataTaskRef));
                }
        }
        #endregion
        #region load/save

        public XElement? Save(IStorageSchema schema, XElement? targetNode)
        {
            // A version of 0 (NoSupport) writes nothing and returns null, so the caller gets no
            // node for this object.
            var myVersion = schema.GetVersion(ChunkName.MultiStepNarrowingRef);
            if (myVersion == (int)ChunkVersion.NoSupport) return null;

            // The version is written before it is checked. Any version other than 0 or 1 then
            // throws TypeLoadException, with v already set on targetNode.
            targetNode.SetAttributeValue(XmlAttributeId.v.ToString(), myVersion);

            if (myVersion == (int)ChunkVersion.MainVersion)
            {
                if (this.fillingUnionKeyOrId.HasValue)
                {
                    // Save writes t0 as the key held in memory. t1 holds whatever the allocation
                    // table resolves for that key, and it is written only when the table is
                    // registered and returns a value.
                    targetNode.SetAttributeValue(XmlAttributeId.t0.ToString(), this.fillingUnionKeyOrId.Value);
                    var oldUnionKeyOrId = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>()?.ResolveUnionKeyOrId(this.fillingUnionKeyOrId.Value);
                    if (oldUnionKeyOrId.HasValue)
                        targetNode.SetAttributeValue(XmlAttributeId.t1.ToString(), oldUnionKeyOrId.Value);
                }

                // Each value is written only when it differs from its default (0 or the enum's
                // default). Load leaves an absent attribute at the field's default, so a fresh
                // object reads back the same values.
                if (this.spikeType != default(ShapeMultiStepSpikeType))
                    targetNode.SetAttributeValue(XmlAttributeId.t2.ToString(), this.spikeType);

                if (this.spikeRibWidth != 0)
                    targetNode.SetAttributeValue(XmlAttributeId.t3.ToString(), this.spikeRibWidth);

                if (this.spikeDistance != 0)
                    targetNode.SetAttributeValue(XmlAttributeId.t4.ToString(), this.spikeDistance);

                if (this.spikeDistanceToCenter != 0)
                    targetNode.SetAttributeValue(XmlAttributeId.t5.ToString(), this.spikeDistanceToCenter);

                if (this.pleatOverlap != 0)
                    targetNode.SetAttributeValue(XmlAttributeId.t6.ToString(), this.pleatOverlap);

                if (this.pleatDistance != 0)
                    targetNode.SetAttributeValue(XmlAttributeId.t7.ToString(), this.pleatDistance);

                if (this.pleatNumber != 0)
                    targetNode.SetAttributeValue(XmlAttributeId.t8.ToString(), this.pleatNumber);

                // Each item writes into a new element named n0. XElement.Add ignores null, so an
                // item whose Save returns null adds no child.
                foreach (var item in this.multiStepNarrowingItems)
                    targetNode.Add(item.Save(schema, new XElement(XmlAttributeId.n0.ToString())));
            }
            else throw new TypeLoadException("Unsupported version " + myVersion + " by " + GetType().FullName);

            return targetNode.HasAttributes || targetNode.HasElements ? targetNode : null;
        }

        /// <summary>
        /// Returns false when the version is missing or is not 1, or when any child item fails to
        /// load. Attributes and items read before such a failure stay applied. Items are appended
        /// to the existing list, which Load does not clear first.
        /// </summary>
        public bool Load(XElement node)
        {
            var myVersionAttribute = node.ReadVersion(XmlAttributeId.v);
            // A node with no v attribute, or one with any other number, goes to the error branch
            // and nothing is read.
            if (myVersionAttribute.HasValue && myVersionAttribute.Value == (int)ChunkVersion.MainVersion)
            {
                foreach (var xAttribute in node.Attributes())
                    if (Enum.TryParse(xAttribute.Name.LocalName, true, out XmlAttributeId id))
                        switch (id)
                        {
                            // t1 is written only as information beside t0 and is never read back.
                            // v was already checked above.
                            case XmlAttributeId.t1:
                            case XmlAttributeId.v:
                                break;

                            case XmlAttributeId.t0:
                                if (!UnionKeyOrId.TryParse(xAttribute.Value, out UnionKeyOrId unionKeyOrId))
                                    node.Name.LocalName.ReportErrorToDocument(xAttribute.Name.LocalName, ErrorType.LoadDataError);
                                else
                                    this.fillingUnionKeyOrId = unionKeyOrId;
                                break;

                            case XmlAttributeId.t2:
                                // Enum.TryParse accepts the member name that Save wrote, and it
                                // also accepts a number.
                                if (!Enum.TryParse(xAttribute.Value, out ShapeMultiStepSpikeType spikeType))
                                    node.Name.LocalName.ReportErrorToDocument(xAttribute.Name.LocalName, ErrorType.LoadDataError);
                                else
                                    this.spikeType = spikeType;
                                break;

                            case XmlAttributeId.t3:
                                // ushort.TryParse rejects any value outside 0 to 65535. For
                                // example, "70000" or "-1" reports a load error and keeps the
                                // current width, and the load still goes on.
                                if (!ushort.TryParse(xAttribute.Value, out ushort spikeRibWidth))
                                    node.Name.LocalName.ReportErrorToDocument(xAttribute.Name.LocalName, ErrorType.LoadDataError);
                                else
                                    this.spikeRibWidth = spikeRibWidth;
                                break;

                            case XmlAttributeId.t4:
                                if (!ushort.TryParse(xAttribute.Value, out ushort spikeDistance))
                                    node.Name.LocalName.ReportErrorToDocument(xAttribute.Name.LocalName, ErrorType.LoadDataError);
                                else
                                    this.spikeDistance = spikeDistance;
                                break;

                            case XmlAttributeId.t5:
                                if (!ushort.TryParse(xAttribute.Value, out ushort spikeDistanceToCenter))
                                    node.Name.LocalName.ReportErrorToDocument(xAttribute.Name.LocalName, ErrorType.LoadDataError);
                                else
                                    this.spikeDistanceToCenter = spikeDistanceToCenter;
                                break;

                            case XmlAttributeId.t6:
                                if (!ushort.TryParse(xAttribute.Value, out ushort pleatOverlap))
                                    node.Name.LocalName.ReportErrorToDocument(xAttribute.Name.LocalName, ErrorType.LoadDataError);
                                else
                                    this.pleatOverlap = pleatOverlap;
                                break;

                            case XmlAttributeId.t7:
                                if (!ushort.TryParse(xAttribute.Value, out ushort pleatDistance))
                                    node.Name.LocalName.ReportErrorToDocument(xAttribute.Name.LocalName, ErrorType.LoadDataError);
                                else
                                    this.pleatDistance = pleatDistance;
                                break;

                            case XmlAttributeId.t8:
                                if (!ushort.TryParse(xAttribute.Value, out ushort pleatNumber))
                                    node.Name.LocalName.ReportErrorToDocument(xAttribute.Name.LocalName, ErrorType.LoadDataError);
                                else
                                    this.pleatNumber = pleatNumber;
                                break;

                            // Names that parse as XmlAttributeId but are not attributes, such as
                            // n0, count as unknown attributes and are only warned about.
                            default:
                                node.Name.LocalName.ReportToDocument(xAttribute.Name.LocalName, WarningType.UnknownAttributes);
                                break;
                        }
                    else
                        node.Name.LocalName.ReportToDocument(xAttribute.Name.LocalName, WarningType.UnknownAttributes);

                // Unlike the attribute loop, this parse is case-sensitive, so an element named
                // "N0" is reported as an unknown child.
                foreach (var xElement in node.Elements())
                    if (Enum.TryParse(xElement.Name.LocalName, out XmlAttributeId childId))
                        switch (childId)
                        {
                            case XmlAttributeId.n0:
                                // The loaded item is attached to this object's modifyEnqueue at
                                // once. It is added to the list directly rather than through
                                // AddMultiStepNarrowingItem, so no undo step is recorded and no
                                // event is raised.
                                var multiStepNarrowingItem = new MultiStepNarrowingItemRef(this.modifyEnqueue);
                                if (!multiStepNarrowingItem.Load(xElement))
                                    return false;
                                this.multiStepNarrowingItems.Add(multiStepNarrowingItem);
                                break;

                            default:
                                node.Name.LocalName.ReportToDocument(childId.ToString(), WarningType.UnknownChild);
                                break;
                        }
                    else
                        node.Name.LocalName.ReportToDocument(xElement.Name.LocalName, WarningType.UnknownChild);
            }
            else
            {
                // The error names the v attribute, and the method returns without reading any
                // other attribute or child.
                node.Name.LocalName.ReportErrorToDocument(XmlAttributeId.v.ToString(), ErrorType.LoadDataError);
                return false;
            }
            return true;
        }

        #endregion load/save
        #region fields

        /// <summary>
        /// It is shared with every item in the list, and it is null while the object is detached.
        /// </summary>
        private IModifyEnqueue? modifyEnqueue;

        /// <summary>
        /// Changed only through AddMultiStepNarrowingItem, DeleteMultiStepNarrowingItem and Load.
        /// Callers see it only as the read-only sequence MultiStepNarrowingItems.
        /// </summary>
        private readonly List<MultiStepNarrowingItemRef> multiStepNarrowingItems = new List<MultiStepNarrowingItemRef>();
        private readonly WeakEvent changed = new WeakEvent();
        private readonly WeakEvent itemsCollectionChanged = new WeakEvent();

        /// <summary>
        /// These fields start at their defaults (null, the enum's default, 0), which are exactly
        /// the values Save leaves out.
        /// </summary>
        private UnionKeyOrId? fillingUnionKeyOrId;
        private ShapeMultiStepSpikeType spikeType;
        private ushort spikeRibWidth;
        private ushort spikeDistance;
        private ushort spikeDistanceToCenter;
        private ushort pleatOverlap;
        private ushort pleatDistance;
        private ushort pleatNumber;

        #endregion fields
    }
}
