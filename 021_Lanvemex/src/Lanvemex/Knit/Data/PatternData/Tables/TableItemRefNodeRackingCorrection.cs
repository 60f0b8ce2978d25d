/*
 * Stores one table item's racking correction settings: a description plus nullable correction,
 * direction, speed and overracking values for several beds, tied to a design region by a Key16.
 * Each setter follows one sequence: return early if the value is unchanged, hand the old and new
 * values to the transaction manager when a parent is attached, store the value, mark the parent's
 * table modified, then raise NodeChanged. Process replays recorded values for undo and redo
 * through those same setters, so the generic type used when recording must match the cast used
 * when replaying. Save and Load map the fields to short XML attributes named by the private XmlTag
 * enum, for storage version 1 only. FindDesignRegionData resolves the region key through the
 * pattern that presents the parent's table.
 */
using Lanvemex.Components;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Resources;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Knit.Data.PatternData.Tables
{
    /// <summary>
    /// The class checks no value ranges itself. The setters accept anything their nullable types
    /// can hold, and a null value means the setting is not given.
    /// </summary>
    internal sealed class TableItemRefNodeRackingCorrection : ITableItemRefNodeRackingCorrection
    {
        /// <summary>
        /// Links this item to a design region. It is compared only by its Key member in
        /// IsMyDesignRegionData, and Save omits it when Key is 0. It is not readonly because Load
        /// parses straight into it through an out argument.
        /// </summary>
        private Key16 _regionKey;
        /// <summary>
        /// May be null. While it is, setters record no undo data and mark no table, and
        /// FindDesignRegionData returns null. SetParent replaces it after construction.
        /// </summary>
        private ITableItemRefBase parent;
        /// <summary>
        /// Null and empty are distinct here, so switching from one to the other counts as a change.
        /// Save writes neither, so after a round trip both come back as whatever the loading object
        /// already held.
        /// </summary>
        private string description;
        /// <summary>
        /// All value fields start as null, meaning "not set". Save skips nulls, and Load assigns
        /// only the attributes that are present, so an absent attribute leaves its field as it was.
        /// </summary>
        private sbyte? correctionNeedleBedRear;
        private sbyte? correctionAdditionalBedRear;
        private sbyte? correctionAdditionalBedFront;
        private sbyte? correctionAdditionalBedLeft;
        private sbyte? correctionAdditionalBedRight;
        /// <summary>
        /// The five direction values are stored under tags t5 to t9. Load reads them back with
        /// Enum.TryParse.
        /// </summary>
        private DirectionType? directionNeedleBedRear;
        private DirectionType? directionAdditionalBedRear;
        private DirectionType? directionAdditionalBedFront;
        private DirectionType? directionAdditionalBedLeft;
        private DirectionType? directionAdditionalBedRight;
        /// <summary>
        /// Speeds are unsigned, from 0 to 255, while the correction and overracking values are
        /// signed, from -128 to 127. The four speeds are saved under u0 to u3.
        /// </summary>
        private byte? speedNeedleBedRear;
        private byte? speedAdditionalBedRear;
        private byte? speedAdditionalBedFront;
        private byte? speedAdditionalBedDivided;
        /// <summary>
        /// Overracking values are saved under u4 to u8, right after the speeds, so the u prefix
        /// covers two kinds of value with different signedness.
        /// </summary>
        private sbyte? overrackingNeedleBedRear;
        private sbyte? overrackingAdditionalBedRear;
        private sbyte? overrackingAdditionalBedFront;
        private sbyte? overrackingAdditionalBedLeft;
        private sbyte? overrackingAdditionalBedRight;
        /// <summary>
        /// Backs the custom add and remove accessors of NodeChanged. OnNodeChanged is the only
        /// place that fires through it.
        /// </summary>
        private readonly WeakEvent _eventManager = new WeakEvent();

        /// <summary>
        /// Sets only the parent and the region key. The description and every value field stay null
        /// until they are assigned or loaded.
        /// </summary>
        public TableItemRefNodeRackingCorrection(ITableItemRefBase parent, Key16 regionKey)
        {
            // The key is taken as given here. After construction only Load can change it.
            this._regionKey = regionKey;
            this.parent = parent;
        }

        /// <summary>
        /// Raised after the field already holds its new value, with the changed property's enum
        /// member as the argument. Assigning a value equal to the current one raises nothing.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefNodeRackingCorrectionProperties>> NodeChanged
        {
            add { _eventManager.Add(value); }
            remove { _eventManager.Remove(value); }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // Strings are compared by value, so assigning the same text again is ignored,
                // while null to "" is a change that gets recorded and raised.
                if (description != value)
                {
                    // Must run before the assignment, because its first argument is read from the
                    // field and would otherwise already be the new value.
                    AddDataTaskElementIfTransactionIsOpen(description, value, TableItemRefNodeRackingCorrectionProperties.Description);
                    description = value;
                    // Happens only when a parent is attached. A detached item changes without
                    // flagging any table.
                    parent?.Table.SetModified();
                    // Runs last, so handlers that read the property see the new value and find the
                    // table already flagged as modified.
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.Description);
                }
            }
        }

        public sbyte? CorrectionNeedleBedRear
        {
            get
            {
                return correctionNeedleBedRear;
            }
            set
            {
                // The nullable comparison is lifted. Null against 0 counts as unequal, so it is a
                // change. 5 against 5 is equal and returns early, with no undo entry, no modified
                // flag and no event.
                if (correctionNeedleBedRear != value)
                {
                    // T is inferred as sbyte? from the field, which is the type Process casts this
                    // property's task back to. Changing a property's type means changing its
                    // Process case in step.
                    AddDataTaskElementIfTransactionIsOpen(correctionNeedleBedRear, value, TableItemRefNodeRackingCorrectionProperties.CorrectionNeedleBedRear);
                    correctionNeedleBedRear = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.CorrectionNeedleBedRear);
                }
            }
        }

        public sbyte? CorrectionAdditionalBedRear
        {
            get
            {
                return correctionAdditionalBedRear;
            }
            set
            {
                if (correctionAdditionalBedRear != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(correctionAdditionalBedRear, value, TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedRear);
                    correctionAdditionalBedRear = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedRear);
                }
            }
        }

        public sbyte? CorrectionAdditionalBedFront
        {
            get
            {
                return correctionAdditionalBedFront;
            }
            set
            {
                if (correctionAdditionalBedFront != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(correctionAdditionalBedFront, value, TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedFront);
                    correctionAdditionalBedFront = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedFront);
                }
            }
        }

        public sbyte? CorrectionAdditionalBedLeft
        {
            get
            {
                return correctionAdditionalBedLeft;
            }
            set
            {
                if (correctionAdditionalBedLeft != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(correctionAdditionalBedLeft, value, TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedLeft);
                    correctionAdditionalBedLeft = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedLeft);
                }
            }
        }

        public sbyte? CorrectionAdditionalBedRight
        {
            get
            {
                return correctionAdditionalBedRight;
            }
            set
            {
                if (correctionAdditionalBedRight != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(correctionAdditionalBedRight, value, TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedRight);
                    correctionAdditionalBedRight = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedRight);
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as the sbyte setters. Here T is DirectionType?, which matches
        /// the IDataTaskRef&lt;DirectionType?&gt; cast in Process.
        /// </summary>
        public DirectionType? DirectionNeedleBedRear
        {
            get
            {
                return directionNeedleBedRear;
            }
            set
            {
                if (directionNeedleBedRear != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(directionNeedleBedRear, value, TableItemRefNodeRackingCorrectionProperties.DirectionNeedleBedRear);
                    directionNeedleBedRear = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.DirectionNeedleBedRear);
                }
            }
        }

        public DirectionType? DirectionAdditionalBedRear
        {
            get
            {
                return directionAdditionalBedRear;
            }
            set
            {
                if (directionAdditionalBedRear != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(directionAdditionalBedRear, value, TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedRear);
                    directionAdditionalBedRear = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedRear);
                }
            }
        }

        public DirectionType? DirectionAdditionalBedFront
        {
            get
            {
                return directionAdditionalBedFront;
            }
            set
            {
                if (directionAdditionalBedFront != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(directionAdditionalBedFront, value, TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedFront);
                    directionAdditionalBedFront = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedFront);
                }
            }
        }

        public DirectionType? DirectionAdditionalBedLeft
        {
            get
            {
                return directionAdditionalBedLeft;
            }
            set
            {
                if (directionAdditionalBedLeft != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(directionAdditionalBedLeft, value, TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedLeft);
                    directionAdditionalBedLeft = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedLeft);
                }
            }
        }

        public DirectionType? DirectionAdditionalBedRight
        {
            get
            {
                return directionAdditionalBedRight;
            }
            set
            {
                if (directionAdditionalBedRight != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(directionAdditionalBedRight, value, TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedRight);
                    directionAdditionalBedRight = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedRight);
                }
            }
        }

        /// <summary>
        /// Here T is byte?, and Process casts this property's task to IDataTaskRef&lt;byte?&gt; to
        /// restore it.
        /// </summary>
        public byte? SpeedNeedleBedRear
        {
            get
            {
                return speedNeedleBedRear;
            }
            set
            {
                if (speedNeedleBedRear != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(speedNeedleBedRear, value, TableItemRefNodeRackingCorrectionProperties.SpeedNeedleBedRear);
                    speedNeedleBedRear = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.SpeedNeedleBedRear);
                }
            }
        }

        public byte? SpeedAdditionalBedRear
        {
            get
            {
                return speedAdditionalBedRear;
            }
            set
            {
                if (speedAdditionalBedRear != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(speedAdditionalBedRear, value, TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedRear);
                    speedAdditionalBedRear = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedRear);
                }
            }
        }

        public byte? SpeedAdditionalBedFront
        {
            get
            {
                return speedAdditionalBedFront;
            }
            set
            {
                if (speedAdditionalBedFront != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(speedAdditionalBedFront, value, TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedFront);
                    speedAdditionalBedFront = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedFront);
                }
            }
        }

        /// <summary>
        /// Shares the byte? type and the full setter sequence with the other three speeds. It is
        /// saved under u3.
        /// </summary>
        public byte? SpeedAdditionalBedDivided
        {
            get
            {
                return speedAdditionalBedDivided;
            }
            set
            {
                if (speedAdditionalBedDivided != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(speedAdditionalBedDivided, value, TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedDivided);
                    speedAdditionalBedDivided = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedDivided);
                }
            }
        }

        /// <summary>
        /// Overracking values use the same sbyte? type as the corrections, so both groups are
        /// replayed through IDataTaskRef&lt;sbyte?&gt; in Process.
        /// </summary>
        public sbyte? OverrackingNeedleBedRear
        {
            get
            {
                return overrackingNeedleBedRear;
            }
            set
            {
                if (overrackingNeedleBedRear != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(overrackingNeedleBedRear, value, TableItemRefNodeRackingCorrectionProperties.OverrackingNeedleBedRear);
                    overrackingNeedleBedRear = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.OverrackingNeedleBedRear);
                }
            }
        }

        public sbyte? OverrackingAdditionalBedRear
        {
            get
            {
                return overrackingAdditionalBedRear;
            }
            set
            {
                if (overrackingAdditionalBedRear != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(overrackingAdditionalBedRear, value, TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedRear);
                    overrackingAdditionalBedRear = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedRear);
                }
            }
        }

        public sbyte? OverrackingAdditionalBedFront
        {
            get
            {
                return overrackingAdditionalBedFront;
            }
            set
            {
                if (overrackingAdditionalBedFront != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(overrackingAdditionalBedFront, value, TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedFront);
                    overrackingAdditionalBedFront = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedFront);
                }
            }
        }

        public sbyte? OverrackingAdditionalBedLeft
        {
            get
            {
                return overrackingAdditionalBedLeft;
            }
            set
            {
                if (overrackingAdditionalBedLeft != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(overrackingAdditionalBedLeft, value, TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedLeft);
                    overrackingAdditionalBedLeft = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedLeft);
                }
            }
        }

        public sbyte? OverrackingAdditionalBedRight
        {
            get
            {
                return overrackingAdditionalBedRight;
            }
            set
            {
                if (overrackingAdditionalBedRight != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(overrackingAdditionalBedRight, value, TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedRight);
                    overrackingAdditionalBedRight = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedRight);
                }
            }
        }

        /// <summary>
        /// Read-only to callers. Only the constructor and Load change the underlying field, and
        /// neither goes through the transaction manager or NodeChanged.
        /// </summary>
        public Key16 RegionKey
        {
            get { return _regionKey; }
        }

        /// <summary>
        /// Walks from the parent to its table and then to the table's presenter. If the parent is
        /// missing or the presenter is not an IPatternData, the result is null.
        /// </summary>
        public IDesignRegionData FindDesignRegionData()
        {
            IPatternData pattern = parent?.Table?.Presenter as IPatternData;
            if (pattern == null) return null;
            // Returns the first region whose key matches by Key member, or null when none matches.
            // If two regions share a key, the one listed earlier in Regions wins.
            return pattern.DesignStateData.Regions.FirstOrDefault(IsMyDesignRegionData);
        }

        /// <summary>
        /// Assigns through the target's public properties rather than its fields, so whatever the
        /// target's setters do runs once per value. The region key and the parent are not copied.
        /// </summary>
        public void CopyTo(ITableItemRefNodeRackingCorrection target)
        {
            target.Description = this.Description;
            target.CorrectionNeedleBedRear = this.CorrectionNeedleBedRear;
            target.CorrectionAdditionalBedRear = this.CorrectionAdditionalBedRear;
            target.CorrectionAdditionalBedFront = this.CorrectionAdditionalBedFront;
            target.CorrectionAdditionalBedLeft = this.CorrectionAdditionalBedLeft;
            target.CorrectionAdditionalBedRight = this.CorrectionAdditionalBedRight;
            target.DirectionNeedleBedRear = this.DirectionNeedleBedRear;
            target.DirectionAdditionalBedRear = this.DirectionAdditionalBedRear;
            target.DirectionAdditionalBedFront = this.DirectionAdditionalBedFront;
            target.DirectionAdditionalBedLeft = this.DirectionAdditionalBedLeft;
            target.DirectionAdditionalBedRight = this.DirectionAdditionalBedRight;
            target.SpeedNeedleBedRear = this.SpeedNeedleBedRear;
            target.SpeedAdditionalBedRear = this.SpeedAdditionalBedRear;
            target.SpeedAdditionalBedFront = this.SpeedAdditionalBedFront;
            target.SpeedAdditionalBedDivided = this.SpeedAdditionalBedDivided;
            target.OverrackingNeedleBedRear = this.OverrackingNeedleBedRear;
            target.OverrackingAdditionalBedRear = this.OverrackingAdditionalBedRear;
            target.OverrackingAdditionalBedFront = this.OverrackingAdditionalBedFront;
            target.OverrackingAdditionalBedLeft = this.OverrackingAdditionalBedLeft;
            target.OverrackingAdditionalBedRight = this.OverrackingAdditionalBedRight;
        }

        /// <summary>
        /// Changes no values and raises no event. After this call, later edits record undo data and
        /// mark the new parent's table, or stop doing so if null is passed.
        /// </summary>
        internal void SetParent(ITableItemRefBase parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Passes this item as the sender, so one handler can serve several items and tell them
        /// apart.
        /// </summary>
        private void OnNodeChanged(TableItemRefNodeRackingCorrectionProperties property)
        {
            _eventManager.FireEvent(this, new EventArgs<TableItemRefNodeRackingCorrectionProperties>(property));
        }

        /// <summary>
        /// tag is typed as Enum, so the property member is boxed into the recorded task. Process
        /// later unboxes it from Property.
        /// </summary>
        private void AddDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum tag)
        {
            // Items without a parent keep no undo history. When TransactionManager.Instance is
            // null, nothing is recorded either.
            if (parent != null)
            {
                // The old value is recorded before the field changes, so Process can later restore
                // it on Undo.
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, tag);
            }
        }

        /// <summary>
        /// Undo and redo entry point. It applies the recorded new value for Redo and the recorded
        /// old value for any other process type.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The as-cast to a nullable enum yields null when Property holds a value of another
            // type. Tasks recorded for other property enums are therefore ignored rather than
            // throwing.
            TableItemRefNodeRackingCorrectionProperties? tag = dataTaskRef.Property as TableItemRefNodeRackingCorrectionProperties?;
            if (tag == null) return;

            // Each case assigns through the public setter, so a replay runs the full setter
            // sequence: listeners get NodeChanged and the table is flagged modified. Whether the
            // replay is itself recorded depends on the transaction manager at that moment.
            // Example: undoing a change from 3 to 7 on CorrectionNeedleBedRear sets 3 and raises
            // the event once.
            switch (tag.Value)
            {
                case TableItemRefNodeRackingCorrectionProperties.Description:
                    // The cast type must equal the T that the setter recorded with. A different
                    // generic type here would make the cast throw InvalidCastException.
                    Description = processType == ProcessType.Redo ? ((IDataTaskRef<string>)dataTaskRef).NewValue : ((IDataTaskRef<string>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionNeedleBedRear:
                    CorrectionNeedleBedRear = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedRear:
                    CorrectionAdditionalBedRear = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedFront:
                    CorrectionAdditionalBedFront = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedLeft:
                    CorrectionAdditionalBedLeft = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedRight:
                    CorrectionAdditionalBedRight = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionNeedleBedRear:
                    DirectionNeedleBedRear = processType == ProcessType.Redo ? ((IDataTaskRef<DirectionType?>)dataTaskRef).NewValue : ((IDataTaskRef<DirectionType?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedRear:
                    DirectionAdditionalBedRear = processType == ProcessType.Redo ? ((IDataTaskRef<DirectionType?>)dataTaskRef).NewValue : ((IDataTaskRef<DirectionType?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedFront:
                    DirectionAdditionalBedFront = processType == ProcessType.Redo ? ((IDataTaskRef<DirectionType?>)dataTaskRef).NewValue : ((IDataTaskRef<DirectionType?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedLeft:
                    DirectionAdditionalBedLeft = processType == ProcessType.Redo ? ((IDataTaskRef<DirectionType?>)dataTaskRef).NewValue : ((IDataTaskRef<DirectionType?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedRight:
                    DirectionAdditionalBedRight = processType == ProcessType.Redo ? ((IDataTaskRef<DirectionType?>)dataTaskRef).NewValue : ((IDataTaskRef<DirectionType?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.SpeedNeedleBedRear:
                    SpeedNeedleBedRear = processType == ProcessType.Redo ? ((IDataTaskRef<byte?>)dataTaskRef).NewValue : ((IDataTaskRef<byte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedRear:
                    SpeedAdditionalBedRear = processType == ProcessType.Redo ? ((IDataTaskRef<byte?>)dataTaskRef).NewValue : ((IDataTaskRef<byte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedFront:
                    SpeedAdditionalBedFront = processType == ProcessType.Redo ? ((IDataTaskRef<byte?>)dataTaskRef).NewValue : ((IDataTaskRef<byte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedDivided:
                    SpeedAdditionalBedDivided = processType == ProcessType.Redo ? ((IDataTaskRef<byte?>)dataTaskRef).NewValue : ((IDataTaskRef<byte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingNeedleBedRear:
                    OverrackingNeedleBedRear = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedRear:
                    OverrackingAdditionalBedRear = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedFront:
                    OverrackingAdditionalBedFront = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedLeft:
                    OverrackingAdditionalBedLeft = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedRight:
                    OverrackingAdditionalBedRight = processType == ProcessType.Redo ? ((IDataTaskRef<sbyte?>)dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>)dataTaskRef).OldValue;
                    break;
                // Reached for any member of the property enum that has no case above.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns null when the schema reports version 0, fills targetNode for version 1, and
        /// throws for any other version with the type name and version in the message.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The version comes from the schema passed in, not from this object, so the same item
            // can be saved differently under different schemas.
            int version = schema.GetVersion(StorageComponent.TableItemRefNodeRackingCorrection);
            if (version == 0)
            {
                return null;
            }

            if (version == 1)
            {
                // Written first on this path, because Load rejects the whole node when v is
                // absent.
                targetNode.SetAttributeValue(XmlTag.v, version);
                // A zero key is left out. A later Load then keeps whatever key the object was
                // constructed with.
                if (_regionKey.Key != 0) targetNode.SetAttributeValue(XmlTag.k0, _regionKey);
                // A null or empty description is omitted, so on load the item keeps its current
                // description, which is null for a newly built item.
                if (!string.IsNullOrEmpty(description)) targetNode.SetAttributeValue(XmlTag.k1, description);
                // Corrections go to t0–t4, speeds to u0–u3, overracking to u4–u8 and directions to
                // t5–t9. Load's switch must use the same pairs: for example,
                // overrackingNeedleBedRear is u4 in both places.
                if (correctionNeedleBedRear != null) targetNode.SetAttributeValue(XmlTag.t0, correctionNeedleBedRear);
                if (correctionAdditionalBedRear != null) targetNode.SetAttributeValue(XmlTag.t1, correctionAdditionalBedRear);
                if (correctionAdditionalBedFront != null) targetNode.SetAttributeValue(XmlTag.t2, correctionAdditionalBedFront);
                if (correctionAdditionalBedLeft != null) targetNode.SetAttributeValue(XmlTag.t3, correctionAdditionalBedLeft);
                if (correctionAdditionalBedRight != null) targetNode.SetAttributeValue(XmlTag.t4, correctionAdditionalBedRight);
                if (speedNeedleBedRear != null) targetNode.SetAttributeValue(XmlTag.u0, speedNeedleBedRear);
                if (speedAdditionalBedRear != null) targetNode.SetAttributeValue(XmlTag.u1, speedAdditionalBedRear);
                if (speedAdditionalBedFront != null) targetNode.SetAttributeValue(XmlTag.u2, speedAdditionalBedFront);
                if (speedAdditionalBedDivided != null) targetNode.SetAttributeValue(XmlTag.u3, speedAdditionalBedDivided);
                if (overrackingNeedleBedRear != null) targetNode.SetAttributeValue(XmlTag.u4, overrackingNeedleBedRear);
                if (overrackingAdditionalBedRear != null) targetNode.SetAttributeValue(XmlTag.u5, overrackingAdditionalBedRear);
                if (overrackingAdditionalBedFront != null) targetNode.SetAttributeValue(XmlTag.u6, overrackingAdditionalBedFront);
                if (overrackingAdditionalBedLeft != null) targetNode.SetAttributeValue(XmlTag.u7, overrackingAdditionalBedLeft);
                if (overrackingAdditionalBedRight != null) targetNode.SetAttributeValue(XmlTag.u8, overrackingAdditionalBedRight);
                if (directionNeedleBedRear != null) targetNode.SetAttributeValue(XmlTag.t5, directionNeedleBedRear);
                if (directionAdditionalBedRear != null) targetNode.SetAttributeValue(XmlTag.t6, directionAdditionalBedRear);
                if (directionAdditionalBedFront != null) targetNode.SetAttributeValue(XmlTag.t7, directionAdditionalBedFront);
                if (directionAdditionalBedLeft != null) targetNode.SetAttributeValue(XmlTag.t8, directionAdditionalBedLeft);
                if (directionAdditionalBedRight != null) targetNode.SetAttributeValue(XmlTag.t9, directionAdditionalBedRight);
            }
            else
            {
                // Reached for any version other than 0 or 1, including negative ones. Nothing has
                // been written to targetNode at this point.
                throw new ArgumentOutOfRangeException($"{GetType().Name}:ITableItemRefNodeRackingCorrection:{version}");
            }

            // HasAttributes also counts attributes that were already on targetNode before this
            // call.
            return targetNode.HasAttributes ? targetNode : null;
        }

        /// <summary>
        /// Returns false and records a MissingAttribute error when v is absent or not 1, leaving
        /// every field untouched. Otherwise it returns true, even if some individual values failed
        /// to parse.
        /// </summary>
        public bool Load(XElement node)
        {
            int? version = node.GetAttributeValue(XmlTag.v);
            // Only version 1 is readable. A node written under any other version falls through to
            // the error below.
            if (version != null && version.Value == 1)
            {
                // Attributes are handled in document order. Each recognised tag overwrites only
                // its own field, so loading into an item that already has values keeps them for
                // absent tags.
                foreach (var att in node.Attributes())
                {
                    XmlTag tag;
                    // Attribute names are matched case-insensitively against XmlTag member names,
                    // so "T0" reads as t0. Names outside the enum go to the warning branch below.
                    if (Enum.TryParse(att.Name.ToString(), true, out tag))
                    {
                        switch (tag)
                        {
                            // v was already checked before the loop, so there is nothing left to
                            // do here.
                            case XmlTag.v:
                                break;
                            case XmlTag.k0:
                                // A key that fails to parse is reported under the attribute's
                                // name, and loading continues with the next attribute.
                                if (!Key16.TryParse(att.Value, out _regionKey))
                                {
                                    FileReport.AddError(node.Name.ToString(), att.Name.ToString(), ErrorType.AttributeHasInvalidValue, false);
                                }
                                break;
                            case XmlTag.k1:
                                // The description is taken verbatim, including an empty string,
                                // which Save would not have written.
                                description = att.Value;
                                break;
                            case XmlTag.t0:
                                {
                                    sbyte parsed;
                                    // A value that fails to parse is reported under its tag, and
                                    // the field keeps its previous value. The node as a whole
                                    // still loads.
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else correctionNeedleBedRear = parsed;
                                }
                                break;
                            case XmlTag.t1:
                                {
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else correctionAdditionalBedRear = parsed;
                                }
                                break;
                            case XmlTag.t2:
                                {
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else correctionAdditionalBedFront = parsed;
                                }
                                break;
                            case XmlTag.t3:
                                {
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else correctionAdditionalBedLeft = parsed;
                                }
                                break;
                            case XmlTag.t4:
                                {
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else correctionAdditionalBedRight = parsed;
                                }
                                break;
                            case XmlTag.t5:
                                {
                                    DirectionType parsed;
                                    // This Enum.TryParse overload is case-sensitive and also
                                    // accepts numeric text, including numbers that name no
                                    // DirectionType member, such as "99".
                                    if (!Enum.TryParse(att.Value, out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else directionNeedleBedRear = parsed;
                                }
                                break;
                            case XmlTag.t6:
                                {
                                    DirectionType parsed;
                                    if (!Enum.TryParse(att.Value, out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else directionAdditionalBedRear = parsed;
                                }
                                break;
                            case XmlTag.t7:
                                {
                                    DirectionType parsed;
                                    if (!Enum.TryParse(att.Value, out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else directionAdditionalBedFront = parsed;
                                }
                                break;
                            case XmlTag.t8:
                                {
                                    DirectionType parsed;
                                    if (!Enum.TryParse(att.Value, out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else directionAdditionalBedLeft = parsed;
                                }
                                break;
                            case XmlTag.t9:
                                {
                                    DirectionType parsed;
                                    if (!Enum.TryParse(att.Value, out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else directionAdditionalBedRight = parsed;
                                }
                                break;
                            case XmlTag.u0:
                                {
                                    byte parsed;
                                    // Parsed as an unsigned byte, which matches the speed fields'
                                    // type.
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else speedNeedleBedRear = parsed;
                                }
                                break;
                            case XmlTag.u1:
                                {
                                    byte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else speedAdditionalBedRear = parsed;
                                }
                                break;
                            case XmlTag.u2:
                                {
                                    byte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else speedAdditionalBedFront = parsed;
                                }
                                break;
                            case XmlTag.u3:
                                {
                                    byte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else speedAdditionalBedDivided = parsed;
                                }
                                break;
                            case XmlTag.u4:
                                {
                                    // Switches back to sbyte for overracking, even though the u
                                    // prefix is shared with the unsigned speeds.
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else overrackingNeedleBedRear = parsed;
                                }
                                break;
                            case XmlTag.u5:
                                {
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else overrackingAdditionalBedRear = parsed;
                                }
                                break;
                            case XmlTag.u6:
                                {
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else overrackingAdditionalBedFront = parsed;
                                }
                                break;
                            case XmlTag.u7:
                                {
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else overrackingAdditionalBedLeft = parsed;
                                }
                                break;
                            case XmlTag.u8:
                                {
                                    sbyte parsed;
                                    if (!att.Value.TryParse(out parsed))
                                        FileReport.AddError(node.Name.ToString(), tag, ErrorType.AttributeHasInvalidValue, false); else overrackingAdditionalBedRight = parsed;
                                }
                                break;
                            // Covers any XmlTag member that has no case in this switch. Such an
                            // attribute is warned about and skipped.
                            default:
                                FileReport.AddWarning(node.Name.ToString(), att.Name.ToString(), WarningType.UnexpectedAttribute);
                                break;
                        }
                    }
                    else
                    {
                        // Also catches namespaced attributes, whose name text includes the
                        // namespace in braces and so matches no member.
                        FileReport.AddWarning(node.Name.ToString(), att.Name.ToString(), WarningType.UnexpectedAttribute);
                    }
                }

                // Parse failures above are reported to FileReport but do not change this result.
                return true;
            }

            // Also used when v is present but holds a version other than 1. That case is still
            // reported as a missing attribute.
            FileReport.AddError(node.Name.ToString(), XmlTag.v.ToString(), ErrorType.MissingAttribute, false);
            return false;
        }

        /// <summary>
        /// Compares only the Key member of each Key16. FindDesignRegionData uses this as its
        /// predicate.
        /// </summary>
        private bool IsMyDesignRegionData(IDesignRegionData data)
        {
            return data.Key.Key == _regionKey.Key;
        }

        /// <summary>
        /// Load matches attribute names against these member names. Renaming a member makes
        /// attributes in existing files load as unexpected, and their values are lost.
        /// </summary>
        private enum XmlTag
        {
            t0 = 0,
            t1 = 1,
            t2 = 2,
            t3 = 3,
            t4 = 4,
            t5 = 5,
            t6 = 6,
            t7 = 7,
            t8 = 8,
            t9 = 9,
            u0 = 10,
            u1 = 11,
            u2 = 12,
            u3 = 13,
            u4 = 14,
            u5 = 15,
            u6 = 16,
            u7 = 17,
            u8 = 18,
            k0 = 19,
            k1 = 20,
            /// <summary>
            /// v carries the storage version. Save writes it before any value, and Load checks it
            /// before reading any other attribute.
            /// </summary>
            v = 21,
        }
    }
}
