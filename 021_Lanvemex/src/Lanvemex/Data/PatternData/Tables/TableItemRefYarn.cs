/*
 * Holds one row of the yarn table and keeps it in step with undo, with the table and with the
 * stored file. Every property setter goes through Set, which records the old and new value as a
 * step, marks the owning table modified and fires TableItemChanged. Process replays such steps by
 * writing the old or the new value back through the same setters. Save writes only the fields that
 * differ from their defaults, plus a child node for the base item data; Load reads them straight
 * into the fields, so it fires no event.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Data.PatternData.Tables
{
    /// <summary>
    /// A yarn row of the yarn table (<see cref="TableRefYarn"/>): colour, description, count,
    /// quality and its unit, threads, image, vendor, label, weight and its unit, alias and comment.
    /// Each setter records its step for undo, marks the table modified and raises TableItemChanged,
    /// as the table items beside it do; the values are saved under the schema's <c>Yarn</c> entry.
    /// </summary>
    internal sealed class TableItemRefYarn : Lanvemex.Vision.FJD, ITableItemRefYarn
    {
        /// <summary>
        /// Names the child element that holds the base item's data: Save creates it, and Load
        /// passes only a child of this name to base.Load and warns about any other.
        /// </summary>
        private const string BaseNodeName = "TableItemRef";
        /// <summary>
        /// Holds the handlers added through TableItemChanged; OnTableItemChanged fires them with
        /// the property that changed.
        /// </summary>
        private readonly WeakEvent tableItemChanged = new WeakEvent();
        /// <summary>
        /// Save skips any field that still has the value these initialisers give (empty text, the
        /// empty colour, zero, the enum default), so an item never edited writes no value
        /// attributes, and Load leaves a missing attribute at this value.
        /// </summary>
        private DataColor itemColor = DataColor.Empty;
        private string description = string.Empty;
        private string yarnNumber = string.Empty;
        private YarnQualityUnit qualityUnit;
        private double quality;
        private int threadsInYarn;
        private Key16 imageKey;
        private string vendor = string.Empty;
        private double yarnLabel;
        private int weight;
        private YarnQualityUnit weightUnit;
        private string alias = string.Empty;
        private string comment = string.Empty;

        /// <summary>
        /// The table may be null, as it is for the copies QC makes; Set then marks no table
        /// modified.
        /// </summary>
        public TableItemRefYarn(global::A.TableRefCollectionBase table)
            : base(table)
        {
        }

        /// <summary>
        /// Copies every value into a new item that has no table and no key (withKey is false);
        /// CopyTo writes through the setters, so each field of the copy passes through Set with no
        /// table to mark.
        /// </summary>
        public override ITableItemRefBase QC()
        {
            var copy = new TableItemRefYarn(null);
            CopyTo(copy, false);
            return copy;
        }

        public new ITableItemRefYarn LanvemexClone()
        {
            return (ITableItemRefYarn)QC();
        }

        public event EventHandler<EventArgs<TableItemRefYarnProperties>> TableItemChanged
        {
            add { tableItemChanged.Add(value); }
            remove { tableItemChanged.Remove(value); }
        }

        public override TableKind Kind => TableKind.Yarn;

        /// <summary>
        /// Each setter passes its own TableItemRefYarnProperties member to Set, and Process
        /// switches on that member when a step is undone or redone, so a new property needs both a
        /// setter of this form and a case in Process.
        /// </summary>
        public DataColor ItemColor { get { return itemColor; } set { Set(ref itemColor, value, TableItemRefYarnProperties.ItemColor); } }

        public string Description { get { return description; } set { Set(ref description, value, TableItemRefYarnProperties.Description); } }

        public string YarnNumber { get { return yarnNumber; } set { Set(ref yarnNumber, value, TableItemRefYarnProperties.YarnNumber); } }

        public YarnQualityUnit QualityUnit { get { return qualityUnit; } set { Set(ref qualityUnit, value, TableItemRefYarnProperties.QualityUnit); } }

        public double Quality { get { return quality; } set { Set(ref quality, value, TableItemRefYarnProperties.Quality); } }

        public int ThreadsInYarn { get { return threadsInYarn; } set { Set(ref threadsInYarn, value, TableItemRefYarnProperties.ThreadsInYarn); } }

        public Key16 ImageKey { get { return imageKey; } set { Set(ref imageKey, value, TableItemRefYarnProperties.ImageKey); } }

        public string Vendor { get { return vendor; } set { Set(ref vendor, value, TableItemRefYarnProperties.Vendor); } }

        public double YarnLabel { get { return yarnLabel; } set { Set(ref yarnLabel, value, TableItemRefYarnProperties.YarnLabel); } }

        public int Weight { get { return weight; } set { Set(ref weight, value, TableItemRefYarnProperties.Weight); } }

        public YarnQualityUnit WeightUnit { get { return weightUnit; } set { Set(ref weightUnit, value, TableItemRefYarnProperties.WeightUnit); } }

        public string Alias { get { return alias; } set { Set(ref alias, value, TableItemRefYarnProperties.Alias); } }

        public string Comment { get { return comment; } set { Set(ref comment, value, TableItemRefYarnProperties.Comment); } }

        /// <summary>
        /// Equal values change nothing; otherwise the step is recorded with the old value before the
        /// field changes, the table is marked modified and listeners are told.
        /// </summary>
        private void Set<T>(ref T field, T value, TableItemRefYarnProperties property)
        {
            // Here Equals(object, object) compares strings by content and boxed values by their
            // own Equals, so writing the same value again records no step and raises no event.
            if (Equals(field, value))
            {
                return;
            }
            // The step is recorded before the assignment so it still holds the old value, which
            // Process writes back on undo.
            RecordTaskIfTransactionIsOpen(field, value, property);
            field = value;
            _table?.SetModified();
            OnTableItemChanged(property);
        }

        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // The cast throws InvalidCastException when given a table item of another kind, so
            // only yarn items can be copied into.
            CopyTo((TableItemRefYarn)item, withKey);
        }

        public void CopyTo(TableItemRefYarn item, bool withKey = false)
        {
            // The base data is copied first, then each yarn field through its setter, so the
            // target records, marks and reports every changed field as if it had been edited.
            base.CopyBaseTo(item, withKey);
            item.ItemColor = itemColor;
            item.Description = description;
            item.YarnNumber = yarnNumber;
            item.QualityUnit = qualityUnit;
            item.Quality = quality;
            item.ThreadsInYarn = threadsInYarn;
            item.ImageKey = imageKey;
            item.Vendor = vendor;
            item.YarnLabel = yarnLabel;
            item.Weight = weight;
            item.WeightUnit = weightUnit;
            item.Alias = alias;
            item.Comment = comment;
        }

        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
        {
            // Maps a base property to the yarn enum by its name. Enum.Parse throws
            // ArgumentException when TableItemRefYarnProperties has no member of that name, so
            // every base property name must also exist there.
            OnTableItemChanged((TableItemRefYarnProperties)Enum.Parse(typeof(TableItemRefYarnProperties), property.ToString()));
        }

        private void OnTableItemChanged(TableItemRefYarnProperties property)
        {
            tableItemChanged.FireEvent(this, new EventArgs<TableItemRefYarnProperties>(property));
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            base.Process(dataTaskRef, processType);
            // The as-cast gives null when the step's property is not a TableItemRefYarnProperties
            // value, and such steps are left to base.Process above.
            var property = dataTaskRef.Property as TableItemRefYarnProperties?;
            if (property == null)
            {
                return;
            }
            // Undo writes back the value the step held before the change and redo writes the value
            // it set. Both go through the setters, so the table is marked modified and listeners
            // are told again.
            bool undo = processType == ProcessType.Undo;
            switch (property.Value)
            {
                case TableItemRefYarnProperties.ItemColor: ItemColor = Value<DataColor>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.Description: Description = Value<string>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.YarnNumber: YarnNumber = Value<string>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.QualityUnit: QualityUnit = Value<YarnQualityUnit>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.Quality: Quality = Value<double>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.ThreadsInYarn: ThreadsInYarn = Value<int>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.ImageKey: ImageKey = Value<Key16>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.Vendor: Vendor = Value<string>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.YarnLabel: YarnLabel = Value<double>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.Weight: Weight = Value<int>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.WeightUnit: WeightUnit = Value<YarnQualityUnit>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.Alias: Alias = Value<string>(dataTaskRef, undo); break;
                case TableItemRefYarnProperties.Comment: Comment = Value<string>(dataTaskRef, undo); break;
                // An enum member that has no case here throws NotSupportedException when its step
                // is replayed.
                default: throw new NotSupportedException();
            }
        }

        private static T Value<T>(IDataTaskRef dataTaskRef, bool undo)
        {
            // The step must carry the field's exact type: a Quality step has to be an
            // IDataTaskRef<double>, or the cast throws InvalidCastException.
            var task = (IDataTaskRef<T>)dataTaskRef;
            return undo ? task.OldValue : task.NewValue;
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema's version for the Yarn kind decides the whole layout, and Load accepts
            // only Migration1_0_0_0, the one layout written here.
            int version = schema.GetVersion(Kind);
            switch (version)
            {
                case (int)StoreVersion.Uninitialized:
                    return null;
                case (int)StoreVersion.Migration1_0_0_0:
                    // Each value is written only when it differs from its default; Load leaves an
                    // absent attribute at the field's initial value, so the default comes back
                    // unchanged.
                    if (imageKey.Key != 0) targetNode.SetAttributeValue(nameof(ImageKey), imageKey);
                    if (itemColor != DataColor.Empty) targetNode.SetAttributeValue(nameof(ItemColor), itemColor.ToHex());
                    if (qualityUnit != default(YarnQualityUnit)) targetNode.SetAttributeValue(nameof(QualityUnit), qualityUnit);
                    // Doubles are written with the invariant culture, so 1.5 is stored as "1.5"
                    // whatever the user's culture, which matches the invariant parse in Load.
                    if (quality != 0) targetNode.SetAttributeValue(nameof(Quality), quality.ToString(CultureInfo.InvariantCulture));
                    if (threadsInYarn != 0) targetNode.SetAttributeValue(nameof(ThreadsInYarn), threadsInYarn);
                    if (yarnLabel != 0) targetNode.SetAttributeValue(nameof(YarnLabel), yarnLabel.ToString(CultureInfo.InvariantCulture));
                    if (weight != 0) targetNode.SetAttributeValue(nameof(Weight), weight);
                    if (weightUnit != default(YarnQualityUnit)) targetNode.SetAttributeValue(nameof(WeightUnit), weightUnit);
                    // The text fields are written by attribute name from (name, value) pairs.
                    // Empty text is skipped, and an absent text attribute loads back as the empty
                    // string.
                    foreach (var text in new[] { Tuple.Create(nameof(Description), description), Tuple.Create(nameof(YarnNumber), yarnNumber), Tuple.Create(nameof(Vendor), vendor), Tuple.Create(nameof(Alias), alias), Tuple.Create(nameof(Comment), comment) })
                    {
                        if (!string.IsNullOrEmpty(text.Item2)) targetNode.SetAttributeValue(text.Item1, text.Item2);
                    }
                    // The key and used flag go into a child, written by the item base once the child
                    // is in the document.
                    var baseNode = new XElement(BaseNodeName);
                    targetNode.Add(baseNode);
                    base.Save(schema, baseNode);
                    break;
                default:
                    throw new NotSupportedException(GetType().Name + ": Storage version is not defined: " + version);
            }
            targetNode.SetAttributeValue("Version", version);
            return targetNode;
        }

        /// <summary>
        /// Reads the attributes of the saved version into the fields (no step recorded); a value
        /// that doesn't parse is reported and stops the load, an unknown name is a warning.
        /// </summary>
        public override bool Load(XElement node)
        {
            // A missing Version attribute casts to a null int?, which never equals the expected
            // version, so Load rejects such a node with the same error as a wrong version.
            if ((int?)node.Attribute("Version") != (int)StoreVersion.Migration1_0_0_0)
            {
                node.Document?.AddError(node.Name.LocalName, ErrorType.VersionUnsupported);
                return false;
            }
            foreach (var attribute in node.Attributes())
            {
                string value = attribute.Value;
                bool ok = true;
                switch (attribute.Name.LocalName)
                {
                    case "Version": break;
                    // The parse calls mirror the writes in Save: Key16.TryParse for the key,
                    // DataColor.Parse for the ToHex colour, Enum.TryParse for the unit names, and
                    // invariant-culture parsing for the numbers.
                    case nameof(ImageKey): ok = Key16.TryParse(value, out imageKey); break;
                    case nameof(ItemColor): itemColor = DataColor.Parse(value); break;
                    case nameof(QualityUnit): ok = Enum.TryParse(value, out qualityUnit); break;
                    case nameof(Quality): ok = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out quality); break;
                    case nameof(ThreadsInYarn): ok = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out threadsInYarn); break;
                    case nameof(YarnLabel): ok = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out yarnLabel); break;
                    case nameof(Weight): ok = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out weight); break;
                    case nameof(WeightUnit): ok = Enum.TryParse(value, out weightUnit); break;
                    case nameof(Description): description = value; break;
                    case nameof(YarnNumber): yarnNumber = value; break;
                    case nameof(Vendor): vendor = value; break;
                    case nameof(Alias): alias = value; break;
                    case nameof(Comment): comment = value; break;
                    // An unknown attribute only adds a warning and reading goes on, so a file with
                    // extra attributes still loads.
                    default: node.Document?.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute); break;
                }
                // The first value that fails to parse stops the load, and the attributes read
                // before it stay in the fields.
                if (!ok)
                {
                    node.Document?.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.AttributeHasInvalidValue);
                    return false;
                }
            }
            // Only the child named by BaseNodeName reaches base.Load. If there is no such child,
            // base.Load is never called, the item keeps its base values and the load still
            // succeeds.
            foreach (var child in node.Elements())
            {
                if (child.Name.LocalName != BaseNodeName)
                {
                    node.Document?.AddWarning(node.Name.LocalName, child.Name.LocalName, WarningType.UnknownElement);
                }
                else if (!base.Load(child))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
