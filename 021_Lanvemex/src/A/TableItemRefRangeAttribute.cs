/*
 * Represents one entry of the range-attribute table: its color, description, target row settings,
 * specific row ranges, color, fill and knitting range type keys, z-order, and control data with at
 * most one item per ControlDataKind. Every setter passes old and new value to ZA, marks cap
 * modified and raises TableItemChanged, while adding or removing control data raises
 * ControlDataCollectionChanged. Process replays recorded changes through those same members for
 * undo and redo. UC copies one entry into another through the setters, and QC builds a detached
 * copy with it. Save writes schema version 3 with one-letter attribute names; Load reads versions
 * 1, 2 and 3.
 */
namespace A
{
    using Lanvemex;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Lanvemex.Vision;

    internal sealed class TableItemRefRangeAttribute : FJD, ITableItemRefRangeAttribute, ITableItemRefBase, IDataContractRef, IDataContract, ILanvemexCloneable<ITableItemRefBase>, IComparable
    {
        private readonly WeakEvent tableItemChanged = new WeakEvent();
        private TargetRowKind targetRowKind;
        /// <summary>
        /// At most one item per kind. SetControlDataValue skips a kind already present, while
        /// loading writes by kind and so replaces an earlier item of the same kind.
        /// </summary>
        private readonly Dictionary<ControlDataKind, ControlDataBase> controlData = new Dictionary<ControlDataKind, ControlDataBase>();
        private readonly WeakEvent controlDataCollectionChanged = new WeakEvent();
        /// <summary>
        /// DataColor.Empty means no color is set: GC then takes one from Key, and Save leaves
        /// attribute a out.
        /// </summary>
        private DataColor itemColor = DataColor.Empty;
        private string description = string.Empty;
        /// <summary>
        /// Starts as an empty array and is never set to null by this class; Load replaces it
        /// wholesale with the ranges it could parse.
        /// </summary>
        private Range<ushort>[] specificRows = new Range<ushort>[0];
        private Key16 colorKey;
        private UnionKeyOrId fillElement;
        /// <summary>
        /// Has no property and is set only by Load, from Next or q. Save writes it back as q only
        /// when the allocation table cannot resolve fillElement.
        /// </summary>
        private UnionKeyOrId fillElementAllocation;
        private Key16 knittingRangeTypeKey;
        private int zIndex;
        /// <summary>
        /// Save leaves out e and f while these defaults hold, so loading into a fresh entry gives
        /// the same values back. 0xffff is the largest ushort.
        /// </summary>
        private ushort firstSpecificRow = 1;
        private ushort lastSpecificRow = 0xffff;

        public TableItemRefRangeAttribute(TableRefCollectionBase a) : base(a)
        {
        }

        public override ITableItemRefBase QC()
        {
            // The copy gets a null parent, and UC passes false on to CopyBaseTo, the flag that
            // CopyTo calls withKey.
            TableItemRefRangeAttribute item = new TableItemRefRangeAttribute(null);
            this.UC(item);
            return item;
        }

        public ITableItemRefRangeAttribute LanvemexClone()
        {
            // QC always returns a TableItemRefRangeAttribute, so this cast cannot fail.
            return (ITableItemRefRangeAttribute) this.QC();
        }

        public event EventHandler<EventArgs<TableItemRefRangeAttributeProperties>> TableItemChanged
        {
            add { this.tableItemChanged.Add(value); }
            remove { this.tableItemChanged.Remove(value); }
        }

        public event EventHandler<EventArgs<ControlDataChangeType, IControlDataBaseRw>> ControlDataCollectionChanged
        {
            add { this.controlDataCollectionChanged.Add(value); }
            remove { this.controlDataCollectionChanged.Remove(value); }
        }

        public override TableKind Kind
        {
            get { return TableKind.RangeAttribute; }
        }

        protected override void GC()
        {
            // A color already set is kept; only the Empty placeholder is replaced by the color Key
            // converts to. It goes straight to the field, so ZA is not called and no event fires.
            if (this.itemColor == DataColor.Empty)
            {
                Key16 key = this.Key;
                this.itemColor = key.ToColor();
            }
        }

        public ushort MainIndex
        {
            get { return this.Key.GetRangeAttributeMainNumber(); }
        }

