/*
 * Holds one print-table entry: color, favorite and overwritable flags, description, sort index,
 * instruction, command and execution definition, on top of the key, used flag and other data kept
 * by the base class. Each property setter skips unchanged values. Otherwise it records an undo
 * step while a transaction is open, stores the value, marks the owning table modified and raises
 * TableItemChanged. Process applies those undo and redo steps back onto the fields without raising
 * events. Save writes schema version 9 as short XML attributes and places the base data in a child
 * element. Load reads either version 9 or the older version 8 layout.
 */
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using A;

namespace Lanvemex.Vision.Data {
    internal sealed class SintralPrintTableItemRef : FJD, ITableItemRefSintralPrint {
        /// <summary>
        /// Attribute names of the version 8 layout. The ShortName values are matched in two places
        /// with different meanings: as attributes of the item node, and as attributes of the
        /// additional-data child element.
        /// </summary>
        private static readonly string ShortName1 = HUJ.J(187192);
        private static readonly string ShortName2 = HUJ.J(187197);
        private static readonly string ShortName3 = HUJ.J(187202);
        private static readonly string ShortName5 = HUJ.J(187212);
        private static readonly string ShortName6 = HUJ.J(187217);
        private static readonly string ShortName7 = HUJ.J(187222);
        private static readonly string LegacyInstructionName = HUJ.J(196048);
        private static readonly string LegacyCommandName = HUJ.J(57870);
        private static readonly string LegacyExecutionDefinitionName = HUJ.J(194936);
        private static readonly string LegacyVersionName = HUJ.J(302);
        private static readonly string LegacyAdditionalDataName = HUJ.J(187292);
        private static readonly string UnknownSchemaName = HUJ.J(305);
        private static readonly string InvalidValueText = HUJ.J(194819);
        private static readonly string MessageSeparator = HUJ.J(173);

        /// <summary>
        /// Holds the handlers added through TableItemChanged. OnTableItemChanged fires them, and
        /// every setter calls it after the field has changed.
        /// </summary>
        private readonly WeakEvent tableItemChanged;
        private DataColor itemColor;
        private bool isFavorite;
        private bool isOverwritable;
        private string description;
        private ushort sortIndex;
        private string instruction;
        private string command;
        private SintralExecutionDefinitionType executionDefinition;

        /// <summary>
        /// Sets the defaults that Save leaves out of the file: an empty color, overwritable true,
        /// and empty strings rather than null. A freshly loaded item keeps these unless attributes
        /// override them.
        /// </summary>
        public SintralPrintTableItemRef(global::A.TableRefCollectionBase container) : base(container) {
            tableItemChanged = new WeakEvent();
            itemColor = new DataColor();
            isOverwritable = true;
            description = string.Empty;
            instruction = string.Empty;
            command = string.Empty;
        }

        /// <summary>
        /// Builds a new item with no container and copies this item's state into it. The copy is
        /// therefore not attached to any table until it is added somewhere.
        /// </summary>
        public override ITableItemRefBase QC() {
            var a = new SintralPrintTableItemRef(null);
            this.CopyTo(a);
            return a;
        }

        /// <summary>
        /// The cast always succeeds, because QC returns a SintralPrintTableItemRef.
        /// </summary>
        public ITableItemRefSintralPrint LanvemexClone() {
            return (ITableItemRefSintralPrint)this.QC();
        }

        /// <summary>
        /// Ereignis, das immer ausgelöst wird, wenn sich eine Eigenschaft des Objekts geändert hat.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefSintralPrintProperties>> TableItemChanged {
            add { tableItemChanged.Add(value); }
            remove { tableItemChanged.Remove(value); }
        }

        public override TableKind Kind {
            get { return TableKind.SintralPrint; }
        }

        /// <summary>
        /// Fills in a color only while the field still equals an empty DataColor. The color is then
        /// derived from the item's Key, so a color that was set explicitly is never replaced.
        /// </summary>
        protected override void GC() {
            if (itemColor == new DataColor()) {
                Key16 t = this.Key;
                itemColor = t.ToColor();
            }
        }

