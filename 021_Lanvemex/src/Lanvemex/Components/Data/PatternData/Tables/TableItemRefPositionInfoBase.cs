/*
 * Holds the position state shared by table items placed on a shape, together with an ordered list
 * of knitting range placements. Every stored value goes through one setter sequence: compare,
 * record an undo step while a transaction is open, assign, mark the owning table modified, then
 * call KC so the subclass raises its own notification. Process replays recorded steps through the
 * same setters, and CopyBaseTo pushes values into another item through them too. Save and Load
 * write and read each value as an XML attribute, plus one child element per placement. Load writes
 * fields directly, so reading a file records no steps and calls no KC.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Base of the table items that stand at a position of a shape (the shape line A.UYD through its line
    /// base A.QYD, and the shape marks), with the members that ITableItemRefPositionInfoBase
    /// and its subclasses call (KC(YAD) overrides, base.Process, the copy). Each setter follows the table item base FJD:
    /// record the step if a transaction is open, assign, tell the table, notify. The rasterizer's working
    /// values (InitialTarget .. SetVerticalByRasterization) are not stored.
    /// </summary>
    internal abstract class TableItemRefPositionInfoBase : FJD, ITableItemRefPositionInfoBase
    {
        /// <summary>
        /// The list keeps insertion order and may hold the same placement twice. Save writes
        /// placements in this order and Load appends them in file order, so a round trip keeps the
        /// order.
        /// </summary>
        private readonly List<IKnittingRangePlacementData> knittingRangePlacements = new List<IKnittingRangePlacementData>();
        /// <summary>
        /// Holds the subscribers of KnittingRangePlacementCollectionChanged. Each add or remove
        /// fires it once per placement, after the table is marked modified.
        /// </summary>
        private readonly WeakEvent knittingRangePlacementCollectionChanged = new WeakEvent();
        /// <summary>
        /// Save names each placement element with this and Load selects children by it, so both
        /// must use the same name; Load skips children under any other name.
        /// </summary>
        private const string KnittingRangePlacementNodeName = "KnittingRangePlacementData";
        /// <summary>
        /// These are the backing fields of the recorded values. Each starts at its type's default,
        /// which Save leaves out and Load leaves untouched when the attribute is absent.
        /// </summary>
        private Key16 gradingPointKey;
        private Position<double> absolutePositionInCm;
        private Position<double> absolutePositionInternalInCm;
        private Position<double> lastAbsolutePositionInCm;
        private Position<double> targetPositionInCm;
        private bool isAbsolutePositionXFixedAllSizes;
        private bool isAbsolutePositionYFixedAllSizes;
        private bool isAbsolutePositionXMovedInternal;
        private bool isAbsolutePositionYMovedInternal;
        private bool isRelativeMovingInsideGroupFixedX;
        private bool isRelativeMovingInsideGroupFixedY;
        private Position<double> groupPositionInPercentage;

        /// <summary>
        /// The table may be null: every use in this class goes through _table?., so an item without
        /// a table only skips the modified mark.
        /// </summary>
        protected TableItemRefPositionInfoBase(global::A.TableRefCollectionBase table) : base(table)
        {
        }

        /// <summary>
        /// The owning table under the name the line position info reads it by: the line whose
        /// entries these are, told of a geometry change through its SetModified.
        /// </summary>
        protected global::A.TableRefCollectionBase Line
        {
            get { return _table; }
        }

        /// <summary>
        /// Called after one of this base's values changed; subclasses map it onto their own property
        /// enum by name.
        /// </summary>
        protected abstract void KC(global::A.YAD property);

        /// <summary>
        /// The change test compares only the Key member of Key16, not the whole value. Assigning a
        /// value whose Key matches the current one therefore does nothing: no step, no modified
        /// mark, no KC.
        /// </summary>
        public Key16 GradingPointKey
        {
            get { return gradingPointKey; }
            set
            {
                if (gradingPointKey.Key != value.Key)
                {
                    // The current value is passed first and the new one second, read before the
                    // assignment overwrites it; Process later uses these as OldValue and NewValue.
                    RecordTaskIfTransactionIsOpen(gradingPointKey, value, global::A.YAD.GradingPointKey);
                    gradingPointKey = value;
                    // The table is told before KC runs; with no table, only KC follows.
                    _table?.SetModified();
                    // Hands the changed property to the subclass, which maps it onto its own enum.
                    // Every setter in this class ends with its matching YAD value.
                    KC(global::A.YAD.GradingPointKey);
                }
            }
        }

        /// <summary>
        /// The change test uses Position&lt;double&gt;.Equals, so an assignment equal under that
        /// comparison is dropped entirely. Example: setting the same position twice in a row
        /// records one step and calls KC once.
        /// </summary>
        public Position<double> AbsolutePositionInCm
        {
            get { return absolutePositionInCm; }
            set
            {
                if (!absolutePositionInCm.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(absolutePositionInCm, value, global::A.YAD.AbsolutePositionInCm);
                    absolutePositionInCm = value;
                    _table?.SetModified();
                    KC(global::A.YAD.AbsolutePositionInCm);
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as AbsolutePositionInCm under its own YAD value, and is saved,
        /// copied and replayed separately from it.
        /// </summary>
        public Position<double> AbsolutePositionInternalInCm
        {
            get { return absolutePositionInternalInCm; }
            set
            {
                if (!absolutePositionInternalInCm.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(absolutePositionInternalInCm, value, global::A.YAD.AbsolutePositionInternalInCm);
                    absolutePositionInternalInCm = value;
                    _table?.SetModified();
                    KC(global::A.YAD.AbsolutePositionInternalInCm);
                }
            }
        }

        /// <summary>
        /// This class writes this value only through its setter, Process, CopyBaseTo and Load;
        /// nothing here derives it from AbsolutePositionInCm.
        /// </summary>
        public Position<double> LastAbsolutePositionInCm
        {
            get { return lastAbsolutePositionInCm; }
            set
            {
                if (!lastAbsolutePositionInCm.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(lastAbsolutePositionInCm, value, global::A.YAD.LastAbsolutePositionInCm);
                    lastAbsolutePositionInCm = value;
                    _table?.SetModified();
                    KC(global::A.YAD.LastAbsolutePositionInCm);
                }
            }
        }

        /// <summary>
        /// This is a recorded value like the other positions, and it is separate from the
        /// unrecorded InitialTarget and TargetBefoteRasterization below.
        /// </summary>
        public Position<double> TargetPositionInCm
        {
            get { return targetPositionInCm; }
            set
            {
                if (!targetPositionInCm.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(targetPositionInCm, value, global::A.YAD.TargetPositionInCm);
                    targetPositionInCm = value;
                    _table?.SetModified();
                    KC(global::A.YAD.TargetPositionInCm);
                }
            }
        }

        /// <summary>
        /// Bool flags compare with !=, so only a real flip records a step. Example: setting false
        /// on a new item does nothing, because the field already starts false.
        /// </summary>
        public bool IsAbsolutePositionXFixedAllSizes
        {
            get { return isAbsolutePositionXFixedAllSizes; }
            set
            {
                if (isAbsolutePositionXFixedAllSizes != value)
                {
                    RecordTaskIfTransactionIsOpen(isAbsolutePositionXFixedAllSizes, value, global::A.YAD.IsAbsolutePositionXFixedAllSizes);
                    isAbsolutePositionXFixedAllSizes = value;
                    _table?.SetModified();
                    KC(global::A.YAD.IsAbsolutePositionXFixedAllSizes);
                }
            }
        }

        public bool IsAbsolutePositionYFixedAllSizes
        {
            get { return isAbsolutePositionYFixedAllSizes; }
            set
            {
                if (isAbsolutePositionYFixedAllSizes != value)
                {
                    RecordTaskIfTransactionIsOpen(isAbsolutePositionYFixedAllSizes, value, global::A.YAD.IsAbsolutePositionYFixedAllSizes);
                    isAbsolutePositionYFixedAllSizes = value;
                    _table?.SetModified();
                    KC(global::A.YAD.IsAbsolutePositionYFixedAllSizes);
                }
            }
        }

        /// <summary>
        /// This flag follows the same sequence as the other flags, under its own YAD value.
        /// </summary>
        public bool IsAbsolutePositionXMovedInternal
        {
            get { return isAbsolutePositionXMovedInternal; }
            set
            {
                if (isAbsolutePositionXMovedInternal != value)
                {
                    RecordTaskIfTransactionIsOpen(isAbsolutePositionXMovedInternal, value, global::A.YAD.IsAbsolutePositionXMovedInternal);
                    isAbsolutePositionXMovedInternal = value;
                    _table?.SetModified();
                    KC(global::A.YAD.IsAbsolutePositionXMovedInternal);
                }
            }
        }

        public bool IsAbsolutePositionYMovedInternal
        {
            get { return isAbsolutePositionYMovedInternal; }
            set
            {
                if (isAbsolutePositionYMovedInternal != value)
                {
                    RecordTaskIfTransactionIsOpen(isAbsolutePositionYMovedInternal, value, global::A.YAD.IsAbsolutePositionYMovedInternal);
                    isAbsolutePositionYMovedInternal = value;
                    _table?.SetModified();
                    KC(global::A.YAD.IsAbsolutePositionYMovedInternal);
                }
            }
        }

        /// <summary>
        /// Relative-moving flags are recorded, copied and saved in the same way as the absolute
        /// ones.
        /// </summary>
        public bool IsRelativeMovingInsideGroupFixedX
        {
            get { return isRelativeMovingInsideGroupFixedX; }
            set
            {
                if (isRelativeMovingInsideGroupFixedX != value)
                {
                    RecordTaskIfTransactionIsOpen(isRelativeMovingInsideGroupFixedX, value, global::A.YAD.IsRelativeMovingInsideGroupFixedX);
                    isRelativeMovingInsideGroupFixedX = value;
                    _table?.SetModified();
                    KC(global::A.YAD.IsRelativeMovingInsideGroupFixedX);
                }
            }
        }

        public bool IsRelativeMovingInsideGroupFixedY
        {
            get { return isRelativeMovingInsideGroupFixedY; }
            set
            {
                if (isRelativeMovingInsideGroupFixedY != value)
                {
                    RecordTaskIfTransactionIsOpen(isRelativeMovingInsideGroupFixedY, value, global::A.YAD.IsRelativeMovingInsideGroupFixedY);
                    isRelativeMovingInsideGroupFixedY = value;
                    _table?.SetModified();
                    KC(global::A.YAD.IsRelativeMovingInsideGroupFixedY);
                }
            }
        }

        /// <summary>
        /// This value is compared and stored like the positions; it is taken as given, with no
        /// range check on the percentage.
        /// </summary>
        public Position<double> GroupPositionInPercentage
        {
            get { return groupPositionInPercentage; }
            set
            {
                if (!groupPositionInPercentage.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(groupPositionInPercentage, value, global::A.YAD.GroupPositionInPercentage);
                    groupPositionInPercentage = value;
                    _table?.SetModified();
                    KC(global::A.YAD.GroupPositionInPercentage);
                }
            }
        }

        /// <summary>
        /// These rasterizer values are plain auto-properties. Setting them records no step, marks
        /// nothing modified and calls no KC, and CopyBaseTo, Process, Save and Load all skip them.
        /// </summary>
        public Position<double> InitialTarget { get; set; }

        public Position<double> TargetBefoteRasterization { get; set; }

        public Position<double> PostPositionX { get; set; }

        public bool SetHorizontalByRasterization { get; set; }

        public bool SetVerticalByRasterization { get; set; }

        /// <summary>
        /// Returns the live list typed as IEnumerable, not a copy. Enumerating it while placements
        /// are added or removed throws InvalidOperationException from the List&lt;T&gt; enumerator.
        /// </summary>
        public IEnumerable<IKnittingRangePlacementData> KnittingRangePlacementCollection
        {
            get { return knittingRangePlacements; }
        }

        /// <summary>
        /// Subscriptions are held by the WeakEvent field, not by a delegate field of this class.
        /// </summary>
        public event EventHandler<EventArgs<KnittingRangePlacementCollectionChangeType, IKnittingRangePlacementData>> KnittingRangePlacementCollectionChanged
        {
            add { knittingRangePlacementCollectionChanged.Add(value); }
            remove { knittingRangePlacementCollectionChanged.Remove(value); }
        }

        /// <summary>
        /// Returns a new placement (PatternMaker's KnittingRangePlacementData, the placement data's
        /// one class) with no table, as the readable item base does; AddKnittingRangePlacementData
        /// puts it in this item's list.
        /// </summary>
        public IKnittingRangePlacementData CreateKnittingRangePlacementData()
        {
            return new global::Lanvemex.PatternMaker.Data.PatternData.Tables.KnittingRangePlacementData(null);
        }

        /// <summary>
        /// Appends with no duplicate check and records no undo step, unlike the value setters, then
        /// marks the table and fires Added with the placement.
        /// </summary>
        public void AddKnittingRangePlacementData(IKnittingRangePlacementData knittingRangePlacementData)
        {
            knittingRangePlacements.Add(knittingRangePlacementData);
            _table?.SetModified();
            knittingRangePlacementCollectionChanged.FireEvent(this, new EventArgs<KnittingRangePlacementCollectionChangeType, IKnittingRangePlacementData>(KnittingRangePlacementCollectionChangeType.Added, knittingRangePlacementData));
        }

        /// <summary>
        /// Adds placements one by one, so each gets its own modified mark and Added event. A null
        /// array throws NullReferenceException before anything is added, and an empty array does
        /// nothing.
        /// </summary>
        public void AddKnittingRangePlacementDataRange(IKnittingRangePlacementData[] knittingRangePlacementData)
        {
            foreach (var placement in knittingRangePlacementData)
            {
                AddKnittingRangePlacementData(placement);
            }
        }

        /// <summary>
        /// Removes only the first equal entry. If the placement is absent, it returns false without
        /// marking the table or firing Removed.
        /// </summary>
        public bool RemoveKnittingRangePlacementData(IKnittingRangePlacementData knittingRangePlacementData)
        {
            if (!knittingRangePlacements.Remove(knittingRangePlacementData))
            {
                return false;
            }
            _table?.SetModified();
            knittingRangePlacementCollectionChanged.FireEvent(this, new EventArgs<KnittingRangePlacementCollectionChangeType, IKnittingRangePlacementData>(KnittingRangePlacementCollectionChangeType.Removed, knittingRangePlacementData));
            return true;
        }

        /// <summary>
        /// Iterates a copy, because each removal changes the list and would break an enumerator
        /// over it. One Removed event fires per entry, so a placement held twice is removed and
        /// reported twice.
        /// </summary>
        public void ClearAllKnittingRangePlacementData()
        {
            foreach (var placement in knittingRangePlacements.ToArray())
            {
                RemoveKnittingRangePlacementData(placement);
            }
        }

        /// <summary>
        /// Copies the base values, then this base's stored values through the target's setters.
        /// </summary>
        public override void CopyBaseTo(FJD item, bool withKey)
        {
            // Base values go first. The position values are then copied only when the target
            // derives from this class; any other FJD gets just the base part, and withKey affects
            // only that base part.
            base.CopyBaseTo(item, withKey);
            if (item is TableItemRefPositionInfoBase target)
            {
                // Assigns through the target's setters, so values already equal are skipped, and
                // each changed value is recorded on the target, marks the target's table and calls
                // the target's KC. Placements and the rasterizer values are not copied.
                target.GradingPointKey = gradingPointKey;
                target.AbsolutePositionInCm = absolutePositionInCm;
                target.AbsolutePositionInternalInCm = absolutePositionInternalInCm;
                target.LastAbsolutePositionInCm = lastAbsolutePositionInCm;
                target.TargetPositionInCm = targetPositionInCm;
                target.IsAbsolutePositionXFixedAllSizes = isAbsolutePositionXFixedAllSizes;
                target.IsAbsolutePositionYFixedAllSizes = isAbsolutePositionYFixedAllSizes;
                target.IsAbsolutePositionXMovedInternal = isAbsolutePositionXMovedInternal;
                target.IsAbsolutePositionYMovedInternal = isAbsolutePositionYMovedInternal;
                target.IsRelativeMovingInsideGroupFixedX = isRelativeMovingInsideGroupFixedX;
                target.IsRelativeMovingInsideGroupFixedY = isRelativeMovingInsideGroupFixedY;
                target.GroupPositionInPercentage = groupPositionInPercentage;
            }
        }

        /// <summary>
        /// Replays a recorded step of this base's values: Redo applies the new value, any other pass
        /// the old one, as FJD.Process does.
        /// </summary>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Lets the base replay its own properties first. A step whose Property is not a YAD
            // value ends here, because the as-cast yields null.
            base.Process(dataTaskRef, processType);
            global::A.YAD? property = dataTaskRef.Property as global::A.YAD?;
            if (!property.HasValue)
            {
                return;
            }
            // Only Redo takes NewValue; Undo and any other ProcessType take OldValue.
            bool redo = processType == ProcessType.Redo;
            // Assigns through the setters, so a replayed change still marks the table and calls
            // KC, and a value equal to the current one is skipped.
            switch (property.Value)
            {
                case global::A.YAD.GradingPointKey:
                    // The cast must match the value type that the setter recorded, Key16 here; a
                    // step carrying another type throws InvalidCastException.
                    GradingPointKey = redo ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.AbsolutePositionInCm:
                    AbsolutePositionInCm = redo ? ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.AbsolutePositionInternalInCm:
                    AbsolutePositionInternalInCm = redo ? ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.LastAbsolutePositionInCm:
                    LastAbsolutePositionInCm = redo ? ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.TargetPositionInCm:
                    TargetPositionInCm = redo ? ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.IsAbsolutePositionXFixedAllSizes:
                    IsAbsolutePositionXFixedAllSizes = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.IsAbsolutePositionYFixedAllSizes:
                    IsAbsolutePositionYFixedAllSizes = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.IsAbsolutePositionXMovedInternal:
                    IsAbsolutePositionXMovedInternal = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.IsAbsolutePositionYMovedInternal:
                    IsAbsolutePositionYMovedInternal = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.IsRelativeMovingInsideGroupFixedX:
                    IsRelativeMovingInsideGroupFixedX = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.IsRelativeMovingInsideGroupFixedY:
                    IsRelativeMovingInsideGroupFixedY = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case global::A.YAD.GroupPositionInPercentage:
                    GroupPositionInPercentage = redo ? ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue;
                    break;
                // A YAD value without a case above throws here, so a newly recorded YAD property
                // needs its own case in this switch.
                default:
                    throw new ArgumentOutOfRangeException(nameof(dataTaskRef));
            }
        }

        /// <summary>
        /// Writes the base item, then the values that differ from their defaults as attributes named
        /// after their properties.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Attributes are written on targetNode, and the element the base returned is what the
            // caller gets back.
            XElement result = base.Save(schema, targetNode);
            // A value equal to its type's default is left out, and Load then leaves that field as
            // it was. Example: a new item with only IsAbsolutePositionXFixedAllSizes set to true
            // writes just that one attribute from this base.
            if (!gradingPointKey.Equals(default(Key16)))
            {
                // SetAttributeValue turns the value into text, and Load reads it back with
                // Key16.TryParse, so the written text must be what that parser accepts.
                targetNode.SetAttributeValue(nameof(GradingPointKey), gradingPointKey);
            }
            if (!absolutePositionInCm.Equals(default(Position<double>)))
            {
                targetNode.SetAttributeValue(nameof(AbsolutePositionInCm), absolutePositionInCm);
            }
            if (!absolutePositionInternalInCm.Equals(default(Position<double>)))
            {
                targetNode.SetAttributeValue(nameof(AbsolutePositionInternalInCm), absolutePositionInternalInCm);
            }
            if (!lastAbsolutePositionInCm.Equals(default(Position<double>)))
            {
                targetNode.SetAttributeValue(nameof(LastAbsolutePositionInCm), lastAbsolutePositionInCm);
            }
            if (!targetPositionInCm.Equals(default(Position<double>)))
            {
                targetNode.SetAttributeValue(nameof(TargetPositionInCm), targetPositionInCm);
            }
            if (!isAbsolutePositionXFixedAllSizes.Equals(default(bool)))
            {
                // XElement writes a bool as lowercase true or false, which bool.TryParse in Load
                // accepts.
                targetNode.SetAttributeValue(nameof(IsAbsolutePositionXFixedAllSizes), isAbsolutePositionXFixedAllSizes);
            }
            if (!isAbsolutePositionYFixedAllSizes.Equals(default(bool)))
            {
                targetNode.SetAttributeValue(nameof(IsAbsolutePositionYFixedAllSizes), isAbsolutePositionYFixedAllSizes);
            }
            if (!isAbsolutePositionXMovedInternal.Equals(default(bool)))
            {
                targetNode.SetAttributeValue(nameof(IsAbsolutePositionXMovedInternal), isAbsolutePositionXMovedInternal);
            }
            if (!isAbsolutePositionYMovedInternal.Equals(default(bool)))
            {
                targetNode.SetAttributeValue(nameof(IsAbsolutePositionYMovedInternal), isAbsolutePositionYMovedInternal);
            }
            if (!isRelativeMovingInsideGroupFixedX.Equals(default(bool)))
            {
                targetNode.SetAttributeValue(nameof(IsRelativeMovingInsideGroupFixedX), isRelativeMovingInsideGroupFixedX);
            }
            if (!isRelativeMovingInsideGroupFixedY.Equals(default(bool)))
            {
                targetNode.SetAttributeValue(nameof(IsRelativeMovingInsideGroupFixedY), isRelativeMovingInsideGroupFixedY);
            }
            if (!groupPositionInPercentage.Equals(default(Position<double>)))
            {
                targetNode.SetAttributeValue(nameof(GroupPositionInPercentage), groupPositionInPercentage);
            }
            // Each placement becomes a child element, which Load matches back by its name.
            foreach (var placement in knittingRangePlacements)
            {
                // The cast to the concrete KnittingRangePlacementData throws InvalidCastException
                // for any other IKnittingRangePlacementData in the list.
                targetNode.Add(((global::Lanvemex.PatternMaker.Data.PatternData.Tables.KnittingRangePlacementData)placement).Save(schema, new XElement(KnittingRangePlacementNodeName)));
            }
            return result;
        }

        /// <summary>
        /// Reads the base item, then this base's attributes into the fields (no step recorded); a
        /// value that doesn't parse is reported and stops the load.
        /// </summary>
        public override bool Load(XElement node)
        {
            // Loads the base first; if that fails, none of this base's fields are touched.
            if (!base.Load(node))
            {
                return false;
            }
            // An absent attribute gives null and leaves the field as it was. Because the field is
            // the out target, a failed parse leaves whatever TryParse wrote there when the load
            // stops.
            string text = (string)node.Attribute(nameof(GradingPointKey));
            if (text != null && !Key16.TryParse(text, out gradingPointKey))
            {
                // Key16 errors are reported as Hexadecimal, positions as AttributeHasInvalidValue
                // and flags as Boolean. With no Document the report is skipped, but false is still
                // returned.
                node.Document?.AddError(node.Name.LocalName, nameof(GradingPointKey), ErrorType.Hexadecimal);
                return false;
            }
            // Attributes are read in this fixed order, and a failure stops the load at once, so
            // every field after it keeps the value it had before Load.
            text = (string)node.Attribute(nameof(AbsolutePositionInCm));
            if (text != null && !Position<double>.TryParse(text, out absolutePositionInCm))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(AbsolutePositionInCm), ErrorType.AttributeHasInvalidValue);
                return false;
            }
            text = (string)node.Attribute(nameof(AbsolutePositionInternalInCm));
            if (text != null && !Position<double>.TryParse(text, out absolutePositionInternalInCm))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(AbsolutePositionInternalInCm), ErrorType.AttributeHasInvalidValue);
                return false;
            }
            text = (string)node.Attribute(nameof(LastAbsolutePositionInCm));
            if (text != null && !Position<double>.TryParse(text, out lastAbsolutePositionInCm))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(LastAbsolutePositionInCm), ErrorType.AttributeHasInvalidValue);
                return false;
            }
            text = (string)node.Attribute(nameof(TargetPositionInCm));
            if (text != null && !Position<double>.TryParse(text, out targetPositionInCm))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(TargetPositionInCm), ErrorType.AttributeHasInvalidValue);
                return false;
            }
            text = (string)node.Attribute(nameof(IsAbsolutePositionXFixedAllSizes));
            // bool.TryParse ignores case, so both True and true load.
            if (text != null && !bool.TryParse(text, out isAbsolutePositionXFixedAllSizes))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(IsAbsolutePositionXFixedAllSizes), ErrorType.Boolean);
                return false;
            }
            text = (string)node.Attribute(nameof(IsAbsolutePositionYFixedAllSizes));
            if (text != null && !bool.TryParse(text, out isAbsolutePositionYFixedAllSizes))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(IsAbsolutePositionYFixedAllSizes), ErrorType.Boolean);
                return false;
            }
            text = (string)node.Attribute(nameof(IsAbsolutePositionXMovedInternal));
            if (text != null && !bool.TryParse(text, out isAbsolutePositionXMovedInternal))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(IsAbsolutePositionXMovedInternal), ErrorType.Boolean);
                return false;
            }
            text = (string)node.Attribute(nameof(IsAbsolutePositionYMovedInternal));
            if (text != null && !bool.TryParse(text, out isAbsolutePositionYMovedInternal))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(IsAbsolutePositionYMovedInternal), ErrorType.Boolean);
                return false;
            }
            text = (string)node.Attribute(nameof(IsRelativeMovingInsideGroupFixedX));
            if (text != null && !bool.TryParse(text, out isRelativeMovingInsideGroupFixedX))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(IsRelativeMovingInsideGroupFixedX), ErrorType.Boolean);
                return false;
            }
            text = (string)node.Attribute(nameof(IsRelativeMovingInsideGroupFixedY));
            if (text != null && !bool.TryParse(text, out isRelativeMovingInsideGroupFixedY))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(IsRelativeMovingInsideGroupFixedY), ErrorType.Boolean);
                return false;
            }
            text = (string)node.Attribute(nameof(GroupPositionInPercentage));
            if (text != null && !Position<double>.TryParse(text, out groupPositionInPercentage))
            {
                node.Document?.AddError(node.Name.LocalName, nameof(GroupPositionInPercentage), ErrorType.AttributeHasInvalidValue);
                return false;
            }
            // A placement that fails to load stops the load; the ones read before it stay added.
            foreach (XElement element in node.Elements(KnittingRangePlacementNodeName))
            {
                // Each placement is created with no table, loaded from its element, and only then
                // added. Added and the modified mark therefore fire during Load for placements but
                // not for the attribute fields, and placements already in the list stay, with the
                // loaded ones appended after them.
                IKnittingRangePlacementData placement = CreateKnittingRangePlacementData();
                if (!placement.Load(element))
                {
                    return false;
                }
                AddKnittingRangePlacementData(placement);
            }
            return true;
        }
    }
}
