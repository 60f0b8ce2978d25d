/*
 * Holds one protection-rows reference: two UnionKeyOrId links, one for the with-comb case and one
 * for the without-comb case, each paired with a companion knitting-element value, plus an IsUsed
 * flag. The public setters ignore unchanged values. Otherwise they record the old and new value
 * with the TransactionManager, mark the document modified and then raise Changed. Process replays
 * recorded changes for undo or redo through those same setters. Save writes the state as version 1
 * XML attributes, filling the companion values through the knitting-element allocation table,
 * while Load parses them straight into the fields without recording, marking or raising anything.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using System;
using System.Xml.Linq;

namespace Lanvemex.Vision.Data {
    sealed partial class ProtectionRowsRef : IProtectionRowsRef {
        /// <summary>
        /// Stores the Changed subscribers; OnChanged fires through it after every accepted setter
        /// change.
        /// </summary>
        readonly WeakEvent changed;
        /// <summary>
        /// May be null; every setter checks it before calling SetModified.
        /// </summary>
        readonly IModifyEnqueue modifyEnqueue;
        UnionKeyOrId withCombKnittingElementOrNeedleAction;
        /// <summary>
        /// Companion to the field above, written as t1 when the allocation table cannot resolve
        /// that link; it has no undo recording or events.
        /// </summary>
        UnionKeyOrId withCombKnittingElement;
        UnionKeyOrId withoutCombKnittingElementOrNeedleAction;
        UnionKeyOrId withoutCombKnittingElement;
        bool isUsed;

        public ProtectionRowsRef(IModifyEnqueue modifyEnqueue) {
            this.changed = new WeakEvent();
            this.isUsed = false;

            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Applies one recorded change: Redo takes NewValue and any other ProcessType takes
        /// OldValue. For example, undoing IsUsed going from false to true sets it back to false.
        /// Because the setters are used, the replay marks the document modified and raises Changed.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType) {
            // Tasks whose Property belongs to another enum are silently ignored.
            if (dataTaskRef.Property is ProtectionRowsRefProperties) {
                switch ((ProtectionRowsRefProperties)dataTaskRef.Property) {
                    case ProtectionRowsRefProperties.WithCombKnittingElementOrNeedleAction:
                        this.WithCombKnittingElementOrNeedleAction = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue;
                        break;
                    case ProtectionRowsRefProperties.WithoutCombKnittingElementOrNeedleAction:
                        this.WithoutCombKnittingElementOrNeedleAction = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue;
                        break;
                    case ProtectionRowsRefProperties.IsUsed:
                        this.IsUsed = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;
                    default:
                        // The two companion knitting-element fields never reach this point,
                        // because their setters do not record changes.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Must be called before the field is assigned so that oldValue still holds the previous
        /// value. Nothing is recorded when there is no TransactionManager instance.
        /// </summary>
        void RecordChange<T>(T oldValue, T newValue, Enum property) {
            var transactionManager = TransactionManager.Instance; if (transactionManager is null) { return; }
            transactionManager.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
        }

        /// <summary>
        /// Returns null when the schema gives version 0, meaning nothing is stored. Any version
        /// other than 0 or 1 throws.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode) {
            int version = schema.GetVersion(global::A.UOV.ProtectionRowsRef);
            if (version == 0)
                return null;

            targetNode.SetAttributeValue(nameof(StorageAttribute.v), version);
            if (version == 1) {
                targetNode.SetAttributeValue(nameof(StorageAttribute.t0), this.withCombKnittingElementOrNeedleAction);

                // When no allocation table is registered, t1 and t3 are not written at all.
                var knittingElementAllocationTable = Lanvemex.DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                if (knittingElementAllocationTable != null) {
                    // A resolved element takes priority over the stored companion. If the link
                    // resolves to element E, t1 is E; if it does not resolve and the companion
                    // still equals a default UnionKeyOrId, t1 is left out.
                    var knittingElem = knittingElementAllocationTable.ResolveUnionKeyOrId(this.withCombKnittingElementOrNeedleAction);
                    if (knittingElem.HasValue)
                        targetNode.SetAttributeValue(nameof(StorageAttribute.t1), knittingElem.Value);
                    else if (this.withCombKnittingElement != new UnionKeyOrId())
                        targetNode.SetAttributeValue(nameof(StorageAttribute.t1), this.withCombKnittingElement);
                }

                targetNode.SetAttributeValue(nameof(StorageAttribute.t2), this.withoutCombKnittingElementOrNeedleAction);

                // Same rule for the without-comb pair, written to t3.
                if (knittingElementAllocationTable != null) {
                    var knittingElem = knittingElementAllocationTable.ResolveUnionKeyOrId(this.withoutCombKnittingElementOrNeedleAction);
                    if (knittingElem.HasValue)
                        targetNode.SetAttributeValue(nameof(StorageAttribute.t3), knittingElem.Value);
                    else if (this.withoutCombKnittingElement != new UnionKeyOrId())
                        targetNode.SetAttributeValue(nameof(StorageAttribute.t3), this.withoutCombKnittingElement);
                }

                targetNode.SetAttributeValue(nameof(StorageAttribute.t4), this.isUsed);
            } else {
                throw new NotSupportedException(string.Format("{0}: version = {1}", this.GetType().Name, version));
            }

            return targetNode.HasAttributes ? targetNode : null;
        }

        /// <summary>
        /// Returns false only when the element carries no version attribute. Parse failures and
        /// unknown versions are reported to FileReport but still return true.
        /// </summary>
        public bool Load(XElement node) {
            int? num = node.ReadVersion(StorageAttribute.v);
            if (!num.HasValue)
                return false;

            switch (num.Value) {
                case 1:
                    // Attributes are read in document order and missing ones leave their fields as
                    // they were. Values go into the fields directly, so loading records no undo
                    // step and raises no Changed event.
                    foreach (var attr in node.Attributes()) {
                        StorageAttribute result;
                        // Attribute names must match StorageAttribute member names exactly;
                        // anything else is warned about and skipped.
                        if (!Enum.TryParse<StorageAttribute>(attr.Name.LocalName, out result)) {
                            FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.UnknownAttribute);
                            continue;
                        }
                        switch (result) {
                            case StorageAttribute.v:
                                break;
                            case StorageAttribute.t0:
                                // The out argument writes the field even when parsing fails, so a
                                // bad value replaces whatever the field held before.
                                if (!UnionKeyOrId.TryParse(attr.Value, out this.withCombKnittingElementOrNeedleAction))
                                    FileReport.AddError(node.Name.LocalName, result.ToString(), ErrorType.InvalidValue, false);
                                break;
                            case StorageAttribute.t1:
                                if (!UnionKeyOrId.TryParse(attr.Value, out this.withCombKnittingElement))
                                    FileReport.AddError(node.Name.LocalName, result.ToString(), ErrorType.InvalidValue, false);
                                break;
                            case StorageAttribute.t2:
                                if (!UnionKeyOrId.TryParse(attr.Value, out this.withoutCombKnittingElementOrNeedleAction))
                                    FileReport.AddError(node.Name.LocalName, result.ToString(), ErrorType.InvalidValue, false);
                                break;
                            case StorageAttribute.t3:
                                if (!UnionKeyOrId.TryParse(attr.Value, out this.withoutCombKnittingElement))
                                    FileReport.AddError(node.Name.LocalName, result.ToString(), ErrorType.InvalidValue, false);
                                break;
                            case StorageAttribute.t4:
                                // A failed bool.TryParse leaves isUsed false.
                                if (!bool.TryParse(attr.Value, out this.isUsed))
                                    FileReport.AddError(node.Name.LocalName, result.ToString(), ErrorType.InvalidValue, false);
                                break;
                            default:
                                FileReport.AddWarning(node.Name.LocalName, result.ToString(), WarningType.UnknownAttribute);
                                break;
                        }
                    }
                    break;
                default:
                    // An unrecognised version reads no attributes and leaves every field
                    // unchanged.
                    FileReport.AddError(node.Name.LocalName, "Unknown Version", ErrorType.InvalidValue, false);
                    break;
            }
            return true;
        }

        public event EventHandler<EventArgs<ProtectionRowsRefProperties>> Changed {
            add { this.changed.Add(value); }
            remove { this.changed.Remove(value); }
        }

        public UnionKeyOrId WithCombKnittingElementOrNeedleAction {
            get { return this.withCombKnittingElementOrNeedleAction; }
            // The same pattern holds in each public setter: equality check, record, assign,
            // SetModified, then OnChanged, so listeners see the new value already stored.
            set {
                if (this.withCombKnittingElementOrNeedleAction.Equals(value))
                    return;
                this.RecordChange(this.withCombKnittingElementOrNeedleAction, value, ProtectionRowsRefProperties.WithCombKnittingElementOrNeedleAction);
                this.withCombKnittingElementOrNeedleAction = value;

                var modifyEnqueue = this.modifyEnqueue;
                if (modifyEnqueue != null)
                    modifyEnqueue.SetModified();

                this.OnChanged(ProtectionRowsRefProperties.WithCombKnittingElementOrNeedleAction);
            }
        }

        public UnionKeyOrId WithoutCombKnittingElementOrNeedleAction {
            get { return this.withoutCombKnittingElementOrNeedleAction; }
            set {
                if (this.withoutCombKnittingElementOrNeedleAction.Equals(value))
                    return;
                this.RecordChange(this.withoutCombKnittingElementOrNeedleAction, value, ProtectionRowsRefProperties.WithoutCombKnittingElementOrNeedleAction);
                this.withoutCombKnittingElementOrNeedleAction = value;

                var modifyEnqueue = this.modifyEnqueue;
                if (modifyEnqueue != null)
                    modifyEnqueue.SetModified();

                this.OnChanged(ProtectionRowsRefProperties.WithoutCombKnittingElementOrNeedleAction);
            }
        }

        public bool IsUsed {
            get { return this.isUsed; }
            set {
                if (this.isUsed == value)
                    return;
                this.RecordChange(this.isUsed, value, ProtectionRowsRefProperties.IsUsed);
                this.isUsed = value;

                var modifyEnqueue = this.modifyEnqueue;
                if (modifyEnqueue != null)
                    modifyEnqueue.SetModified();

                this.OnChanged(ProtectionRowsRefProperties.IsUsed);
            }
        }

        /// <summary>
        /// The target must be a ProtectionRowsRef, otherwise the cast throws. The three public
        /// values go through the target's setters, which record undo steps and raise events on the
        /// target only where values differ.
        /// </summary>
        public void CopyTo(IProtectionRowsRef target) {
            var protectionRowsRef = (ProtectionRowsRef)target;
            protectionRowsRef.WithCombKnittingElementOrNeedleAction = this.withCombKnittingElementOrNeedleAction;
            protectionRowsRef.WithoutCombKnittingElementOrNeedleAction = this.withoutCombKnittingElementOrNeedleAction;
            protectionRowsRef.IsUsed = this.isUsed;
            // The companion fields are copied directly, with no recording and no event.
            protectionRowsRef.withCombKnittingElement = this.withCombKnittingElement;
            protectionRowsRef.withoutCombKnittingElement = this.withoutCombKnittingElement;
        }

        /// <summary>
        /// A plain accessor: changes made here are not undoable, do not mark the document modified
        /// and raise no Changed event.
        /// </summary>
        internal UnionKeyOrId WithCombKnittingElement {
            get { return this.withCombKnittingElement; }
            set { this.withCombKnittingElement = value; }
        }

        internal UnionKeyOrId WithoutCombKnittingElement {
            get { return this.withoutCombKnittingElement; }
            set { this.withoutCombKnittingElement = value; }
        }

        void OnChanged(ProtectionRowsRefProperties property) {
            this.changed.FireEvent(this, new EventArgs<ProtectionRowsRefProperties>(property));
        }

        /// <summary>
        /// Member names double as XML attribute names through nameof in Save and Enum.TryParse in
        /// Load, so renaming one breaks reading of files written with the old name.
        /// </summary>
        enum StorageAttribute {
            t0,
            t1,
            t2,
            t3,
            t4,
            v
        }

        // The shape mark elements a single shape's older files name for its protection rows;
        // kept as read.
        UnionKeyOrId firstShapeMarkElementUnionKeyOrId;
        UnionKeyOrId lastShapeMarkElementUnionKeyOrId;

        /// <summary>
        /// Plain assignment with no recording, modified flag or event, like the two setters that
        /// follow.
        /// </summary>
        public void SetFirstShapeMarkElementUnionKeyOrId(UnionKeyOrId value) {
            this.firstShapeMarkElementUnionKeyOrId = value;
        }

        public void SetLastShapeMarkElementUnionKeyOrId(UnionKeyOrId value) {
            this.lastShapeMarkElementUnionKeyOrId = value;
        }

        /// <summary>
        /// Auto-properties outside the change-tracking and storage paths: they are neither saved,
        /// loaded nor copied by CopyTo.
        /// </summary>
        public UnionKeyOrId FillShapeMarkElementUnionKeyOrId { get; set; }

        public UnionKeyOrId RepeatedShapeMarkElementUnionKeyOrId { get; set; }
    }
}
