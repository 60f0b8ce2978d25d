/*
 * Holds a pattern's start settings: start element, row range mark keys, Rs1, colour key, doubling
 * flags, doubling elements and excess widths. It also keeps two ordered lists of multi-step
 * narrowing and widening items. Every setter and every Add/Delete follows the same sequence:
 * record an old/new task with the open transaction, change the state, call SetModified on the
 * modify enqueue, then raise an event. Process later replays those tasks for undo or redo, using
 * the same property or change-type enum to find the member. Save and Load map the state to
 * version-1 XML attributes and child elements under the short StorageKey names. CopyTo and
 * LanvemexClone copy the state through the target's public members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections;
using System.Xml.Linq;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Cms.Cofa;
using MultiStepNarrowingItem = A.MultiStepNarrowingItemRef;
using MultiStepWideningItem = Lanvemex.Vision.Data.PatternData.Tables.MultiStepWideningItemRef;
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantUsingDirective
#pragma warning disable 219, 168, 109
namespace Lanvemex.Cms.Cofa
{
    /// <summary>
    /// The undo or redo key for each change is a StartDataRefProperties value for scalar members,
    /// and a MultiStepNarrowingItemsChangeType or MultiStepWideningItemsChangeType value for list
    /// changes. Process relies on these three enum types staying distinct.
    /// </summary>
    internal sealed class StartData : Lanvemex.Components.Data.PatternData.Start.IStartDataRef, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.Start.IStartDataRef>
    {
        /// <summary>
        /// Has no public property and is filled only by Load, from s0 or t1. Save reads it as the
        /// fallback for the start element. CopyTo, and therefore LanvemexClone, do not carry it
        /// over.
        /// </summary>
        private Lanvemex.Components.Data.PatternData.UnionKeyOrId startReferenceKeyOrId;
        /// <summary>
        /// May be null, for example after the parameterless constructor or in a clone, so every use
        /// goes through the null-conditional operator. It is also handed to each item when the item
        /// is added or loaded.
        /// </summary>
        private readonly Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue;
        private Lanvemex.Components.Data.PatternData.UnionKeyOrId startElementKeyOrId;
        /// <summary>
        /// Exposed as StartRowRangeMarkKeys; may be null, and Save then writes no s1 attribute.
        /// </summary>
        private Lanvemex.Components.Data.Key16[] startReferenceMarkKeys;
        private ushort rs1;
        /// <summary>
        /// Compared only by its Key member, both in the setter and in Save.
        /// </summary>
        private Lanvemex.Components.Data.Key16 colorKey;
        private bool useDoubling;
        private bool useInverseDoubling;
        private Lanvemex.Components.Data.PatternData.UnionKeyOrId doublingKeyOrId;
        private Lanvemex.Components.Data.PatternData.UnionKeyOrId inverseDoublingKeyOrId;
        /// <summary>
        /// Zero is the value Save leaves out, so a width of 0 produces no attribute.
        /// </summary>
        private ushort doublingExcessLeft;
        private ushort doublingExcessRight;

        /// <summary>
        /// Leaves the modify enqueue null; LanvemexClone uses this constructor.
        /// </summary>
        public StartData()
            : this(null)
        { 
        }

        /// <summary>
        /// Backing stores for the three public events. The event accessors add and remove handlers
        /// here, and the On... helpers at the end fire them.
        /// </summary>
        private readonly WeakEvent changed = new WeakEvent();
		private readonly WeakEvent multiStepNarrowingItemsChanged = new WeakEvent();
        private readonly WeakEvent multiStepWideningItemsChanged = new WeakEvent();

        /// <summary>
        /// List order matters: Save writes items in this order, and CopyTo pairs source and target
        /// items by index.
        /// </summary>
        private readonly List<MultiStepNarrowingItem> multiStepNarrowingItems = new List<MultiStepNarrowingItem>();
        private readonly List<MultiStepWideningItem> multiStepWideningItems = new List<MultiStepWideningItem>();

        /// <summary>
        /// The enqueue is fixed for the lifetime of the object because the field is readonly.
        /// </summary>
        public StartData(IModifyEnqueue modifyEnqueue)
        { 
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Replays one recorded task. ProcessType.Redo applies NewValue, and any other process type
        /// applies OldValue. For example, a Rs1 task with OldValue 3 and NewValue 5 sets 5 on redo
        /// and 3 on undo. Assignment goes through the public setters, so replay also calls
        /// SetModified and raises Changed. It also records a new task if a transaction is open at
        /// that time.
        /// </summary>
        public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
        { 
            // Property holds a boxed enum. The nullable cast yields null when that enum is of
            // another type, so collection tasks skip this switch.
            var value = dataTaskRef.Property as StartDataRefProperties?;
            if (value != null)
            {
                switch (value.Value)
                {
                    case StartDataRefProperties.StartElementKeyOrId:
                        StartElementKeyOrId = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.UnionKeyOrId>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.UnionKeyOrId>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.StartRowRangeMarkKeys:
                        StartRowRangeMarkKeys = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.Key16[]>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.Key16[]>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.Rs1:
                        Rs1 = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<ushort>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<ushort>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.ColorKey:
                        ColorKey = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.Key16>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.Key16>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.UseDoubling:
                        UseDoubling = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<bool>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<bool>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.UseInverseDoubling:
                        UseInverseDoubling = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<bool>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<bool>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.DoublingElementKeyOrId:
                        DoublingElementKeyOrId = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.UnionKeyOrId>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.UnionKeyOrId>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.InverseDoublingElementKeyOrId:
                        InverseDoublingElementKeyOrId = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.UnionKeyOrId>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.UnionKeyOrId>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.DoublingExcessWidthLeft:
                        DoublingExcessWidthLeft = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<ushort>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<ushort>)dataTaskRef).OldValue;
                        return;
                    case StartDataRefProperties.DoublingExcessWidthRight:
                        DoublingExcessWidthRight = processType == ProcessType.Redo ? ((Lanvemex.Components.Data.IDataTaskRef<ushort>)dataTaskRef).NewValue : ((Lanvemex.Components.Data.IDataTaskRef<ushort>)dataTaskRef).OldValue;
                        return;
                    default:
                        // A StartDataRefProperties value without a case here throws, so any new
                        // property needs a case added here.
                        throw new NotSupportedException();
                }
            }
            // Tasks that are not scalar properties are offered to both collection handlers. Each
            // handler ignores the other's enum type, and a task that matches neither is silently
            // dropped.
            ProcessMultiStepNarrowingItems(dataTaskRef, processType);
            ProcessMultiStepWideningItems(dataTaskRef, processType);
        }

        /// <summary>
        /// Maps an item task to the opposite action for undo. An undone Added deletes NewValue, and
        /// an undone Removed adds OldValue back. Redo repeats the original action. A task whose
        /// relevant value is null changes nothing. AddMultiStepNarrowingItem always appends, so an
        /// item restored by undo goes to the end of the list.
        /// </summary>
        private void ProcessMultiStepNarrowingItems(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType) 
        {
            var value = dataTaskRef.Property as MultiStepNarrowingItemsChangeType?;
            if (value != null)
            {
                switch (value.Value)
                {
                    case MultiStepNarrowingItemsChangeType.Added:
                        if (((Lanvemex.Components.Data.IDataTaskRef<MultiStepNarrowingItem>)dataTaskRef).NewValue != null)
                            if (processType == ProcessType.Redo)
                                AddMultiStepNarrowingItem(((Lanvemex.Components.Data.IDataTaskRef<MultiStepNarrowingItem>)dataTaskRef).NewValue);
                            else
                                DeleteMultiStepNarrowingItem(((Lanvemex.Components.Data.IDataTaskRef<MultiStepNarrowingItem>)dataTaskRef).NewValue);
                        return;
                    case MultiStepNarrowingItemsChangeType.Removed:
                        if (((Lanvemex.Components.Data.IDataTaskRef<MultiStepNarrowingItem>)dataTaskRef).OldValue != null)
                            if (processType == ProcessType.Redo)
                                DeleteMultiStepNarrowingItem(((Lanvemex.Components.Data.IDataTaskRef<MultiStepNarrowingItem>)dataTaskRef).OldValue);
                            else
                                AddMultiStepNarrowingItem(((Lanvemex.Components.Data.IDataTaskRef<MultiStepNarrowingItem>)dataTaskRef).OldValue);
                        return;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Same mapping as the narrowing handler, applied to the widening list and its change-type
        /// enum.
        /// </summary>
        private void ProcessMultiStepWideningItems(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
        {
            var value = dataTaskRef.Property as MultiStepWideningItemsChangeType?;
            if (value != null)
            {
                switch (value.Value)
                {
                    case MultiStepWideningItemsChangeType.Added:
                        if (((Lanvemex.Components.Data.IDataTaskRef<MultiStepWideningItem>)dataTaskRef).NewValue != null)
                            if (processType == ProcessType.Redo)
                                AddMultiStepWideningItem(((Lanvemex.Components.Data.IDataTaskRef<MultiStepWideningItem>)dataTaskRef).NewValue);
                            else
                                DeleteMultiStepWideningItem(((Lanvemex.Components.Data.IDataTaskRef<MultiStepWideningItem>)dataTaskRef).NewValue);
                        return;
                    case MultiStepWideningItemsChangeType.Removed:
                        if (((Lanvemex.Components.Data.IDataTaskRef<MultiStepWideningItem>)dataTaskRef).OldValue != null)
                            if (processType == ProcessType.Redo)
                                DeleteMultiStepWideningItem(((Lanvemex.Components.Data.IDataTaskRef<MultiStepWideningItem>)dataTaskRef).OldValue);
                            else
                                AddMultiStepWideningItem(((Lanvemex.Components.Data.IDataTaskRef<MultiStepWideningItem>)dataTaskRef).OldValue);
                        return;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Forwards the change to TransactionManager.Instance with this object as owner. When no
        /// instance exists, nothing is recorded. The element enum passed here comes back later as
        /// the task's Property, which Process uses to route the replay.
        /// </summary>
        private void AddDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum element)
        { 
            TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, element);
        }

        /// <summary>
        /// The schema's version for StartData decides the output. Version 0 writes nothing and
        /// returns null, version 1 fills targetNode and returns it, and any other version throws.
        /// Most fields are written only when they differ from their default, so Load leaves a
        /// missing value at whatever the field already holds.
        /// </summary>
        public XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, XElement targetNode) 
        { 
            var value = schema.GetVersion(StorageComponent.StartData);
            if (value != 0)
            {
                // The version goes under t0, which Load reads first to choose its parsing branch.
                targetNode.SetAttributeValue(StorageKey.t0, value);
                if (value == 1)
                { 
                    // Written at version 1 whatever its value, unlike the conditional attributes
                    // below.
                    targetNode.SetAttributeValue(StorageKey.v, startElementKeyOrId);
                    // Resolved from the dependency injection factory and may be null, in which
                    // case neither s8 nor s0 is written.
                    var table = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocationTable>();
                    #region AttributesListForSave
                    if (table != null)
                    {
                        // When the allocation table resolves the start element, the resolved key is
                        // stored instead of the key; the reference is written only as a fallback.
                        // Without a table neither is written.
                        var startElementIndex = table.ResolveUnionKeyOrId(startElementKeyOrId);
                        if (startElementIndex.HasValue)
                            targetNode.SetAttributeValue(StorageKey.s8, startElementIndex.Value);
                        else if (!startReferenceKeyOrId.IsEmpty)
                            targetNode.SetAttributeValue(StorageKey.s0, startReferenceKeyOrId);
                    }

                    // Keys are joined with commas; Load splits s1 on ',' again. For example, two
                    // keys become "k1,k2".
                    if (startReferenceMarkKeys != null)
                        targetNode.SetAttributeValue(StorageKey.s1, string.Join(",", startReferenceMarkKeys));

                    // Written only when different from Guid.Empty; the same test applies to t3
                    // below.
                    if (doublingKeyOrId != Guid.Empty)
                        targetNode.SetAttributeValue(StorageKey.s2, doublingKeyOrId);

                    if (inverseDoublingKeyOrId != Guid.Empty)
                        targetNode.SetAttributeValue(StorageKey.t3, inverseDoublingKeyOrId);

                    if (doublingExcessLeft != 0)
                        targetNode.SetAttributeValue(StorageKey.s3, doublingExcessLeft);

                    if (doublingExcessRight != 0)
                        targetNode.SetAttributeValue(StorageKey.s4, doublingExcessRight);

                    // Only true is written; Load parses s6 with bool.TryParse, so an absent
                    // attribute leaves the field unchanged.
                    if (useDoubling)
                        targetNode.SetAttributeValue(StorageKey.s6, useDoubling);

                    if (rs1 != 0)
                        targetNode.SetAttributeValue(StorageKey.s9, rs1);

                    if (useInverseDoubling)
                        targetNode.SetAttributeValue(StorageKey.t2, useInverseDoubling);

                    // Matches the ColorKey setter, which also looks only at Key.
                    if (colorKey.Key != 0)
                        targetNode.SetAttributeValue(StorageKey.y1, colorKey);

                    #endregion
                    // Each item writes itself into a new child element named s7 for narrowing or
                    // t4 for widening. Load dispatches child elements on exactly these names.
                    foreach (var item in multiStepNarrowingItems)
                        targetNode.Add(item.Save(schema, new XElement(StorageKey.s7.ToString())));
                    foreach (var item in multiStepWideningItems)
                        targetNode.Add(item.Save(schema, new XElement(StorageKey.t4.ToString())));

                }
                else {
                    // The message carries the type name and the unsupported version.
                    throw new NotSupportedException(string.Format("Key = {0}, Version = {1}.", GetType().Name, value));
                }
                return targetNode;
            }
            // Callers must handle null, which means the schema asked for no StartData output.
            return null;
        }

        /// <summary>
        /// Merges the node into the current state: fields are not reset and loaded items are
        /// appended to the existing lists. Returns true when t0 is missing, when the version is
        /// unknown (after adding a VersionMismatch error) and when only attributes fail to parse.
        /// Returns false only when a child item fails to load; items read before that stay in the
        /// lists.
        /// </summary>
        public bool Load(XElement node)
        {
            var version = node.GetXAttribute<int>(StorageKey.t0);
            if (version != null)
            {
                switch (version)
                {
                    case 1: 
                        // Attributes are handled in document order, so when several keys fill the
                        // same field, the last one parsed wins.
                        foreach (var childAttribute in node.Attributes())
                        {
                            if (!Enum.TryParse(childAttribute.Name.LocalName, out StorageKey key))
                            {
                                // Names outside StorageKey are reported as warnings and skipped
                                // rather than failing the load.
                                node.Document.AddWarning(node.Name.LocalName, childAttribute.Name.LocalName, WarningType.UnknownAttribute);
                                continue;
                            }
                            switch (key)
                            {
                                case StorageKey.t0: 
                                    // Already read before the switch to select this branch.
                                    break;
                                case StorageKey.v: 
                                    // The start element's own key or id; the resolved key in s8,
                                    // written after it, takes its place when the table had one.
                                    if (UnionKeyOrId.TryParse(childAttribute.Value, out Lanvemex.Components.Data.PatternData.UnionKeyOrId element))
                                        startElementKeyOrId = element;
                                    continue;
                                case StorageKey.s8: 
                                    // The resolved key written by Save is parsed back directly
                                    // as the start element key or id; a failed parse leaves only a
                                    // warning and continues.
                                    if (UnionKeyOrId.TryParse(childAttribute.Value, out startElementKeyOrId)) continue;
                                    node.Document.AddWarning(node.Name.LocalName, childAttribute.Name.LocalName, WarningType.UnknownLinkAttribute);
                                    continue;
                                case StorageKey.s0: 
                                    // The start reference that Save writes when the table has no
                                    // resolved key for the start element; an empty Guid is skipped
                                    // so it cannot overwrite a value already read from another
                                    // attribute.
                                    if (UnionKeyOrId.TryParse(childAttribute.Value, out Lanvemex.Components.Data.PatternData.UnionKeyOrId value))
                                    {
                                        if (value == Guid.Empty) continue;
                                        startReferenceKeyOrId = value;
                                        continue;
                                    }
                                    node.AddError(key, ErrorType.NotValidLinkAttribute);
                                    continue;
                                case StorageKey.s1: 
                                    // An empty s1 is accepted and leaves the array unchanged; a
                                    // non-empty value that fails to parse adds NotValidArray.
                                    if (String.IsNullOrEmpty(childAttribute.Value) || System.ArrayExtension.TryParse(childAttribute.Value, ',', out startReferenceMarkKeys)) continue;
                                    node.AddError(key, ErrorType.NotValidArray);
                                    continue;
                                case StorageKey.s2: 
                                    if (UnionKeyOrId.TryParse(childAttribute.Value, out doublingKeyOrId)) continue;
                                    node.AddError(key, ErrorType.NotValidLinkAttribute);
                                    continue;
                                case StorageKey.t3: 
                                    if (UnionKeyOrId.TryParse(childAttribute.Value, out inverseDoublingKeyOrId)) continue;
                                    node.AddError(key, ErrorType.NotValidLinkAttribute);
                                    continue;
                                // ushort.TryParse sets its out argument to 0 on failure, so a bad
                                // s3, s4 or s9 value also resets that field besides adding the
                                // error. In the same way, bool.TryParse resets a bad s6 or t2
                                // value to false.
                                case StorageKey.s3: 
                                    if (ushort.TryParse(childAttribute.Value, out doublingExcessLeft)) continue;
                                    node.AddError(key, ErrorType.NotValidAttribute);
                                    continue;
                                case StorageKey.s4: 
                                    if (ushort.TryParse(childAttribute.Value, out doublingExcessRight)) continue;
                                    node.AddError(key, ErrorType.NotValidAttribute);
                                    continue;
                                case StorageKey.s6: 
                                    if (bool.TryParse(childAttribute.Value, out useDoubling)) continue;
                                    node.AddError(key, ErrorType.NotValidAttribute);
                                    continue;
                                case StorageKey.s9: 
                                    if (ushort.TryParse(childAttribute.Value, out rs1)) continue;
                                    node.AddError(key, ErrorType.NotValidAttribute);
                                    continue;
                                // Save never writes s5. On success it also overwrites
                                // startElementKeyOrId, the same field as v and s8.
                                case StorageKey.s5: 
                                    if (UnionKeyOrId.TryParse(childAttribute.Value, out startElementKeyOrId)) continue;
                                    node.AddError(key, ErrorType.ElementNotFound);
                                    continue;
                                case StorageKey.t1: 
                                    // This key is never written by Save; like s0 it fills
                                    // startReferenceKeyOrId, which Save then needs as the
                                    // fallback when no sequence index exists.
                                    if (UnionKeyOrId.TryParse(childAttribute.Value, out startReferenceKeyOrId)) continue;
                                    node.Document.AddError(node.Name.LocalName, key.ToString(), ErrorType.ElementNotFound);
                                    continue;
                                case StorageKey.t2: 
                                    if (bool.TryParse(childAttribute.Value, out useInverseDoubling)) continue;
                                    node.AddError(key, ErrorType.NotValidAttribute);
                                    continue;
                                case StorageKey.y1: 
                                    if (Key16.TryParse(childAttribute.Value, out colorKey)) continue;
                                    node.AddError(key, ErrorType.NotValidAttribute);
                                    continue;
                                default: 
                                    // Reached by StorageKey names that only make sense as child
                                    // elements, such as s7 and t4, when they appear as attributes.
                                    node.AddWarning(key, WarningType.UnknownDBV);
                                    break;
                            }
                        }
                        // Child elements are handled after all attributes.
                        foreach (var childElement in node.Elements())
                        {
                            if (!Enum.TryParse(childElement.Name.LocalName, out StorageKey keyc))
                            {
                                node.Document.AddWarning(node.Name.LocalName, childElement.Name.LocalName, WarningType.UnknownElement);
                                continue;
                            }
                            switch (keyc)
                            {
                                case StorageKey.s7: 
                                    // Loaded items get the enqueue directly and are added without
                                    // recording undo tasks, raising events or calling SetModified.
                                    var loadedMultiStepNarrowingItem = new MultiStepNarrowingItem(modifyEnqueue);
                                    if (!loadedMultiStepNarrowingItem.Load(childElement))
                                        return false;
                                    multiStepNarrowingItems.Add(loadedMultiStepNarrowingItem);
                                    break;
                                // Same as s7, for the widening list.
                                case StorageKey.t4: 
                                    var loadedMultiStepWideningItem = new MultiStepWideningItem(modifyEnqueue);
                                    if (!loadedMultiStepWideningItem.Load(childElement))
                                        return false;
                                    multiStepWideningItems.Add(loadedMultiStepWideningItem);
                                    break;
                                default: 
                                    // Known StorageKey names that are not item elements are only
                                    // warned about.
                                    node.Document.AddWarning(node.Name.LocalName, keyc.ToString(), WarningType.UnknownElement);
                                    break;
                            }
                        }
                        break;
                    default: 
                        // The node is left unread but Load still returns true.
                        node.AddError(StorageComponent.StartData, ErrorType.VersionMismatch);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Member names are used directly as XML attribute and element names through ToString and
        /// Enum.TryParse. Renaming a member therefore changes the stored format, and an old file's
        /// attribute would then fall to the unknown-attribute warning.
        /// </summary>
        private enum StorageKey
        { 
            s0,
            s1,
            s2,
            s3,
            s4,
            s5,
            s6,
            s7,
            s8,
            s9,
            t0,
            t1,
            t2,
            t3,
            t4,
            y1,
            v,
        }

        /// <summary>
        /// Raised after the field has changed, with the StartDataRefProperties value naming the
        /// member.
        /// </summary>
        public event EventHandler<EventArgs<StartDataRefProperties>> Changed
        { 
            add => changed.Add(value);
            remove => changed.Remove(value);
        } 

        /// <summary>
        /// Raised after an item has been added to or removed from the narrowing list, with the
        /// change type and the item.
        /// </summary>
        public event EventHandler<EventArgs<MultiStepNarrowingItemsChangeType, Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef>> MultiStepNarrowingItemsCollectionChanged
        { 
            add => multiStepNarrowingItemsChanged.Add(value);
            remove => multiStepNarrowingItemsChanged.Remove(value);
        } 

        public event EventHandler<EventArgs<MultiStepWideningItemsChangeType, Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef>> MultiStepWideningItemsCollectionChanged
        { 
            add => multiStepWideningItemsChanged.Add(value);
            remove => multiStepWideningItemsChanged.Remove(value);
        } 

        /// <summary>
        /// Every scalar setter follows the same order. It ignores equal values, records the task
        /// using the still-unchanged field as the old value, assigns, calls SetModified and then
        /// raises Changed. Handlers therefore read the new value, and Process can restore the old
        /// one.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.UnionKeyOrId StartElementKeyOrId 
        { 
            get { return startElementKeyOrId; }
            set
            { 
                if (startElementKeyOrId != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(startElementKeyOrId, value, StartDataRefProperties.StartElementKeyOrId);
                    startElementKeyOrId = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.StartElementKeyOrId);
                }
            }
        }

        /// <summary>
        /// The comparison is by array reference. A new array with the same contents counts as a
        /// change, while editing the current array in place bypasses the setter entirely, with no
        /// task, no SetModified and no event.
        /// </summary>
        public Lanvemex.Components.Data.Key16[] StartRowRangeMarkKeys 
        { 
            get { return startReferenceMarkKeys; }
            set
            { 
                if (startReferenceMarkKeys != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(startReferenceMarkKeys, value, StartDataRefProperties.StartRowRangeMarkKeys);
                    startReferenceMarkKeys = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.StartRowRangeMarkKeys);
                }
            }
        }

        /// <summary>
        /// This start data holds no YD and YG data: none is invalid, and no room is kept for a
        /// pattern rapport or a repeat.
        /// </summary>
        public bool IsYdAndYgInvalid() => false;

        public int YPatternRapport => 0;

        public int YRepeat => 0;

        public ushort Rs1 
        { 
            get { return rs1; }
            set
            { 
                if (rs1 != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(rs1, value, StartDataRefProperties.Rs1);
                    rs1 = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.Rs1);
                }
            }
        }

        /// <summary>
        /// A value whose Key equals the current one is not assigned at all, even if it differs in
        /// some other way.
        /// </summary>
        public Lanvemex.Components.Data.Key16 ColorKey 
        { 
            get { return colorKey; }
            set
            { 
                if (colorKey.Key != value.Key)
                { 
                    AddDataTaskElementIfTransactionIsOpen(colorKey, value, StartDataRefProperties.ColorKey);
                    colorKey = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.ColorKey);
                }
            }
        }

        public bool UseDoubling 
        { 
            get { return useDoubling; }
            set
            { 
                if (useDoubling != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(useDoubling, value, StartDataRefProperties.UseDoubling);
                    useDoubling = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.UseDoubling);
                }
            }
        }

        public bool UseInverseDoubling 
        { 
            get { return useInverseDoubling; }
            set
            { 
                if (useInverseDoubling != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(useInverseDoubling, value, StartDataRefProperties.UseInverseDoubling);
                    useInverseDoubling = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.UseInverseDoubling);
                }
            }
        }

        public Lanvemex.Components.Data.PatternData.UnionKeyOrId DoublingElementKeyOrId 
        { 
            get { return doublingKeyOrId; }
            set
            { 
                if (doublingKeyOrId != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(doublingKeyOrId, value, StartDataRefProperties.DoublingElementKeyOrId);
                    doublingKeyOrId = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.DoublingElementKeyOrId);
                }
            }
        }

        public Lanvemex.Components.Data.PatternData.UnionKeyOrId InverseDoublingElementKeyOrId 
        { 
            get { return inverseDoublingKeyOrId; }
            set
            { 
                if (inverseDoublingKeyOrId != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(inverseDoublingKeyOrId, value, StartDataRefProperties.InverseDoublingElementKeyOrId);
                    inverseDoublingKeyOrId = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.InverseDoublingElementKeyOrId);
                }
            }
        }

        public ushort DoublingExcessWidthLeft 
        { 
            get { return doublingExcessLeft; }
            set
            { 
                if (doublingExcessLeft != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(doublingExcessLeft, value, StartDataRefProperties.DoublingExcessWidthLeft);
                    doublingExcessLeft = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.DoublingExcessWidthLeft);
                }
            }
        }

        public ushort DoublingExcessWidthRight 
        { 
            get { return doublingExcessRight; }
            set
            { 
                if (doublingExcessRight != value)
                { 
                    AddDataTaskElementIfTransactionIsOpen(doublingExcessRight, value, StartDataRefProperties.DoublingExcessWidthRight);
                    doublingExcessRight = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(StartDataRefProperties.DoublingExcessWidthRight);
                }
            }
        }

        /// <summary>
        /// AsEnumerable returns the list itself as an IEnumerable, so callers see later changes.
        /// Adding or deleting while enumerating it makes the list enumerator throw.
        /// </summary>
        public IEnumerable<Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef> MultiStepNarrowingItems { get { return multiStepNarrowingItems.AsEnumerable(); } }

        public IEnumerable<Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef> MultiStepWideningItems { get { return multiStepWideningItems.AsEnumerable(); } }

        /// <summary>
        /// The new item has no enqueue and is not yet in the list. It only gets this object's
        /// enqueue when passed to AddMultiStepNarrowingItem.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef CreateMultiStepNarrowingItem() 
        { 
            return new MultiStepNarrowingItem(null);
        }

        public Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef CreateMultiStepWideningItem() 
        { 
            return new MultiStepWideningItem(null);
        }

        /// <summary>
        /// Does not check for duplicates, so passing the same item twice lists it twice. The item
        /// gets this object's enqueue before the task is recorded with a null old value.
        /// </summary>
        public void AddMultiStepNarrowingItem(Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef item)
        { 
            var value = (MultiStepNarrowingItem)item;
            value.SetModifyEnqueue(modifyEnqueue);
            AddDataTaskElementIfTransactionIsOpen(null, value, MultiStepNarrowingItemsChangeType.Added);
            multiStepNarrowingItems.Add(value);
            modifyEnqueue?.SetModified();
            OnMultiStepNarrowingItemsCollectionChanged(MultiStepNarrowingItemsChangeType.Added, value);
        }

        /// <summary>
        /// Same sequence as the narrowing Add, using the widening item's SetModifier.
        /// </summary>
        public void AddMultiStepWideningItem(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef item)
        { 
            var value = (MultiStepWideningItem)item;
            value.SetModifier(modifyEnqueue);
            AddDataTaskElementIfTransactionIsOpen(null, value, MultiStepWideningItemsChangeType.Added);
            multiStepWideningItems.Add(value);
            modifyEnqueue?.SetModified();
            OnMultiStepWideningItemsCollectionChanged(MultiStepWideningItemsChangeType.Added, value);
        }

        /// <summary>
        /// Items not in the list are ignored without a task, SetModified or event. Remove takes the
        /// first occurrence, and the removed item's enqueue is set to null.
        /// </summary>
        public void DeleteMultiStepNarrowingItem(Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef item)
        { 
            if (multiStepNarrowingItems.Contains(item))
            { 
                var value = (MultiStepNarrowingItem)item;
                var result = multiStepNarrowingItems.Remove(value);
                AddDataTaskElementIfTransactionIsOpen(value, null, MultiStepNarrowingItemsChangeType.Removed);
                value.SetModifyEnqueue(null);
                modifyEnqueue?.SetModified();
                OnMultiStepNarrowingItemsCollectionChanged(MultiStepNarrowingItemsChangeType.Removed, value);
            }
        }

        /// <summary>
        /// Same sequence as the narrowing Delete, for the widening list.
        /// </summary>
        public void DeleteMultiStepWideningItem(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef item)
        { 
            if (multiStepWideningItems.Contains(item))
            { 
                var value = (MultiStepWideningItem)item;
                var result = multiStepWideningItems.Remove(value);
                AddDataTaskElementIfTransactionIsOpen(value, null, MultiStepWideningItemsChangeType.Removed);
                value.SetModifier(null);
                modifyEnqueue?.SetModified();
                OnMultiStepWideningItemsCollectionChanged(MultiStepWideningItemsChangeType.Removed, value);
            }
        }

        /// <summary>
        /// The clone has no modify enqueue, so later edits on it never call SetModified.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Start.IStartDataRef LanvemexClone()
        { 
            // Copies through CopyTo, so the clone gets the scalars and freshly created items.
            // startReferenceKeyOrId is not included.
            var lanvemexItem = new StartData();
            CopyTo(lanvemexItem);
            return lanvemexItem;
        }

		/// <summary>
		/// Writes through the target's public setters, so the target records its own tasks, marks
		/// itself modified and raises events for each value that differs. The mark keys array is
		/// passed on as the same reference. Each list is first matched in length, then copied index
		/// by index. For example, 3 source items and 5 target items delete the target's last item
		/// twice, then copy items 0 to 2. With 2 source items and an empty target, 2 new items are
		/// created and added first.
		/// </summary>
		public void CopyTo(Lanvemex.Components.Data.PatternData.Start.IStartDataRef target) 
		{ 
			target.StartElementKeyOrId = startElementKeyOrId;
			target.StartRowRangeMarkKeys = startReferenceMarkKeys;
			target.Rs1 = rs1;
			target.ColorKey = colorKey;
			target.UseDoubling = useDoubling;
			target.UseInverseDoubling = useInverseDoubling;
			target.DoublingElementKeyOrId = doublingKeyOrId;
			target.InverseDoublingElementKeyOrId = inverseDoublingKeyOrId;
			target.DoublingExcessWidthLeft = doublingExcessLeft;
			target.DoublingExcessWidthRight = doublingExcessRight;
			// New target items come from the target's own Create method, so Add accepts them and
			// gives them the target's enqueue.
			while (target.MultiStepNarrowingItems.Count() < multiStepNarrowingItems.Count)
			{
				var item = target.CreateMultiStepNarrowingItem(); 
				target.AddMultiStepNarrowingItem(item); 
			}
			// Removes from the end, so the target items that remain keep their positions for the
			// index-wise copy.
			while (target.MultiStepNarrowingItems.Count() > multiStepNarrowingItems.Count)
				target.DeleteMultiStepNarrowingItem(target.MultiStepNarrowingItems.Last()); 
			for (int i = 0; i < multiStepNarrowingItems.Count; i++)
			{ 
				var source = multiStepNarrowingItems[i]; 
				var targetItem = target.MultiStepNarrowingItems.ElementAt(i); 
				// Each item copies its own contents; the item's CopyTo decides which members are
				// carried over.
				source.CopyTo(targetItem); 
			} 
			while (target.MultiStepWideningItems.Count() < multiStepWideningItems.Count)
			{
				var item = target.CreateMultiStepWideningItem(); 
				target.AddMultiStepWideningItem(item); 
			}
			while (target.MultiStepWideningItems.Count() > multiStepWideningItems.Count)
				target.DeleteMultiStepWideningItem(target.MultiStepWideningItems.Last()); 
			for (int i = 0; i < multiStepWideningItems.Count; i++)
			{ 
				var source = multiStepWideningItems[i]; 
				var targetItem = target.MultiStepWideningItems.ElementAt(i); 
				source.CopyTo(targetItem); 
			} 
		} 

        /// <summary>
        /// Called only after the field has changed, so handlers read the new value.
        /// </summary>
        private void OnChanged(StartDataRefProperties element)
		{ 
			changed.FireEvent(this, new EventArgs<StartDataRefProperties>(element));
		} 

		/// <summary>
		/// Fires after the list change and after SetModified, with the affected item.
		/// </summary>
		private void OnMultiStepNarrowingItemsCollectionChanged(MultiStepNarrowingItemsChangeType type, Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef item)
		{ 
			multiStepNarrowingItemsChanged.FireEvent(this, new EventArgs<MultiStepNarrowingItemsChangeType, Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef>(type, item));
		} 

		private void OnMultiStepWideningItemsCollectionChanged(MultiStepWideningItemsChangeType type, Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef item)
		{ 
			multiStepWideningItemsChanged.FireEvent(this, new EventArgs<MultiStepWideningItemsChangeType, Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef>(type, item));
		} 

	}
}
