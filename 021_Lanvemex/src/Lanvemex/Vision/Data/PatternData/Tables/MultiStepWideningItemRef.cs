/*
 * Holds four values of a widening item (distance, overlap-width widening, index and side) and
 * keeps them in step with undo/redo, change notification and XML storage. Each property setter
 * that sees a new value first hands the old and new values to the open transaction, if any, then
 * stores the value, marks the modifier as modified and raises Changed with the property's id.
 * Process replays those recorded tasks through the same setters. Save writes only non-default
 * values under version 1 of the schema, and Load reads them straight back into the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Versioning;

namespace Lanvemex.Vision.Data.PatternData.Tables
{
    internal sealed class MultiStepWideningItemRef : IMultiStepWideningItemRef
    {
        private readonly WeakEvent changedEvent = new WeakEvent();
        private IModifyEnqueue modifier;
        private short distance;
        /// <summary>
        /// MBot is the value Save leaves out of the XML, so a fresh instance already matches a node
        /// with no s3 attribute.
        /// </summary>
        private ShapeOverlapWidthWidening shapeOverlapWidthWidening = ShapeOverlapWidthWidening.MBot;
        private ushort index;
        private MultiStepSide side;

        public MultiStepWideningItemRef(IModifyEnqueue modifier)
        {
            this.modifier = modifier;
        }

        /// <summary>
        /// Writes through the target's public properties rather than its fields, so the target runs
        /// its own change handling for each value that differs.
        /// </summary>
        public void CopyTo(IMultiStepWideningItemRef target)
        {
            target.Distance = distance;
            target.ShapeOverlapWidthWidening = shapeOverlapWidthWidening;
            target.Index = index;
            target.Side = side;
        }

        /// <summary>
        /// Lets an owner attach or detach the modifier after construction; with null, AddDataTask
        /// records nothing and no modified flag is set, though Changed still fires.
        /// </summary>
        internal void SetModifier(IModifyEnqueue modify)
        {
            modifier = modify;
        }

        public event EventHandler<EventArgs<MultiStepWideningItemRefProperties>> Changed
        {
            add { changedEvent.Add(value); }
            remove { changedEvent.Remove(value); }
        }

        public short Distance
        {
            get { return distance; }
            set
            {
                // Equal values return early, so re-assigning the current value records no task and
                // raises no event.
                if (distance != value)
                {
                    // The old value is passed while the field still holds it; the transaction
                    // manager only keeps it when a transaction is open.
                    AddDataTask(distance, value, MultiStepWideningItemRefProperties.Distance);
                    distance = value;
                    modifier?.SetModified();
                    CallPropertyChanged(MultiStepWideningItemRefProperties.Distance);
                }
            }
        }

        public ShapeOverlapWidthWidening ShapeOverlapWidthWidening
        {
            get { return shapeOverlapWidthWidening; }
            set
            {
                if (shapeOverlapWidthWidening != value)
                {
                    AddDataTask(shapeOverlapWidthWidening, value, MultiStepWideningItemRefProperties.ShapeOverlapWidthWidening);
                    shapeOverlapWidthWidening = value;
                    modifier?.SetModified();
                    CallPropertyChanged(MultiStepWideningItemRefProperties.ShapeOverlapWidthWidening);
                }
            }
        }

        public MultiStepSide Side
        {
            get { return side; }
            set
            {
                if (side != value)
                {
                    AddDataTask(side, value, MultiStepWideningItemRefProperties.Side);
                    side = value;
                    modifier?.SetModified();
                    CallPropertyChanged(MultiStepWideningItemRefProperties.Side);
                }
            }
        }

        public ushort Index
        {
            get { return index; }
            set
            {
                if (index != value)
                {
                    AddDataTask(index, value, MultiStepWideningItemRefProperties.Index);
                    index = value;
                    modifier?.SetModified();
                    CallPropertyChanged(MultiStepWideningItemRefProperties.Index);
                }
            }
        }

        private void CallPropertyChanged(MultiStepWideningItemRefProperties propertyId)
        {
            changedEvent.FireEvent(this, new EventArgs<MultiStepWideningItemRefProperties>(propertyId));
        }

        private void AddDataTask<T>(T oldValue, T newValue, Enum propertyId)
        {
            if (modifier != null)
            {
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, propertyId);
            }
        }

        /// <summary>
        /// Redo applies the task's NewValue and any other process type its OldValue. The value goes
        /// through the public setter, so it is recorded and announced like an edit. Tasks whose
        /// Property is of another enum type are ignored, and an unlisted member of this enum
        /// throws.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            if (dataTaskRef.Property is MultiStepWideningItemRefProperties)
            {
                switch ((MultiStepWideningItemRefProperties)dataTaskRef.Property)
                {
                    case MultiStepWideningItemRefProperties.Distance:
                        Distance = processType == ProcessType.Redo ? ((IDataTaskRef<short>)dataTaskRef).NewValue : ((IDataTaskRef<short>)dataTaskRef).OldValue;
                        break;

                    case MultiStepWideningItemRefProperties.ShapeOverlapWidthWidening:
                        ShapeOverlapWidthWidening = processType == ProcessType.Redo ? ((IDataTaskRef<ShapeOverlapWidthWidening>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeOverlapWidthWidening>)dataTaskRef).OldValue;
                        break;

                    case MultiStepWideningItemRefProperties.Index:
                        Index = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue;
                        break;

                    case MultiStepWideningItemRefProperties.Side:
                        Side = processType == ProcessType.Redo ? ((IDataTaskRef<MultiStepSide>)dataTaskRef).NewValue : ((IDataTaskRef<MultiStepSide>)dataTaskRef).OldValue;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Version 0 writes nothing and returns null, version 1 writes v plus each value that
        /// differs from its default, and any other version throws. For example, distance 5, index
        /// 0, side Left and MBot give only v=1 and s0=5.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = schema.GetVersion(A.UOV.MultiStepWidening);
            if (version != 0)
            {
                targetNode.SetAttributeValue(AttributeName.v.ToString(), version);
                if (version == 1)
                {
                    if (distance != 0)
                        targetNode.SetAttributeValue(AttributeName.s0.ToString(), distance);
                    if (shapeOverlapWidthWidening != ShapeOverlapWidthWidening.MBot)
                        targetNode.SetAttributeValue(AttributeName.s3.ToString(), shapeOverlapWidthWidening);
                    if (index != 0)
                        targetNode.SetAttributeValue(AttributeName.s4.ToString(), index);
                    if (side != MultiStepSide.Left)
                        targetNode.SetAttributeValue(AttributeName.s5.ToString(), side);
                }
                else
                    throw schema.CreateInvalidVersionException("MultiStepWidening", version);
                // Returns null instead of the node when IsContentFree reports it as empty.
                return targetNode.IsContentFree() ? null : targetNode;
            }
            return null;
        }

        /// <summary>
        /// Returns true for a version-1 node even when some values failed to parse, since those
        /// only add a ValueError. A missing or other version adds a VersionError and returns false
        /// without reading anything.
        /// </summary>
        public bool Load(XElement node)
        {
            int? nullable = node.ReadVersion(AttributeName.v);
            if (nullable.HasValue)
            {
                int num = nullable.Value;
                if (num == 1)
                {
                    // Values go straight into the fields, bypassing the setters, so loading
                    // records no undo task, marks nothing modified and raises no Changed event. An
                    // absent attribute leaves its field unchanged.
                    foreach (XAttribute attribute in node.Attributes())
                    {
                        AttributeName result;
                        // Names match ignoring case; a name that is not an AttributeName member
                        // only adds an AttributeUnknown warning.
                        if (Enum.TryParse<AttributeName>(attribute.Name.LocalName, true, out result))
                        {
                            switch (result)
                            {
                                case AttributeName.v:
                                    break;
                                case AttributeName.s0:
                                    // A failed TryParse still writes its out argument, so distance
                                    // becomes 0 and does not keep its previous value.
                                    if (!short.TryParse(attribute.Value, out distance))
                                        node.Document.Root.AddFileReport(attribute.Name.LocalName, ErrorType.ValueError, true);
                                    break;
                                // s1 is accepted and skipped without a warning.
                                case AttributeName.s1:
                                    break;
                                case AttributeName.s3:
                                    // This Enum.TryParse is case-sensitive, accepts the member
                                    // name that Save writes as well as a numeric string, and on
                                    // failure leaves the enum's default value in the field.
                                    if (!Enum.TryParse<ShapeOverlapWidthWidening>(attribute.Value, out shapeOverlapWidthWidening))
                                        node.Document.Root.AddFileReport(attribute.Name.LocalName, ErrorType.ValueError, true);
                                    break;
                                case AttributeName.s4:
                                    if (!ushort.TryParse(attribute.Value, out index))
                                        node.Document.Root.AddFileReport(attribute.Name.LocalName, ErrorType.ValueError, true);
                                    break;
                                case AttributeName.s5:
                                    if (!Enum.TryParse<MultiStepSide>(attribute.Value, out side))
                                        node.Document.Root.AddFileReport(attribute.Name.LocalName, ErrorType.ValueError, true);
                                    break;
                                default:
                                    node.Document.Root.AddFileReport(attribute.Name.LocalName, WarningType.AttributeUnknown);
                                    break;
                            }
                        }
                        else
                            node.Document.Root.AddFileReport(attribute.Name.LocalName, WarningType.AttributeUnknown);
                    }
                    return true;
                }
            }
            node.Document.Root.AddFileReport("version", ErrorType.VersionError, true);
            return false;
        }

        /// <summary>
        /// Member names are the stored attribute names, because Save writes them with ToString and
        /// Load parses them back, so renaming one changes the file format.
        /// </summary>
        private enum AttributeName
        {
            s0,
            s1,
            s3,
            s4,
            s5,
            v,
        }
    }
}
