/*
 * Holds the per-node data of a table item reference: a region key, a description, two nullable
 * engaging widths and two nullable height offsets. Each property setter records old and new values
 * for undo, marks the owning table item reference modified and raises NodeChanged. Process replays
 * recorded values through those same setters. Save and Load write and read the values as XML
 * attributes under schema version 0x3d, reporting bad or unknown attributes to FileReport. Load
 * assigns fields directly, so it creates no undo data, marks nothing modified and raises no
 * events.
 */
namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    internal sealed class TableItemRefNodeYpi : ITableItemRefNodeYpi
    {
        /// <summary>
        /// Key matched against design regions in FindDesignRegionData; it is set only by the
        /// constructor and by Load, and Save skips it when its Key is 0.
        /// </summary>
        private Key16 regionKey;
        /// <summary>
        /// Owning table item reference; while it is null, setters record no undo data and mark
        /// nothing modified.
        /// </summary>
        private TableItemRefYpi tableItemRef;
        private string description;
        private short? engagingWidthLeft;
        private short? engagingWidthRight;
        private sbyte? heightOffsetToLeft;
        private sbyte? heightOffsetToRight;
        /// <summary>
        /// Listener store behind the NodeChanged event; it is readonly and created with the node.
        /// </summary>
        private readonly WeakEvent nodeChanged = new WeakEvent();

        /// <summary>
        /// The tableItemKey argument is stored as the region key; the other values start as null.
        /// </summary>
        public TableItemRefNodeYpi(TableItemRefYpi tableItemRef, Key16 tableItemKey)
        {
            this.tableItemRef = tableItemRef;
            this.regionKey = tableItemKey;
        }

        /// <summary>
        /// Matches a region by comparing the inner Key members of the region's key and this node's
        /// key.
        /// </summary>
        private bool HasRegionKey(IDesignRegionData x) => x.Key.Key == this.regionKey.Key;

        /// <summary>
        /// Copies the description, widths and offsets but not the region key or owner. It assigns
        /// through the target's interface properties, so if the target is this type, each differing
        /// value runs its setter and can record undo data and raise events.
        /// </summary>
        public void CopyTo(ITableItemRefNodeYpi target)
        {
            target.Description = this.description;
            target.EngagingWidthLeft = this.engagingWidthLeft;
            target.EngagingWidthRight = this.engagingWidthRight;
            target.HeightOffsetToLeft = this.heightOffsetToLeft;
            target.HeightOffsetToRight = this.heightOffsetToRight;
        }

        /// <summary>
        /// Swaps the owner without undo data or events; passing null detaches the node, which turns
        /// off undo recording and modified marking in the setters.
        /// </summary>
        internal void SetPattern(TableItemRefYpi tableItemRef)
        {
            this.tableItemRef = tableItemRef;
        }

        private void OnNodeChanged(TableItemRefNodeYpiProperties property)
        {
            this.nodeChanged.FireEvent(this, new EventArgs<TableItemRefNodeYpiProperties>(property));
        }

        /// <summary>
        /// Returns null when there is no owner, no table, no presenter, a presenter that is not
        /// IPatternData, or no region whose key matches; otherwise it returns the first match.
        /// </summary>
        public IDesignRegionData FindDesignRegionData()
        {
            ITableDataPresenter presenter = this.tableItemRef?.Table?.Presenter;
            IPatternData patternData = presenter as IPatternData;
            return ((patternData == null) ? null : patternData.DesignStateData.Regions.FirstOrDefault<IDesignRegionData>(this.HasRegionKey));
        }

        /// <summary>
        /// Undo data is recorded only while this node is attached to a table item and the transaction manager has an
        /// instance. The manager itself adds the element only if a transaction is open.
        /// </summary>
        private void AddDataTask<T>(T a, T b, Enum c)
        {
            if (this.tableItemRef != null)
            {
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, a, b, c);
            }
        }

        /// <summary>
        /// Redo applies NewValue; Undo applies OldValue. The value goes through the
        /// property, so the table is marked dirty and listeners are notified again.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // A property that is not a TableItemRefNodeYpiProperties value gives a null here, and
            // the call does nothing.
            TableItemRefNodeYpiProperties? dataStructureRef = dataTaskRef.Property as TableItemRefNodeYpiProperties?;
            if (dataStructureRef.HasValue)
            {
                switch (dataStructureRef.GetValueOrDefault())
                {
                    case TableItemRefNodeYpiProperties.Description:
                        // Each cast's type argument must match the T that AddDataTask recorded for
                        // that property, for example short? for the widths.
                        this.Description = (processType == ProcessType.Redo) ? ((IDataTaskRef<string>) dataTaskRef).NewValue : ((IDataTaskRef<string>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefNodeYpiProperties.EngagingWidthLeft:
                        this.EngagingWidthLeft = (processType == ProcessType.Redo) ? ((IDataTaskRef<short?>) dataTaskRef).NewValue : ((IDataTaskRef<short?>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefNodeYpiProperties.EngagingWidthRight:
                        this.EngagingWidthRight = (processType == ProcessType.Redo) ? ((IDataTaskRef<short?>) dataTaskRef).NewValue : ((IDataTaskRef<short?>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefNodeYpiProperties.HeightOffsetToLeft:
                        this.HeightOffsetToLeft = (processType == ProcessType.Redo) ? ((IDataTaskRef<sbyte?>) dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefNodeYpiProperties.HeightOffsetToRight:
                        this.HeightOffsetToRight = (processType == ProcessType.Redo) ? ((IDataTaskRef<sbyte?>) dataTaskRef).NewValue : ((IDataTaskRef<sbyte?>) dataTaskRef).OldValue;
                        return;

                    // A property value outside the five handled members throws rather than being
                    // skipped.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Only version 0x3d has a writer; any other schema version throws the ArgumentException
        /// below.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch (schema.GetVersion(StorageComponent.TableItemRefNodeYpi))
            {
                case 0x3d:
                    // The version attribute is written first, and Load requires it before it reads
                    // anything else.
                    targetNode.AddAttributeElement(AttributeName.v, schema.GetVersion(StorageComponent.TableItemRefNodeYpi));
                    if (this.regionKey.Key != 0)
                    {
                        targetNode.AddAttributeElement(AttributeName.t0, this.regionKey);
                    }
                    // An empty description is not written, so after a save and load, an empty
                    // string comes back as null.
                    if (!this.description.IsNullOrEmpty())
                    {
                        targetNode.AddAttributeElement(AttributeName.t2, this.description);
                    }
                    // Null values are left out, and Load leaves a missing attribute at the field's
                    // current value.
                    if (this.engagingWidthLeft.HasValue)
                    {
                        targetNode.AddAttributeElement(AttributeName.t3, this.engagingWidthLeft);
                    }
                    if (this.engagingWidthRight.HasValue)
                    {
                        targetNode.AddAttributeElement(AttributeName.t4, this.engagingWidthRight);
                    }
                    if (this.heightOffsetToLeft.HasValue)
                    {
                        targetNode.AddAttributeElement(AttributeName.t5, this.heightOffsetToLeft);
                    }
                    if (this.heightOffsetToRight.HasValue)
                    {
                        targetNode.AddAttributeElement(AttributeName.t6, this.heightOffsetToRight);
                    }
                    // The node is returned only if it ended up with attributes; otherwise the
                    // caller gets null.
                    return (targetNode.HasAttributes ? targetNode : null);
            }
            throw new ArgumentException($"No save implementation for {this.GetType().Name} type version '{schema.GetVersion(StorageComponent.TableItemRefNodeYpi)}'.");
        }

        public bool Load(XElement node)
        {
            // A missing or non-0x3d version makes Load report the node as corrupt and return false
            // without reading any attributes.
            int? valueAsInt = node.GetXAttribute<int>(AttributeName.v);
            if (valueAsInt.HasValue && valueAsInt.GetValueOrDefault() == 0x3d)
            {
                using (IEnumerator<XAttribute> enumerator = node.Attributes().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XAttribute current = enumerator.Current;
                        AttributeName attributeName;
                        // Attribute names are matched to AttributeName members without regard to
                        // case, so "T3" is read the same as "t3".
                        if (Enum.TryParse<AttributeName>(current.Name.LocalName, true, out attributeName))
                        {
                            switch (attributeName)
                            {
                                case AttributeName.v:
                                {
                                    continue;
                                }
                                case AttributeName.t0:
                                {
                                    // A key that fails to parse is reported as corrupt, but
                                    // loading goes on with the other attributes.
                                    if (!Key16.TryParse(current.Value, out this.regionKey))
                                    {
                                        FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.Corrupt, false);
                                    }
                                    continue;
                                }
                                case AttributeName.t2:
                                {
                                    this.description = current.Value;
                                    continue;
                                }
                                case AttributeName.t3:
                                {
                                    short result = 0;
                                    // For example, "120" sets the left width to 120, while "40000"
                                    // is outside the short range, so the parse fails, an error is
                                    // logged and the field keeps its previous value.
                                    if (!short.TryParse(current.Value, out result))
                                    {
                                        FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.Corrupt, false);
                                    }
                                    else
                                    {
                                        this.engagingWidthLeft = new short?(result);
                                    }
                                    continue;
                                }
                                case AttributeName.t4:
                                {
                                    short num2 = 0;
                                    if (!short.TryParse(current.Value, out num2))
                                    {
                                        FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.Corrupt, false);
                                    }
                                    else
                                    {
                                        this.engagingWidthRight = new short?(num2);
                                    }
                                    continue;
                                }
                                case AttributeName.t5:
                                {
                                    sbyte num3 = 0;
                                    // The height offsets parse as sbyte, so only -128 to 127 are
                                    // accepted; a value such as "200" is reported as corrupt.
                                    if (!sbyte.TryParse(current.Value, out num3))
                                    {
                                        FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.Corrupt, false);
                                    }
                                    else
                                    {
                                        this.heightOffsetToLeft = new sbyte?(num3);
                                    }
                                    continue;
                                }
                                case AttributeName.t6:
                                {
                                    sbyte num4 = 0;
                                    if (!sbyte.TryParse(current.Value, out num4))
                                    {
                                        FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.Corrupt, false);
                                    }
                                    else
                                    {
                                        this.heightOffsetToRight = new sbyte?(num4);
                                    }
                                    continue;
                                }
                            }
                            // Reached only for a parsed name that none of the cases above handle.
                            FileReport.AddWarning(node.Name.LocalName, current.Name.LocalName, WarningType.UnknownAttributeName);
                            continue;
                        }
                        // Names that do not parse to any AttributeName member are warned about and
                        // skipped, not treated as corrupt.
                        FileReport.AddWarning(node.Name.LocalName, current.Name.LocalName, WarningType.UnknownAttributeName);
                    }
                }
                // True means the version matched, even if some attributes were reported as corrupt
                // or unknown.
                return true;
            }
            FileReport.AddError(node.Name.LocalName, AttributeName.v, ErrorType.Corrupt, false);
            return false;
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                // Uses ordinal string equality, so null and the empty string count as different
                // and switching between them records a change.
                if (!(this.description == value))
                {
                    // Undo data is recorded before the field changes so that the old value is
                    // still available; it is then marked modified, and the event fires last so
                    // listeners read the new value.
                    this.AddDataTask<string>(this.description, value, TableItemRefNodeYpiProperties.Description);
                    this.description = value;
                    this.tableItemRef?.SetModified();
                    this.OnNodeChanged(TableItemRefNodeYpiProperties.Description);
                }
            }
        }

        public short? EngagingWidthLeft
        {
            get
            {
                return this.engagingWidthLeft;
            }
            set
            {
                // Lifted comparison on nullables: null and 0 are different, so setting 0 on an
                // unset width records a change and fires the event.
                if (this.engagingWidthLeft != value)
                {
                    this.AddDataTask<short?>(this.engagingWidthLeft, value, TableItemRefNodeYpiProperties.EngagingWidthLeft);
                    this.engagingWidthLeft = value;
                    this.tableItemRef?.SetModified();
                    this.OnNodeChanged(TableItemRefNodeYpiProperties.EngagingWidthLeft);
                }
            }
        }

        public short? EngagingWidthRight
        {
            get
            {
                return this.engagingWidthRight;
            }
            set
            {
                if (this.engagingWidthRight != value)
                {
                    this.AddDataTask<short?>(this.engagingWidthRight, value, TableItemRefNodeYpiProperties.EngagingWidthRight);
                    this.engagingWidthRight = value;
                    this.tableItemRef?.SetModified();
                    this.OnNodeChanged(TableItemRefNodeYpiProperties.EngagingWidthRight);
                }
            }
        }

        public sbyte? HeightOffsetToLeft
        {
            get
            {
                return this.heightOffsetToLeft;
            }
            set
            {
                if (this.heightOffsetToLeft != value)
                {
                    // Same order as the other setters: record old and new values, assign, mark the
                    // owner modified, then notify.
                    this.AddDataTask<sbyte?>(this.heightOffsetToLeft, value, TableItemRefNodeYpiProperties.HeightOffsetToLeft);
                    this.heightOffsetToLeft = value;
                    this.tableItemRef?.SetModified();
                    this.OnNodeChanged(TableItemRefNodeYpiProperties.HeightOffsetToLeft);
                }
            }
        }

        public sbyte? HeightOffsetToRight
        {
            get
            {
                return this.heightOffsetToRight;
            }
            set
            {
                if (this.heightOffsetToRight != value)
                {
                    this.AddDataTask<sbyte?>(this.heightOffsetToRight, value, TableItemRefNodeYpiProperties.HeightOffsetToRight);
                    this.heightOffsetToRight = value;
                    this.tableItemRef?.SetModified();
                    this.OnNodeChanged(TableItemRefNodeYpiProperties.HeightOffsetToRight);
                }
            }
        }

        /// <summary>
        /// Read-only from outside; the region key cannot be changed through a setter or undone.
        /// </summary>
        public Key16 RegionKey =>
            this.regionKey;

        /// <summary>
        /// Handlers are kept in the nodeChanged store; the event arguments carry the property that
        /// changed.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefNodeYpiProperties>> NodeChanged
        {
            add
            {
                this.nodeChanged.Add(value);
            }
            remove
            {
                this.nodeChanged.Remove(value);
            }
        }

        /// <summary>
        /// Member names are the XML attribute names. Load finds them by name, so renaming a member
        /// breaks reading existing files, and v holds the version number.
        /// </summary>
        private enum AttributeName
        {
            t0 = 0,
            t2 = 1,
            t3 = 2,
            t4 = 3,
            t5 = 4,
            t6 = 5,
            v = 6,
        }
    }
}
