/*
 * Holds the dimensioning settings of one table item (a fabric piece key, an orientation flag,
 * optional measurement and formula keys, and a shape type control id) together with two owned
 * lists of size-specific and concrete dimensioning children. Property setters and the Add and
 * Remove methods of both lists follow the same order: compare, call ZA with the old and new
 * values, change state, call SetModified on cap when it is non-null, then raise the matching
 * event. Process applies the old or new value of an IDataTaskRef for undo or redo, either by
 * writing fields directly or by calling back into the public Add and Remove methods. SetTable
 * reattaches the children whenever the item's bundle changes. Save and Load round-trip the item
 * through XML in the V5_2 layout, with the base data nested in a pb child, and CopyTo and QC
 * deep-copy the children through their own CopyTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;
using SizeSpecificDimensioningData = Lanvemex.Vision.DataManagers.V12.TableData.GDD;
using ConcreteDimensioningData = Lanvemex.Vision.DataManagers.V12.TableData.QDD;

namespace Game.Data.PatternData.Tables
{
    internal sealed partial class TableItemRefDimensioning : FJD, ITableItemRefDimensioning
    {
        /// <summary>
        /// Compared and saved by its Key member only; a Key of 0 is left out of the saved XML.
        /// </summary>
        private Key16 m_zFabricPieceKey;
        /// <summary>
        /// Saved only when true, so a missing t1 attribute leaves the field as it was, which is
        /// false for a new item.
        /// </summary>
        private bool m_bIsHorizontal;
        /// <summary>
        /// Null means unset: Save writes t3 only when this has a value, and Load assigns it only
        /// after a successful parse.
        /// </summary>
        private Key16? m_zMeasurementKey;
        /// <summary>
        /// Same null handling as the measurement key, stored under t4.
        /// </summary>
        private Key16? m_zFormulaKey;
        /// <summary>
        /// Guid.Empty is not written as t2, so an item with that value loads back with whatever the
        /// field already held.
        /// </summary>
        private Guid m_guidShapeTypeControlId;

        /// <summary>
        /// Backing stores for the three public events below; the event accessors only forward
        /// handlers to them, and the private senders fire them.
        /// </summary>
        private readonly WeakEvent m_cTableItemChangedEvent = new WeakEvent();
        private readonly WeakEvent m_hpSizeSpecificDimensioningDataCollectionChanged = new WeakEvent();
        private readonly WeakEvent m_hpConcreteDimensioningDataCollectionChanged = new WeakEvent();

        /// <summary>
        /// Owned children. While attached, each entry's SetData points back at this item; removed
        /// entries get SetData(null). Duplicates aren't rejected.
        /// </summary>
        private readonly List<SizeSpecificDimensioningData> m_cSizeSpecificDimensioningDataCollection =
            new List<SizeSpecificDimensioningData>();

        /// <summary>
        /// Kept alongside the size-specific list with the same attach, detach and event handling.
        /// </summary>
        private readonly List<ConcreteDimensioningData> m_cConcreteDimensioningDataCollection =
            new List<ConcreteDimensioningData>();

        /// <summary>
        /// The bundle goes straight to the base; QC passes null here to build a detached copy.
        /// </summary>
        public TableItemRefDimensioning(global::A.TableRefCollectionBase cBundle) : base(cBundle)
        {
        }

        /// <summary>
        /// Builds a duplicate with a null bundle and copies every field and a deep copy of both
        /// child lists into it; withKey is passed to CopyBaseTo as false.
        /// </summary>
        public override ITableItemRefBase QC()
        {
            var myDim = new TableItemRefDimensioning(null);
            CopyTo(myDim, false);
            return myDim;
        }

        /// <summary>
        /// Hides the base clone method with a typed result; the cast can't fail because QC always
        /// builds a TableItemRefDimensioning.
        /// </summary>
        public new ITableItemRefDimensioning LanvemexClone()
        {
            return (ITableItemRefDimensioning)QC();
        }


        /// <summary>
        /// Raised after a setter has stored the new value, so handlers read the updated property.
        /// OnPropertyChanged also raises it for base properties.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefDimensioningProperties>> TableItemChanged
        {
            add => m_cTableItemChangedEvent.Add(value);
            remove => m_cTableItemChangedEvent.Remove(value);
        }

        /// <summary>
        /// Raised once per added or removed child, after the list has changed; the ClearAll methods
        /// raise it once per child they remove.
        /// </summary>
        public event EventHandler<EventArgs<SizeSpecificDimensioningDataChangeType, ISizeSpecificDimensioningData>> SizeSpecificDimensioningDataCollectionChanged
        {
            add => m_hpSizeSpecificDimensioningDataCollectionChanged.Add(value);
            remove => m_hpSizeSpecificDimensioningDataCollectionChanged.Remove(value);
        }

        public event EventHandler<EventArgs<ConcreteDimensioningDataChangeType, IConcreteDimensioningData>> ConcreteDimensioningDataCollectionChanged
        {
            add => m_hpConcreteDimensioningDataCollectionChanged.Add(value);
            remove => m_hpConcreteDimensioningDataCollectionChanged.Remove(value);
        }

        public override TableKind Kind => TableKind.Dimensioning;



        /// <summary>
        /// Runs the base first, then reattaches both child lists: a null bundle detaches every
        /// child with SetData(null), and any other bundle makes this item their owner. Add applies
        /// the same choice using cap, so a child added while cap is null is only attached here.
        /// </summary>
        internal override void SetTable(global::A.TableRefCollectionBase cBundle)
        {
            base.SetTable(cBundle);
            foreach (var myTie in m_cSizeSpecificDimensioningDataCollection)
            {
                myTie.SetData(cBundle == null ? null : this);
            }

            foreach (var myTie in m_cConcreteDimensioningDataCollection)
            {
                myTie.SetData(cBundle == null ? null : this);
            }
        }

        public Key16 FabricPieceKey
        {
            get => m_zFabricPieceKey;
            set
            {
                // Only Key is compared, so assigning a Key16 whose Key matches the current one
                // changes nothing and raises no event.
                if (m_zFabricPieceKey.Key != value.Key)
                {
                    // ZA receives the old value before the field is overwritten; swapping this
                    // line with the assignment would pass the new value twice.
                    ZA(m_zFabricPieceKey, value, TableItemRefDimensioningProperties.FabricPieceKey);
                    m_zFabricPieceKey = value;
                    cap?.SetModified();
                    // Fired last, after the field is stored, so handlers that read the property
                    // get the new value.
                    NotifyPropertyChange(TableItemRefDimensioningProperties.FabricPieceKey);
                }
            }
        }

        public bool IsHorizontal
        {
            get => m_bIsHorizontal;
            set
            {
                if (m_bIsHorizontal != value)
                {
                    ZA(m_bIsHorizontal, value, TableItemRefDimensioningProperties.IsHorizontal);
                    m_bIsHorizontal = value;
                    cap?.SetModified();
                    NotifyPropertyChange(TableItemRefDimensioningProperties.IsHorizontal);
                }
            }
        }

        public Key16? MeasurementKey
        {
            get => m_zMeasurementKey;
            set
            {
                // Nullable Equals: null to null is no change, null to a value or back to null is a
                // change, and two values defer to Key16.Equals.
                if (!m_zMeasurementKey.Equals(value))
                {
                    ZA(m_zMeasurementKey, value, TableItemRefDimensioningProperties.MeasurementKey);
                    m_zMeasurementKey = value;
                    cap?.SetModified();
                    NotifyPropertyChange(TableItemRefDimensioningProperties.MeasurementKey);
                }
            }
        }

        public Key16? FormulaKey
        {
            get => m_zFormulaKey;
            set
            {
                if (!m_zFormulaKey.Equals(value))
                {
                    ZA(m_zFormulaKey, value, TableItemRefDimensioningProperties.FormulaKey);
                    m_zFormulaKey = value;
                    cap?.SetModified();
                    NotifyPropertyChange(TableItemRefDimensioningProperties.FormulaKey);
                }
            }
        }

        public Guid ShapeTypeControlId
        {
            get => m_guidShapeTypeControlId;
            set
            {
                if (m_guidShapeTypeControlId != value)
                {
                    ZA(m_guidShapeTypeControlId, value,
                        TableItemRefDimensioningProperties.ShapeTypeControlId);
                    m_guidShapeTypeControlId = value;
                    cap?.SetModified();
                    NotifyPropertyChange(TableItemRefDimensioningProperties.ShapeTypeControlId);
                }
            }
        }


        /// <summary>
        /// AsEnumerable returns the list itself typed as IEnumerable, not a snapshot. Adding or
        /// removing while a caller enumerates it makes the List enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<ISizeSpecificDimensioningData> SizeSpecificDimensioningDataCollection =>
            m_cSizeSpecificDimensioningDataCollection.AsEnumerable();

        /// <summary>
        /// Only constructs a detached child. It is not in the list until it is passed to
        /// AddSizeSpecificDimensioningData, as Load and CopyTo do.
        /// </summary>
        public ISizeSpecificDimensioningData CreateSizeSpecificDimensioningData()
        {
            return new SizeSpecificDimensioningData(null);
        }

        /// <summary>
        /// Accepts only the SizeSpecificDimensioningData type. A null value or any other
        /// ISizeSpecificDimensioningData implementation falls through silently, with no event. The
        /// same instance can be added twice.
        /// </summary>
        public void AddSizeSpecificDimensioningData(ISizeSpecificDimensioningData value)
        {
            if (value is SizeSpecificDimensioningData myData)
            {
                // The child points back at this item only when cap is non-null; otherwise it stays
                // detached until SetTable gets a non-null bundle.
                myData.SetData(cap == null ? null : this);
                ZA(null, myData, SizeSpecificDimensioningDataChangeType.Added);
                m_cSizeSpecificDimensioningDataCollection.Add(myData);
                cap?.SetModified();
                // Raised after the list holds the item, so handlers that enumerate the collection
                // see it.
                InternalSendSizeSpecificDimensioningDataCollectionChanged(SizeSpecificDimensioningDataChangeType.Added,
                    myData);
            }
        }

        /// <summary>
        /// Returns false for null, for another implementation type, or for an item not in the list.
        /// If the item was added twice, List.Remove drops only its first occurrence.
        /// </summary>
        public bool RemoveSizeSpecificDimensioningData(ISizeSpecificDimensioningData value)
        {
            if (value is SizeSpecificDimensioningData myData)
            {
                if (m_cSizeSpecificDimensioningDataCollection.Remove(myData))
                {
                    ZA(myData, null, SizeSpecificDimensioningDataChangeType.Removed);
                    // Detached only after ZA has received it as the old value.
                    myData.SetData(null);
                    cap?.SetModified();
                    InternalSendSizeSpecificDimensioningDataCollectionChanged(
                        SizeSpecificDimensioningDataChangeType.Removed, myData);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ToList takes a snapshot because each removal modifies the list, and removing while
        /// enumerating the live List would throw. Every child goes through the normal remove path,
        /// so each one gets its own ZA call and Removed event.
        /// </summary>
        public void ClearAllSizeSpecificDimensioningData()
        {
            m_cSizeSpecificDimensioningDataCollection.ToList().ForEach(RemoveSizeSpecificDimensioningDataItem);
        }

        /// <summary>
        /// Live view of the list, with the same enumeration rule as the size-specific collection.
        /// </summary>
        public IEnumerable<IConcreteDimensioningData> ConcreteDimensioningDataCollection =>
            m_cConcreteDimensioningDataCollection.AsEnumerable();

        public IConcreteDimensioningData CreateConcreteDimensioningData()
        {
            return new ConcreteDimensioningData(null);
        }

        /// <summary>
        /// Same rules as the size-specific add: only ConcreteDimensioningData instances are taken,
        /// and nulls and other types are ignored without an event.
        /// </summary>
        public void AddConcreteDimensioningData(IConcreteDimensioningData value)
        {
            if (value is ConcreteDimensioningData myData)
            {
                myData.SetData(cap == null ? null : this);
                ZA(null, myData, ConcreteDimensioningDataChangeType.Added);
                m_cConcreteDimensioningDataCollection.Add(myData);
                cap?.SetModified();
                InternalSendConcreteDimensioningDataCollectionChanged(ConcreteDimensioningDataChangeType.Added, myData);
            }
        }

        public bool RemoveConcreteDimensioningData(IConcreteDimensioningData value)
        {
            if (value is ConcreteDimensioningData myData)
            {
                if (m_cConcreteDimensioningDataCollection.Remove(myData))
                {
                    ZA(myData, null, ConcreteDimensioningDataChangeType.Removed);
                    myData.SetData(null);
                    cap?.SetModified();
                    InternalSendConcreteDimensioningDataCollectionChanged(ConcreteDimensioningDataChangeType.Removed,
                        myData);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Snapshot for the same reason as in ClearAllSizeSpecificDimensioningData.
        /// </summary>
        public void ClearAllConcreteDimensioningData()
        {
            m_cConcreteDimensioningDataCollection.ToList().ForEach(RemoveConcreteDimensioningDataItem);
        }


        /// <summary>
        /// The cast throws InvalidCastException when item is a different table item type.
        /// </summary>
        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            CopyTo((TableItemRefDimensioning)item, withKey);
        }

        /// <summary>
        /// Scalar fields are written straight into the target's fields, so for them the target
        /// calls no ZA and raises no TableItemChanged. Both child lists are then replaced. The
        /// target's existing children are removed through its public remove path, which does raise
        /// events. Each source child is then copied into a fresh child created by the target and
        /// added in source order.
        /// </summary>
        public void CopyTo(TableItemRefDimensioning item, bool withKey = false)
        {
            CopyBaseTo(item, withKey);
            item.m_zFabricPieceKey = m_zFabricPieceKey;
            item.m_bIsHorizontal = m_bIsHorizontal;
            item.m_zMeasurementKey = m_zMeasurementKey;
            item.m_zFormulaKey = m_zFormulaKey;
            item.m_guidShapeTypeControlId = m_guidShapeTypeControlId;
            // Clearing first keeps copies from piling onto children the target already had;
            // without it, copying the same source twice would double both lists.
            item.ClearAllSizeSpecificDimensioningData();
            foreach (var myTie in m_cSizeSpecificDimensioningDataCollection)
            {
                var myTargetTie = item.CreateSizeSpecificDimensioningData();
                // The copy runs from source into target: the new child receives this child's data
                // before it is attached to the target.
                myTie.CopyTo(myTargetTie);
                item.AddSizeSpecificDimensioningData(myTargetTie);
            }

            item.ClearAllConcreteDimensioningData();
            foreach (var myTie in m_cConcreteDimensioningDataCollection)
            {
                var myTargetTie = item.CreateConcreteDimensioningData();
                myTie.CopyTo(myTargetTie);
                item.AddConcreteDimensioningData(myTargetTie);
            }
        }

        /// <summary>
        /// Maps a base property to this class's enum by name, so TableItemRefDimensioningProperties
        /// must contain a member spelled like each base property that reaches this method.
        /// Enum.Parse throws ArgumentException for a name it can't find.
        /// </summary>
        protected override void OnPropertyChanged(TableItemRefBaseProperty eProperty)
        {
            NotifyPropertyChange((TableItemRefDimensioningProperties)Enum.Parse(
                typeof(TableItemRefDimensioningProperties), eProperty.ToString()));
        }

        /// <summary>
        /// Fires TableItemChanged for both the setters and OnPropertyChanged.
        /// </summary>
        private void NotifyPropertyChange(TableItemRefDimensioningProperties eProperty)
        {
            m_cTableItemChangedEvent.FireEvent(this, new EventArgs<TableItemRefDimensioningProperties>(eProperty));
        }


        private void InternalSendSizeSpecificDimensioningDataCollectionChanged(
            SizeSpecificDimensioningDataChangeType eChangeType, ISizeSpecificDimensioningData cSrc)
        {
            m_hpSizeSpecificDimensioningDataCollectionChanged.FireEvent(this,
                new EventArgs<SizeSpecificDimensioningDataChangeType, ISizeSpecificDimensioningData>(eChangeType,
                    cSrc));
        }

        private void InternalSendConcreteDimensioningDataCollectionChanged(
            ConcreteDimensioningDataChangeType eChangeType, IConcreteDimensioningData cSrc)
        {
            m_hpConcreteDimensioningDataCollectionChanged.FireEvent(this,
                new EventArgs<ConcreteDimensioningDataChangeType, IConcreteDimensioningData>(eChangeType, cSrc));
        }


        /// <summary>
        /// Undoes or redoes one change. The base handles its part first, then the runtime type of
        /// Property picks the branch. A scalar field takes NewValue on Redo and OldValue on any
        /// other ProcessType, by direct assignment, so no ZA, SetModified or TableItemChanged
        /// happens for it here. Child changes reuse the public Add and Remove methods, so those
        /// steps do run for them.
        /// </summary>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            base.Process(dataTaskRef, processType);

            // A Property of none of the three enum types matches no branch and is left to the base
            // alone.
            if (dataTaskRef.Property is TableItemRefDimensioningProperties)
            {
                var myDataTaskRef = (TableItemRefDimensioningProperties)dataTaskRef.Property;
                switch (myDataTaskRef)
                {
                    case TableItemRefDimensioningProperties.FabricPieceKey:
                        // The generic argument must match the field's type: Key16 here, Key16? for
                        // the two optional keys, bool and Guid below. A task of any other generic
                        // type makes the cast throw InvalidCastException.
                        m_zFabricPieceKey = processType == ProcessType.Redo
                            ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue
                            : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                        break;
                    case TableItemRefDimensioningProperties.MeasurementKey:
                        m_zMeasurementKey = processType == ProcessType.Redo
                            ? ((IDataTaskRef<Key16?>)dataTaskRef).NewValue
                            : ((IDataTaskRef<Key16?>)dataTaskRef).OldValue;
                        break;
                    case TableItemRefDimensioningProperties.FormulaKey:
                        m_zFormulaKey = processType == ProcessType.Redo
                            ? ((IDataTaskRef<Key16?>)dataTaskRef).NewValue
                            : ((IDataTaskRef<Key16?>)dataTaskRef).OldValue;
                        break;
                    case TableItemRefDimensioningProperties.IsHorizontal:
                        m_bIsHorizontal = processType == ProcessType.Redo
                            ? ((IDataTaskRef<bool>)dataTaskRef).NewValue
                            : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;
                    case TableItemRefDimensioningProperties.ShapeTypeControlId:
                        m_guidShapeTypeControlId = processType == ProcessType.Redo
                            ? ((IDataTaskRef<Guid>)dataTaskRef).NewValue
                            : ((IDataTaskRef<Guid>)dataTaskRef).OldValue;
                        break;
                    // Members without a case here throw, so a new stored property needs its own
                    // case, or undoing it throws.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else if (dataTaskRef.Property is SizeSpecificDimensioningDataChangeType)
            {
                var myDataTaskRef = (SizeSpecificDimensioningDataChangeType)dataTaskRef.Property;

                switch (myDataTaskRef)
                {
                    case SizeSpecificDimensioningDataChangeType.Added:
                        // Undoing an Added entry removes the child that was added, and redoing it
                        // adds the same instance back; the task must therefore hold that instance.
                        // A null NewValue is skipped.
                        if (((IDataTaskRef<SizeSpecificDimensioningData>)dataTaskRef).NewValue != null)
                        {
                            if (processType == ProcessType.Undo)
                            {
                                RemoveSizeSpecificDimensioningData(((IDataTaskRef<SizeSpecificDimensioningData>)dataTaskRef)
                                    .NewValue);
                            }
                            else
                            {
                                AddSizeSpecificDimensioningData(((IDataTaskRef<SizeSpecificDimensioningData>)dataTaskRef)
                                    .NewValue);
                            }
                        }

                        break;
                    case SizeSpecificDimensioningDataChangeType.Removed:
                        // The mirror image of Added: undo re-adds OldValue and redo removes it
                        // again. Example: remove child C from the middle of the list, then undo; C
                        // goes back at the end of the list, because Add appends, not at its former
                        // position.
                        if (((IDataTaskRef<SizeSpecificDimensioningData>)dataTaskRef).OldValue != null)
                        {
                            if (processType == ProcessType.Undo)
                            {
                                AddSizeSpecificDimensioningData(((IDataTaskRef<SizeSpecificDimensioningData>)dataTaskRef)
                                    .OldValue);
                            }
                            else
                            {
                                RemoveSizeSpecificDimensioningData(((IDataTaskRef<SizeSpecificDimensioningData>)dataTaskRef)
                                    .OldValue);
                            }
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else if (dataTaskRef.Property is ConcreteDimensioningDataChangeType)
            {
                var myDataTaskRef = (ConcreteDimensioningDataChangeType)dataTaskRef.Property;

                switch (myDataTaskRef)
                {
                    // Same Added and Removed replay as the size-specific branch, applied to
                    // concrete children.
                    case ConcreteDimensioningDataChangeType.Added:
                        if (((IDataTaskRef<ConcreteDimensioningData>)dataTaskRef).NewValue != null)
                        {
                            if (processType == ProcessType.Undo)
                            {
                                RemoveConcreteDimensioningData(((IDataTaskRef<ConcreteDimensioningData>)dataTaskRef)
                                    .NewValue);
                            }
                            else
                            {
                                AddConcreteDimensioningData(((IDataTaskRef<ConcreteDimensioningData>)dataTaskRef)
                                    .NewValue);
                            }
                        }

                        break;
                    case ConcreteDimensioningDataChangeType.Removed:
                        if (((IDataTaskRef<ConcreteDimensioningData>)dataTaskRef).OldValue != null)
                        {
                            if (processType == ProcessType.Undo)
                            {
                                AddConcreteDimensioningData(((IDataTaskRef<ConcreteDimensioningData>)dataTaskRef)
                                    .OldValue);
                            }
                            else
                            {
                                RemoveConcreteDimensioningData(((IDataTaskRef<ConcreteDimensioningData>)dataTaskRef)
                                    .OldValue);
                            }
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Writes this item's attributes and children onto targetNode and returns it. When the
        /// schema's version for this component is None it returns null without touching targetNode.
        /// Any version other than None or V5_2 throws InvalidOperationException.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var myVersion = schema.GetVersion(StorageComponent.TableItemRefDimensioning);

            if (myVersion == (int)AppVersion.None)
            {
                return null;
            }

            if (myVersion == (int)AppVersion.V5_2)
            {
                // The v attribute is always written for V5_2; Load rejects a node without it.
                targetNode.Add(
                    new XAttribute(nameof(XmlTag.v), myVersion));
                // Each attribute below is written only when it differs from the default, non-zero
                // key, true flag, non-empty Guid or non-null key, and Load leaves a field as it is
                // when its attribute is absent.
                if (m_zFabricPieceKey.Key != 0)
                {
                    targetNode.Add(
                        new XAttribute(nameof(XmlTag.t0), m_zFabricPieceKey));
                }

                if (m_bIsHorizontal)
                {
                    targetNode.Add(
                        new XAttribute(nameof(XmlTag.t1), m_bIsHorizontal));
                }

                if (m_guidShapeTypeControlId != Guid.Empty)
                {
                    targetNode.Add(
                        new XAttribute(nameof(XmlTag.t2), m_guidShapeTypeControlId));
                }

                if (m_zMeasurementKey != null)
                {
                    targetNode.Add(
                        new XAttribute(nameof(XmlTag.t3), m_zMeasurementKey.Value));
                }

                if (m_zFormulaKey != null)
                {
                    targetNode.Add(
                        new XAttribute(nameof(XmlTag.t4), m_zFormulaKey.Value));
                }

                // Children are written in list order as n0 and then n1 elements, each built by the
                // child's own Save with the same schema. Load adds them back in document order, so
                // the order of each list survives a round trip.
                foreach (var myItem in m_cSizeSpecificDimensioningDataCollection)
                {
                    targetNode.Add(
                        myItem.Save(schema, new XElement(nameof(XmlTag.n0))));
                }

                foreach (var myItem in m_cConcreteDimensioningDataCollection)
                {
                    targetNode.Add(
                        myItem.Save(schema, new XElement(nameof(XmlTag.n1))));
                }
            }
            else
            {
                throw new InvalidOperationException(GetType().Name + ": " + nameof(AppVersion) + " not handled: " + myVersion);
            }

            // The base state is nested in a pb child after the version branch, so it is written
            // only for a handled version.
            targetNode.Add(
                base.Save(schema, new XElement(nameof(XmlTag.pb))));

            return targetNode;
        }

        /// <summary>
        /// Returns false on a missing v attribute, an unhandled version, or the first child or pb
        /// block that fails to load. Children added before such a failure stay in the lists.
        /// Unknown attributes and elements only produce warnings.
        /// </summary>
        public override bool Load(XElement node)
        {
            // The pattern matches only a non-null int result; any other result goes to the
            // missing-attribute error.
            if (node.GetAttributeAsInt(nameof(XmlTag.v)) is int myNodeVersion)
            {
                if (myNodeVersion == (int)AppVersion.V5_2)
                {
                    foreach (var item in node.Attributes())
                    {
                        // Attribute names map to XmlTag by member name, so renaming an enum member
                        // changes which attributes load.
                        if (Enum.TryParse(item.Name.LocalName, out XmlTag myTag))
                        {
                            switch (myTag)
                            {
                                // Already read above.
                                case XmlTag.v:
                                    break;

                                case XmlTag.t0:
                                    // Reads straight into the field through out; on failure a
                                    // warning is added and loading goes on with the next
                                    // attribute.
                                    if (!item.Value.GetAttributeAsKey(out m_zFabricPieceKey))
                                    {
                                        node.Name.LocalName.AddWarning(item.Name.LocalName,
                                            WarningType.InvalidAttributeValue);
                                    }
                                    break;

                                case XmlTag.t1:
                                    if (!item.Value.GetAttributeAsBool(ref m_bIsHorizontal))
                                    {
                                        node.Name.LocalName.AddWarning(item.Name.LocalName,
                                            WarningType.InvalidAttributeValue);
                                    }
                                    break;

                                case XmlTag.t2:
                                    if (!item.Value.GetAttributeAsGuid(ref m_guidShapeTypeControlId))
                                    {
                                        node.Name.LocalName.AddWarning(item.Name.LocalName,
                                            WarningType.InvalidAttributeValue);
                                    }
                                    break;

                                case XmlTag.t3:
                                    // Parsed into a local first, so the nullable field is set only
                                    // on success and stays unchanged on a bad value.
                                    if (item.Value.GetAttributeAsKey(out Key16 myMeasurementKey))
                                    {
                                        m_zMeasurementKey = myMeasurementKey;
                                    }
                                    else
                                    {
                                        node.Name.LocalName.AddWarning(item.Name.LocalName,
                                            WarningType.InvalidAttributeValue);
                                    }
                                    break;

                                case XmlTag.t4:
                                    if (item.Value.GetAttributeAsKey(out Key16 myFormulaKey))
                                    {
                                        m_zFormulaKey = myFormulaKey;
                                    }
                                    else
                                    {
                                        node.Name.LocalName.AddWarning(item.Name.LocalName,
                                            WarningType.InvalidAttributeValue);
                                    }
                                    break;

                                // Tags that Save uses only as element names, n0, n1 and pb, arrive
                                // here when they appear as attributes, and each produces a
                                // warning.
                                default:
                                    node.Name.LocalName.AddWarning(myTag.ToString(),
                                        WarningType.UnhandledAttribute);
                                    break;
                            }
                        }
                        else
                        {
                            node.Name.LocalName.AddWarning(item.Name.LocalName,
                                WarningType.UnhandledAttribute);
                        }
                    }

                    // Elements are read after all attributes, in document order. Each n0 or n1
                    // becomes a new child that is added only after its own Load succeeds.
                    foreach (var item in node.Elements())
                    {
                        if (Enum.TryParse(item.Name.LocalName, out XmlTag myElementTag))
                        {
                            switch (myElementTag)
                            {
                                case XmlTag.n0:
                                    var mySDD = CreateSizeSpecificDimensioningData();
                                    if (mySDD.Load(item))
                                    {
                                        AddSizeSpecificDimensioningData(mySDD);
                                    }
                                    else
                                    {
                                        // Stops at the first child that fails, so later elements,
                                        // including a pb that Save places after the children, are
                                        // never read.
                                        return false;
                                    }
                                    break;

                                case XmlTag.n1:
                                    var myCDD = CreateConcreteDimensioningData();
                                    if (myCDD.Load(item))
                                    {
                                        AddConcreteDimensioningData(myCDD);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                    break;

                                case XmlTag.pb:
                                    // Base state is loaded in place from the nested pb element
                                    // that Save writes.
                                    if (!base.Load(item))
                                    {
                                        return false;
                                    }
                                    break;

                                // The attribute-only tags t0 to t4 and v land here when they
                                // appear as elements.
                                default:
                                    node.Name.LocalName.AddWarning(myElementTag.ToString(),
                                        WarningType.UnhandledAttribute);
                                    break;
                            }
                        }
                        else
                        {
                            node.Name.LocalName.AddWarning(item.Name.LocalName,
                                WarningType.UnhandledAttribute);
                        }
                    }
                }
                else
                {
                    // Only V5_2 is read, the same layout Save writes.
                    node.Name.LocalName.AddError("Version not handled", ErrorType.VersionNotHandled, true);
                    return false;
                }
            }
            else
            {
                node.Name.LocalName.AddError(node.Name.ToString(), ErrorType.MissingAttribute, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Wrapper with a void return, so the method group fits the Action&lt;T&gt; that
        /// List.ForEach expects; the bool from the public remove is discarded.
        /// </summary>
        private void RemoveSizeSpecificDimensioningDataItem(SizeSpecificDimensioningData value)
        {
            RemoveSizeSpecificDimensioningData(value);
        }

        private void RemoveConcreteDimensioningDataItem(ConcreteDimensioningData value)
        {
            RemoveConcreteDimensioningData(value);
        }

        /// <summary>
        /// Member names are the literal XML attribute and element names, used both by nameof in
        /// Save and by Enum.TryParse in Load, so renaming a member changes the file format and
        /// stops existing files from loading those values. The numeric values play no part in that
        /// mapping.
        /// </summary>
        private enum XmlTag
        {
            t0 = 0,
            t1 = 1,
            t2 = 2,
            t3 = 3,
            t4 = 4,
            n0 = 5,
            n1 = 6,
            pb = 7,
            v = 8,
        }
    }
}
