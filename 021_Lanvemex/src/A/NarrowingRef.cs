/*
 * Holds four optional values for a narrowing entry and keeps them in step with undo, change
 * tracking and XML storage. Each public setter ignores an equal value. Otherwise it hands the old
 * and new value to the transaction manager, writes the field, marks the owner modified through the
 * injected IModifyEnqueue and raises Changed, in that order. Process replays a recorded step back
 * through those same setters, taking the old value for Undo and the new one otherwise. Save writes
 * only the values that are set, plus the schema version. Load parses them straight into the
 * fields, so loading records no undo step, marks nothing modified and raises no event.
 */
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.Extensions;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.IO.Capabilities;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
namespace A
{
    sealed internal partial class NarrowingRef
    :   Lanvemex.Components.Data.PatternData.Tables.INarrowingRef, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract
    {
        /// <summary>
        /// The only storage layout this class reads or writes: Save throws for any other non-zero
        /// schema version, and Load refuses any other v value.
        /// </summary>
        private const int FormatVersion = 1;

        /// <summary>
        /// The given IModifyEnqueue may be null; then setters neither record undo steps nor mark
        /// anything modified until SetModifyEnqueue supplies one.
        /// </summary>
        public NarrowingRef(Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Reapplies one recorded change: the step's Property picks the value, and Undo takes
        /// OldValue while any other ProcessType takes NewValue. Writing through the setters means
        /// the value is compared, enqueued and announced exactly as an ordinary edit would be.
        /// </summary>
        public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
        {
            // A Property of any other enum type, or none, gives null here, so such a step is
            // ignored without error.
            var property = dataTaskRef.Property as Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties?;
            if (property != null)
            {
                switch (property.Value)
                {
                    case Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.ShapeNarrowingLook:
                        // Each cast must match the property's value type; a ShapeNarrowingLook
                        // step carrying another type fails with an InvalidCastException.
                        this.ShapeNarrowingLook = processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.Shape.ShapeNarrowingLook?>)dataTaskRef).OldValue : ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.Shape.ShapeNarrowingLook?>)dataTaskRef).NewValue;
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.Width:
                        this.Width = processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? ((Lanvemex.Components.Data.IDataTaskRef<ushort?>)dataTaskRef).OldValue : ((Lanvemex.Components.Data.IDataTaskRef<ushort?>)dataTaskRef).NewValue;
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.Increase:
                        this.Increase = processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? ((Lanvemex.Components.Data.IDataTaskRef<int?>)dataTaskRef).OldValue : ((Lanvemex.Components.Data.IDataTaskRef<int?>)dataTaskRef).NewValue;
                        break;
                    // Goes through the interface because the public FillingUnionKeyOrId is
                    // read-only and the only setter is the explicit one.
                    case Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.FillingUnionKeyOrId:
                        ((Lanvemex.Components.Data.PatternData.Tables.INarrowingRef)this).FillingUnionKeyOrId = processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.UnionKeyOrId?>)dataTaskRef).OldValue : ((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.UnionKeyOrId?>)dataTaskRef).NewValue;
                        break;
                    default:
                        // A NarrowingRefProperties value without a case here is rejected rather
                        // than silently skipped.
                        throw new System.ArgumentOutOfRangeException(nameof(dataTaskRef));
                }
            }
        }

        /// <summary>
        /// Returns targetNode filled with this entry's attributes, or null when the schema gives
        /// version 0 for NarrowingRef, in which case the node is left untouched.
        /// </summary>
        public System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            var version = schema.GetVersionFor(StorageSchemaElement.NarrowingRef);
            if (version != 0)
            {
                // The version goes on the node first, so it is already there even when the check
                // below throws for an unknown version.
                targetNode.SetDataContractElement(XmlAttributeName.v, version);

                if (version == FormatVersion)
                {
                    // Null values are left out, and Load then keeps the matching field as it was;
                    // e.g. with only Width 12 set, the node carries just v and Width.
                    if (this.shapeNarrowingLook != null)
                    {
                        targetNode.SetDataContractElement(XmlAttributeName.ShapeNarrowingLook, this.shapeNarrowingLook.Value);
                    }

                    if (this.width != null)
                    {
                        targetNode.SetDataContractElement(XmlAttributeName.Width, this.width.Value);
                    }

                    if (this.increase != null)
                    {
                        targetNode.SetDataContractElement(XmlAttributeName.Increase, this.increase.Value);
                    }

                    if (this.fillingUnionKeyOrId != null)
                    {
                        targetNode.SetDataContractElement(XmlAttributeName.FillingUnionKeyOrId, this.fillingUnionKeyOrId.Value);

                        // The allocation table comes from the dependency injection factory; when
                        // none is registered, or it has no id for this value, only the plain
                        // FillingUnionKeyOrId attribute is written.
                        var fillingUnionKeyOrIdAllocationTable = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocationTable>();
                        var allocatedUnionKeyOrId = fillingUnionKeyOrIdAllocationTable?.GetAllocatedId(this.fillingUnionKeyOrId.Value);
                        if (allocatedUnionKeyOrId != null)
                        {
                            // Written beside the plain value; Load skips this attribute and
                            // restores only FillingUnionKeyOrId.
                            targetNode.SetDataContractElement(XmlAttributeName.AllocatedFillingUnionKeyOrId, allocatedUnionKeyOrId.Value);
                        }
                    }
                }
                else
                {
                    // Reached for any non-zero version other than FormatVersion, so the caller
                    // gets the exception instead of a node.
                    throw new System.NotSupportedException($"The {nameof(version)} {version} is not implemented.");
                }

                // A node with no attributes counts as nothing to store and yields null.
                if (!targetNode.HasAttributes)
                {
                    return null;
                }

                return targetNode;
            }

            return null;
        }

        /// <summary>
        /// Fills the fields from node's attributes and returns true. When v is absent or is not
        /// FormatVersion, it adds a Version error to the document's report and returns false; e.g.
        /// v="2" is refused the same way as a missing v.
        /// </summary>
        public bool Load(XElement node)
        {
            var version = node.GetDataContractElement<int?>(XmlAttributeName.v);
            if (version != null && version.Value == FormatVersion)
            {
                // Fields are set directly, bypassing the setters, so no undo step, modified mark
                // or Changed event results. A value that fails to parse is reported and the field
                // keeps what it had.
                foreach (var attribute in node.Attributes())
                {
                    // Names match the enum ignoring case, so width and Width both fill the same
                    // field and the later one in document order wins. A name matching nothing gets
                    // an After_update warning and is skipped.
                    if (System.Enum.TryParse<XmlAttributeName>(attribute.Name.LocalName, true, out var parsedAttribute))
                    {
                        switch (parsedAttribute)
                        {
                            // Derived from the allocation table at save time, so it is not read
                            // back.
                            case XmlAttributeName.AllocatedFillingUnionKeyOrId:
                                break;
                            // The version was already checked before the loop.
                            case XmlAttributeName.v:
                                break;
                            case XmlAttributeName.ShapeNarrowingLook:
                                // Enum.TryParse here matches names case-sensitively and also
                                // accepts numeric text. This error is the only one passing the
                                // extra true argument to AddError.
                                if (!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.Shape.ShapeNarrowingLook>(attribute.Value, out var parsedShapeNarrowingLook))
                                {
                                    node.Document.AddError(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_value_is_incorrect, true);
                                }
                                else
                                {
                                    this.shapeNarrowingLook = parsedShapeNarrowingLook;
                                }
                                break;
                            case XmlAttributeName.Width:
                                {
                                    // Width is an unsigned 16-bit value, so negative text or
                                    // anything above 65535, such as 70000, is reported as
                                    // incorrect.
                                    if (!(ushort.TryParse(attribute.Value, out var parsedWidth)))
                                    {
                                        node.Document.AddError(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_value_is_incorrect);
                                    }
                                    else
                                    {
                                        this.width = parsedWidth;
                                    }
                                    break;
                                }
                            case XmlAttributeName.Increase:
                                {
                                    // Increase accepts any signed 32-bit text, negatives included.
                                    if (!(int.TryParse(attribute.Value, out var parsedIncrease)))
                                    {
                                        node.Document.AddError(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_value_is_incorrect);
                                    }
                                    else
                                    {
                                        this.increase = parsedIncrease;
                                    }
                                    break;
                                }
                            case XmlAttributeName.FillingUnionKeyOrId:
                                {
                                    // The accepted text form is whatever UnionKeyOrId.TryParse
                                    // allows; Save writes the same value back through
                                    // SetDataContractElement.
                                    if (!(Lanvemex.Components.Data.PatternData.UnionKeyOrId.TryParse(attribute.Value, out var parsedFillingUnionKeyOrId)))
                                    {
                                        node.Document.AddError(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_value_is_incorrect);
                                    }
                                    else
                                    {
                                        this.fillingUnionKeyOrId = parsedFillingUnionKeyOrId;
                                    }
                                    break;
                                }
                            default:
                                // Reached only by an XmlAttributeName member that has no case of
                                // its own above.
                                node.Document.AddWarning(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.not_supported_In_this_version_of_the_application);
                                break;
                        }
                    }
                    else
                    {
                        node.Document.AddWarning(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.After_update);
                    }
                }

                return true;
            }

            node.Document.AddError("Version", Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_node_is_missing);

            return false;
        }

        /// <summary>
        /// Copies all four values, nulls included, through the target's interface setters. A null
        /// here therefore clears the target's value, and the target's own set logic decides about
        /// undo and notification.
        /// </summary>
        public void CopyTo(Lanvemex.Components.Data.PatternData.Tables.INarrowingRef target)
        {
            target.ShapeNarrowingLook = this.shapeNarrowingLook;
            target.Width = this.width;
            target.Increase = this.increase;
            target.FillingUnionKeyOrId = this.fillingUnionKeyOrId;
        }

        /// <summary>
        /// Handlers are kept in the WeakEvent field and are called from NotifyChanged with the
        /// identifier of the property that changed.
        /// </summary>
        public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties>> Changed
        {
            add
            {
                this.changed.Add(value);
            }

            remove
            {
                this.changed.Remove(value);
            }
        }

        /// <summary>
        /// Assigning an equal value, including null over null, does nothing. Otherwise the steps
        /// run as undo record, field write, modified mark, event.
        /// </summary>
        public System.Nullable<Lanvemex.Components.Data.PatternData.Shape.ShapeNarrowingLook> ShapeNarrowingLook
        {
            get
            {
                return this.shapeNarrowingLook;
            }

            set
            {
                if (this.shapeNarrowingLook != value)
                {
                    // Passes the current field as the old value before it is overwritten; Process
                    // restores it on Undo.
                    this.AddUndoStep(this.shapeNarrowingLook, value, Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.ShapeNarrowingLook);

                    this.shapeNarrowingLook = value;
                    if (this.modifyEnqueue != null)
                    {
                        this.modifyEnqueue.SetModified();
                    }

                    // Raised last, so handlers already see the new value.
                    this.NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.ShapeNarrowingLook);
                }
            }
        }

        /// <summary>
        /// Same sequence as ShapeNarrowingLook; null means no width is stored and Save leaves the
        /// attribute out.
        /// </summary>
        public System.Nullable<ushort> Width
        {
            get
            {
                return this.width;
            }

            set
            {
                if (this.width != value)
                {
                    this.AddUndoStep(this.width, value, Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.Width);

                    this.width = value;
                    if (this.modifyEnqueue != null)
                    {
                        this.modifyEnqueue.SetModified();
                    }

                    this.NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.Width);
                }
            }
        }

        /// <summary>
        /// Same sequence as the other setters, on a signed value that may be negative.
        /// </summary>
        public System.Nullable<int> Increase
        {
            get
            {
                return this.increase;
            }

            set
            {
                if (this.increase != value)
                {
                    this.AddUndoStep(this.increase, value, Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.Increase);

                    this.increase = value;
                    if (this.modifyEnqueue != null)
                    {
                        this.modifyEnqueue.SetModified();
                    }

                    this.NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.Increase);
                }
            }
        }

        /// <summary>
        /// Read-only here; writes go through the explicit INarrowingRef implementation below, which
        /// keeps the same tracking sequence.
        /// </summary>
        public System.Nullable<Lanvemex.Components.Data.PatternData.UnionKeyOrId> FillingUnionKeyOrId
        {
            get
            {
                return this.fillingUnionKeyOrId;
            }
        }

        /// <summary>
        /// The setter the interface asks for, through which Process and CopyTo write the value: recorded,
        /// enqueued and announced as the other values are.
        /// </summary>
        System.Nullable<Lanvemex.Components.Data.PatternData.UnionKeyOrId> Lanvemex.Components.Data.PatternData.Tables.INarrowingRef.FillingUnionKeyOrId
        {
            get
            {
                return this.fillingUnionKeyOrId;
            }

            set
            {
                if (this.fillingUnionKeyOrId != value)
                {
                    this.AddUndoStep(this.fillingUnionKeyOrId, value, Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.FillingUnionKeyOrId);
                    this.fillingUnionKeyOrId = value;
                    if (this.modifyEnqueue != null)
                    {
                        this.modifyEnqueue.SetModified();
                    }

                    this.NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties.FillingUnionKeyOrId);
                }
            }
        }

        /// <summary>
        /// Replaces the enqueue given to the constructor. Passing null turns off both undo
        /// recording and the modified mark for later edits.
        /// </summary>
        internal void SetModifyEnqueue(Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Wraps the property identifier so one Changed handler can tell which of the four values
        /// moved.
        /// </summary>
        private void NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.NarrowingRefProperties property)
        {
            this.changed.FireEvent(this, new EventArgs<NarrowingRefProperties>(property));
        }

        /// <summary>
        /// Records only when an enqueue is present and a TransactionManager instance exists. The
        /// property travels as a plain Enum so Process can later cast it back to
        /// NarrowingRefProperties.
        /// </summary>
        private void AddUndoStep<T>(T oldValue, T newValue, System.Enum property)
        {
            if (this.modifyEnqueue != null)
            {
                global::Lanvemex.Components.Data.TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
            }
        }

        /// <summary>
        /// Shared by every setter and by AddUndoStep as the switch for both change tracking and
        /// undo recording.
        /// </summary>
        private Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue;

        private System.Nullable<Lanvemex.Components.Data.PatternData.Shape.ShapeNarrowingLook> shapeNarrowingLook;

        private System.Nullable<ushort> width;

        private System.Nullable<int> increase;

        private System.Nullable<Lanvemex.Components.Data.PatternData.UnionKeyOrId> fillingUnionKeyOrId;

        /// <summary>
        /// Readonly, so the Changed accessors add to and remove from one handler list for the
        /// object's whole life.
        /// </summary>
        private readonly Lanvemex.Components.Infrastructure.WeakEvent changed = new Lanvemex.Components.Infrastructure.WeakEvent();

        /// <summary>
        /// Load matches attribute names against these member names, so renaming one stops files
        /// already written from loading that value. v carries the format version.
        /// </summary>
        private enum XmlAttributeName
        {
            ShapeNarrowingLook,
            Width,
            Increase,
            FillingUnionKeyOrId,
            AllocatedFillingUnionKeyOrId,
            v,
        }
    }
}