        /// <summary>
        /// Farbe der TableItem-Ref in Sintral
        /// </summary>
        public DataColor ItemColor {
            get { return itemColor; }
            set {
                // The same pattern holds in every setter below. An equal value returns at once, so
                // no undo step, modified flag or event is produced. For strings the comparison is
                // ordinal.
                if (itemColor != value) {
                    // The undo step is recorded while the field still holds the old value, so OldValue
                    // keeps the value from before the change; the event is raised last, after the
                    // field is already updated.
                    RecordTaskIfTransactionIsOpen(this.itemColor, value, TableItemRefSintralPrintProperties.ItemColor);
                    itemColor = value;
                    // Only an item attached to a table marks it modified. A detached clone from QC
                    // just raises the event.
                    if (_table != null) _table.SetModified();
                    OnTableItemChanged(TableItemRefSintralPrintProperties.ItemColor);
                }
            }
        }

        /// <summary>
        /// Gibt an, ob diese Tabellenposition als Favoriten markiert ist.
        /// </summary>
        public bool IsFavorite {
            get { return isFavorite; }
            set {
                if (isFavorite != value) {
                    // The old value is read from the field before the assignment. The recorded
                    // step can therefore restore it on undo.
                    RecordTaskIfTransactionIsOpen(this.isFavorite, value, TableItemRefSintralPrintProperties.IsFavorite);
                    isFavorite = value;
                    if (_table != null) _table.SetModified();
                    OnTableItemChanged(TableItemRefSintralPrintProperties.IsFavorite);
                }
            }
        }

        /// <summary>
        /// Gibt an, ob die Tabellenposition von einer Tabellenposition überschrieben werden kann.
        /// </summary>
        public bool IsOverwritable {
            get { return isOverwritable; }
            set {
                if (isOverwritable != value) {
                    RecordTaskIfTransactionIsOpen(this.isOverwritable, value, TableItemRefSintralPrintProperties.IsOverwritable);
                    isOverwritable = value;
                    if (_table != null) _table.SetModified();
                    OnTableItemChanged(TableItemRefSintralPrintProperties.IsOverwritable);
                }
            }
        }

        /// <summary>
        /// Bezeichnung der Tabellenposition-Ref in Sintral.
        /// </summary>
        public string Description {
            get { return description; }
            set {
                // An empty string and null count as different here, so setting null over an empty
                // description records a step and raises an event.
                if (description != value) {
                    RecordTaskIfTransactionIsOpen(this.description, value, TableItemRefSintralPrintProperties.Description);
                    description = value;
                    if (_table != null) _table.SetModified();
                    OnTableItemChanged(TableItemRefSintralPrintProperties.Description);
                }
            }
        }

        /// <summary>
        /// Sortierindex der der Tabellenposition-Ref in Sintral.
        /// </summary>
        [XmlIgnore]
        public ushort SortIndex {
            get { return sortIndex; }
            set {
                // SortIndex is excluded from XML serialization by the attribute. It is still
                // written by Save as t2.
                if (sortIndex != value) {
                    RecordTaskIfTransactionIsOpen(this.sortIndex, value, TableItemRefSintralPrintProperties.SortIndex);
                    sortIndex = value;
                    if (_table != null) _table.SetModified();
                    OnTableItemChanged(TableItemRefSintralPrintProperties.SortIndex);
                }
            }
        }

        public string Instruction {
            get {
                return instruction;
            }
            set {
                // Instruction, Command and ExecutionDefinition follow the same undo, modified and
                // event sequence as the properties above.
                if (instruction != value) {
                    {
                        RecordTaskIfTransactionIsOpen(this.instruction, value, TableItemRefSintralPrintProperties.Instruction);
                        instruction = value;
                        if (_table != null) _table.SetModified();
                        OnTableItemChanged(TableItemRefSintralPrintProperties.Instruction);
                    }
                }
            }
        }

