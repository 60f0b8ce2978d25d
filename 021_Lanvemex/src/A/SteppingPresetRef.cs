/*
 * Holds four integer step sizes, for narrowing and widening in width and height, and keeps them in
 * step with undo, change tracking and XML storage. Each setter ignores an equal value. Otherwise
 * it hands the old and new value to the transaction manager, marks the owner modified through
 * IModifyEnqueue and then raises Changed. Process replays a recorded step through those setters,
 * taking the old value for Undo. Save writes only non-zero values plus the schema version, and
 * Load parses them straight into the fields, so loading records no undo step and raises no event.
 */
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.Extensions;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.IO.Capabilities;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
namespace A
{
    sealed internal class SteppingPresetRef
    :   Lanvemex.Components.Data.PatternData.Tables.ISteppingPresetRef, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract
    {
        /// <summary>
        /// The only layout handled: Save throws for any other non-zero schema version and Load
        /// refuses any other v value.
        /// </summary>
        private const int FormatVersion = 1;

        /// <summary>
        /// The enqueue may be null; then edits are neither recorded for undo nor marked modified
        /// until SetModifyEnqueue supplies one.
        /// </summary>
        public SteppingPresetRef(Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Reapplies one recorded change through the matching setter, using OldValue for Undo and
        /// NewValue for any other ProcessType, so it is compared, enqueued and announced like an
        /// edit.
        /// </summary>
        public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
        {
            // A Property of another enum type, or none, gives null, so such a step is ignored
            // without error.
            var property = dataTaskRef.Property as Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties?;
            if (property != null)
            {
                switch (property.Value)
                {
                    case Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepWidthNarrowing:
                        // Every value here is a plain int, so the step must be an
                        // IDataTaskRef<int> or the cast throws InvalidCastException.
                        this.StepWidthNarrowing = processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).OldValue : ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepHeightNarrowing:
                        this.StepHeightNarrowing = processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).OldValue : ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepWidthWidening:
                        this.StepWidthWidening = processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).OldValue : ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepHeightWidening:
                        this.StepHeightWidening = processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).OldValue : ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;
                    default:
                        // A SteppingPresetRefProperties value without a case is rejected rather
                        // than skipped.
                        throw new System.ArgumentOutOfRangeException(nameof(dataTaskRef));
                }
            }
        }

        /// <summary>
        /// Returns targetNode with this preset's attributes, or null when the schema gives version
        /// 0 for SteppingPresetRef, leaving the node untouched.
        /// </summary>
        public System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            var version = schema.GetVersionFor(StorageSchemaElement.SteppingPresetRef);
            if (version != 0)
            {
                // Written before the version check, so it is on the node even when an unknown
                // version throws below.
                targetNode.SetDataContractElement(XmlAttributeName.v, version);

                if (version == FormatVersion)
                {
                    // Zero is the field default and is not written; e.g. StepWidthNarrowing 0 and
                    // StepHeightNarrowing 3 give only v and StepHeightNarrowing. On Load an absent
                    // attribute leaves the field as it was, which is 0 on a new instance.
                    if (this.stepWidthNarrowing != 0)
                    {
                        targetNode.SetDataContractElement(XmlAttributeName.StepWidthNarrowing, this.stepWidthNarrowing);
                    }

                    if (this.stepHeightNarrowing != 0)
                    {
                        targetNode.SetDataContractElement(XmlAttributeName.StepHeightNarrowing, this.stepHeightNarrowing);
                    }

                    if (this.stepWidthWidening != 0)
                    {
                        targetNode.SetDataContractElement(XmlAttributeName.StepWidthWidening, this.stepWidthWidening);
                    }

                    if (this.stepHeightWidening != 0)
                    {
                        targetNode.SetDataContractElement(XmlAttributeName.StepHeightWidening, this.stepHeightWidening);
                    }
                }
                else
                {
                    // Any non-zero version other than FormatVersion ends here, so the caller gets
                    // the exception and no node.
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
        /// Fills the fields from node's attributes and returns true, or adds a Version error to the
        /// document's report and returns false when v is absent or not FormatVersion.
        /// </summary>
        public bool Load(XElement node)
        {
            var version = node.GetDataContractElement<int?>(XmlAttributeName.v);
            if (version != null && version.Value == FormatVersion)
            {
                // Fields are written directly, not through the setters, so loading creates no undo
                // step, modified mark or Changed event.
                foreach (var attribute in node.Attributes())
                {
                    // Names match ignoring case, so stepwidthnarrowing fills the same field as
                    // StepWidthNarrowing and the later one wins. An unmatched name gets an
                    // After_update warning and is skipped.
                    if (System.Enum.TryParse<XmlAttributeName>(attribute.Name.LocalName, true, out var parsedAttribute))
                    {
                        switch (parsedAttribute)
                        {
                            // The version was already checked before the loop.
                            case XmlAttributeName.v:
                                break;
                            case XmlAttributeName.StepWidthNarrowing:
                                {
                                    // int.TryParse writes straight into the field and sets it to 0
                                    // on failure. So text such as abc is reported and the field
                                    // becomes 0 instead of keeping its earlier value.
                                    if (!(int.TryParse(attribute.Value, out this.stepWidthNarrowing)))
                                    {
                                        node.Document.AddError(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_value_is_incorrect);
                                    }
                                    break;
                                }
                            case XmlAttributeName.StepHeightNarrowing:
                                {
                                    // Same as StepWidthNarrowing: on bad text the field is reset
                                    // to 0 and an error is added.
                                    if (!(int.TryParse(attribute.Value, out this.stepHeightNarrowing)))
                                    {
                                        node.Document.AddError(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_value_is_incorrect);
                                    }
                                    break;
                                }
                            case XmlAttributeName.StepWidthWidening:
                                {
                                    if (!(int.TryParse(attribute.Value, out this.stepWidthWidening)))
                                    {
                                        node.Document.AddError(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_value_is_incorrect);
                                    }
                                    break;
                                }
                            case XmlAttributeName.StepHeightWidening:
                                {
                                    if (!(int.TryParse(attribute.Value, out this.stepHeightWidening)))
                                    {
                                        node.Document.AddError(attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_value_is_incorrect);
                                    }
                                    break;
                                }
                            default:
                                // Reached only by an XmlAttributeName member without its own case
                                // above.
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

            // Both a missing v and a v with another number end here with the same report entry.
            node.Document.AddError("Version", Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Attribute_node_is_missing);

            return false;
        }

        /// <summary>
        /// Copies all four values, zeros included, through the target's setters, so the target's
        /// own set logic decides about undo and notification.
        /// </summary>
        public void CopyTo(Lanvemex.Components.Data.PatternData.Tables.ISteppingPresetRef target)
        {
            target.StepWidthNarrowing = this.stepWidthNarrowing;
            target.StepHeightNarrowing = this.stepHeightNarrowing;
            target.StepWidthWidening = this.stepWidthWidening;
            target.StepHeightWidening = this.stepHeightWidening;
        }

        /// <summary>
        /// Handlers are kept in the WeakEvent field and called from NotifyChanged with the changed
        /// property's identifier.
        /// </summary>
        public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties>> Changed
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
        /// An equal value does nothing. Otherwise the steps run as undo record, field write,
        /// modified mark, event.
        /// </summary>
        public int StepWidthNarrowing
        {
            get
            {
                return this.stepWidthNarrowing;
            }

            set
            {
                if (this.stepWidthNarrowing != value)
                {
                    // Passes the current field as the old value before it is overwritten; Process
                    // restores it on Undo.
                    this.AddUndoStep(this.stepWidthNarrowing, value, Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepWidthNarrowing);

                    this.stepWidthNarrowing = value;
                    if (this.modifyEnqueue != null)
                    {
                        this.modifyEnqueue.SetModified();
                    }

                    // Raised last, so handlers already see the new value.
                    this.NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepWidthNarrowing);
                }
            }
        }

        /// <summary>
        /// Same sequence as StepWidthNarrowing.
        /// </summary>
        public int StepHeightNarrowing
        {
            get
            {
                return this.stepHeightNarrowing;
            }

            set
            {
                if (this.stepHeightNarrowing != value)
                {
                    this.AddUndoStep(this.stepHeightNarrowing, value, Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepHeightNarrowing);

                    this.stepHeightNarrowing = value;
                    if (this.modifyEnqueue != null)
                    {
                        this.modifyEnqueue.SetModified();
                    }

                    this.NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepHeightNarrowing);
                }
            }
        }

        /// <summary>
        /// Same sequence as the narrowing setters; Save leaves this value out while it is 0.
        /// </summary>
        public int StepWidthWidening
        {
            get
            {
                return this.stepWidthWidening;
            }

            set
            {
                if (this.stepWidthWidening != value)
                {
                    this.AddUndoStep(this.stepWidthWidening, value, Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepWidthWidening);

                    this.stepWidthWidening = value;
                    if (this.modifyEnqueue != null)
                    {
                        this.modifyEnqueue.SetModified();
                    }

                    this.NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepWidthWidening);
                }
            }
        }

        /// <summary>
        /// Same sequence; Save leaves this value out while it is 0.
        /// </summary>
        public int StepHeightWidening
        {
            get
            {
                return this.stepHeightWidening;
            }

            set
            {
                if (this.stepHeightWidening != value)
                {
                    this.AddUndoStep(this.stepHeightWidening, value, Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepHeightWidening);

                    this.stepHeightWidening = value;
                    if (this.modifyEnqueue != null)
                    {
                        this.modifyEnqueue.SetModified();
                    }

                    this.NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties.StepHeightWidening);
                }
            }
        }

        /// <summary>
        /// Replaces the constructor's enqueue; null turns off undo recording and the modified mark
        /// for later edits.
        /// </summary>
        internal void SetModifyEnqueue(Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Wraps the identifier so one Changed handler can tell which of the four step values
        /// moved.
        /// </summary>
        private void NotifyChanged(Lanvemex.Components.Data.PatternData.Tables.SteppingPresetRefProperties property)
        {
            this.changed.FireEvent(this, new EventArgs<SteppingPresetRefProperties>(property));
        }

        /// <summary>
        /// Records only when an enqueue is present and a TransactionManager instance exists. The
        /// property travels as a plain Enum so Process can cast it back to
        /// SteppingPresetRefProperties.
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

        /// <summary>
        /// Starts at 0, the value Save treats as unset.
        /// </summary>
        private int stepWidthNarrowing;

        private int stepHeightNarrowing;

        private int stepWidthWidening;

        private int stepHeightWidening;

        /// <summary>
        /// Readonly, so the Changed accessors use one handler list for the object's whole life.
        /// </summary>
        private readonly Lanvemex.Components.Infrastructure.WeakEvent changed = new Lanvemex.Components.Infrastructure.WeakEvent();

        /// <summary>
        /// Load matches attribute names against these member names, so renaming one stops files
        /// already written from loading that value. v carries the format version.
        /// </summary>
        private enum XmlAttributeName
        {
            StepWidthNarrowing,
            StepHeightNarrowing,
            StepWidthWidening,
            StepHeightWidening,
            v,
        }
    }
}
