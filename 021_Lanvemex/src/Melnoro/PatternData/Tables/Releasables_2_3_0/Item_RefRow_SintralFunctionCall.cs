/*
 * Holds one row of the RowSintralFunctionCall table kind as an editable item: name, instruction
 * code, additional instruction, repeat, description, colour, execution definition, sort index, two
 * flags, and a set of used table keys. Each property setter follows the same path. An unchanged
 * value is ignored; otherwise the old and new values are recorded through
 * RecordTaskIfTransactionIsOpen, the field is stored, the owning table (if any) is marked
 * modified, and TableItemChanged is raised. Process replays those records for undo and redo by
 * going back through the setters. Save writes the values as attributes in the form the schema's
 * version for this kind selects, and Load reads that form or an older element-based one, reporting
 * problems through AddError and AddWarning.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Resources;
using System.Xml.Linq;
using Lanvemex.Vision.TablesGridView;

namespace Melnoro.PatternData.Tables.Releasables_2_3_0
{
    internal sealed class Item_RefRow_SintralFunctionCall : Lanvemex.Vision.FJD, ITableItemRefRowSintralFunctionCall
    {
        /// <summary>
        /// Holds the TableItemChanged handlers. InformPropertyChanged raises them with this item as
        /// sender and the changed property as the argument.
        /// </summary>
        private readonly WeakEvent changedEvent = new WeakEvent();

        /// <summary>
        /// The row's used table keys. They are created against the constructor's table and
        /// re-pointed by SetTable, so both follow the same table. In the attribute form they are
        /// saved and loaded as the UsedTableKeys child element.
        /// </summary>
        private readonly SintralUsedTableKeysData sintralTableKeys;

        /// <summary>
        /// Empty means no colour has been set. Save omits it, and GC replaces it with a colour
        /// derived from the key.
        /// </summary>
        private DataColor itemColor = DataColor.Empty;

        private bool isFavorite;

        /// <summary>
        /// Starts true, and Save writes the attribute only when it is false, so a fresh item loaded
        /// from a node without it stays true.
        /// </summary>
        private bool isOverwritable = true;

        /// <summary>
        /// The strings start empty rather than null. Save skips null and empty alike, so both come
        /// back as an absent attribute, and a fresh item loads them as empty.
        /// </summary>
        private string description = string.Empty;

        private string name = string.Empty;

        private string instructionCode = string.Empty;

        private string additionalInstruction = string.Empty;

        private string repetition = string.Empty;

        private SintralExecutionDefinitionType executionDefinition;

        /// <summary>
        /// Zero is the initial value, and Save does not write it.
        /// </summary>
        private ushort sortIndex;

        public Item_RefRow_SintralFunctionCall(global::A.TableRefCollectionBase table)
            : base(table)
        {
            // The keys object gets the same table as the base, which is null for copies made by
            // QC.
            this.sintralTableKeys = new SintralUsedTableKeysData(table);
        }

        /// <summary>
        /// Builds a detached copy: a new item with no table, filled by Copy with withKey left at
        /// its default false. Copy writes fields directly, so building the copy raises no events
        /// and records no tasks.
        /// </summary>
        public override ITableItemRefBase QC()
        {
            var item = new Item_RefRow_SintralFunctionCall(null);
            this.Copy(item);
            return item;
        }

        /// <summary>
        /// Hides the base clone with a typed one. The cast cannot fail, because QC always returns
        /// an instance of this class.
        /// </summary>
        public new ITableItemRefRowSintralFunctionCall LanvemexClone()
        {
            return (ITableItemRefRowSintralFunctionCall) QC();
        }

        /// <summary>
        /// Subscribers receive the member of TableItemRefRowSintralFunctionCallProperties that
        /// changed. This covers both this class's own properties and base notifications forwarded
        /// by OnPropertyChanged.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefRowSintralFunctionCallProperties>> TableItemChanged
        {
            add
            {
                this.changedEvent.Add(value);
            }

            remove
            {
                this.changedEvent.Remove(value);
            }
        }

        /// <summary>
        /// Save passes this to the schema to look up the storage form for the row.
        /// </summary>
        public override TableKind Kind
        {
            get { return TableKind.RowSintralFunctionCall; }
        }

        /// <summary>
        /// Null when the item has no table or when the table does not implement
        /// ITableRefRowSintralFunctionCall.
        /// </summary>
        public new ITableRefRowSintralFunctionCall Table
        {
            get { return _table as ITableRefRowSintralFunctionCall; }
        }

        public ISintralUsedTableKeysData SintralUsedTableKeysData
        {
            get { return this.sintralTableKeys; }
        }

        public DataColor ItemColor
        {
            get
            {
                return this.itemColor;
            }

            set
            {
                // Equal values stop here, so assigning the current value records nothing, marks
                // nothing modified and raises no event.
                if (this.itemColor != value)
                {
                    // The record is taken before the field changes, while the old value is still
                    // at hand.
                    this.RecordTaskIfTransactionIsOpen(this.itemColor, value, TableItemRefRowSintralFunctionCallProperties.ItemColor);

                    this.itemColor = value;
                    // _table is null on detached copies such as those from QC, so there only the
                    // field and the event change.
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.ItemColor);
                }
            }
        }

        public bool IsFavorite
        {
            get
            {
                return this.isFavorite;
            }

            set
            {
                if (this.isFavorite != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.isFavorite, value, TableItemRefRowSintralFunctionCallProperties.IsFavorite);

                    this.isFavorite = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.IsFavorite);
                }
            }
        }

        public bool IsOverwritable
        {
            get
            {
                return this.isOverwritable;
            }

            set
            {
                if (this.isOverwritable != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.isOverwritable, value, TableItemRefRowSintralFunctionCallProperties.IsOverwritable);

                    this.isOverwritable = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.IsOverwritable);
                }
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                // Strings compare by value with the string operator, so null and empty count as
                // different. Switching between them records a change even though Save writes
                // neither.
                if (this.description != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.description, value, TableItemRefRowSintralFunctionCallProperties.Description);

                    this.description = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.Description);
                }
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (this.name != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.name, value, TableItemRefRowSintralFunctionCallProperties.Name);

                    this.name = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.Name);
                }
            }
        }

        public string InstructionCode
        {
            get
            {
                return this.instructionCode;
            }

            set
            {
                if (this.instructionCode != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.instructionCode, value, TableItemRefRowSintralFunctionCallProperties.InstructionCode);

                    this.instructionCode = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.InstructionCode);
                }
            }
        }

        public string AdditionalInstruction
        {
            get
            {
                return this.additionalInstruction;
            }

            set
            {
                if (this.additionalInstruction != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.additionalInstruction, value, TableItemRefRowSintralFunctionCallProperties.AdditionalInstruction);

                    this.additionalInstruction = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.AdditionalInstruction);
                }
            }
        }

        /// <summary>
        /// Kept in the field repetition, but saved, loaded and replayed under the name Repeat.
        /// </summary>
        public string Repeat
        {
            get
            {
                return this.repetition;
            }

            set
            {
                if (this.repetition != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.repetition, value, TableItemRefRowSintralFunctionCallProperties.Repeat);

                    this.repetition = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.Repeat);
                }
            }
        }

        /// <summary>
        /// The enum's zero value is the initial one, and Save leaves it out.
        /// </summary>
        public SintralExecutionDefinitionType ExecutionDefinition
        {
            get
            {
                return this.executionDefinition;
            }

            set
            {
                if (this.executionDefinition != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.executionDefinition, value, TableItemRefRowSintralFunctionCallProperties.ExecutionDefinition);

                    this.executionDefinition = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.ExecutionDefinition);
                }
            }
        }

        /// <summary>
        /// XmlIgnore only concerns XmlSerializer; Save writes SortIndex itself as an attribute
        /// whenever it is non-zero.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ushort SortIndex
        {
            get
            {
                return this.sortIndex;
            }

            set
            {
                if (this.sortIndex != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.sortIndex, value, TableItemRefRowSintralFunctionCallProperties.SortIndex);

                    this.sortIndex = value;
                    _table?.SetModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.SortIndex);
                }
            }
        }

        /// <summary>
        /// Throws InvalidCastException when the target is not this class.
        /// </summary>
        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            Copy((Item_RefRow_SintralFunctionCall) item, withKey);
        }

        /// <summary>
        /// Assigns fields directly instead of going through the setters. The target therefore
        /// records no task, its table is not marked modified and no TableItemChanged fires. This
        /// method does not set Key itself; whether the key moves is left to CopyBaseTo and withKey.
        /// </summary>
        public void Copy(Item_RefRow_SintralFunctionCall item, bool withKey = false)
        {
            base.CopyBaseTo(item, withKey);
            item.itemColor = this.itemColor;
            item.description = this.description;
            item.name = this.name;
            item.instructionCode = this.instructionCode;
            item.additionalInstruction = this.additionalInstruction;
            item.repetition = this.repetition;
            item.executionDefinition = this.executionDefinition;
            item.isFavorite = this.isFavorite;
            item.isOverwritable = this.isOverwritable;
        }

        /// <summary>
        /// Fills an empty colour from the key, and keeps a colour that is already set, whether
        /// chosen or loaded. The field is written directly, so no task or event results.
        /// </summary>
        protected override void GC()
        {
            if (this.itemColor == DataColor.Empty)
            {
                this.itemColor = Key.ToColor();
            }
        }

        internal override void SetTable(global::A.TableRefCollectionBase value)
        {
            // The base is updated first, and then the used table keys follow the item to the same
            // table.
            base.SetTable(value);
            this.sintralTableKeys.SetOwner(value);
        }

        /// <summary>
        /// Base-class notifications arrive as the base's property enum and are passed on under the
        /// member of the same name of this item's property enum.
        /// </summary>
        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
        {
            // Enum.Parse throws ArgumentException when the base member's name has no counterpart
            // in this item's enum. Every base property that notifies therefore needs a member of
            // the same name there.
            InformPropertyChanged((TableItemRefRowSintralFunctionCallProperties) Enum.Parse(typeof(TableItemRefRowSintralFunctionCallProperties), property.ToString()));
        }

        private void InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties property)
        {
            this.changedEvent.FireEvent(this, new EventArgs<TableItemRefRowSintralFunctionCallProperties>(property));
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base handles its own part first. The nullable cast below yields null for any
            // property value that is not this item's enum, and such tasks end here.
            base.Process(dataTaskRef, processType);
            var convertedPropertyValue = dataTaskRef.Property as TableItemRefRowSintralFunctionCallProperties?;
            if (convertedPropertyValue.HasValue)
            {
                // Undo applies OldValue and redo applies NewValue through the public setters, so
                // each value passes the usual check, modified flag and event. The cast to
                // IDataTaskRef<T> must match the property's type, for example bool for IsFavorite;
                // a mismatch throws InvalidCastException.
                switch (convertedPropertyValue.Value)
                {
                    case TableItemRefRowSintralFunctionCallProperties.Description:
                        this.Description = processType == ProcessType.Undo ? ((IDataTaskRef<string>) dataTaskRef).OldValue : ((IDataTaskRef<string>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.IsFavorite:
                        this.IsFavorite = processType == ProcessType.Undo ? ((IDataTaskRef<bool>) dataTaskRef).OldValue : ((IDataTaskRef<bool>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.IsOverwritable:
                        this.IsOverwritable = processType == ProcessType.Undo ? ((IDataTaskRef<bool>) dataTaskRef).OldValue : ((IDataTaskRef<bool>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.Name:
                        this.Name = processType == ProcessType.Undo ? ((IDataTaskRef<string>) dataTaskRef).OldValue : ((IDataTaskRef<string>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.InstructionCode:
                        this.InstructionCode = processType == ProcessType.Undo ? ((IDataTaskRef<string>) dataTaskRef).OldValue : ((IDataTaskRef<string>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.AdditionalInstruction:
                        this.AdditionalInstruction = processType == ProcessType.Undo ? ((IDataTaskRef<string>) dataTaskRef).OldValue : ((IDataTaskRef<string>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.Repeat:
                        this.Repeat = processType == ProcessType.Undo ? ((IDataTaskRef<string>) dataTaskRef).OldValue : ((IDataTaskRef<string>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.ExecutionDefinition:
                        this.ExecutionDefinition = processType == ProcessType.Undo ? ((IDataTaskRef<SintralExecutionDefinitionType>) dataTaskRef).OldValue : ((IDataTaskRef<SintralExecutionDefinitionType>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.SortIndex:
                        this.SortIndex = processType == ProcessType.Undo ? ((IDataTaskRef<ushort>) dataTaskRef).OldValue : ((IDataTaskRef<ushort>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.Key:
                        // Key is set through the base's Key property, the only base value this
                        // switch handles.
                        this.Key = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>) dataTaskRef).OldValue : ((IDataTaskRef<Key16>) dataTaskRef).NewValue;
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.ItemColor:
                        this.ItemColor = processType == ProcessType.Undo ? ((IDataTaskRef<DataColor>) dataTaskRef).OldValue : ((IDataTaskRef<DataColor>) dataTaskRef).NewValue;
                        break;
                    default:
                        // Any member of this enum without a case above ends here, so a new
                        // property needs its own case.
                        throw new ArgumentException();
                }
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema's number for this kind is read as the storage form. For example, 1
            // selects the attribute form, 0 stores nothing and returns null, and any other number,
            // 2 included, throws NotSupportedException.
            ItemType itemType = (ItemType) schema.GetVersion(Kind);
            switch (itemType)
            {
                case ItemType.None:
                    return null;
                case ItemType.Attributes:
                    // Name, instruction code and additional instruction go through ToBase64Encode,
                    // matched by ToUTF8Decode in the attribute branch of Load.
                    if (!string.IsNullOrEmpty(name)) targetNode.SetAttributeValue(XmlName.Name, name.ToBase64Encode());
                    if (!string.IsNullOrEmpty(instructionCode)) targetNode.SetAttributeValue(XmlName.InstructionCode, instructionCode.ToBase64Encode());
                    if (!string.IsNullOrEmpty(additionalInstruction)) targetNode.SetAttributeValue(XmlName.AdditionalInstruction, additionalInstruction.ToBase64Encode());
                    // Unlike the other strings, the description is written as is, without Base64
                    // encoding. Both Load branches read it back unencoded, so the two sides must
                    // change together.
                    if (!string.IsNullOrEmpty(description)) targetNode.SetAttributeValue(XmlName.Description, description);
                    // Written through ToHex and read back by Load with ToDataColor.
                    if (itemColor != DataColor.Empty) targetNode.SetAttributeValue(XmlName.Color, itemColor.ToHex());
                    if (!string.IsNullOrEmpty(repetition)) targetNode.SetAttributeValue(XmlName.Repeat, repetition.ToBase64Encode());
                    // Each remaining value is written only when it differs from its initial value.
                    // ExecutionDefinition is written as the enum's text, SortIndex as a decimal
                    // number, and the flags as true or false. Load parses them back with
                    // Enum.TryParse, ushort.TryParse and bool.TryParse.
                    if (executionDefinition != 0) targetNode.SetAttributeValue(XmlName.ExecutionDefinition, executionDefinition);
                    if (sortIndex != 0) targetNode.SetAttributeValue(XmlName.SortIndex, sortIndex);
                    if (isFavorite != false) targetNode.SetAttributeValue(XmlName.IsFavorite, isFavorite);
                    if (isOverwritable != true) targetNode.SetAttributeValue(XmlName.IsOverwritable, isOverwritable);
                    // The keys are saved into a new UsedTableKeys element; if that call returns
                    // null, XElement.Add ignores it.
                    targetNode.Add(this.sintralTableKeys.Save(schema, new XElement(XmlName.UsedTableKeys)));
                    // The form is stamped only when something was written, as its enum name, which
                    // GetItemType parses back. For example, an item whose values are all initial
                    // and whose keys add nothing leaves the node empty and unstamped.
                    if (targetNode.HasAttributes || targetNode.HasElements) targetNode.SetAttributeValue(Xml.ItemType, itemType);
                    break;
                default:
                    throw new NotSupportedException(this.GetType().Name + ": Storage version is not defined: " + itemType);
            }

            // Uses the same emptiness test as the stamp, so an empty node gives null and a stamped
            // node is returned.
            return targetNode.HasAttributes || targetNode.HasElements ? targetNode : null;
        }

        /// <summary>
        /// Fields are written directly, not through the setters, so loading records no task, marks
        /// nothing modified and raises no event. Values that fail to parse add an error and loading
        /// continues. False is returned only for a missing or unknown form, a bad Key element, or a
        /// failed used table keys load.
        /// </summary>
        public override bool Load(XElement node)
        {
            // A missing or unparsable ItemType attribute gives null and lands in the default
            // branch.
            switch (GetItemType(node))
            {
                // In this form, strings are read as the XML reader unescapes them, not Base64 decoded.
                // Description, IsFavorite and IsOverwritable may appear either as attributes or as
                // child elements. Elements are read after attributes, so an element value
                // overrides an attribute of the same name.
                case ItemType.XMLData:
                    foreach (var attribute in node.Attributes())
                    {
                        var attributeName = attribute.Name.LocalName;
                        switch (attributeName)
                        {
                            case XmlName.Name:
                                this.name = attribute.Value;
                                break;
                            case XmlName.InstructionCode:
                                this.instructionCode = attribute.Value;
                                break;
                            case XmlName.AdditionalInstruction:
                                this.additionalInstruction = attribute.Value;
                                break;
                            case XmlName.Description:
                                this.description = attribute.Value;
                                break;
                            case XmlName.Color:
                                // Parse errors are caught: the colour keeps its previous value,
                                // and the exception message goes into the error text.
                                try
                                {
                                    this.itemColor = DataColor.Parse(attribute.Value);
                                }
                                catch (Exception exception)
                                {
                                    AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue, "Value '" + attribute.Value + "' of attribute '" + XmlName.Color + "' is invalid for type '" + typeof(DataColor).Name + "'! " + exception.Message);
                                }

                                break;
                            case XmlName.Repeat:
                                this.repetition = attribute.Value;
                                break;
                            case XmlName.ExecutionDefinition:
                                // On failure the TryParse out parameter leaves the field at its
                                // zero value, not at its previous value. Enum.TryParse also
                                // accepts numeric text, so an undefined number still succeeds.
                                // Values outside 0 to 65535, such as 70000, fail ushort.TryParse
                                // and leave SortIndex at 0.
                                if (!Enum.TryParse(attribute.Value, out this.executionDefinition)) AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.SortIndex:
                                if (!ushort.TryParse(attribute.Value, out this.sortIndex)) AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.IsFavorite:
                                if (!bool.TryParse(attribute.Value, out this.isFavorite)) AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.IsOverwritable:
                                // A failed parse sets isOverwritable to false, although a fresh
                                // item starts true.
                                if (!bool.TryParse(attribute.Value, out this.isOverwritable)) AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue);
                                break;
                            // The form attribute was already read by GetItemType and is skipped
                            // here instead of drawing a warning.
                            case Xml.ItemType:
                                break;
                            default:
                                AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.XmlElementNotRecognized);
                                break;
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        var elementName = element.Name.LocalName;
                        switch (elementName)
                        {
                            case XmlName.Description:
                                this.description = element.Value;
                                break;
                            case XmlName.Key:
                                Key16 key;
                                // A bad key ends the load at once with false, and the values read
                                // before it stay assigned to this item.
                                if (!Key16.TryParse(element.Value, out key))
                                {
                                    AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.XmlInvalidValue);
                                    return false;
                                }

                                // The key goes through the base Key property rather than a field.
                                this.Key = key;
                                break;
                            case XmlName.IsFavorite:
                                if (!bool.TryParse(element.Value, out this.isFavorite))
                                {
                                    AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.XmlInvalidValue);
                                }

                                break;
                            case XmlName.IsOverwritable:
                                if (!bool.TryParse(element.Value, out this.isOverwritable))
                                {
                                    AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.XmlInvalidValue);
                                }

                                break;
                            default:
                                AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.XmlElementNotRecognized);
                                break;
                        }
                    }

                    break;
                // This is the form that Save writes. Strings go through ToUTF8Decode to reverse the
                // ToBase64Encode used on save, and the colour uses ToDataColor instead of
                // FromHexStringRGB.
                case ItemType.Attributes:
                    foreach (var attribute in node.Attributes())
                    {
                        var attributeName = attribute.Name.LocalName;
                        switch (attributeName)
                        {
                            case XmlName.Name:
                                this.name = attribute.Value.ToUTF8Decode();
                                break;
                            case XmlName.InstructionCode:
                                this.instructionCode = attribute.Value.ToUTF8Decode();
                                break;
                            case XmlName.AdditionalInstruction:
                                this.additionalInstruction = attribute.Value.ToUTF8Decode();
                                break;
                            case XmlName.Description:
                                this.description = attribute.Value;
                                break;
                            case XmlName.Color:
                                try
                                {
                                    this.itemColor = attribute.Value.ToDataColor();
                                }
                                catch (Exception exception)
                                {
                                    AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue, "Value '" + attribute.Value + "' of attribute '" + XmlName.Color + "' is invalid for type '" + typeof(DataColor).Name + "'! " + exception.Message);
                                }

                                break;
                            case XmlName.Repeat:
                                this.repetition = attribute.Value.ToUTF8Decode();
                                break;
                            case XmlName.ExecutionDefinition:
                                // Parses the same way as the element form: a failure records an
                                // error and leaves the field at zero or false.
                                if (!Enum.TryParse(attribute.Value, out this.executionDefinition)) AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.SortIndex:
                                if (!ushort.TryParse(attribute.Value, out this.sortIndex)) AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.IsFavorite:
                                if (!bool.TryParse(attribute.Value, out this.isFavorite)) AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.IsOverwritable:
                                if (!bool.TryParse(attribute.Value, out this.isOverwritable)) AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XmlInvalidValue);
                                break;
                            case Xml.ItemType:
                                break;
                            default:
                                AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.XmlElementNotRecognized);
                                break;
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        var elementName = element.Name.LocalName;
                        switch (elementName)
                        {
                            // Used table keys are loaded only in this form, and a failure there
                            // aborts the load with false.
                            case XmlName.UsedTableKeys:
                                if (!this.sintralTableKeys.Load(element)) return false;
                                break;
                            default:
                                AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.XmlElementNotRecognized);
                                break;
                        }
                    }

                    break;
                default:
                    AddError(node.Name.LocalName, Xml.ItemType, ErrorType.VersionUnsupported);
                    return false;
            }

            // Reached after either branch even when errors were recorded, which show up only in
            // the report.
            return true;
        }

        /// <summary>
        /// The storage form of the entry, as the schema's version of its kind gives it (0: not
        /// stored, 1: the attribute form Save writes) and as Save stamps it on the node; the
        /// element form is that of older files.
        /// </summary>
        private enum ItemType
        {
            /// <summary>
            /// Schema number 0: Save writes nothing for the item.
            /// </summary>
            None = 0,
            /// <summary>
            /// Schema number 1: the attribute form, the only one Save writes.
            /// </summary>
            Attributes = 1,
            /// <summary>
            /// Read by Load only. Save has no branch for it, so a schema number of 2 throws
            /// NotSupportedException there.
            /// </summary>
            XMLData = 2,
        }

        /// <summary>The name of the storage form attribute.</summary>
        private static class Xml
        {
            public const string ItemType = nameof(ItemType);
        }

        /// <summary>The attribute and element names of the entry's values.</summary>
        private static class XmlName
        {
            /// <summary>
            /// Each constant is its own name, so the stored names equal these identifiers, and
            /// renaming a constant changes the stored format.
            /// </summary>
            public const string Name = nameof(Name);
            public const string InstructionCode = nameof(InstructionCode);
            public const string AdditionalInstruction = nameof(AdditionalInstruction);
            public const string Description = nameof(Description);
            public const string Color = nameof(Color);
            public const string Repeat = nameof(Repeat);
            public const string ExecutionDefinition = nameof(ExecutionDefinition);
            public const string SortIndex = nameof(SortIndex);
            public const string IsFavorite = nameof(IsFavorite);
            public const string IsOverwritable = nameof(IsOverwritable);
            public const string UsedTableKeys = nameof(UsedTableKeys);
            public const string Key = nameof(Key);
        }

        /// <summary>The storage form stamped on the node; null where there is none or it is unknown.</summary>
        private static ItemType? GetItemType(XElement node)
        {
            ItemType itemType;
            var attribute = node.Attribute(Xml.ItemType);
            // Enum.TryParse accepts the name or a number. ItemType="Attributes" and ItemType="1"
            // both give Attributes, while an undefined number such as 5 also parses and then falls
            // to Load's default branch.
            return attribute != null && Enum.TryParse(attribute.Value, out itemType) ? itemType : null;
        }
    }
}