        public string Command {
            get {
                return command;
            }
            set {
                if (command != value) {
                    {
                        RecordTaskIfTransactionIsOpen(this.command, value, TableItemRefSintralPrintProperties.Command);
                        command = value;
                        if (_table != null) _table.SetModified();
                        OnTableItemChanged(TableItemRefSintralPrintProperties.Command);
                    }
                }
            }
        }

        public SintralExecutionDefinitionType ExecutionDefinition {
            get {
                return executionDefinition;
            }
            set {
                if (executionDefinition != value) {
                    {
                        RecordTaskIfTransactionIsOpen(this.executionDefinition, value, TableItemRefSintralPrintProperties.ExecutionDefinition);
                        executionDefinition = value;
                        if (_table != null) _table.SetModified();
                        OnTableItemChanged(TableItemRefSintralPrintProperties.ExecutionDefinition);
                    }
                }
            }
        }

        /// <summary>
        /// Narrows the base-typed overload to the typed one. Passing an item of any other class
        /// throws InvalidCastException.
        /// </summary>
        public override void CopyTo(ITableItemRefBase item, bool withKey) {
            CopyTo((SintralPrintTableItemRef)item, withKey);
        }

        /// <summary>
        /// Copies the base data first, then assigns the target's fields directly rather than
        /// through its setters. The target therefore records no undo step, marks no table modified
        /// and raises no event.
        /// </summary>
        public void CopyTo(SintralPrintTableItemRef target, bool withKey = false) {
            base.CopyBaseTo(target, withKey);
            target.itemColor = this.itemColor;
            target.isFavorite = this.isFavorite;
            target.isOverwritable = this.isOverwritable;
            target.description = this.description;
            target.instruction = this.instruction;
            target.command = this.command;
            target.executionDefinition = executionDefinition;
        }

        /// <summary>
        /// Maps a base-class property to this class's property enum by its name. For example, a
        /// base value whose name also exists in TableItemRefSintralPrintProperties is re-raised as
        /// that member. Enum.Parse throws ArgumentException if the name has no match.
        /// </summary>
        protected override void OnPropertyChanged(TableItemRefBaseProperty pak) {
            this.OnTableItemChanged((TableItemRefSintralPrintProperties)Enum.Parse(typeof(TableItemRefSintralPrintProperties), pak.ToString()));
        }

        private void OnTableItemChanged(TableItemRefSintralPrintProperties property) {
            tableItemChanged.FireEvent(this, new EventArgs<TableItemRefSintralPrintProperties>(property));
        }

        /// <summary>
        /// Applies an undo or redo step: redo takes the step's NewValue, undo its OldValue. The
        /// field is set without raising an event, which stops another undo step from being
        /// recorded.
        /// </summary>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType) {
            // The base class handles its own properties first. If the step's Property is not a
            // TableItemRefSintralPrintProperties, the "as" conversion yields null and nothing else
            // happens here.
            base.Process(dataTaskRef, processType);
            var a = dataTaskRef.Property as TableItemRefSintralPrintProperties?;

