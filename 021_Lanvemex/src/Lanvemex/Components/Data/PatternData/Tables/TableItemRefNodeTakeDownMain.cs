/*
 * Holds one table entry's editable settings as nullable fields (description, type, value and
 * needle ranges, and byte-sized controls), plus a region key and a parent link, and keeps them
 * undoable, observable and persistable. Every public setter follows the same path: skip when the
 * value is equal, hand the old and new value to the transaction manager, store it, mark the
 * parent's table modified, then raise NodeChanged. Process replays a recorded change through those
 * same setters. Save writes the fields as XML attributes for schema version 2, and Load reads them
 * back straight into the fields. FindDesignRegionData looks up the design region whose key matches
 * this node's key.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.State;
using ErrorType = Lanvemex.Components.Data.PatternData.FileReport.ErrorType;
using WarningType = Lanvemex.Components.Data.PatternData.FileReport.WarningType;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// The table item ref node take down main
	/// </summary>
    /// <seealso cref="Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain" />
    /// <seealso cref="Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeBase" />
    sealed partial class TableItemRefNodeTakeDownMain : ITableItemRefNodeTakeDownMain
	{
        /// <summary>
        /// The key16
        /// </summary>
        private Key16 key16;
        /// <summary>
        /// The parent
        /// </summary>
        private ITableItemRefBase parent;
        /// <summary>
        /// The description
        /// </summary>
        private string description;
        /// <summary>
        /// The type
        /// </summary>
        private WMNType? type;
        /// <summary>
        /// The value
        /// </summary>
        private ushort? value;
        /// <summary>
        /// The minimum value
        /// </summary>
        private ushort? minValue;
        /// <summary>
        /// The maximum value
        /// </summary>
        private ushort? maxValue;
        /// <summary>
        /// The minimum needles
        /// </summary>
        private ushort? minNeedles;
        /// <summary>
        /// The maximum needles
        /// </summary>
        private ushort? maxNeedles;
        /// <summary>
        /// The impulse
        /// </summary>
        private byte? impulse;
        /// <summary>
        /// The turn back
        /// </summary>
        private ushort? turnBack;
        /// <summary>
        /// The stop motion control
        /// </summary>
        private byte? stopMotionControl;
        /// <summary>
        /// The blocking control
        /// </summary>
        private byte? blockingControl;
        /// <summary>
        /// The comb control
        /// </summary>
        private byte? combControl;
        /// <summary>
        /// The weak event
        /// </summary>
        private readonly WeakEvent weakEvent = new WeakEvent();

        /// <summary>
        /// Initializes a new instance of the <see cref="TableItemRefNodeTakeDownMain"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="key16">The key16.</param>
        public TableItemRefNodeTakeDownMain(ITableItemRefBase parent, Key16 key16)
        {
            // The parent may be null here and set later through SetParent; while it is null,
            // setters record no undo entries and mark no table as modified.
            this.parent = parent;
            // The key is kept only for region lookup and storage; CopyTo does not copy it, so a
            // copy keeps its own key.
            this.key16 = key16;
        }

        /// <summary>
        /// Occurs when [node changed].
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefNodeTakeDownMainProperties>> NodeChanged
        {
            // Subscriptions are stored in the WeakEvent instance rather than a plain delegate
            // field, and OnNodeChanged is the only place that raises them.
            add { weakEvent.Add(value); }
            remove { weakEvent.Remove(value); }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return description; }
            set
            {
                // String equality compares content, so assigning an equal string records nothing
                // and fires nothing, while null and "" count as different and do produce an undo
                // entry and an event.
                if (description != value)
                {
                    // The old value is handed over before the field is overwritten; swapping these
                    // two lines would record the new value as both old and new, and undoing would
                    // then change nothing.
                    AddDataTaskElementIfTransactionIsOpen(description, value, TableItemRefNodeTakeDownMainProperties.Description);
                    description = value;
                    // The table is marked modified before listeners run, so a NodeChanged handler
                    // already sees the table as changed.
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.Description);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public WMNType? Type
        {
            get { return type; }
            set
            {
                // Nullable comparison treats null and a set value as different, and two nulls as
                // equal, so going from null to any enum value is a real change.
                if (type != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(type, value, TableItemRefNodeTakeDownMainProperties.Type);
                    type = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.Type);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public ushort? Value
        {
            get { return value; }
            set
            {
                // The field is qualified with this because the setter's implicit parameter is also
                // called value; without the qualifier the comparison would compare the parameter
                // with itself and never see a change.
                if (this.value != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(this.value, value, TableItemRefNodeTakeDownMainProperties.Value);
                    this.value = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>
        /// The minimum value.
        /// </value>
        public ushort? MinValue
        {
            get { return minValue; }
            set
            {
                // No range is enforced: any ushort or null is accepted, and nothing checks
                // MinValue against MaxValue or Value.
                if (minValue != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(minValue, value, TableItemRefNodeTakeDownMainProperties.MinValue);
                    minValue = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.MinValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>
        /// The maximum value.
        /// </value>
        public ushort? MaxValue
        {
            get { return maxValue; }
            set
            {
                // Like MinValue, this accepts any ushort from 0 to 65535, or null, with no
                // relation checked against the other fields.
                if (maxValue != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(maxValue, value, TableItemRefNodeTakeDownMainProperties.MaxValue);
                    maxValue = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.MaxValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum needles.
        /// </summary>
        /// <value>
        /// The minimum needles.
        /// </value>
        public ushort? MinNeedles
        {
            get { return minNeedles; }
            set
            {
                // Setting 0 when the field is null counts as a change (null differs from 0), so it
                // records an entry, marks the table and fires NodeChanged.
                if (minNeedles != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(minNeedles, value, TableItemRefNodeTakeDownMainProperties.MinNeedles);
                    minNeedles = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.MinNeedles);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum needles.
        /// </summary>
        /// <value>
        /// The maximum needles.
        /// </value>
        public ushort? MaxNeedles
        {
            get { return maxNeedles; }
            set
            {
                if (maxNeedles != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(maxNeedles, value, TableItemRefNodeTakeDownMainProperties.MaxNeedles);
                    maxNeedles = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.MaxNeedles);
                }
            }
        }

        /// <summary>
        /// Gets or sets the impulse.
        /// </summary>
        /// <value>
        /// The impulse.
        /// </value>
        public byte? Impulse
        {
            get { return impulse; }
            set
            {
                // The byte-typed properties take 0 to 255; Load refuses text outside that range,
                // for example "300" fails byte.TryParse and is reported as an error.
                if (impulse != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(impulse, value, TableItemRefNodeTakeDownMainProperties.Impulse);
                    impulse = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.Impulse);
                }
            }
        }

        /// <summary>
        /// Gets or sets the turn back.
        /// </summary>
        /// <value>
        /// The turn back.
        /// </value>
        public ushort? TurnBack
        {
            get { return turnBack; }
            set
            {
                // TurnBack is a ushort like the needle limits, so Process and Save handle it as
                // ushort? too.
                if (turnBack != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(turnBack, value, TableItemRefNodeTakeDownMainProperties.TurnBack);
                    turnBack = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.TurnBack);
                }
            }
        }

        /// <summary>
        /// Gets or sets the stop motion control.
        /// </summary>
        /// <value>
        /// The stop motion control.
        /// </value>
        public byte? StopMotionControl
        {
            get { return stopMotionControl; }
            set
            {
                // Follows the same equality check, record, store, mark and notify order as the
                // other setters.
                if (stopMotionControl != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(stopMotionControl, value, TableItemRefNodeTakeDownMainProperties.StopMotionControl);
                    stopMotionControl = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.StopMotionControl);
                }
            }
        }

        /// <summary>
        /// Gets or sets the blocking control.
        /// </summary>
        /// <value>
        /// The blocking control.
        /// </value>
        public byte? BlockingControl
        {
            get { return blockingControl; }
            set
            {
                if (blockingControl != value)
                {
                    AddDataTaskElementIfTransactionIsOpen(blockingControl, value, TableItemRefNodeTakeDownMainProperties.BlockingControl);
                    blockingControl = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.BlockingControl);
                }
            }
        }

        /// <summary>
        /// Gets or sets the comb control.
        /// </summary>
        /// <value>
        /// The comb control.
        /// </value>
        public byte? CombControl
        {
            get { return combControl; }
            set
            {
                if (combControl != value)
                {
                    // The last of the twelve properties that CopyTo copies and Process can replay.
                    AddDataTaskElementIfTransactionIsOpen(combControl, value, TableItemRefNodeTakeDownMainProperties.CombControl);
                    combControl = value;
                    parent?.Table.SetModified();
                    OnNodeChanged(TableItemRefNodeTakeDownMainProperties.CombControl);
                }
            }
        }

        /// <summary>
        /// Gets the region key.
        /// </summary>
        /// <value>
        /// The key16.
        /// </value>
        public Key16 RegionKey => key16;

        /// <summary>
        /// Finds the design region data.
        /// </summary>
        /// <returns></returns>
        public IDesignRegionData FindDesignRegionData()
        {
            // Returns null when there is no parent, no table, or a presenter that is not an
            // IPatternData.
            IPatternData pat = parent?.Table?.Presenter as IPatternData;
            // FirstOrDefault returns the first region with a matching key, or null when none
            // matches.
            return pat?.DesignStateData.Regions.FirstOrDefault(CheckRegion);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="target">The target.</param>
        public void CopyTo(ITableItemRefNodeTakeDownMain target)
        {
            // Each assignment goes through the target's public setter, so the target records its
            // own undo entries, marks its table and raises one NodeChanged per property that
            // actually changed. Handlers may therefore see a partly copied target. The key and the
            // parent are not copied.
            target.Description = description;
            target.Type = type;
            target.Value = value;
            target.MinValue = minValue;
            target.MaxValue = maxValue;
            target.MinNeedles = minNeedles;
            target.MaxNeedles = maxNeedles;
            target.Impulse = impulse;
            target.TurnBack = turnBack;
            target.StopMotionControl = stopMotionControl;
            target.BlockingControl = blockingControl;
            target.CombControl = combControl;
        }

        /// <summary>
        /// Sets the parent.
        /// </summary>
        /// <param name="value">The value.</param>
        internal void SetParent(ITableItemRefBase value)
        {
            // Only the reference is swapped; no undo entry, table mark or event comes from
            // reparenting, and a null value turns off recording and table marking for later edits.
            parent = value;
        }

        /// <summary>
        /// Called when [node changed].
        /// </summary>
        /// <param name="tabToolsProp">The tab tools property.</param>
        private void OnNodeChanged(TableItemRefNodeTakeDownMainProperties tabToolsProp)
        {
            // The sender is this node, and the arguments carry which property changed, so one
            // handler can tell the properties apart.
            weakEvent.FireEvent(this, new EventArgs<TableItemRefNodeTakeDownMainProperties>(tabToolsProp));
        }

        /// <summary>
        /// Adds the data task element if transaction is open.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="property">The property.</param>
        private void AddDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum property)
        {
            // A detached node, one with a null parent, records no undo entries.
            if (this.parent != null)
            {
                // The null-conditional call skips recording when no manager instance exists.
                // Process later switches on the same enum value and casts the entry to
                // IDataTaskRef of the property's type, so T here must stay the property's declared
                // type.
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
            }
        }

        /// <summary>
        /// Processes the specified data task reference.
        /// </summary>
        /// <param name="dataTaskRef">The data task reference.</param>
        /// <param name="processType">Type of the process.</param>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Entries whose Property belongs to another enum type are ignored silently, with no
            // exception.
            if (dataTaskRef.Property is TableItemRefNodeTakeDownMainProperties)
            {
                TableItemRefNodeTakeDownMainProperties key = (TableItemRefNodeTakeDownMainProperties) dataTaskRef.Property;
                switch (key)
                {
                    case TableItemRefNodeTakeDownMainProperties.Description:
                        // Undo writes OldValue and any other processType writes NewValue. The
                        // value goes through the public setter, so the table is marked changed and
                        // NodeChanged fires as for a user edit. The cast must match the type
                        // stored by the setter, here string; a mismatch throws
                        // InvalidCastException.
                        Description = processType == ProcessType.Undo ? ((IDataTaskRef<string>) dataTaskRef).OldValue : ((IDataTaskRef<string>) dataTaskRef).NewValue;
                        break;
                    // For Undo, Type is set back to OldValue; for any other processType it is set
                    // to NewValue.
                    case TableItemRefNodeTakeDownMainProperties.Type:
                        Type = processType == ProcessType.Undo ? ((IDataTaskRef<WMNType?>) dataTaskRef).OldValue : ((IDataTaskRef<WMNType?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.Value:
                        // Every ushort? property must be cast as IDataTaskRef<ushort?> and every
                        // byte? property as IDataTaskRef<byte?>, matching what its setter
                        // recorded.
                        Value = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>) dataTaskRef).OldValue : ((IDataTaskRef<ushort?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.MinValue:
                        MinValue = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>) dataTaskRef).OldValue : ((IDataTaskRef<ushort?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.MaxValue:
                        MaxValue = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>) dataTaskRef).OldValue : ((IDataTaskRef<ushort?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.MinNeedles:
                        MinNeedles = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>) dataTaskRef).OldValue : ((IDataTaskRef<ushort?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.MaxNeedles:
                        MaxNeedles = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>) dataTaskRef).OldValue : ((IDataTaskRef<ushort?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.Impulse:
                        // Impulse, StopMotionControl, BlockingControl and CombControl are byte?
                        // and so use the byte? cast.
                        Impulse = processType == ProcessType.Undo ? ((IDataTaskRef<byte?>) dataTaskRef).OldValue : ((IDataTaskRef<byte?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.TurnBack:
                        TurnBack = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>) dataTaskRef).OldValue : ((IDataTaskRef<ushort?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.StopMotionControl:
                        StopMotionControl = processType == ProcessType.Undo ? ((IDataTaskRef<byte?>) dataTaskRef).OldValue : ((IDataTaskRef<byte?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.BlockingControl:
                        BlockingControl = processType == ProcessType.Undo ? ((IDataTaskRef<byte?>) dataTaskRef).OldValue : ((IDataTaskRef<byte?>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeTakeDownMainProperties.CombControl:
                        CombControl = processType == ProcessType.Undo ? ((IDataTaskRef<byte?>) dataTaskRef).OldValue : ((IDataTaskRef<byte?>) dataTaskRef).NewValue;
                        break;
                    default:
                        // Reached only for a value of the properties enum that none of these cases
                        // lists, for example an integer cast to the enum.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Saves the specified schema.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="targetNode">The target node.</param>
        /// <returns></returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {

            // Only version 2 of this component is written; any other version the schema reports
            // throws below, before anything is written.
            if (schema.GetVersion(StorageComponent.TableItemRefNodeTakeDownMain) == Schema.v2)
            {
                // The version attribute is always written on this path, and Load checks it first
                // before reading any other attribute.
                targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.Version, Schema.v2);
                // A key whose Key is 0 is not written, so on load the node keeps the key it was
                // constructed with. The Key16 is written through its text form, and Load reads it
                // back with Key16.TryParse, so those two forms must agree.
                if (key16.Key != 0) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.Key16, key16);
                // The enum is written by its name, which Enum.TryParse in Load turns back into the
                // value.
                if (type != null)   targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.Type, type);
                // Both null and empty descriptions are left out, so neither is restored by Load;
                // the field keeps whatever it held before loading.
                if (!string.IsNullOrEmpty(description)) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.Description, description);
                // Null fields are left out rather than written as empty attributes; an absent
                // attribute leaves the field untouched on load, not set to null.
                if (value != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.Value, value);
                if (minValue != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.MinValue, minValue);
                if (maxValue != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.MaxValue, maxValue);
                if (minNeedles != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.MinNeedles, minNeedles);
                if (maxNeedles != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.MaxNeedles, maxNeedles);
                if (turnBack != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.TurnBack, turnBack);
                if (impulse != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.Impulse, impulse);
                if (stopMotionControl != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.StopMotionControl, stopMotionControl);
                if (blockingControl != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.BlockingControl, blockingControl);
                if (combControl != null) targetNode.SetAttributeValue(TableItemRefNodeTakeDownMainPropertiesElements.CombControl, combControl);
            }
            else
            {
                // The message names the type, the method and the rejected version, for example
                // "TableItemRefNodeTakeDownMain.Save:Schema:1".
                throw new ArgumentOutOfRangeException($"{GetType().Name}.{MethodBase.GetCurrentMethod().Name}:Schema:{schema.GetVersion(StorageComponent.TableItemRefNodeTakeDownMain)}");
            }

            // Returns the node when it carries any element or attribute, otherwise null.
            return targetNode.HasElements || targetNode.HasAttributes ? targetNode : null;
        }

        /// <summary>
        /// Loads the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public bool Load(XElement node)
        {
            // The attribute name is the enum member's name, "Version". A missing attribute gives
            // null, while a present but non-integer value makes the explicit int? conversion
            // throw.
            int? version = (int?)node.Attribute(TableItemRefNodeTakeDownMainPropertiesElements.Version.ToString());
            // Null or any number other than 2 goes to the else branch and stops before any
            // attribute is read, so no field changes.
            if (version == Schema.v2)
            {
                // Attributes are handled in document order, and each one is read on its own; one
                // bad value does not stop the rest.
                foreach (XAttribute attribute in node.Attributes())
                {
                    // Matching is case-sensitive, so an attribute named "version" or "type" is not
                    // recognized and produces a NotRecognized warning instead.
                    if (Enum.TryParse(attribute.Name.LocalName, out TableItemRefNodeTakeDownMainPropertiesElements savedPropertiesElements))
                    {
                        switch (savedPropertiesElements)
                        {
                            case TableItemRefNodeTakeDownMainPropertiesElements.Version:
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.Key16:
                                // This parses straight into the field, so key16 takes whatever
                                // Key16.TryParse writes to its out argument even when it returns
                                // false; the other cases parse into locals and keep the field on
                                // failure.
                                if (!Key16.TryParse(attribute.Value, out key16)) _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.Type:
                                // A name not defined in WMNType fails the parse, gets reported as
                                // WrongValue, and leaves type unchanged.
                                if (!Enum.TryParse(attribute.Value, out WMNType localType))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    // This break leaves the switch early, so the assignment below
                                    // is skipped and the field keeps its earlier value.
                                    break;
                                }
                                type = localType;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.Description:
                                // The text is taken as it is, with no parse step, so this case
                                // cannot report an error.
                                description = attribute.Value;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.Value:
                                // For example "1200" is stored as 1200, while "-1", "70000" or
                                // "abc" fail ushort.TryParse, are reported as WrongValue, and
                                // leave value unchanged.
                                if (!ushort.TryParse(attribute.Value, out ushort localValue))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                value = localValue;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.MinValue:
                                if (!ushort.TryParse(attribute.Value, out ushort localMinValue))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                // Loading sets the field directly, not through the setter, so no
                                // undo entry is recorded, the table is not marked and NodeChanged
                                // does not fire; the same holds for every case here.
                                minValue = localMinValue;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.MaxValue:
                                if (!ushort.TryParse(attribute.Value, out ushort localMaxValue))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                maxValue = localMaxValue;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.MinNeedles:
                                if (!ushort.TryParse(attribute.Value, out ushort localMin))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                // MinNeedles and MaxNeedles are read on their own; a maxNeedles
                                // smaller than minNeedles loads without complaint.
                                minNeedles = localMin;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.MaxNeedles:
                                if (!ushort.TryParse(attribute.Value, out ushort localMax))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                maxNeedles = localMax;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.TurnBack:
                                if (!ushort.TryParse(attribute.Value, out ushort localNeedle))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                // The text must be a whole number from 0 to 65535 for the parse to
                                // succeed.
                                turnBack = localNeedle;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.Impulse:
                                if (!byte.TryParse(attribute.Value, out byte localImpulse))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                // The text must be a whole number from 0 to 255, the byte range,
                                // for the parse to succeed.
                                impulse = localImpulse;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.StopMotionControl:
                                if (!byte.TryParse(attribute.Value, out byte localStopMotionControl))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                stopMotionControl = localStopMotionControl;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.BlockingControl:
                                if (!byte.TryParse(attribute.Value, out byte localBlockingControl))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                blockingControl = localBlockingControl;
                                break;
                            case TableItemRefNodeTakeDownMainPropertiesElements.CombControl:
                                if (!byte.TryParse(attribute.Value, out byte localCombControl))
                                {
                                    _ = node.Error(attribute.Name.LocalName, ErrorType.WrongValue);
                                    break;
                                }
                                combControl = localCombControl;
                                break;
                            default:
                                // Any enum value without its own case ends up here and is reported
                                // as NotTreated rather than as an error.
                                _ = node.Warning(attribute.Name.LocalName, WarningType.NotTreated);
                                break;
                        }
                    }
                    else
                    {
                        // Attributes whose names are not members of the elements enum are reported
                        // as warnings and otherwise skipped.
                        _ = node.Warning(attribute.Name.LocalName, WarningType.NotRecognized);
                    }
                }
            }
            else
            {
                // The error is reported on the node under the name "schema", and false tells the
                // caller that nothing was loaded.
                _ = node.Error("schema", ErrorType.WrongValue);
                return false;
            }
            // True is returned even when some attributes were reported as wrong; it means only
            // that the version was accepted.
            return true;
        }

        /// <summary>
        /// Checks the design region.
        /// </summary>
        /// <param name="region">The region.</param>
        /// <returns></returns>
        private bool CheckRegion(IDesignRegionData region)
        {
            // Only the numeric Key parts are compared, the same part Save checks against 0.
            var regionKey = region.Key;
            return regionKey.Key == key16.Key;
        }

		/// <summary>
		/// The storage schema versions the node is written in (the schema's
		/// TableItemRefNodeTakeDownMain entry). V2 is the one its Save writes.
		/// </summary>
		private static class Schema
		{
			/// <summary>
			/// This is the number that Save writes into the Version attribute and that Load
			/// requires; a node carrying any other number is rejected.
			/// </summary>
			public const int v2 = 2;
		}

		/// <summary>
		/// The table item ref node take down main properties save
		/// </summary>
	    private enum TableItemRefNodeTakeDownMainPropertiesElements
	    {
			/// <summary>
			/// The key16
			/// </summary>
	        Key16,
            /// <summary>
            /// The type
            /// </summary>
            Type,
            /// <summary>
            /// The description
            /// </summary>
            Description,
            /// <summary>
            /// The value
            /// </summary>
            Value,
            /// <summary>
            /// The minimum value
            /// </summary>
            MinValue,
            /// <summary>
            /// The maximum value
            /// </summary>
            MaxValue,
            /// <summary>
            /// The minimum needles
            /// </summary>
            MinNeedles,
            /// <summary>
            /// The maximum needles
            /// </summary>
            MaxNeedles,
            /// <summary>
            /// The turn back
            /// </summary>
            TurnBack,
            /// <summary>
            /// The impulse
            /// </summary>
            Impulse,
            /// <summary>
            /// The stop motion control
            /// </summary>
            StopMotionControl,
            /// <summary>
            /// The blocking control
            /// </summary>
            BlockingControl,
            /// <summary>
            /// The comb control
            /// </summary>
            CombControl,
            /// <summary>
            /// The version
            /// </summary>
            Version
        }
	}
}
