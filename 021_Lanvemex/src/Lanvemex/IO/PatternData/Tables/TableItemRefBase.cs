/*
 * Holds a table item's placement state and saves and loads it as XML: a grading point key, several
 * positions, per-axis flags and an owned list of knitting range placement entries. Each property
 * setter ignores an unchanged value. Otherwise it passes the old value, the new value and its
 * Settings key to OnAttributeValueChanged, stores the value, marks the owning pattern's contained
 * knitting ranges as changed, and finally calls the abstract SetTreeItemChanged. List changes
 * follow the same order and also raise KnittingRangePlacementCollectionChanged. CopyDataTo and
 * Load go through these setters and the add method, so they cause the same notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using Lanvemex.PatternMaker.Data.PatternData.Tables;

namespace Lanvemex.IO.PatternData.Tables
{
    internal abstract partial class TableItemRefBase : TreeItemData, ITableItemRefBase
    {
        #region fields

        /// <summary>
        /// Owned list of placements. Only AddKnittingRangePlacementData and
        /// RemoveKnittingRangePlacementData change it, so every change runs their notifications. It
        /// keeps insertion order and does not reject duplicates.
        /// </summary>
        private readonly List<KnittingRangePlacementData> _knittingRangePlacementCollection;

        /// <summary>
        /// Subscriber store for the KnittingRangePlacementCollectionChanged event. The event
        /// accessors forward to it, and OnKnittingRangePlacementCollectionChanged raises it with
        /// this item as sender.
        /// </summary>
        private readonly WeakEvent _knittingRangePlacementCollectionChanged = new WeakEvent();

        #endregion

        #region constructors

        protected TableItemRefBase(Data data)
            : base(data)
        {
            // Created here so the collection is never null, even before Load or CopyDataTo fills
            // it.
            _knittingRangePlacementCollection = new List<KnittingRangePlacementData>();
        }

        #endregion

        /// <summary>
        /// Called as the last step of every key, position and flag setter, after the value is
        /// stored and the pattern is marked. It receives the Settings key of the property that
        /// changed.
        /// </summary>
        protected abstract void SetTreeItemChanged(Settings setting);

        #region KnittingRangePlacementCollection Dependency

        public event EventHandler<EventArgs<KnittingRangePlacementCollectionChangeType, IKnittingRangePlacementData>> KnittingRangePlacementCollectionChanged
        {
            add { _knittingRangePlacementCollectionChanged.Add(value); }
            remove { _knittingRangePlacementCollectionChanged.Remove(value); }
        }

        /// <summary>
        /// Only called once the list and the pattern state are updated, so handlers see the new
        /// collection.
        /// </summary>
        private void OnKnittingRangePlacementCollectionChanged(KnittingRangePlacementCollectionChangeType changeType, IKnittingRangePlacementData changedKnittingRangePlacementData)
        {
            _knittingRangePlacementCollectionChanged.Raise(this, new EventArgs<KnittingRangePlacementCollectionChangeType, IKnittingRangePlacementData>(changeType, changedKnittingRangePlacementData));
        }

        #endregion

        #region ITableItemRefBase Members

        #region GradingPointKey

        public Lanvemex.Components.Data.Key16 GradingPointKey
        {
            get
            {
                return _gradingPointKey;
            }
            set
            {
                // Equality is decided on Key alone. A value with the same Key but other
                // differences is dropped without being stored and without any notification.
                if (_gradingPointKey.Key != value.Key)
                {
                    // The old value must be passed before the field is overwritten on the next
                    // step; after that it is gone.
                    OnAttributeValueChanged(_gradingPointKey, value, Settings.GradingPointKey);

                    _gradingPointKey = value;

                    // _pattern is read once into a local so the null check and the call use the
                    // same reference. With no pattern attached, only SetTreeItemChanged runs.
                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.GradingPointKey);
                }
            }
        }

        #endregion

        #region AbsolutePositionInCm

        /// <summary>
        /// Compared with the Position&lt;double&gt; inequality operator. Save treats a default
        /// Position as unset and writes no attribute for it.
        /// </summary>
        public Lanvemex.Components.Data.Position<double> AbsolutePositionInCm
        {
            get
            {
                return _absolutePositionInCm;
            }
            set
            {
                if (_absolutePositionInCm != value)
                {
                    OnAttributeValueChanged(_absolutePositionInCm, value, Settings.AbsolutePositionInCm);

                    _absolutePositionInCm = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.AbsolutePositionInCm);
                }
            }
        }

        /// <summary>
        /// Excluded from XML serialization and absent from StorageSettings, so Save never writes it
        /// and Load never reads it. It does take part in Process and CopyDataTo, so it survives
        /// undo and copying but not a save and reload.
        /// </summary>
        [XmlIgnore]
        public Lanvemex.Components.Data.Position<double> AbsolutePositionInternalInCm
        {
            get
            {
                return _absolutePositionInternalInCm;
            }
            set
            {
                if (_absolutePositionInternalInCm != value)
                {
                    OnAttributeValueChanged(_absolutePositionInternalInCm, value, Settings.AbsolutePositionInternalInCm);

                    _absolutePositionInternalInCm = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.AbsolutePositionInternalInCm);
                }
            }
        }

        /// <summary>
        /// Follows the same change sequence as AbsolutePositionInCm. Save writes it only when it
        /// differs from a default Position.
        /// </summary>
        public Lanvemex.Components.Data.Position<double> LastAbsolutePositionInCm
        {
            get
            {
                return _lastAbsolutePositionInCm;
            }
            set
            {
                if (_lastAbsolutePositionInCm != value)
                {
                    OnAttributeValueChanged(_lastAbsolutePositionInCm, value, Settings.LastAbsolutePositionInCm);

                    _lastAbsolutePositionInCm = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.LastAbsolutePositionInCm);
                }
            }
        }

        /// <summary>
        /// Every one of these setters marks the pattern's knitting ranges separately. For example,
        /// changing three positions in a row makes three
        /// SetContainedKnittingRangesToObjectChangedState calls.
        /// </summary>
        public Lanvemex.Components.Data.Position<double> TargetPositionInCm
        {
            get
            {
                return _targetPositionInCm;
            }
            set
            {
                if (_targetPositionInCm != value)
                {
                    OnAttributeValueChanged(_targetPositionInCm, value, Settings.TargetPositionInCm);

                    _targetPositionInCm = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.TargetPositionInCm);
                }
            }
        }

        /// <summary>
        /// Save writes this flag only when true. An item loaded into a fresh instance therefore
        /// reads false when the attribute is absent.
        /// </summary>
        public bool IsAbsolutePositionXFixedAllSizes
        {
            get
            {
                return _isAbsolutePositionXFixedAllSizes;
            }
            set
            {
                if (_isAbsolutePositionXFixedAllSizes != value)
                {
                    OnAttributeValueChanged(_isAbsolutePositionXFixedAllSizes, value, Settings.IsAbsolutePositionXFixedAllSizes);

                    _isAbsolutePositionXFixedAllSizes = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.IsAbsolutePositionXFixedAllSizes);
                }
            }
        }


        /// <summary>
        /// Y counterpart of the flag above, with the same true-only storage.
        /// </summary>
        public bool IsAbsolutePositionYFixedAllSizes
        {
            get
            {
                return _isAbsolutePositionYFixedAllSizes;
            }

            set
            {
                if (_isAbsolutePositionYFixedAllSizes != value)
                {
                    OnAttributeValueChanged(_isAbsolutePositionYFixedAllSizes, value, Settings.IsAbsolutePositionYFixedAllSizes);

                    _isAbsolutePositionYFixedAllSizes = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.IsAbsolutePositionYFixedAllSizes);
                }
            }
        }

        /// <summary>
        /// Uses the same setter sequence; like the other flags, it is saved only when true.
        /// </summary>
        public bool IsAbsolutePositionXMovedInternal
        {
            get
            {
                return _isAbsolutePositionXMovedInternal;
            }

            set
            {
                if (_isAbsolutePositionXMovedInternal != value)
                {
                    OnAttributeValueChanged(_isAbsolutePositionXMovedInternal, value, Settings.IsAbsolutePositionXMovedInternal);

                    _isAbsolutePositionXMovedInternal = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.IsAbsolutePositionXMovedInternal);
                }
            }
        }

        public bool IsAbsolutePositionYMovedInternal
        {
            get
            {
                return _isAbsolutePositionYMovedInternal;
            }

            set
            {
                if (_isAbsolutePositionYMovedInternal != value)
                {
                    OnAttributeValueChanged(_isAbsolutePositionYMovedInternal, value, Settings.IsAbsolutePositionYMovedInternal);

                    _isAbsolutePositionYMovedInternal = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.IsAbsolutePositionYMovedInternal);
                }
            }
        }

        /// <summary>
        /// The X and Y flags are stored, recorded and saved separately, so changing both produces
        /// two change records.
        /// </summary>
        public bool IsRelativeMovingInsideGroupFixedX
        {
            get
            {
                return _isRelativeMovingInsideGroupFixedX;
            }
            set
            {
                if (_isRelativeMovingInsideGroupFixedX != value)
                {
                    OnAttributeValueChanged(_isRelativeMovingInsideGroupFixedX, value, Settings.IsRelativeMovingInsideGroupFixedX);

                    _isRelativeMovingInsideGroupFixedX = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.IsRelativeMovingInsideGroupFixedX);
                }
            }
        }


        public bool IsRelativeMovingInsideGroupFixedY
        {
            get
            {
                return _isRelativeMovingInsideGroupFixedY;
            }
            set
            {
                if (_isRelativeMovingInsideGroupFixedY != value)
                {
                    OnAttributeValueChanged(_isRelativeMovingInsideGroupFixedY, value, Settings.IsRelativeMovingInsideGroupFixedY);

                    _isRelativeMovingInsideGroupFixedY = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.IsRelativeMovingInsideGroupFixedY);
                }
            }
        }

        /// <summary>
        /// Saved only when it is not a default Position, like the centimetre positions.
        /// </summary>
        public Lanvemex.Components.Data.Position<double> GroupPositionInPercentage
        {
            get
            {
                return _groupPositionInPercentage;
            }
            set
            {
                if (_groupPositionInPercentage != value)
                {
                    OnAttributeValueChanged(_groupPositionInPercentage, value, Settings.GroupPositionInPercentage);

                    _groupPositionInPercentage = value;

                    var pattern = _pattern;
                    if (pattern != null)
                    {
                        pattern.SetContainedKnittingRangesToObjectChangedState();
                    }

                    SetTreeItemChanged(Settings.GroupPositionInPercentage);
                }
            }
        }

        #endregion

        #region KnittingRangePlacement

        /// <summary>
        /// Returns a new placement that is not yet attached. It joins the collection, and gets its
        /// pattern, only once passed to AddKnittingRangePlacementData.
        /// </summary>
        public IKnittingRangePlacementData CreateKnittingRangePlacementData()
        {
            return new KnittingRangePlacementData(null);
        }

        public IEnumerable<IKnittingRangePlacementData> KnittingRangePlacementCollection
        {
            // AsEnumerable hands out the live list, not a copy. Adding or removing while a caller
            // enumerates it makes the List enumerator throw, which is why
            // ClearAllKnittingRangePlacementData and CopyDataTo work on a ToList snapshot.
            get { return _knittingRangePlacementCollection.AsEnumerable(); }
        }

        public void AddKnittingRangePlacementData(IKnittingRangePlacementData knittingRangePlacementData)
        {
            // Only KnittingRangePlacementData instances are accepted; null or any other
            // IKnittingRangePlacementData implementation is ignored without an error. There is no
            // duplicate check, so adding the same instance twice stores it twice.
            var knittingRangePlacementDataImpl = knittingRangePlacementData as KnittingRangePlacementData;
            if (knittingRangePlacementDataImpl != null)
            {
                // The pattern is set on the placement before any notification, so observers
                // already see it attached.
                knittingRangePlacementDataImpl.SetPatternRecursively(_pattern);

                // Recorded with a null old value and the Add change type, which matches the Add
                // branch in Process that reads the new value.
                OnAttributeValueChanged(null, knittingRangePlacementDataImpl, KnittingRangePlacementCollectionChangeType.Add);

                _knittingRangePlacementCollection.Add(knittingRangePlacementDataImpl);

                var pattern = _pattern;
                if (pattern != null)
                {
                    pattern.SetContainedKnittingRangesToObjectChangedState();
                }

                // The event fires last, after the list and the pattern are updated.
                OnKnittingRangePlacementCollectionChanged(KnittingRangePlacementCollectionChangeType.Add, knittingRangePlacementDataImpl);
            }
        }

        public void AddKnittingRangePlacementDataRange(IKnittingRangePlacementData[] knittingRangePlacementData)
        {
            // Each element goes through the single-item add, so each one gets its own change
            // record and event, in array order.
            knittingRangePlacementData.ForEach(AddKnittingRangePlacementData);
        }

        public bool RemoveKnittingRangePlacementData(IKnittingRangePlacementData knittingRangePlacementData)
        {
            var knittingRangePlacementDataImpl = knittingRangePlacementData as KnittingRangePlacementData;
            // Nothing happens unless the argument is a KnittingRangePlacementData and FastRemove
            // reports it removed. In that case the method returns true; otherwise it returns false
            // with no notification.
            if (knittingRangePlacementDataImpl != null && _knittingRangePlacementCollection.FastRemove<KnittingRangePlacementData>(knittingRangePlacementDataImpl))
            {
                // Removal mirrors adding: record the change, detach from the pattern, mark the
                // pattern, then raise the event.
                OnAttributeValueChanged(knittingRangePlacementDataImpl, null, KnittingRangePlacementCollectionChangeType.Remove);

                knittingRangePlacementDataImpl.SetPatternRecursively(null);

                var pattern = _pattern;
                if (pattern != null)
                {
                    pattern.SetContainedKnittingRangesToObjectChangedState();
                }

                OnKnittingRangePlacementCollectionChanged(KnittingRangePlacementCollectionChangeType.Remove, knittingRangePlacementDataImpl);

                return true;
            }
            return false;
        }

        public void ClearAllKnittingRangePlacementData()
        {
            // Iterates a ToList copy because each removal changes the list. Each element raises
            // its own Remove record and event.
            _knittingRangePlacementCollection.ToList().ForEach(a => RemoveKnittingRangePlacementData(a));
        }

        #endregion

        #endregion

        public override void CopyDataTo(TreeItemData targetItem, bool deepClone)
        {
            // Base data is copied first. Then, if the target is also a TableItemRefBase, each
            // value goes through the target's public setters, so the target records changes and
            // marks its pattern only for values that differ.
            base.CopyDataTo(targetItem, deepClone);
            var pos = targetItem as TableItemRefBase;
            if (pos != null)
            {
                pos.GradingPointKey = _gradingPointKey;
                pos.AbsolutePositionInCm = _absolutePositionInCm;
                // The source's internal position field is passed here.
                pos.AbsolutePositionInternalInCm = _absolutePositionInternalInCm;
                pos.LastAbsolutePositionInCm = _lastAbsolutePositionInCm;
                pos.TargetPositionInCm = _targetPositionInCm;
                pos.IsAbsolutePositionXFixedAllSizes = _isAbsolutePositionXFixedAllSizes;
                pos.IsAbsolutePositionYFixedAllSizes = _isAbsolutePositionYFixedAllSizes;
                pos.IsAbsolutePositionXMovedInternal = _isAbsolutePositionXMovedInternal;
                pos.IsAbsolutePositionYMovedInternal = _isAbsolutePositionYMovedInternal;
                pos.IsRelativeMovingInsideGroupFixedX = _isRelativeMovingInsideGroupFixedX;
                pos.IsRelativeMovingInsideGroupFixedY = _isRelativeMovingInsideGroupFixedY;
                pos.GroupPositionInPercentage = _groupPositionInPercentage;

                // Empties the target's list over a snapshot before copying, so the target ends
                // with exactly the source's entries, in source order.
                pos.KnittingRangePlacementCollection.ToList().ForEach(a => pos.RemoveKnittingRangePlacementData(a));
                foreach (var knittingRangePlacementData in _knittingRangePlacementCollection)
                {
                    // Placements are always copied into new instances from the target's factory,
                    // whatever deepClone says, so source and target never share a placement
                    // object.
                    var targetKnittingRangePlacementData = pos.CreateKnittingRangePlacementData();
                    knittingRangePlacementData.CopyTo(targetKnittingRangePlacementData);
                    pos.AddKnittingRangePlacementData(targetKnittingRangePlacementData);
                }
            }
        }

        public override System.Xml.Linq.XElement Save(IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            // Version -1 returns null and writes nothing, not even the base data. Version 0 writes
            // the item; any other version throws ArgumentOutOfRangeException.
            int version = schema.GetVersion(SchemaId.Tables);
            switch (version)
            {
                case -1:
                    return null;
                case 0:
                    // write all non computed values.
                    IList<KnittingRangePlacementData> copyList= _knittingRangePlacementCollection.ToList();

                    targetNode.WriteAttribute(StorageSettings.Version, version);
                    // Default values are skipped: a key of 0, a default Position and false flags
                    // write no attribute. Load assigns only the fields whose attributes are
                    // present, so a skipped value comes back as whatever the field held before
                    // Load.
                    if (_gradingPointKey.Key!=0)targetNode.WriteAttribute(StorageSettings.GradingPointKey, _gradingPointKey);
                    if (_absolutePositionInCm != new Position<double>()) targetNode.WriteAttribute(StorageSettings.AbsolutePositionInCm, _absolutePositionInCm);
                    if (_lastAbsolutePositionInCm != new Position<double>()) targetNode.WriteAttribute(StorageSettings.LastAbsolutePositionInCm, _lastAbsolutePositionInCm);
                    if (_targetPositionInCm != new Position<double>()) targetNode.WriteAttribute(StorageSettings.TargetPositionInCm, _targetPositionInCm);
                    if (_isAbsolutePositionXFixedAllSizes) targetNode.WriteAttribute(StorageSettings.IsAbsolutePositionXFixedAllSizes, _isAbsolutePositionXFixedAllSizes);
                    if (_isAbsolutePositionYFixedAllSizes) targetNode.WriteAttribute(StorageSettings.IsAbsolutePositionYFixedAllSizes, _isAbsolutePositionYFixedAllSizes);
                    if (_isAbsolutePositionXMovedInternal) targetNode.WriteAttribute(StorageSettings.IsAbsolutePositionXMovedInternal, _isAbsolutePositionXMovedInternal);
                    if (_isAbsolutePositionYMovedInternal) targetNode.WriteAttribute(StorageSettings.IsAbsolutePositionYMovedInternal, _isAbsolutePositionYMovedInternal);
                    if (_isRelativeMovingInsideGroupFixedX) targetNode.WriteAttribute(StorageSettings.IsRelativeMovingInsideGroupFixedX, _isRelativeMovingInsideGroupFixedX);
                    if (_isRelativeMovingInsideGroupFixedY) targetNode.WriteAttribute(StorageSettings.IsRelativeMovingInsideGroupFixedY, _isRelativeMovingInsideGroupFixedY);
                    if (_groupPositionInPercentage != new Position<double>()) targetNode.WriteAttribute(StorageSettings.GroupPositionInPercentage, _groupPositionInPercentage);
                    // Each placement becomes a child element named after
                    // StorageSettings.KnittingRangePlacementData, in list order.
                    copyList.ForEach(a => targetNode.Add(a.CreateElement(schema, ((StorageSettings.KnittingRangePlacementData).ToString().EncodeAsXmlNodeName()))));
                    break;
                default:
                    throw new ArgumentOutOfRangeException("schema version", "schema version {0} is not supported for {1}.".FormatInvariant(version, GetType().Name));
            }
            // Base data goes into a nested DataManaged element appended after the placements. Load
            // reads it back through LoadDataManaged.
            targetNode.Add(base.Save(schema, (StorageSettings.DataManaged).ToString().EncodeAsXmlNodeName()));
            return targetNode;
        }

        public override Boolean Load(XElement node)
        {
            var version = node.AttributeEnumValue(StorageSettings.Version);
            // A missing version is logged and nothing is read, yet the method still reaches the
            // final return true.
            if (version == null) node.LogError(LoadSaveErrors.SchemaVersionNotFoundError);
            else switch (version.Value)
            {
                case 0:
                    foreach (var attribute in node.Attributes())
                    {
                        StorageSettings setting;
                        // Attribute names are matched case-sensitively against StorageSettings.
                        // Unknown names are logged as warnings and skipped.
                        if (!Enum.TryParse(attribute.Name.LocalName, out setting))
                        {
                            node.LogWarning("LogWarning: Unknown attribute name found in xml node: {0}".FormatCurrent(attribute.Name.LocalName));
                        }
                        else
                        {
                            switch (setting)
                            {
                                case StorageSettings.Version:
                                case StorageSettings.DataManaged:
                                    // handled elsewhere.
                                    break;
                                case StorageSettings.GradingPointKey:
                                    // A parse failure logs the setting and moves on, so Load can
                                    // still return true with some values left unset.
                                    if (!attribute.TryGetValue(out _gradingPointKey)) node.LogError(setting);
                                    break;
                                case StorageSettings.AbsolutePositionInCm:
                                    if (!attribute.TryGetValue(ref _absolutePositionInCm)) node.LogError(setting);
                                    break;
                                case StorageSettings.LastAbsolutePositionInCm:
                                    if (!attribute.TryGetValue(ref _lastAbsolutePositionInCm)) node.LogError(setting);
                                    break;
                                case StorageSettings.TargetPositionInCm:
                                    if (!attribute.TryGetValue(ref _targetPositionInCm)) node.LogError(setting);
                                    break;
                                case StorageSettings.IsAbsolutePositionXFixedAllSizes:
                                    if (!attribute.TryGetValue(out _isAbsolutePositionXFixedAllSizes)) node.LogError(setting);
                                    break;
                                case StorageSettings.IsAbsolutePositionYFixedAllSizes:
                                    if (!attribute.TryGetValue(out _isAbsolutePositionYFixedAllSizes)) node.LogError(setting);
                                    break;
                                case StorageSettings.IsAbsolutePositionXMovedInternal:
                                    if (!attribute.TryGetValue(out _isAbsolutePositionXMovedInternal)) node.LogError(setting);
                                    break;
                                case StorageSettings.IsAbsolutePositionYMovedInternal:
                                    if (!attribute.TryGetValue(out _isAbsolutePositionYMovedInternal)) node.LogError(setting);
                                    break;
                                case StorageSettings.IsRelativeMovingInsideGroupFixedX:
                                    if (!attribute.TryGetValue(out _isRelativeMovingInsideGroupFixedX)) node.LogError(setting);
                                    break;
                                case StorageSettings.IsRelativeMovingInsideGroupFixedY:
                                    if (!attribute.TryGetValue(out _isRelativeMovingInsideGroupFixedY)) node.LogError(setting);
                                    break;
                                case StorageSettings.GroupPositionInPercentage:
                                    if (!attribute.TryGetValue(ref _groupPositionInPercentage)) node.LogError(setting);
                                    break;
                                default:
                                    // Names that are valid StorageSettings members but not
                                    // expected as attributes, such as KnittingRangePlacementData,
                                    // are warned about and ignored.
                                    node.LogWarning(setting);
                                    break;
                            }
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        StorageSettings setting;
                        // Element names are matched ignoring case, unlike attributes. An element
                        // whose name is not a StorageSettings member is skipped without a warning.
                        if (Enum.TryParse(element.Name.LocalName, true, out setting))
                        {
                            switch (setting)
                            {
                                case StorageSettings.DataManaged:
                                    // A failed nested load stops at once with false. Placements
                                    // already added during this call stay in the list.
                                    if (!LoadDataManaged(element)) return false;
                                    break;
                                case StorageSettings.KnittingRangePlacementData:
                                    var knittingRangePlacementData = CreateKnittingRangePlacementData();
                                    if (!knittingRangePlacementData.Load(element)) return false;
                                    // Goes through the normal add path, so each loaded placement
                                    // gets the current pattern and produces an Add change record
                                    // and an event.
                                    AddKnittingRangePlacementData(knittingRangePlacementData);
                                    break;
                                default:
                                    node.LogWarning(setting.ToString());
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    // Unsupported versions are logged as a storage schema error and fail the load.
                    node.LogError("unknown schema version", "the schema version is not supported", ErrorType.StorageSchemaVersionError);
                    return false;
            }
            return true;
        }

        internal override void SetPatternRecursively(Data pattern)
        {
            // Stores the pattern and pushes it to every placement, so placements already in the
            // list follow the item to its new pattern. Passing null detaches them all.
            _pattern = pattern;
            foreach (var knittingRangePlacementData in _knittingRangePlacementCollection)
            {
                knittingRangePlacementData.SetPatternRecursively(_pattern);
            }
        }

    }
}