            if (a != null) {
                TableItemRefSintralPrintProperties property = a.Value;
                switch (property) {
                    case TableItemRefSintralPrintProperties.ItemColor:
                        // The cast to IDataTaskRef<DataColor> assumes the step was recorded by the
                        // ItemColor setter with DataColor values. Every case relies on the same
                        // pairing of property and value type.
                        itemColor = processType == ProcessType.Redo ? ((IDataTaskRef<DataColor>)dataTaskRef).NewValue : ((IDataTaskRef<DataColor>)dataTaskRef).OldValue;
                        return;

                    case TableItemRefSintralPrintProperties.IsFavorite:
                        isFavorite = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        return;

                    case TableItemRefSintralPrintProperties.IsOverwritable:
                        isOverwritable = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        return;

                    case TableItemRefSintralPrintProperties.Description:
                        description = processType == ProcessType.Redo ? ((IDataTaskRef<string>)dataTaskRef).NewValue : ((IDataTaskRef<string>)dataTaskRef).OldValue;
                        return;

                    case TableItemRefSintralPrintProperties.SortIndex:
                        sortIndex = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue;
                        return;

                    case TableItemRefSintralPrintProperties.Instruction:
                        instruction = processType == ProcessType.Redo ? ((IDataTaskRef<string>)dataTaskRef).NewValue : ((IDataTaskRef<string>)dataTaskRef).OldValue;
                        return;

                    case TableItemRefSintralPrintProperties.Command:
                        command = processType == ProcessType.Redo ? ((IDataTaskRef<string>)dataTaskRef).NewValue : ((IDataTaskRef<string>)dataTaskRef).OldValue;
                        return;

                    case TableItemRefSintralPrintProperties.ExecutionDefinition:
                        executionDefinition = processType == ProcessType.Redo ? ((IDataTaskRef<SintralExecutionDefinitionType>)dataTaskRef).NewValue : ((IDataTaskRef<SintralExecutionDefinitionType>)dataTaskRef).OldValue;
                        return;

                    default:
                        // Reached only for an enum value that none of the cases handle.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode) {
            // The schema decides which layout is written. Version 8 returns null before anything
            // is added, version 9 fills targetNode, and any other number throws.
            int version = schema.GetVersion(SchemaEntry.SintralPrintTableItemRef);
            switch (version) {
                case 8: { return null; }
                case 9: {
                    // The version attribute is written first. Load refuses the node when this
                    // attribute is missing or not an integer.
                    targetNode.Add(new XAttribute(StorageKey.v.ToString(), version));

                    // Each value is written only when it differs from the constructor default. For
                    // example, an item with only isFavorite true and a description of spaces gets
                    // v="9" and t6 and nothing else. On load the omitted fields simply keep their
                    // defaults.
                    if (itemColor != new DataColor()) targetNode.Add(new XAttribute(StorageKey.t0.ToString(), itemColor.ToHex()));
                    if (!String.IsNullOrWhiteSpace(description)) targetNode.Add(new XAttribute(StorageKey.t1.ToString(), description));
                    if (sortIndex != 0) targetNode.Add(new XAttribute(StorageKey.t2.ToString(), sortIndex));
                    if (!String.IsNullOrWhiteSpace(instruction)) targetNode.Add(new XAttribute(StorageKey.t3.ToString(), instruction));
                    if (!String.IsNullOrWhiteSpace(command)) targetNode.Add(new XAttribute(StorageKey.t4.ToString(), command));
                    if (executionDefinition != default(SintralExecutionDefinitionType)) targetNode.Add(new XAttribute(StorageKey.t5.ToString(), executionDefinition));
                    if (isFavorite != false) targetNode.Add(new XAttribute(StorageKey.t6.ToString(), isFavorite));
                    // Overwritable defaults to true, so only a false value is stored.
                    if (isOverwritable != true) targetNode.Add(new XAttribute(StorageKey.t7.ToString(), isOverwritable));
                    break;
                }
                default: {
                    throw new NotSupportedException(
                        String.Format(CultureInfo.InvariantCulture, "Unbekannte Speicher-Schema-Nummer {0}", version));
                }
            }
            // The base class saves into a new child element named pb. Load in version 9 hands that
            // same element back to base.Load.
            targetNode.Add(base.Save(schema, new XElement(StorageKey.pb.ToString())));
            return targetNode;
        }

        public override Boolean Load(XElement node) {
            int version;
            XAttribute versionAttribute = node.Attribute(StorageKey.v.ToString());
            // The version is parsed with the invariant culture, so "9" is read the same way under
            // every locale.
            if (versionAttribute == null || !int.TryParse(versionAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out version)) {
                AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.AttributeMissing, false);
                return false;
            }

            // The version 8 layout stores instruction, command and execution definition as node
            // attributes under either their legacy or their short names. Key, color, description,
            // used flag and the two flags sit in a child element. This branch does not call
            // base.Load.
            if (version == 8) {
                foreach (XAttribute attr in node.Attributes()) {
                    string name = attr.Name.LocalName;
                    if (name == LegacyInstructionName || name == ShortName1) {
                        instruction = attr.Value;
                    } else if (name == LegacyCommandName || name == ShortName2) {
                        command = attr.Value;
                    } else if (name == LegacyExecutionDefinitionName || name == ShortName3) {
                        SintralExecutionDefinitionType g;
                        // An unparsable execution definition is recorded as an error but does not
                        // stop loading. The field keeps its previous value.
                        if (!(Enum.TryParse(attr.Value, out g))) {
                            AddError(node.Name.LocalName, name, ErrorType.InvalidValue, false);
                        } else {
                            executionDefinition = g;
                        }
                    } else if (name != LegacyVersionName) {
                        // The version attribute is skipped silently. Every other unknown attribute
                        // produces a NodeIgnored warning.
                        AddWarning(node.Name.LocalName, name, WarningType.NodeIgnored);
                    }
                }
                foreach (XElement c in node.Elements()) {
                    // Only the additional-data element is read. Any other child element is warned
                    // about and skipped.
                    if (c.Name.LocalName != LegacyAdditionalDataName) {
                        AddWarning(node.Name.LocalName, c.Name.LocalName, WarningType.NodeIgnored);
                        continue;
                    }
                    foreach (XAttribute attr in c.Attributes()) {
                        string name = attr.Name.LocalName;
                        // Inside the child element, ShortName1 carries the Key rather than the
                        // instruction. An unreadable key aborts the whole load with false.
                        if (name == ShortName1) {
                            Key16 k;
                            if (!Key16.TryParse(attr.Value, out k)) {
                                AddError(node.Name.LocalName, name, ErrorType.InvalidValue, false);
                                return false;
                            }
                            Key = k;
                        } else if (name == ShortName2) {
                            // A bad color is recorded with the raw text, the DataColor type name
                            // and the exception message. Loading then continues with the color
                            // unchanged.
                            try { itemColor = DataColor.Parse(attr.Value); }
                            catch (Exception ex) { AddError(node.Name.LocalName, name, ErrorType.InvalidValue, string.Concat(attr.Value, InvalidValueText, typeof(DataColor), MessageSeparator, ex.Message), false); }
                        } else if (name == ShortName3) {
                            description = attr.Value;
                        } else if (name == ShortName5) {
                            bool flag;
                            // An unreadable used flag aborts the load, unlike the favorite and
                            // overwritable flags below.
                            if (!bool.TryParse(attr.Value, out flag)) {
                                AddError(node.Name.LocalName, name, ErrorType.TypeMismatch, false);
                                return false;
                            }
                            IsUsed = flag;
                        } else if (name == ShortName6) {
                            // bool.TryParse writes false into the field on failure. An unreadable
                            // text therefore clears the flag and records an error, and loading
                            // continues. For isOverwritable this turns the default true into
                            // false.
                            if (!bool.TryParse(attr.Value, out isFavorite)) { AddError(node.Name.LocalName, name, ErrorType.TypeMismatch, false); }
                        } else if (name == ShortName7) {
                            if (!bool.TryParse(attr.Value, out isOverwritable)) { AddError(node.Name.LocalName, name, ErrorType.TypeMismatch, false); }
                        }
                    }
                }
                // Reaching here means the version 8 data was read. Errors that did not abort are
                // left in the error list.
                return true;
            }

            if (version == 9) {
                foreach (XAttribute attr in node.Attributes()) {
                    StorageKey key;
                    // Attribute names are matched against StorageKey ignoring case, so "T3" is
                    // read as t3. Names that are not members are warned about and skipped.
                    if (!Enum.TryParse(attr.Name.LocalName, true, out key)) {
                        AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.NodeIgnored);
                        continue;
                    }
                    switch (key) {
                        // The version was already checked above.
                        case StorageKey.v: { break; }
                        case StorageKey.t0: {
                            try {
                                itemColor = DataColor.Parse(attr.Value);
                            } catch (Exception ex) {
                                AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidValue, string.Concat(attr.Value, InvalidValueText, typeof(DataColor), MessageSeparator, ex.Message), false);
                            }
                            break;
                        }
                        case StorageKey.t1: { description = attr.Value; break; }
                        case StorageKey.t2: {
                            // ushort.TryParse sets sortIndex to 0 on failure. For example, "70000"
                            // overflows, so the index becomes 0 and a TypeMismatch error is
                            // recorded.
                            if (!ushort.TryParse(attr.Value, out sortIndex)) { AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.TypeMismatch, false); }
                            break;
                        }
                        case StorageKey.t3: {
                            instruction = attr.Value;
                            break;
                        }
                        case StorageKey.t4: {
                            command = attr.Value;
                            break;
                        }
                        case StorageKey.t5: {
                            SintralExecutionDefinitionType g;
                            if (!(Enum.TryParse(attr.Value, out g))) {
                                AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidValue, false);
                            } else {
                                executionDefinition = g;
                            }
                            break;
                        }
                        case StorageKey.t6: {
                            if (!bool.TryParse(attr.Value, out isFavorite)) { AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.TypeMismatch, false); }
                            break;
                        }
                        case StorageKey.t7: {
                            if (!bool.TryParse(attr.Value, out isOverwritable)) { AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.TypeMismatch, false); }
                            break;
                        }
                        default: {
                            // Reached for StorageKey members that are valid names but not
                            // attributes, such as pb.
                            AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.NodeIgnored);
                            break;
                        }
                    }
                }
                // Child elements are read after all attributes, so the base data loads last.
                // Unlike attribute names, element names are matched case-sensitively.
                foreach (XElement c in node.Elements()) {
                    StorageKey key;
                    if (!Enum.TryParse(c.Name.LocalName, out key)) {
                        AddWarning(node.Name.LocalName, c.Name.LocalName, WarningType.NodeIgnored);
                    } else if (key == StorageKey.pb) {
                        // A failure in the base data aborts the load with false. Errors in this
                        // class's own attributes do not.
                        if (!base.Load(c)) {
                            return false;
                        }
                    } else {
                        // Valid StorageKey names other than pb are not expected as child elements,
                        // so they are warned about and skipped.
                        AddWarning(node.Name.LocalName, key.ToString(), WarningType.NodeIgnored);
                    }
                }
                return true;
            }

            // Reached for any version other than 8 or 9. The error is recorded and no field is
            // read.
            AddError(node.Name.LocalName, UnknownSchemaName, ErrorType.UnsupportedVersion, false);
            return true;
        }

        /// <summary>
        /// The names of these members are written to file as XML attribute and element names, so
        /// renaming one breaks existing files.
        /// </summary>
        /// <summary>
        /// Its storage schema entry (the schema reads an entry by its name): version 9 is written,
        /// 8 is read.
        /// </summary>
        private enum SchemaEntry {
            SintralPrintTableItemRef,
        }

        /// <summary>
        /// t0 through t7 hold, in order, color, description, sort index, instruction, command,
        /// execution definition, favorite and overwritable. pb names the child element with the
        /// base data and v the version attribute. Save writes each member's name, not its number.
        /// </summary>
        private enum StorageKey : int {
            t0 = 0,
            t1 = 1,
            t2 = 2,
            t3 = 3,
            t4 = 4,
            t5 = 5,
            t6 = 6,
            t7 = 7,
            pb = 8,
            v = 9,
        }
    }
}
