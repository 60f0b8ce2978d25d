/*
 * Stores an image reference with its position, scale, opacity and rotation angle, plus a shape key
 * with an offset from that shape, and keeps these values tied to undo, change notification and XML
 * storage. Each property setter records an undo task, marks the owning table modified and raises
 * TableItemChanged. Process later replays those tasks by writing the fields directly. Save writes
 * only non-default values in the version 2 layout and nests the base class data in a child
 * element, while Load reads both the version 1 and version 2 layouts. CopyTo and QC duplicate the
 * state without recording tasks or raising events.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.IO.PatternData.Tables;
using A;

namespace Lanvemex.Vision
{
    internal sealed class TableItemRefBackgroundImage : FJD, ITableItemRefBackgroundImage
    {
        private Key16 imageKey;
        /// <summary>
        /// singleShapeKey, rotationAngle and the offset below are read only from the version 2
        /// layout; a version 1 load leaves them at whatever values they already hold.
        /// </summary>
        private Key16 singleShapeKey;
        private Position<double> position;
        private Position<double> midBottomOffsetToSingleShapeOriginPoint;
        private int rotationAngle;
        /// <summary>
        /// Backs the TableItemChanged event; the event accessors add and remove handlers here, and
        /// RaiseTableItemChanged calls them.
        /// </summary>
        private readonly WeakEvent tableItemChanged = new WeakEvent();
        /// <summary>
        /// Scale and opacity start at 1, and Save omits them while they equal 1, so a load that
        /// finds no such attribute keeps this 1.
        /// </summary>
        private double scaleX = 1;
        private double scaleY = 1;
        private double opacity = 1;

        /// <summary>
        /// The parent goes to the base class; QC passes null to build a detached copy.
        /// </summary>
        public TableItemRefBackgroundImage(TableRefCollectionBase parent) : base(parent)
        {
        }

        /// <summary>
        /// Builds a copy with a null parent and fills it through CopyTo with withKey true, so the
        /// key is copied along with every field.
        /// </summary>
        public override ITableItemRefBase QC()
        {
            var clone = new TableItemRefBackgroundImage(null);
            CopyTo(clone, true);
            return clone;
        }

        public ITableItemRefBackgroundImage LanvemexClone()
        {
            // The cast holds because QC always returns a TableItemRefBackgroundImage.
            return (ITableItemRefBackgroundImage)QC();
        }

        public event EventHandler<EventArgs<TableItemRefBackgroundImageProperties>> TableItemChanged
        {
            add { tableItemChanged.Add(value); }
            remove { tableItemChanged.Remove(value); }
        }

        public override TableKind Kind
        {
            get
            {
                // Save passes this kind to the schema to choose the storage version.
                return TableKind.BackgroundImages;
            }
        }

        public Key16 ImageKey
        {
            get
            {
                return imageKey;
            }
            set
            {
                // Keys compare by their Key value only, so a new Key16 with the same Key is not
                // stored and records no task.
                if (imageKey.Key != value.Key)
                {
                    // The old and new values go into the undo task before the field changes;
                    // Process later writes one or the other back.
                    RecordTaskIfTransactionIsOpen(imageKey, value,
                        TableItemRefBackgroundImageProperties.ImageKey);

                    imageKey = value;

                    // When _table is null only the modified marking is skipped; the task record
                    // and the event still happen.
                    if (_table != null)
                    {
                        _table.SetModified();
                    }

                    // The event is raised last, so handlers see the new value and a table already
                    // marked modified.
                    RaiseTableItemChanged(TableItemRefBackgroundImageProperties.ImageKey);
                }
            }
        }

        public Position<double> Position
        {
            get { return position; }
            set
            {
                // An equal position is a no-op: nothing is recorded, marked or raised.
                if (position != value)
                {
                    RecordTaskIfTransactionIsOpen(position, value,
                        TableItemRefBackgroundImageProperties.Position);

                    position = value;

                    if (_table != null)
                    {
                        _table.SetModified();
                    }

                    RaiseTableItemChanged(TableItemRefBackgroundImageProperties.Position);
                }
            }
        }

        public Key16 SingleShapeKey
        {
            get
            {
                return singleShapeKey;
            }
            set
            {
                if (singleShapeKey.Key != value.Key)
                {
                    RecordTaskIfTransactionIsOpen(singleShapeKey, value,
                        TableItemRefBackgroundImageProperties.SingleShapeKey);

                    singleShapeKey = value;

                    if (_table != null)
                    {
                        _table.SetModified();
                    }

                    RaiseTableItemChanged(TableItemRefBackgroundImageProperties.SingleShapeKey);
                }
            }
        }

        public Position<double> MidBottomOffsetToSingleShapeOriginPoint
        {
            get { return midBottomOffsetToSingleShapeOriginPoint; }
            set
            {
                if (midBottomOffsetToSingleShapeOriginPoint != value)
                {
                    RecordTaskIfTransactionIsOpen(midBottomOffsetToSingleShapeOriginPoint, value,
                        TableItemRefBackgroundImageProperties.MidBottomOffsetToSingleShapeOriginPoint);

                    midBottomOffsetToSingleShapeOriginPoint = value;

                    if (_table != null)
                    {
                        _table.SetModified();
                    }

                    RaiseTableItemChanged(
                        TableItemRefBackgroundImageProperties.MidBottomOffsetToSingleShapeOriginPoint);
                }
            }
        }

        public double ScaleX
        {
            get { return scaleX; }
            set
            {
                // double.Equals, unlike ==, treats NaN as equal to NaN, so setting NaN over NaN
                // records nothing; 0.0 and -0.0 also count as equal here.
                if (!scaleX.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(scaleX, value,
                        TableItemRefBackgroundImageProperties.ScaleX);

                    scaleX = value;

                    if (_table != null)
                    {
                        _table.SetModified();
                    }

                    RaiseTableItemChanged(TableItemRefBackgroundImageProperties.ScaleX);
                }
            }
        }

        public double ScaleY
        {
            get { return scaleY; }
            set
            {
                if (!scaleY.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(scaleY, value,
                        TableItemRefBackgroundImageProperties.ScaleY);

                    scaleY = value;

                    if (_table != null)
                    {
                        _table.SetModified();
                    }

                    RaiseTableItemChanged(TableItemRefBackgroundImageProperties.ScaleY);
                }
            }
        }

        public int RotationAngle
        {
            get { return rotationAngle; }
            set
            {
                // Any int is accepted and nothing wraps it into a range, so 370 and 10 are stored
                // as different angles.
                if (rotationAngle != value)
                {
                    RecordTaskIfTransactionIsOpen(rotationAngle, value,
                        TableItemRefBackgroundImageProperties.RotationAngle);

                    rotationAngle = value;

                    if (_table != null)
                    {
                        _table.SetModified();
                    }

                    RaiseTableItemChanged(TableItemRefBackgroundImageProperties.RotationAngle);
                }
            }
        }

        public double Opacity
        {
            get { return opacity; }
            set
            {
                // No clamping happens, so values above 1 or below 0 are stored as given.
                if (!opacity.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(opacity, value,
                        TableItemRefBackgroundImageProperties.Opacity);

                    opacity = value;

                    if (_table != null)
                    {
                        _table.SetModified();
                    }

                    RaiseTableItemChanged(TableItemRefBackgroundImageProperties.Opacity);
                }
            }
        }

        /// <summary>
        /// The decoration of a version 1 item, read from its base element (kept as loaded,
        /// written by no later version).
        /// </summary>
        public Key16 DecorationKey { get; set; }

        /// <summary>
        /// Set only by a version 1 load, from the bool attribute of the base element, alongside
        /// DecorationKey.
        /// </summary>
        public bool HasDecoration { get; set; }

        /// <summary>
        /// Throws InvalidCastException when item is not a TableItemRefBackgroundImage.
        /// </summary>
        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            CopyTo((TableItemRefBackgroundImage)item, withKey);
        }

        /// <summary>
        /// Copies the base state first, then assigns the fields directly, so the target records no
        /// undo tasks, raises no TableItemChanged and does not mark its table modified.
        /// </summary>
        public void CopyTo(TableItemRefBackgroundImage item, bool withKey = false)
        {
            base.CopyBaseTo(item, withKey);

            item.imageKey = imageKey;
            item.position = position;
            item.scaleX = scaleX;
            item.scaleY = scaleY;
            item.opacity = opacity;
            item.rotationAngle = rotationAngle;
            item.singleShapeKey = singleShapeKey;
            item.midBottomOffsetToSingleShapeOriginPoint = midBottomOffsetToSingleShapeOriginPoint;
        }

        protected override void OnPropertyChanged(TableItemRefBaseProperty propertyType)
        {
            // Maps a base property to this class's enum by name, so each base property name must
            // also exist in TableItemRefBackgroundImageProperties; otherwise Enum.Parse throws
            // ArgumentException.
            RaiseTableItemChanged((TableItemRefBackgroundImageProperties)Enum.Parse(
                typeof(TableItemRefBackgroundImageProperties), propertyType.ToString()));
        }

        private void RaiseTableItemChanged(TableItemRefBackgroundImageProperties propertyType)
        {
            // Handlers receive this item as the sender and the changed property in the event args.
            tableItemChanged.FireEvent(this, new EventArgs<TableItemRefBackgroundImageProperties>(propertyType));
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // A schema version of 0 stores nothing and returns null. Version 2 is the only one
            // written, and any other nonzero version throws InvalidOperationException, so version
            // 1 can be read but never written.
            if (schema.GetVersion(Kind) != 0)
            {
                var ver = schema.GetVersion(Kind);
                switch (ver)
                {
                    case 2:
                        // Each attribute is written only when it differs from its default: zero
                        // key, default position, scale or opacity 1, angle 0. For example, an item
                        // whose only change is ScaleX 2 gets one scale attribute plus the version
                        // attribute.
                        if (imageKey.Key != 0)
                            targetNode.SetAttributeValue(HFS.acqt(187192), imageKey);
                        if (position != default(Position<double>))
                            targetNode.SetAttributeValue(HFS.acqt(187197), position);
                        if (!scaleX.Equals(1d))
                            targetNode.SetAttributeValue(HFS.acqt(187202), scaleX);
                        if (!scaleY.Equals(1d))
                            targetNode.SetAttributeValue(HFS.acqt(187207), scaleY);
                        if (!opacity.Equals(1d))
                            targetNode.SetAttributeValue(HFS.acqt(187212), opacity);
                        if (rotationAngle != 0)
                            targetNode.SetAttributeValue(HFS.acqt(187217), rotationAngle);
                        if (singleShapeKey.Key != 0)
                            targetNode.SetAttributeValue(HFS.acqt(187222), singleShapeKey);
                        if (midBottomOffsetToSingleShapeOriginPoint != default(Position<double>))
                            targetNode.SetAttributeValue(HFS.acqt(187227), midBottomOffsetToSingleShapeOriginPoint);

                        // The base class writes into a new child element; XContainer.Add ignores
                        // null, so no child is added when base.Save returns null.
                        targetNode.Add(base.Save(schema, new XElement(HFS.acqt(187292))));

                        // The version attribute is added only when something else was written or
                        // the node belongs to a document, so an all-default detached item stays
                        // empty.
                        if (targetNode.HasAttributes || targetNode.HasElements || targetNode.Document != null)
                        {
                            targetNode.SetAttributeValue(HFS.acqt(302), ver);
                        }

                        break;
                    default:
                        throw new InvalidOperationException(
                            string.Concat(GetType().Name, HFS.acqt(70800), ver));
                }

                // An empty node yields null instead of the element; a node in a document always
                // has the version attribute by now and is returned.
                return targetNode.HasAttributes || targetNode.HasElements ? targetNode : null;
            }

            return null;
        }

        public override bool Load(XElement node)
        {
            var version = node.ReadVersion(HFS.acqt(302));
            // Without a version the item cannot be read, so the error is recorded and loading
            // stops with false.
            if (!version.HasValue)
            {
                AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.MissingVersion, false);
                return false;
            }

            switch (version.Value)
            {
                // The version 1 layout holds only image key, position, scales and opacity as
                // attributes.
                case 1:
                    {
                        // A malformed value is reported through AddError with a false last
                        // argument, and reading goes on with the next attribute; an unknown
                        // attribute other than the version one only adds a warning.
                        foreach (var attribute in node.Attributes())
                        {
                            var name = attribute.Name.LocalName;
                            if (name == HFS.acqt(187192))
                            {
                                if (!Key16.TryParse(attribute.Value, out imageKey))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidKey16, false);
                                }
                            }
                            else if (name == HFS.acqt(187197))
                            {
                                if (!Position<double>.TryParse(attribute.Value, out position))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidPosition, false);
                                }
                            }
                            else if (name == HFS.acqt(187202))
                            {
                                // On failure double.TryParse writes 0 to the field, so a malformed
                                // scale leaves 0 rather than the default 1; the same holds for
                                // opacity.
                                if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out scaleX))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidDouble, false);
                                }
                            }
                            else if (name == HFS.acqt(187207))
                            {
                                if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out scaleY))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidDouble, false);
                                }
                            }
                            else if (name == HFS.acqt(187212))
                            {
                                if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out opacity))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidDouble, false);
                                }
                            }
                            else if (name != HFS.acqt(302))
                            {
                                AddWarning(node.Name.LocalName, name, WarningType.NotRecognizedAttribute);
                            }
                        }

                        // In version 1 the base element carries decoration data rather than base
                        // class state, and base.Load is not called for this layout.
                        foreach (var element in node.Elements())
                        {
                            if (element.Name.LocalName == HFS.acqt(187292))
                            {
                                foreach (var attribute in element.Attributes())
                                {
                                    var name = attribute.Name.LocalName;
                                    if (name == HFS.acqt(187192))
                                    {
                                        Key16 key;
                                        // A bad decoration key or flag is reported with a true
                                        // last argument and aborts the load with false, unlike the
                                        // attribute errors above.
                                        if (!Key16.TryParse(attribute.Value, out key))
                                        {
                                            AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.NotValidKey16, true);
                                            return false;
                                        }

                                        DecorationKey = key;
                                    }
                                    else if (name == HFS.acqt(187212))
                                    {
                                        bool value;
                                        // Both this bool and the outer opacity attribute use the
                                        // name from HFS.acqt(187212); here it is parsed as a bool.
                                        if (!bool.TryParse(attribute.Value, out value))
                                        {
                                            AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.NotValidBool, true);
                                            return false;
                                        }

                                        HasDecoration = value;
                                    }
                                }
                            }
                            else
                            {
                                AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.NotRecognizedElement);
                            }

                            return true;
                        }

                        return true;
                    }

                // The version 2 layout adds rotation angle, shape key and offset, parsed the same
                // way as the version 1 attributes.
                case 2:
                    {
                        foreach (var attribute in node.Attributes())
                        {
                            var name = attribute.Name.LocalName;
                            if (name == HFS.acqt(187192))
                            {
                                if (!Key16.TryParse(attribute.Value, out imageKey))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidKey16, false);
                                }
                            }
                            else if (name == HFS.acqt(187197))
                            {
                                if (!Position<double>.TryParse(attribute.Value, out position))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidPosition, false);
                                }
                            }
                            else if (name == HFS.acqt(187202))
                            {
                                if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out scaleX))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidDouble, false);
                                }
                            }
                            else if (name == HFS.acqt(187207))
                            {
                                if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out scaleY))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidDouble, false);
                                }
                            }
                            else if (name == HFS.acqt(187212))
                            {
                                if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out opacity))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidDouble, false);
                                }
                            }
                            else if (name == HFS.acqt(187217))
                            {
                                // int.TryParse sets rotationAngle to 0 when the text is not an
                                // int.
                                if (!int.TryParse(attribute.Value, out rotationAngle))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidInt, false);
                                }
                            }
                            else if (name == HFS.acqt(187222))
                            {
                                if (!Key16.TryParse(attribute.Value, out singleShapeKey))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidKey16, false);
                                }
                            }
                            else if (name == HFS.acqt(187227))
                            {
                                if (!Position<double>.TryParse(attribute.Value, out midBottomOffsetToSingleShapeOriginPoint))
                                {
                                    AddError(node.Name.LocalName, attribute.ToString(), ErrorType.NotValidPosition, false);
                                }
                            }
                            else if (name != HFS.acqt(302))
                            {
                                AddWarning(node.Name.LocalName, name, WarningType.NotRecognizedAttribute);
                            }
                        }

                        // Each base element is handed to base.Load, and a failure there ends the
                        // load with false; any other element only adds a warning.
                        foreach (var element in node.Elements())
                        {
                            if (element.Name.LocalName == HFS.acqt(187292))
                            {
                                if (!base.Load(element))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.NotRecognizedElement);
                            }
                        }

                        break;
                    }

                default:
                    // An unsupported version is reported through AddError with a false last
                    // argument; no field changes, and the method still returns true.
                    AddError(node.Name.LocalName, HFS.acqt(305), ErrorType.NotSupportedVersion, false);
                    break;
            }

            // false comes only from a missing version, a bad version 1 decoration value or a
            // failing base.Load.
            return true;
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base class processes the task first, so tasks for base properties are handled
            // there.
            base.Process(dataTaskRef, processType);
            // A task whose property is not of this enum gives null here, and the method ends after
            // the base step.
            var propertyType = dataTaskRef.Property as TableItemRefBackgroundImageProperties?;
            if (!propertyType.HasValue)
            {
                return;
            }

            // Redo writes the task's NewValue and any other process type writes OldValue. The
            // fields are written directly rather than through the setters, so replaying records no
            // new task, does not mark the table modified and raises no TableItemChanged. Each cast
            // must match the type the setter recorded, for example double for ScaleX.
            switch (propertyType.Value)
            {
                case TableItemRefBackgroundImageProperties.ImageKey:
                    imageKey = processType == ProcessType.Redo
                        ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue
                        : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                    return;
                case TableItemRefBackgroundImageProperties.Position:
                    position = processType == ProcessType.Redo
                        ? ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue
                        : ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue;
                    return;
                case TableItemRefBackgroundImageProperties.ScaleX:
                    scaleX = processType == ProcessType.Redo
                        ? ((IDataTaskRef<double>)dataTaskRef).NewValue
                        : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                    return;
                case TableItemRefBackgroundImageProperties.ScaleY:
                    scaleY = processType == ProcessType.Redo
                        ? ((IDataTaskRef<double>)dataTaskRef).NewValue
                        : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                    return;
                case TableItemRefBackgroundImageProperties.Opacity:
                    opacity = processType == ProcessType.Redo
                        ? ((IDataTaskRef<double>)dataTaskRef).NewValue
                        : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                    return;
                case TableItemRefBackgroundImageProperties.RotationAngle:
                    rotationAngle = processType == ProcessType.Redo
                        ? ((IDataTaskRef<int>)dataTaskRef).NewValue
                        : ((IDataTaskRef<int>)dataTaskRef).OldValue;
                    return;
                case TableItemRefBackgroundImageProperties.SingleShapeKey:
                    singleShapeKey = processType == ProcessType.Redo
                        ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue
                        : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                    return;
                case TableItemRefBackgroundImageProperties.MidBottomOffsetToSingleShapeOriginPoint:
                    midBottomOffsetToSingleShapeOriginPoint = processType == ProcessType.Redo
                        ? ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue
                        : ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue;
                    return;
                default:
                    // Reached for an enum value that has no case here.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
