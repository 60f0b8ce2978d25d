/*
 * Holds a multi-step widening setting: an optional filling key plus an ordered list of
 * MultiStepWideningItemRef items. Changes to the filling key and additions or deletions of items
 * are recorded with the transaction manager, passed to the attached modify queue and announced
 * through Changed or ItemsCollectionChanged. Process replays those records for undo and redo.
 * SetModifyEnqueue and AddMultiStepWideningItem pass the owner's queue down to items, and deletion
 * clears it. Save writes the key, a value looked up for it in the knitting element allocation
 * table and one child element per item, and Load reads the key and rebuilds items from child
 * elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
    internal sealed class MultiStepWideningRef : Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningRef, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract
    {
        /// <summary>
        /// A null queue leaves the object detached, and AddDataTask then records nothing for its
        /// changes.
        /// </summary>
        public MultiStepWideningRef(Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Passes the filling key to target and hands each item target currently reports to WQG.J.
        /// Then, for each source item in order, it takes a new item from target via ASZ.J, fills it
        /// from the source with HEQ.J and passes it to VSZ.J.
        /// </summary>
        public void CopyTo(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningRef target)
        {
            MBX.J(target, this.fillingUnionKeyOrId);
            // ToList takes a snapshot first, so the loop does not walk target's live collection
            // while WQG.J is called for each item.
            List<IMultiStepWideningItemRef>.Enumerator targetItems = CQG.J(System.Linq.Enumerable.ToList<Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef>(JFZ.J(target)));
            try
            {
                while (BIG.J(ref targetItems))
                {
                    WQG.J(target, HQG.J(ref targetItems));
                }
            }
            finally
            {
                targetItems.Dispose();
            }
            using (IEnumerator<IMultiStepWideningItemRef> sourceItems = DFZ.J(OIG.J(this)))
            {
                while (MUJ.J(sourceItems))
                {
                    IMultiStepWideningItemRef source = VFZ.J(sourceItems);
                    IMultiStepWideningItemRef copy = ASZ.J(target);
                    HEQ.J(source, copy);
                    VSZ.J(target, copy);
                }
            }
        }

        public event EventHandler<EventArgs<MultiStepWideningRefProperties>> Changed
        {
            add
            {
                TNR.J(this.changedEvent, value);
            }
            remove
            {
                XNR.J(this.changedEvent, value);
            }
        }

        /// <summary>
        /// Raised once per added or deleted item, with the change type and the item, after the list
        /// and the queue have already been updated.
        /// </summary>
        public event EventHandler<EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>> ItemsCollectionChanged
        {
            add
            {
                TNR.J(this.itemsCollectionChangedEvent, value);
            }
            remove
            {
                XNR.J(this.itemsCollectionChangedEvent, value);
            }
        }

        public UnionKeyOrId? FillingUnionKeyOrId
        {
            get
            {
                return this.fillingUnionKeyOrId;
            }
            // There is no equality check, so assigning the current value still records a task,
            // calls LOX.J and raises Changed.
            set
            {
                // Recorded and announced as the item changes are; Process replays it through here.
                this.AddDataTask<UnionKeyOrId?>(this.fillingUnionKeyOrId, value, MultiStepWideningRefProperties.FillingUnionKeyOrId);
                this.fillingUnionKeyOrId = value;
                if (this.modifyEnqueue != null)
                {
                    LOX.J(this.modifyEnqueue);
                }
                this.OnChanged(MultiStepWideningRefProperties.FillingUnionKeyOrId);
            }
        }

        /// <summary>
        /// AsEnumerable returns the internal list itself typed as IEnumerable, so this is a live
        /// view; adding or deleting items while a caller enumerates it makes List's enumerator
        /// throw.
        /// </summary>
        public IEnumerable<IMultiStepWideningItemRef> MultiStepWideningItems
        {
            get
            {
                return System.Linq.Enumerable.AsEnumerable<MultiStepWideningItemRef>(this.items);
            }
        }

        /// <summary>
        /// The new item has no queue and is not put in the list; it stays detached until
        /// AddMultiStepWideningItem gives it this object's queue.
        /// </summary>
        public IMultiStepWideningItemRef CreateMultiStepWideningItem()
        {
            return new MultiStepWideningItemRef(null);
        }

        /// <summary>
        /// The item must be a MultiStepWideningItemRef (Vision); any other implementation fails the cast with an
        /// InvalidCastException. The undo task is recorded before the list changes, and the event
        /// fires last, so listeners see the final state.
        /// </summary>
        public void AddMultiStepWideningItem(IMultiStepWideningItemRef item)
        {
            MultiStepWideningItemRef widening = (MultiStepWideningItemRef)item;
            widening.SetModifier(this.modifyEnqueue);
            this.AddDataTask<MultiStepWideningItemRef>(null, widening, (MultiStepWideningItemsChangeType)CUJ.J(363864));
            FZQ.J(this.items, widening);
            if (this.modifyEnqueue != null)
            {
                LOX.J(this.modifyEnqueue);
            }
            this.OnItemsCollectionChanged((MultiStepWideningItemsChangeType)CUJ.J(363868), widening);
        }

        /// <summary>
        /// Only an item currently in the list is handled; anything else, including null, is
        /// ignored. Unlike adding, the list changes before the task is recorded, and the item's
        /// queue is cleared after recording.
        /// </summary>
        public void DeleteMultiStepWideningItem(IMultiStepWideningItemRef item)
        {
            if (System.Linq.Enumerable.Contains<IMultiStepWideningItemRef>(this.items, item))
            {
                MultiStepWideningItemRef widening = (MultiStepWideningItemRef)item;
                OZQ.J(this.items, widening);
                this.AddDataTask<MultiStepWideningItemRef>(widening, null, (MultiStepWideningItemsChangeType)CUJ.J(363872));
                // Clearing the modifier keeps the removed item from holding this object's queue.
                widening.SetModifier(null);
                if (this.modifyEnqueue != null)
                {
                    LOX.J(this.modifyEnqueue);
                }
                this.OnItemsCollectionChanged((MultiStepWideningItemsChangeType)CUJ.J(363876), widening);
            }
        }

        /// <summary>
        /// Stores the queue and passes it to every item now in the list; items added later get it
        /// in AddMultiStepWideningItem, so the owner and its items share one queue.
        /// </summary>
        internal void SetModifyEnqueue(IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
            List<MultiStepWideningItemRef>.Enumerator enumerator = DZQ.J(this.items);
            try
            {
                while (PZQ.J(ref enumerator))
                {
                    MultiStepWideningItemRef current = VZQ.J(ref enumerator);
                    current.SetModifier(this.modifyEnqueue);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        private void OnChanged(MultiStepWideningRefProperties property)
        {
            NNR.J(this.changedEvent, this, PQG.J(property));
        }

        private void OnItemsCollectionChanged(MultiStepWideningItemsChangeType changeType, IMultiStepWideningItemRef item)
        {
            // Packs change type and item into event args through LEQ.J and raises them with this
            // object as sender.
            NNR.J(this.itemsCollectionChangedEvent, this, LEQ.J(changeType, item));
        }

        /// <summary>
        /// Same guard as the narrowing item: without a queue or a TransactionManager instance
        /// nothing is recorded.
        /// </summary>
        private void AddDataTask<T>(T oldValue, T newValue, Enum property)
        {
            if (this.modifyEnqueue != null)
            {
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, property);
            }
        }

        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The two kinds of task are told apart by the enum type of their key: property tasks
            // take the first branch, collection tasks the second, and a key of neither type is
            // ignored.
            MultiStepWideningRefProperties? multiStepWideningRefProperties = STQ.J(dataTaskRef) as MultiStepWideningRefProperties?;
            if (TQG.J(ref multiStepWideningRefProperties))
            {
                MultiStepWideningRefProperties multiStepWideningRefProperties2 = RQG.J(ref multiStepWideningRefProperties);
                // FillingUnionKeyOrId is the only property this object records; any other member
                // throws.
                if (multiStepWideningRefProperties2 != MultiStepWideningRefProperties.FillingUnionKeyOrId)
                {
                    throw PYX.J();
                }
                // Here the test is for Redo: Redo takes JQG.J's value, while Undo and any other
                // ProcessType take YQG.J's.
                DQG.J(this, (processType == ProcessType.Redo) ? JQG.J((Lanvemex.Components.Data.IDataTaskRef<UnionKeyOrId?>)(object)dataTaskRef) : YQG.J((Lanvemex.Components.Data.IDataTaskRef<UnionKeyOrId?>)(object)dataTaskRef));
            }
            else
            {
                MultiStepWideningItemsChangeType? multiStepWideningItemsChangeType = STQ.J(dataTaskRef) as MultiStepWideningItemsChangeType?;
                if (HZQ.J(ref multiStepWideningItemsChangeType))
                {
                    MultiStepWideningItemsChangeType changeType = WZQ.J(ref multiStepWideningItemsChangeType);
                    if (changeType == MultiStepWideningItemsChangeType.Added)
                    {
                        MultiStepWideningItemRef item = BNQ.J((Lanvemex.Components.Data.IDataTaskRef<MultiStepWideningItemRef>)(object)dataTaskRef);
                        // A task without an item is skipped, so a null item never reaches the list
                        // helpers.
                        if (item == null)
                        {
                            return;
                        }
                        // For Added, Redo passes the item to AQG.J and any other ProcessType to
                        // VQG.J; the second change type below calls the same two helpers the other
                        // way round.
                        if (processType == ProcessType.Redo)
                        {
                            AQG.J(this, item);
                            return;
                        }
                        VQG.J(this, item);
                    }
                    else if ((int)changeType == CUJ.J(363904))
                    {
                        MultiStepWideningItemRef item = UNQ.J((Lanvemex.Components.Data.IDataTaskRef<MultiStepWideningItemRef>)(object)dataTaskRef);
                        if (item == null)
                        {
                            return;
                        }
                        if (processType == ProcessType.Redo)
                        {
                            VQG.J(this, item);
                            return;
                        }
                        AQG.J(this, item);
                    }
                    else
                    {
                        throw PYX.J();
                    }
                }
            }
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Same version handling as the narrowing item: one schema value skips the object with
            // null, and any unexpected value throws after the version attribute is written.
            int num = ZZQ.J(schema, (UOV)CUJ.J(363908));
            if (num != CUJ.J(363912))
            {
                EIA.J(targetNode, (StorageKey)CUJ.J(363916), num);
                if (num != CUJ.J(363920))
                {
                    throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), num));
                }
                // The key and its allocated form are written only when a filling key is set; with
                // no key neither attribute appears and Load leaves the field untouched.
                if (JMX.J(ref this.fillingUnionKeyOrId))
                {
                    EIA.J(targetNode, (StorageKey)CUJ.J(363924), AMX.J(ref this.fillingUnionKeyOrId));
                    // The allocation table is resolved from the dependency container on each save;
                    // when it is missing or NZQ.J returns no value, only the plain key is written.
                    IKnittingElementAllocationTable allocationTable = Lanvemex.DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                    UnionKeyOrId? allocatedKey = (allocationTable == null) ? default(UnionKeyOrId?) : NZQ.J(allocationTable, AMX.J(ref this.fillingUnionKeyOrId));
                    if (JMX.J(ref allocatedKey))
                    {
                        EIA.J(targetNode, (StorageKey)CUJ.J(363928), AMX.J(ref allocatedKey));
                    }
                }
                // Each item saves itself into a new element named after a StorageKey member chosen
                // by constant, and the results are appended to targetNode in list order.
                List<MultiStepWideningItemRef>.Enumerator enumerator = DZQ.J(this.items);
                try
                {
                    while (PZQ.J(ref enumerator))
                    {
                        MultiStepWideningItemRef item = VZQ.J(ref enumerator);
                        XElement xelement = AZQ.J(item, schema, OQR.J(JCY.J(((StorageKey)CUJ.J(363932)).ToString())));
                        KQR.J(targetNode, xelement);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                // Null is returned only when both CZL.J and SUI.J report false for the node.
                if (!CZL.J(targetNode))
                {
                    if (!SUI.J(targetNode))
                    {
                        return null;
                    }
                }
                return targetNode;
            }
            return null;
        }

        public bool Load(XElement node)
        {
            // Reads in two passes, attributes then child elements. Fields and items are set
            // directly, so loading records no undo task and raises no event, and existing items
            // are not cleared first.
            int? num = EIA.J(node, (StorageKey)CUJ.J(363936));
            if (NMY.J(ref num) && CKY.J(ref num) == CUJ.J(363940))
            {
                using (IEnumerator<XAttribute> attributes = XVY.J(NVY.J(node)))
                {
                    while (MUJ.J(attributes))
                    {
                        XAttribute xattribute = TVY.J(attributes);
                        StorageKey storageKey;
                        Lanvemex.Components.Data.PatternData.UnionKeyOrId unionKeyOrId;
                        // Attribute names use the constant-derived ignoreCase flag, while child
                        // element names below are matched case-sensitively.
                        if (Enum.TryParse<StorageKey>(XCY.J(RVY.J(xattribute)), CUJ.J(363944) != 0, out storageKey))
                        {
                            switch (storageKey)
                            {
                            // t1 and v are accepted without being read here.
                            case StorageKey.t1:
                                continue;
                            case StorageKey.v:
                                continue;
                            case StorageKey.t0:
                                // On a parse failure an error is reported and the current key is
                                // kept; the field is assigned only on success.
                                if (!AJQ.J(ECY.J(xattribute), out unionKeyOrId))
                                {
                                    TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(363948), CUJ.J(363952) != 0);
                                }
                                else
                                {
                                    this.fillingUnionKeyOrId = new UnionKeyOrId?(unionKeyOrId);
                                }
                                continue;
                            default:
                                EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (Lanvemex.Components.Data.PatternData.FileReport.WarningType)CUJ.J(363956));
                                continue;
                            }
                        }
                        else
                        {
                            EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (Lanvemex.Components.Data.PatternData.FileReport.WarningType)CUJ.J(363960));
                        }
                    }
                }
                using (IEnumerator<XElement> elements = EVY.J(FVY.J(node)))
                {
                    while (MUJ.J(elements))
                    {
                        XElement xelement = ZVY.J(elements);
                        StorageKey storageKey;
                        if (!Enum.TryParse<StorageKey>(XCY.J(NCY.J(xelement)), out storageKey))
                        {
                            EZQ.J(XCY.J(NCY.J(node)), XCY.J(NCY.J(xelement)), (Lanvemex.Components.Data.PatternData.FileReport.WarningType)CUJ.J(363964));
                        }
                        else if ((int)storageKey == CUJ.J(363968))
                        {
                            // Each item is created with this object's current queue before it
                            // loads.
                            MultiStepWideningItemRef item = new MultiStepWideningItemRef(this.modifyEnqueue);
                            // A failed item load ends Load at once with a constant-derived result;
                            // items read before it stay in the list.
                            if (!SZQ.J(item, xelement))
                            {
                                return CUJ.J(363972) != 0;
                            }
                            FZQ.J(this.items, item);
                        }
                        else
                        {
                            // A known StorageKey that is not the item key, used as an element
                            // name, only warns.
                            EZQ.J(XCY.J(NCY.J(node)), storageKey.ToString(), (Lanvemex.Components.Data.PatternData.FileReport.WarningType)CUJ.J(363976));
                        }
                    }
                }
                return CUJ.J(363992) != 0;
            }
            // Reached when the version attribute is missing or unexpected: an error is reported
            // for the node and nothing is read.
            TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(363980), CUJ.J(363984) != 0);
            return CUJ.J(363988) != 0;
        }

        private readonly WeakEvent changedEvent = new WeakEvent();

        private readonly WeakEvent itemsCollectionChangedEvent = new WeakEvent();

        /// <summary>
        /// Ordered item list; Save writes items in this order and Load appends them as it reads
        /// children.
        /// </summary>
        private readonly List<MultiStepWideningItemRef> items = new List<MultiStepWideningItemRef>();

        private Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue;

        /// <summary>
        /// Null means no filling key; Save then writes neither key attribute.
        /// </summary>
        private UnionKeyOrId? fillingUnionKeyOrId;

        /// <summary>
        /// Load matches attribute and element names against these member names and Save picks
        /// members by numeric value, so both the names and their order belong to the stored format.
        /// </summary>
        private enum StorageKey
        {
            t0,
            t1,
            n0,
            v
        }
    }
}