        public ushort SubIndex
        {
            get
            {
                // Both numbers come out of Key together and the main one is dropped here;
                // IsSubItem treats any sub number above zero as a sub item.
                ushort mainIndex;
                ushort subIndex;
                this.Key.GetRangeAttributeMainAndSubNumber(out mainIndex, out subIndex);
                return subIndex;
            }
        }

        public bool IsSubItem
        {
            get { return this.SubIndex > 0; }
        }

        public DataColor ItemColor
        {
            get { return this.itemColor; }
            set
            {
                // Every setter below uses this order: equal values return early, ZA gets the old
                // value before the field is overwritten, cap is marked when present, and
                // TableItemChanged fires last so handlers read the new value.
                if (this.itemColor != value)
                {
                    this.ZA<DataColor>(this.itemColor, value, TableItemRefRangeAttributeProperties.ItemColor);
                    this.itemColor = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.ItemColor);
                }
            }
        }

        public string Description
        {
            get { return this.description; }
            set
            {
                if (this.description != value)
                {
                    this.ZA<string>(this.description, value, TableItemRefRangeAttributeProperties.Description);
                    this.description = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.Description);
                }
            }
        }

        public TargetRowKind TargetRowKind
        {
            get { return this.targetRowKind; }
            set
            {
                if (this.targetRowKind != value)
                {
                    this.ZA<TargetRowKind>(this.targetRowKind, value, TableItemRefRangeAttributeProperties.TargetRowKind);
                    this.targetRowKind = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.TargetRowKind);
                }
            }
        }

        public ushort FirstSpecificRow
        {
            get { return this.firstSpecificRow; }
            set
            {
                if (this.firstSpecificRow != value)
                {
                    this.ZA<ushort>(this.firstSpecificRow, value, TableItemRefRangeAttributeProperties.FirstSpecificRow);
                    this.firstSpecificRow = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.FirstSpecificRow);
                }
            }
        }

        public ushort LastSpecificRow
        {
            get { return this.lastSpecificRow; }
            set
            {
                if (this.lastSpecificRow != value)
                {
                    this.ZA<ushort>(this.lastSpecificRow, value, TableItemRefRangeAttributeProperties.LastSpecificRow);
                    this.lastSpecificRow = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.LastSpecificRow);
                }
            }
        }

        [XmlIgnore]
        public Range<ushort>[] SpecificRows
        {
            get { return this.specificRows; }
            set
            {
                // Array references are compared. A new array with the same ranges counts as a
                // change, while editing the current array in place records nothing and fires no
                // event.
                if (this.specificRows != value)
                {
                    this.ZA<Range<ushort>[]>(this.specificRows, value, TableItemRefRangeAttributeProperties.SpecificRows);
                    this.specificRows = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.SpecificRows);
                }
            }
        }

        public Key16 ColorKey
        {
            get { return this.colorKey; }
            set
            {
                // Only the Key member is compared, so a value equal in Key but different elsewhere
                // is not stored.
                if (this.colorKey.Key != value.Key)
                {
                    this.ZA<Key16>(this.colorKey, value, TableItemRefRangeAttributeProperties.ColorKey);
                    this.colorKey = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.ColorKey);
                }
            }
        }

        public UnionKeyOrId FillElement
        {
            get { return this.fillElement; }
            set
            {
                if (this.fillElement != value)
                {
                    this.ZA<UnionKeyOrId>(this.fillElement, value, TableItemRefRangeAttributeProperties.FillElement);
                    this.fillElement = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.FillElement);
                }
            }
        }

        public Key16 KnittingRangeTypeKey
        {
            get { return this.knittingRangeTypeKey; }
            set
            {
                // As with ColorKey, equality is judged by Key alone.
                if (this.knittingRangeTypeKey.Key != value.Key)
                {
                    this.ZA<Key16>(this.knittingRangeTypeKey, value, TableItemRefRangeAttributeProperties.KnittingRangeTypeKey);
                    this.knittingRangeTypeKey = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.KnittingRangeTypeKey);
                }
            }
        }

        public int ZIndex
        {
            get { return this.zIndex; }
            set
            {
                if (this.zIndex != value)
                {
                    this.ZA<int>(this.zIndex, value, TableItemRefRangeAttributeProperties.ZIndex);
                    this.zIndex = value;
                    this.cap?.SetModified();
                    this.OnTableItemChanged(TableItemRefRangeAttributeProperties.ZIndex);
                }
            }
        }

        public IEnumerable<IControlDataBaseRw> ControlDataValues
        {
            // Returns the live dictionary values. Adding or removing control data while a caller
            // enumerates them makes the enumeration throw.
            get { return this.controlData.Values; }
        }

        public void SetControlDataValue(IControlDataBaseRw value)
        {
            // A kind already present is kept, not replaced; to swap one, remove it first. ZA
            // receives ControlDataChangeType.Added as its property id, and Process matches on that
            // to reverse the add.
            if (!this.controlData.ContainsKey(value.Kind))
            {
                this.ZA<IControlDataBaseRw>(null, value, ControlDataChangeType.Added);
                // The explicit cast throws InvalidCastException for an IControlDataBaseRw that is
                // not a ControlDataBase.
                this.controlData[value.Kind] = (ControlDataBase) value;
                this.cap?.SetModified();
                this.OnControlDataCollectionChanged(ControlDataChangeType.Added, value);
            }
        }

        public void RemoveControlDataValue(IControlDataBaseRw value)
        {
            // Removal is by kind: the stored item of value.Kind goes, and the value passed in is
            // the one handed to ZA and the event.
            if (this.controlData.Remove(value.Kind))
            {
                this.ZA<IControlDataBaseRw>(value, null, ControlDataChangeType.Removed);
                this.cap?.SetModified();
                this.OnControlDataCollectionChanged(ControlDataChangeType.Removed, value);
            }
        }

        public void ClearAllControlData()
        {
            // Iterates a snapshot list because RemoveControlDataValue changes the dictionary,
            // which would break a direct enumeration. Each item is removed, recorded and announced
            // one at a time.
            this.controlData.ToList<KeyValuePair<ControlDataKind, ControlDataBase>>().ForEach(new Action<KeyValuePair<ControlDataKind, ControlDataBase>>(this.RemoveControlData));
        }

        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // Throws InvalidCastException when item is not a TableItemRefRangeAttribute.
            this.UC((TableItemRefRangeAttribute) item, withKey);
        }

        public void UC(TableItemRefRangeAttribute a, bool b = false)
        {
            // Every value goes through a's setters, so a records each difference with ZA and
            // raises its own events; values already equal cause nothing.
            base.CopyBaseTo(a, b);
            a.ItemColor = this.itemColor;
            a.Description = this.description;
            a.TargetRowKind = this.targetRowKind;
            a.FirstSpecificRow = this.firstSpecificRow;
            a.LastSpecificRow = this.lastSpecificRow;
            // The array reference is handed over, so both entries share one ranges array.
            a.SpecificRows = this.specificRows;
            a.ColorKey = this.colorKey;
            a.FillElement = this.fillElement;
            a.ZIndex = this.zIndex;
            a.KnittingRangeTypeKey = this.knittingRangeTypeKey;
            // a's control data is cleared first and then each of ours is added as a LanvemexClone
            // result, leaving a with exactly our kinds.
            a.ClearAllControlData();
            foreach (ControlDataBase tgd in this.controlData.Values)
            {
                a.SetControlDataValue(tgd.LanvemexClone());
            }
        }

        protected override void OnPropertyChanged(TableItemRefBaseProperty a)
        {
            // Base property names map to this class's enum by name. A base name with no member of
            // the same name makes Enum.Parse throw ArgumentException.
            this.OnTableItemChanged((TableItemRefRangeAttributeProperties) Enum.Parse(typeof(TableItemRefRangeAttributeProperties), a.ToString()));
        }

        private void OnTableItemChanged(TableItemRefRangeAttributeProperties a)
        {
            this.tableItemChanged.FireEvent(new object[] { this, new EventArgs<TableItemRefRangeAttributeProperties>(a) });
        }

        private void OnControlDataCollectionChanged(ControlDataChangeType a, IControlDataBaseRw b)
        {
            this.controlDataCollectionChanged.FireEvent(new object[] { this, new EventArgs<ControlDataChangeType, IControlDataBaseRw>(a, b) });
        }

        /// <summary>
        /// Lets ForEach over the snapshot call RemoveControlDataValue for each pair.
        /// </summary>
        private void RemoveControlData(KeyValuePair<ControlDataKind, ControlDataBase> a)
        {
            this.RemoveControlDataValue(a.Value);
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base class handles its own properties first. The checks below match only this
            // class's enum and ControlDataChangeType; any other property returns without effect
            // here.
            base.Process(dataTaskRef, processType);
            TableItemRefRangeAttributeProperties? property = dataTaskRef.Property as TableItemRefRangeAttributeProperties?;
            if (property.HasValue)
            {
                switch (property.Value)
                {
                    case TableItemRefRangeAttributeProperties.ItemColor:
                        // Redo applies the new value, and every other process type, Undo included,
                        // applies the old one. Going through the setter marks cap and fires the
                        // event as a normal edit does.
                        this.ItemColor = (processType == ProcessType.Redo) ? ((IDataTaskRef<DataColor>) dataTaskRef).NewValue : ((IDataTaskRef<DataColor>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.Description:
                        this.Description = (processType == ProcessType.Redo) ? ((IDataTaskRef<string>) dataTaskRef).NewValue : ((IDataTaskRef<string>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.TargetRowKind:
                        this.TargetRowKind = (processType == ProcessType.Redo) ? ((IDataTaskRef<TargetRowKind>) dataTaskRef).NewValue : ((IDataTaskRef<TargetRowKind>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.FirstSpecificRow:
                        this.FirstSpecificRow = (processType == ProcessType.Redo) ? ((IDataTaskRef<ushort>) dataTaskRef).NewValue : ((IDataTaskRef<ushort>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.LastSpecificRow:
                        this.LastSpecificRow = (processType == ProcessType.Redo) ? ((IDataTaskRef<ushort>) dataTaskRef).NewValue : ((IDataTaskRef<ushort>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.SpecificRows:
                        this.SpecificRows = (processType == ProcessType.Redo) ? ((IDataTaskRef<Range<ushort>[]>) dataTaskRef).NewValue : ((IDataTaskRef<Range<ushort>[]>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.ColorKey:
                        this.ColorKey = (processType == ProcessType.Redo) ? ((IDataTaskRef<Key16>) dataTaskRef).NewValue : ((IDataTaskRef<Key16>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.FillElement:
                        this.FillElement = (processType == ProcessType.Redo) ? ((IDataTaskRef<UnionKeyOrId>) dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.KnittingRangeTypeKey:
                        this.KnittingRangeTypeKey = (processType == ProcessType.Redo) ? ((IDataTaskRef<Key16>) dataTaskRef).NewValue : ((IDataTaskRef<Key16>) dataTaskRef).OldValue;
                        return;

                    case TableItemRefRangeAttributeProperties.ZIndex:
                        this.ZIndex = (processType == ProcessType.Redo) ? ((IDataTaskRef<int>) dataTaskRef).NewValue : ((IDataTaskRef<int>) dataTaskRef).OldValue;
                        return;

                    default:
                        // A member of this enum without a case here throws.
                        throw new ArgumentOutOfRangeException(nameof(dataTaskRef));
                }
            }
            ControlDataChangeType? changeType = dataTaskRef.Property as ControlDataChangeType?;
            if (changeType.HasValue)
            {
                switch (changeType.Value)
                {
                    case ControlDataChangeType.Added:
                        // An added item is undone by removing it and redone by adding it again; a
                        // null value does nothing in either direction.
                        if (((IDataTaskRef<ControlDataBase>) dataTaskRef).NewValue != null)
                        {
                            if (processType == ProcessType.Redo)
                            {
                                this.SetControlDataValue(((IDataTaskRef<ControlDataBase>) dataTaskRef).NewValue);
                                return;
                            }
                            this.RemoveControlDataValue(((IDataTaskRef<ControlDataBase>) dataTaskRef).NewValue);
                        }
                        return;

                    case ControlDataChangeType.Removed:
                        // A removal is the mirror image: redo removes the old item again, and undo
                        // puts it back.
                        if (((IDataTaskRef<ControlDataBase>) dataTaskRef).OldValue != null)
                        {
                            if (processType == ProcessType.Redo)
                            {
                                this.RemoveControlDataValue(((IDataTaskRef<ControlDataBase>) dataTaskRef).OldValue);
                                return;
                            }
                            this.SetControlDataValue(((IDataTaskRef<ControlDataBase>) dataTaskRef).OldValue);
                        }
                        return;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(dataTaskRef));
                }
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Version 2 writes nothing and returns null, and any version other than 2 or 3 throws,
            // so only version 3 reaches the writing code.
            int version = schema.GetVersion(Kind);
            if (version != 2)
            {
                if (version != 3)
                {
                    throw new InvalidOperationException(string.Concat(this.GetType().FullName, ": schema with unknown version ", version));
                }
                // Each attribute is written only when it differs from its default. For example, an
                // entry whose only change is ZIndex 5 saves as j="5" plus Version="3".
                if (this.itemColor != DataColor.Empty)
                {
                    targetNode.SetAttributeValue("a", this.itemColor.ToHex());
                }
                if (!string.IsNullOrEmpty(this.description))
                {
                    targetNode.SetAttributeValue("c", this.description);
                }
                if (this.targetRowKind != default(TargetRowKind))
                {
                    targetNode.SetAttributeValue("d", this.targetRowKind);
                }
                if (this.firstSpecificRow != 1)
                {
                    targetNode.SetAttributeValue("e", this.firstSpecificRow);
                }
                if (this.lastSpecificRow != 0xffff)
                {
                    targetNode.SetAttributeValue("f", this.lastSpecificRow);
                }
                if (this.colorKey.Key != 0)
                {
                    targetNode.SetAttributeValue("g", this.colorKey);
                }
                if (!this.fillElement.IsEmpty)
                {
                    targetNode.SetAttributeValue("h", this.fillElement);
                    // q comes from the allocation table obtained through
                    // DependencyInjectionFactory. The stored fillElementAllocation is used only
                    // when the table resolves nothing, and without a table no q is written.
                    IKnittingElementAllocationTable instance = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                    if (instance != null)
                    {
                        UnionKeyOrId? nullable = instance.ResolveUnionKeyOrId(this.fillElement);
                        if (nullable.HasValue)
                        {
                            targetNode.SetAttributeValue("q", nullable.Value);
                        }
                        else if (!this.fillElementAllocation.IsEmpty)
                        {
                            targetNode.SetAttributeValue("q", this.fillElementAllocation);
                        }
                    }
                }
                if (this.knittingRangeTypeKey.Key != 0)
                {
                    targetNode.SetAttributeValue("i", this.knittingRangeTypeKey);
                }
                if (this.zIndex != 0)
                {
                    targetNode.SetAttributeValue("j", this.zIndex);
                }
                // Each range becomes its own SpecificRow element holding range.ToString(), which
                // version 3 loading parses back with Range<ushort>.TryParse.
                foreach (Range<ushort> range in this.specificRows)
                {
                    targetNode.Add(new XElement("SpecificRow", range.ToString()));
                }
                // Control data is written twice, once here as ControlData elements and once
                // grouped under ControlDatas below. Loading keys both by kind, so they end as one
                // item per kind.
                foreach (ControlDataBase tgd in this.controlData.Values)
                {
                    targetNode.Add(tgd.Save(schema, new XElement("ControlData")));
                }
                // SaveControlDataValues returns null when nothing was written, and XElement.Add
                // ignores null, so no empty ControlDatas element appears.
                targetNode.Add(this.SaveControlDataValues(schema, new XElement("ControlDatas")));
                // Version is set only when something else was written. The null return below
                // therefore happens only for an entry with default attributes, no rows and no
                // control data.
                if (targetNode.HasAttributes || targetNode.HasElements)
                {
                    targetNode.SetAttributeValue("Version", version);
                }
                if (!targetNode.HasAttributes)
                {
                    return null;
                }
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node)
        {
            // A node without a readable Version is reported but still counts as loaded, with the
            // fields left as they were. Version numbers other than 1 to 3 also fall through and
            // return true with nothing read.
            int? version = node.ReadVersion("Version");
            if (!version.HasValue)
            {
                FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.SchemaUnknown, false);
                return true;
            }
            switch (version.Value)
            {
                case 1:
                {
                    foreach (XAttribute current in node.Attributes())
                    {
                        switch (current.Name.LocalName)
                        {
                            case "TargetRowKind":
                                // A failed parse is reported but does not stop loading, and
                                // TryParse has already reset the field to its default. A bad
                                // FirstSpecificRow therefore leaves 0, not the starting 1.
                                if (!Enum.TryParse<TargetRowKind>(current.Value, out this.targetRowKind))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "FirstSpecificRow":
                                if (!ushort.TryParse(current.Value, out this.firstSpecificRow))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "LastSpecificRow":
                                if (!ushort.TryParse(current.Value, out this.lastSpecificRow))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "ColorKey":
                            {
                                Key16 key;
                                if (!Key16.TryParse(current.Value, out key))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                    break;
                                }
                                this.colorKey = key;
                                break;
                            }

                            case "FillElement":
                                if (!UnionKeyOrId.TryParse(current.Value, out this.fillElement))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "KnittingElement":
                            {
                                Key16 key;
                                if (!Key16.TryParse(current.Value, out key))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                    break;
                                }
                                // Version 1 keeps knitting element and structure keys as
                                // attributes. They become control data items written straight into
                                // the dictionary, replacing any item of the same kind without ZA
                                // or events.
                                this.controlData[ControlDataKind.KnittingElement] = new KnittingElementKeyControlData { Key = key };
                                break;
                            }

                            case "Structure":
                            {
                                Key16 key;
                                if (!Key16.TryParse(current.Value, out key))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                    break;
                                }
                                this.controlData[ControlDataKind.Structure] = new StructureKeyControlData { Key = key };
                                break;
                            }

                            case "SourceRegion":
                            {
                                SourceRegion region;
                                if (!Enum.TryParse<SourceRegion>(current.Value, out region))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                    break;
                                }
                                // Only the region of the current fillElement changes. Attributes
                                // are read in document order, so a FillElement attribute read
                                // later replaces the whole value, region included.
                                this.fillElement.SourceRegion = region;
                                break;
                            }

                            case "Next":
                                if (!UnionKeyOrId.TryParse(current.Value, out this.fillElementAllocation))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "ZIndex":
                                if (!int.TryParse(current.Value, out this.zIndex))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "Version":
                                break;

                            default:
                                FileReport.AddWarning(node.Name.LocalName, current.Name.LocalName, WarningType.NotKnownXmlAttribute);
                                break;
                        }
                    }
                    // Ranges are collected and assigned once after the loop, so an entry with no
                    // valid range ends with an empty array rather than its previous one.
                    List<Range<ushort>> list = new List<Range<ushort>>();
                    foreach (XElement element in node.Elements())
                    {
                        switch (element.Name.LocalName)
                        {
                            case "ControlDatas":
                                // A failure in the legacy ControlDatas element aborts the whole
                                // load with false; values already read stay in the fields.
                                if (!this.LoadLegacyControlDatas(node, element))
                                {
                                    return false;
                                }
                                break;

                            case "SpecificRows":
                            {
                                char[] separator = new char[] { '|' };
                                // Expects exactly first|last: "3|10" gives the range 3 to 10,
                                // while "3" or "3|4|5" is reported and skipped.
                                string[] strArray = element.Value.Split(separator);
                                ushort first;
                                ushort last;
                                if (2 != strArray.Length)
                                {
                                    FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.ValueConversionForElementFailed, false);
                                }
                                else if (!ushort.TryParse(strArray[0], out first))
                                {
                                    FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.ValueConversionForElementFailed, false);
                                }
                                else if (!ushort.TryParse(strArray[1], out last))
                                {
                                    FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.ValueConversionForElementFailed, false);
                                }
                                else
                                {
                                    list.Add(new Range<ushort>(first, last));
                                }
                                break;
                            }

                            default:
                                FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.NotKnownXmlElement);
                                break;
                        }
                    }
                    this.specificRows = list.ToArray();
                    break;
                }
                case 2:
                {
                    // Version 2 reads the version 1 names except that DataTask carries the
                    // knitting range type key. KnittingElement, Structure and SourceRegion are no
                    // longer read and reach the unknown-attribute warning.
                    foreach (XAttribute current in node.Attributes())
                    {
                        switch (current.Name.LocalName)
                        {
                            case "TargetRowKind":
                                if (!Enum.TryParse<TargetRowKind>(current.Value, out this.targetRowKind))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "FirstSpecificRow":
                                if (!ushort.TryParse(current.Value, out this.firstSpecificRow))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "LastSpecificRow":
                                if (!ushort.TryParse(current.Value, out this.lastSpecificRow))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "ColorKey":
                            {
                                Key16 key;
                                if (!Key16.TryParse(current.Value, out key))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                    break;
                                }
                                this.colorKey = key;
                                break;
                            }

                            case "DataTask":
                            {
                                Key16 key;
                                if (!Key16.TryParse(current.Value, out key))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                    break;
                                }
                                this.knittingRangeTypeKey = key;
                                break;
                            }

                            case "FillElement":
                                if (!UnionKeyOrId.TryParse(current.Value, out this.fillElement))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "Next":
                                if (!UnionKeyOrId.TryParse(current.Value, out this.fillElementAllocation))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "ZIndex":
                                if (!int.TryParse(current.Value, out this.zIndex))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "Version":
                                break;

                            default:
                                FileReport.AddWarning(node.Name.LocalName, current.Name.LocalName, WarningType.NotKnownXmlAttribute);
                                break;
                        }
                    }
                    List<Range<ushort>> list = new List<Range<ushort>>();
                    foreach (XElement element in node.Elements())
                    {
                        switch (element.Name.LocalName)
                        {
                            case "ControlDatas":
                                if (!this.LoadLegacyControlDatas(node, element))
                                {
                                    return false;
                                }
                                break;

                            case "SpecificRows":
                            {
                                char[] separator = new char[] { '|' };
                                string[] strArray = element.Value.Split(separator);
                                ushort first;
                                ushort last;
                                if (2 != strArray.Length)
                                {
                                    FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.ValueConversionForElementFailed, false);
                                }
                                else if (!ushort.TryParse(strArray[0], out first))
                                {
                                    FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.ValueConversionForElementFailed, false);
                                }
                                else if (!ushort.TryParse(strArray[1], out last))
                                {
                                    FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.ValueConversionForElementFailed, false);
                                }
                                else
                                {
                                    list.Add(new Range<ushort>(first, last));
                                }
                                break;
                            }

                            // Version 2 adds ControlData elements whose children are parsed by
                            // kind; they and ControlDatas write into the same dictionary.
                            case "ControlData":
                                if (!this.LoadControlDataElements(node, element))
                                {
                                    return false;
                                }
                                break;

                            default:
                                FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.NotKnownXmlElement);
                                break;
                        }
                    }
                    this.specificRows = list.ToArray();
                    break;
                }
                case 3:
                {
                    // Version 3 uses the one-letter names Save writes.
                    foreach (XAttribute current in node.Attributes())
                    {
                        switch (current.Name.LocalName)
                        {
                            case "a":
                                try
                                {
                                    // DataColor.Parse throws on bad text. The exception is caught
                                    // and reported with the value and message, and itemColor keeps
                                    // its previous value.
                                    this.itemColor = DataColor.Parse(current.Value);
                                }
                                catch (Exception exception)
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, string.Concat(new object[] { current.Value, " Getype: ", typeof(DataColor), " exception: ", exception.Message }), false);
                                }
                                break;

                            case "c":
                                // Taken verbatim, so an empty attribute gives an empty
                                // description.
                                this.description = current.Value;
                                break;

                            case "d":
                                if (!Enum.TryParse<TargetRowKind>(current.Value, out this.targetRowKind))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "e":
                                if (!ushort.TryParse(current.Value, out this.firstSpecificRow))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "f":
                                if (!ushort.TryParse(current.Value, out this.lastSpecificRow))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "g":
                                if (!Key16.TryParse(current.Value, out this.colorKey))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "h":
                                if (!UnionKeyOrId.TryParse(current.Value, out this.fillElement))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "i":
                                if (!Key16.TryParse(current.Value, out this.knittingRangeTypeKey))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "j":
                                if (!int.TryParse(current.Value, out this.zIndex))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "q":
                                if (!UnionKeyOrId.TryParse(current.Value, out this.fillElementAllocation))
                                {
                                    FileReport.AddError(node.Name.LocalName, current.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                                }
                                break;

                            case "Version":
                                break;

                            default:
                                // Unlike in versions 1 and 2, an unknown attribute here is
                                // reported as an error rather than a warning, and without its
                                // name; loading continues.
                                FileReport.AddError(node.Name.LocalName, string.Empty, ErrorType.NotKnownXmlAttribute, false);
                                break;
                        }
                    }
                    List<Range<ushort>> list = new List<Range<ushort>>();
                    foreach (XElement element in node.Elements())
                    {
                        switch (element.Name.LocalName)
                        {
                            case "ControlDatas":
                                // In version 3, ControlDatas holds one child per kind, as
                                // SaveControlDataValues writes it, and a failed child aborts the
                                // load.
                                if (!this.LoadControlDataValues(element))
                                {
                                    return false;
                                }
                                break;

                            case "SpecificRow":
                            {
                                Range<ushort> range;
                                // A range that fails to parse is reported and left out; the others
                                // still load.
                                if (!Range<ushort>.TryParse(element.Value, out range))
                                {
                                    FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.ValueConversionForElementFailed, false);
                                    break;
                                }
                                list.Add(range);
                                break;
                            }

                            case "ControlData":
                                if (!this.LoadControlDataElements(node, element))
                                {
                                    return false;
                                }
                                break;

                            default:
                                FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.NotKnownXmlElement);
                                break;
                        }
                    }
                    this.specificRows = list.ToArray();
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves each control data into the given element as a child named by its kind, which
        /// LoadControlDataValues reads back; returns null when none wrote anything.
        /// </summary>
        private XElement SaveControlDataValues(IStorageSchema schema, XElement element)
        {
            foreach (ControlDataBase item in this.controlData.Values)
            {
                element.Add(item.Save(schema, new XElement(item.Kind.ToString())));
            }
            return element.HasElements ? element : null;
        }

        private bool LoadControlDataValues(XElement element)
        {
            // The ControlDatas element serves both as the name in error reports and as the
            // container whose children are read.
            return this.LoadControlDataElements(element, element);
        }

        private bool LoadLegacyControlDatas(XElement node, XElement element)
        {
            // Only attributes a, c, d and f are read, and any other is ignored without a report.
            // Key, Description and IsUsed go through their setters, while the color is written to
            // the field.
            foreach (XAttribute attribute in element.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "a":
                    {
                        Key16 key;
                        if (!Key16.TryParse(attribute.Value, out key))
                        {
                            FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                            // An unreadable key or flag aborts loading with false, while a bad
                            // color is only reported.
                            return false;
                        }
                        this.Key = key;
                        break;
                    }

                    case "c":
                        try
                        {
                            this.itemColor = DataColor.Parse(attribute.Value);
                        }
                        catch (Exception exception)
                        {
                            FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, string.Concat(new object[] { attribute.Value, " Getype: ", typeof(DataColor), " exception: ", exception.Message }), false);
                        }
                        break;

                    case "d":
                        this.Description = attribute.Value;
                        break;

                    case "f":
                    {
                        bool active;
                        if (!bool.TryParse(attribute.Value, out active))
                        {
                            FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.ValueConversionForAttributesFailed, false);
                            return false;
                        }
                        this.IsUsed = active;
                        break;
                    }
                }
            }
            return true;
        }

        private bool LoadControlDataElements(XElement node, XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                ControlDataKind kind;
                ControlDataBase item;
                // A child named after a kind is used as is. Otherwise its first character is
                // dropped and the rest tried, so "Structure" and "xStructure" both create a
                // Structure item. Names that match neither way are reported and skipped.
                if (Enum.TryParse<ControlDataKind>(child.Name.LocalName, out kind))
                {
                    item = ControlDataTypeFactory.Create(kind);
                }
                else if (Enum.TryParse<ControlDataKind>(child.Name.LocalName.Substring(1), out kind))
                {
                    item = ControlDataTypeFactory.Create(kind);
                }
                else
                {
                    FileReport.AddError(node.Name.LocalName, child.Name.LocalName, ErrorType.ValueConversionForElementFailed, false);
                    continue;
                }
                // ControlDataTypeFactory creates the item for the kind, and the item then loads
                // itself. One failure stops the remaining children and makes the caller return
                // false.
                if (!item.Load(child))
                {
                    return false;
                }
                // Stored under item.Kind, straight into the dictionary, replacing any item of that
                // kind without ZA or events.
                this.controlData[item.Kind] = item;
            }
            return true;
        }

        /// <summary>The user's key of the knitting range the entry was made from, kept as set.</summary>
        public Lanvemex.Components.Data.Key16 UserKey { get; set; }

        /// <summary>The number of the target row the entry was made for, kept as set.</summary>
        public int TargetRowNumber { get; set; }
    }
}
