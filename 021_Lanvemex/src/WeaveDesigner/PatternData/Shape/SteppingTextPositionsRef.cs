/*
 * Holds five integer positions that belong to a shape element and keeps them in step with undo,
 * change notification and XML storage. Each property setter skips equal values. Otherwise it
 * passes the old and new value to the transaction manager, stores the value, marks the parent
 * shape modified and raises Changed. Process replays one recorded task by assigning the task's old
 * or new value through that same setter. Save writes the set positions as attributes when storage
 * is Native, and Load parses them straight back into the fields.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Dalranix.Cps.Vision.Components.PatternData;
using System;
using System.Xml.Linq;


namespace WeaveDesigner.PatternData.Shape
{
    /// <summary>
    /// Identity for undo is this instance itself, since it is what gets handed to the transaction
    /// manager alongside each value pair.
    /// </summary>
    sealed class SteppingTextPositionsRef : ISteppingTextPositionsRef
    {

        /// <summary>
        /// May be null; every setter calls SetModified through ?. so a position set without a
        /// parent shape still changes and still raises Changed.
        /// </summary>
        readonly ShapeElement parentShape;

        public SteppingTextPositionsRef(ShapeElement parentConverter)
        {
            parentShape = parentConverter;
        }


        #region ISteppingTextPositionsRef implementation.

        /// <summary>
        /// A field that is still null is left out by Save, so only positions that were set or
        /// loaded appear in the stored XML.
        /// </summary>
        private Position<int> startPosition;
        private Position<int> geometryPosition;
        private Position<int> endPosition;
        private Position<int> shapeMarkPosition;
        private Position<int> knittingRangePosition;

        #region IDataContractRef members

        /// <summary>
        /// Applies one recorded change back onto this object, choosing the target property from the
        /// task's Property value.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The as-cast yields null when Property is not a SteppingTextPositionsRefProperties
            // value, and then the task is ignored without error.
            var properties = dataTaskRef.Property as SteppingTextPositionsRefProperties?;

            if (properties.HasValue)
            {

                // Each case casts the task to IDataTaskRef<Position<int>>, so a task carrying any
                // other value type throws InvalidCastException here.
                switch (properties)
                {
                    case (SteppingTextPositionsRefProperties.StartPosition):
                        // Undo applies the task's old value and any other process type
                        // applies its new value; assigning through the property records the
                        // change again and raises the usual notifications.
                        StartPosition = processType == ProcessType.Undo ? ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue : ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue;
                        break;

                    case (SteppingTextPositionsRefProperties.GeometryPosition):
                        GeometryPosition = processType == ProcessType.Undo ? ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue : ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue;
                        break;

                    case (SteppingTextPositionsRefProperties.EndPosition):
                        EndPosition = processType == ProcessType.Undo ? ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue : ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue;
                        break;

                    case (SteppingTextPositionsRefProperties.ShapeMarkPosition):
                        ShapeMarkPosition = processType == ProcessType.Undo ? ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue : ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue;
                        break;

                    case (SteppingTextPositionsRefProperties.KnittingRangePosition):
                        KnittingRangePosition = processType == ProcessType.Undo ? ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue : ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue;
                        break;

                    // Only an enum value outside the five known properties reaches this point.
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns quietly when no TransactionManager instance exists, so the value is still stored
        /// and announced but nothing is recorded.
        /// </summary>
        private void AddDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum property)
        {
            var transactionManager = TransactionManager.Instance;
            if (transactionManager == null)
                return;

            transactionManager.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
        }

        #region ISteppingTextPositionsRef members

        public Position<int> StartPosition {
            get { return startPosition; }
            set
            {
                // An assignment that compares equal under != records nothing, leaves the parent
                // unmodified and raises no event, so undo replays of unchanged values are no-ops.
                if (startPosition != value)
                {

                    // Recording comes before the assignment so the field still holds the prior
                    // value passed as oldValue.
                    AddDataTaskElementIfTransactionIsOpen(startPosition, value, SteppingTextPositionsRefProperties.StartPosition);

                    startPosition = value;
                    // Marking the parent comes before OnChanged, so handlers of Changed already
                    // see the shape flagged as modified.
                    parentShape?.SetModified();
                    OnChanged(SteppingTextPositionsRefProperties.StartPosition);
                }
            }
        }

        public Position<int> GeometryPosition {

            get { return geometryPosition; }
            set {
                if (geometryPosition != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(geometryPosition, value, SteppingTextPositionsRefProperties.GeometryPosition);
                    
                    geometryPosition = value;
                    parentShape?.SetModified();
                    OnChanged(SteppingTextPositionsRefProperties.GeometryPosition);
                }
            }
        }

        public Position<int> EndPosition {

            get {  return endPosition;  }
            set {
                if (endPosition != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(endPosition, value, SteppingTextPositionsRefProperties.EndPosition);
                    endPosition = value;
                    parentShape?.SetModified();
                    OnChanged(SteppingTextPositionsRefProperties.EndPosition);
                }
            }
        }

        public Position<int> ShapeMarkPosition {

            get {  return shapeMarkPosition;  }
            set {
                if (shapeMarkPosition != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(shapeMarkPosition, value, SteppingTextPositionsRefProperties.ShapeMarkPosition);
                    shapeMarkPosition = value;
                    parentShape?.SetModified();
                    OnChanged(SteppingTextPositionsRefProperties.ShapeMarkPosition);
                }
            }
        }

        public Position<int> KnittingRangePosition {

            get {  return knittingRangePosition;  }
            set {
                if (knittingRangePosition != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(knittingRangePosition, value, SteppingTextPositionsRefProperties.KnittingRangePosition);
                    knittingRangePosition = value;
                    parentShape?.SetModified();
                    OnChanged(SteppingTextPositionsRefProperties.KnittingRangePosition);
                }
            }

        }

        /// <summary>
        /// Assigns through the target's public setters, so each value that differs on the target is
        /// recorded there, marks the target's parent and raises the target's Changed; a null target
        /// throws NullReferenceException.
        /// </summary>
        public void CopyTo(ISteppingTextPositionsRef target)
        {
            target.StartPosition = startPosition;
            target.GeometryPosition = geometryPosition;
            target.EndPosition = endPosition;
            target.ShapeMarkPosition = shapeMarkPosition;
            target.KnittingRangePosition = knittingRangePosition;
        }

        /// <summary>
        /// Handlers receive the property that changed, not its value, and must read the property to
        /// get it.
        /// </summary>
        private void OnChanged(SteppingTextPositionsRefProperties property)
        {
            weakEvent.FireEvent(this, new EventArgs<SteppingTextPositionsRefProperties>(property));
        }

        /// <summary>
        /// Subscriptions are kept by weakEvent rather than a normal delegate field, and OnChanged
        /// fires through it.
        /// </summary>
        public event EventHandler<EventArgs<SteppingTextPositionsRefProperties>> Changed { add { weakEvent.Add(value); } remove { weakEvent.Remove(value); } }

        private readonly WeakEvent weakEvent = new WeakEvent();



        #endregion


        /// <summary>
        /// Returns null when the schema's version for SteppingTextPositions is None, so no element
        /// is produced for it.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var storageType = (StorageType)schema.GetVersion(StorageComponent.SteppingTextPositions);
            if (storageType == StorageType.None)
            {
                return null;
            }
            else if (storageType == StorageType.Native)
            {
                if (startPosition != null)
                {
                    // The attribute holds the position's text form, which Load later hands to
                    // Position<int>.TryParse, so the two formats must match.
                    targetNode.SetAttributeValue(nameof(StartPosition), startPosition);
                }
                if (geometryPosition != null)
                {
                    targetNode.SetAttributeValue(nameof(GeometryPosition), geometryPosition);
                }
                if (endPosition != null)
                {
                    targetNode.SetAttributeValue(nameof(EndPosition), endPosition);
                }
                if (shapeMarkPosition != null)
                {
                    targetNode.SetAttributeValue(nameof(ShapeMarkPosition), shapeMarkPosition);
                }
                if (knittingRangePosition != null)
                {
                    targetNode.SetAttributeValue(nameof(KnittingRangePosition), knittingRangePosition);
                }
                // HasAttributes looks at the whole node, so a node that arrived with attributes
                // gets the StorageType marker even when all five positions are null.
                if (targetNode.HasAttributes)
                    targetNode.SetAttributeValue(nameof(StorageType), storageType);
                    
            }
            else
                throw new NotImplementedException(GetType().Name + $".{nameof(Save)}.{nameof(storageType)} not implemented value " + storageType);
           
            // With all five positions null on an attribute-free node the result is null; any
            // schema version other than None or Native throws before this point.
            return targetNode.HasAttributes ? targetNode : null;

        }

        /// <summary>
        /// Fields whose attribute is absent keep their current values; Load does not reset them
        /// first.
        /// </summary>
        public bool Load(XElement node)
        {
            // A missing or unparseable StorageType attribute gives null here, and the method
            // returns false without touching any field.
            StorageType? type = Enum.TryParse(node.Attribute(nameof(StorageType))?.Value, out StorageType storedType) ? storedType : null;
            if (type is null)
            {
                return false;
            }

            // Any parsed type other than Native is reported as an error, but the method still
            // returns true.
            if (type == StorageType.Native)
            {
                // Attributes are handled in document order, and one bad value does not stop the
                // rest from loading.
                foreach (var attribute in node.Attributes())
                {
                    var qName = attribute.Name.LocalName;
                    switch (qName)
                    {
                        case (nameof(StartPosition)):
                            // TryParse writes straight into the field, so loading bypasses the
                            // setter: nothing is recorded for undo, the parent shape is not
                            // notified and Changed is not raised.
                            if (!Position<int>.TryParse(attribute.Value, out startPosition))
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidValueInvalidAlpha, true);
                            break;
                        case (nameof(GeometryPosition)):
                            if (!Position<int>.TryParse(attribute.Value, out geometryPosition))
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidValueInvalidAlpha, true);
                            break;
                        case (nameof(EndPosition)):
                            if (!Position<int>.TryParse(attribute.Value, out endPosition))
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidValueInvalidAlpha, true);
                            break;
                        case (nameof(ShapeMarkPosition)):
                            if (!Position<int>.TryParse(attribute.Value, out shapeMarkPosition))
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidValueInvalidAlpha, true);
                            break;
                        case (nameof(KnittingRangePosition)):
                            if (!Position<int>.TryParse(attribute.Value, out knittingRangePosition))
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidValueInvalidAlpha, true);
                            break;

                        // The marker written by Save is known and needs no handling here.
                        case (nameof(StorageType)):
                            break;

                        // An unexpected attribute name only adds a warning, and loading carries
                        // on.
                        default:
                            FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, FileReport.WarningType.UnknownTag);
                            break;
                    }
                }

            }
            else
                FileReport.AddError(node.Name.LocalName, nameof(type), FileReport.ErrorType.InvalidAttributeValue, true);

            // True means a StorageType was read, not that every position parsed; parse failures
            // appear only in FileReport.
            return true;
        }

#endregion
    }
}
