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
    internal sealed class Item_RefRow_SintralFunctionCall : Item_Base, ITableItemRefRowSintralFunctionCall
    {
        /// <summary>
        /// Subscribers are held through a WeakEvent, so a subscriber that forgets to unsubscribe is
        /// not kept alive by this item.
        /// </summary>
        private readonly WeakEvent changedEvent = new WeakEvent();

        private readonly SintralUsedTableKeysData sintralTableKeys;

        private DataColor itemColor = DataColor.Empty;

        private bool isFavorite;

        /// <summary>
        /// Defaults to true, and Save leaves out the attribute while it stays true.
        /// </summary>
        private bool isOverwritable = true;

        private string description = string.Empty;

        private string name = string.Empty;

        private string instructionCode = string.Empty;

        private string additionalInstruction = string.Empty;

        private string repetition = string.Empty;

        private SintralExecutionDefinitionType executionDefinition;

        private ushort sortIndex;

        public Item_RefRow_SintralFunctionCall(Table table)
            : base(table)
        {
            // The used-table-keys data is bound to the same table as the item. SetTable keeps the
            // two in step.
            this.sintralTableKeys = new SintralUsedTableKeysData(table);
        }

        /// <summary>
        /// The copy has no table, so setting its properties raises no ContentModified. Copy is
        /// called with withKey false, so the key is not carried over.
        /// </summary>
        public override ITableItemRefBase GetNew()
        {
            var item = new Item_RefRow_SintralFunctionCall(null);
            this.Copy(item);
            return item;
        }

        public ITableItemRefRowSintralFunctionCall LanvemexClone()
        {
            return (ITableItemRefRowSintralFunctionCall) GetNew();
        }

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

        public override TableKind Kind
        {
            get { return TableKind.RefRowSintralFunctionCall; }
        }

        public ITableRefRowSintralFunctionCall Table
        {
            get { return base.table as ITableRefRowSintralFunctionCall; }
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
                if (this.itemColor != value)
                {
                    // The undo record is made before the field changes, so it captures the old
                    // value. Listeners are told after the change, so they read the new value. The
                    // same order is used in every setter below.
                    this.NotifyPropertyChange(this.itemColor, value, TableItemRefRowSintralFunctionCallProperties.ItemColor);

                    this.itemColor = value;
                    // An item with no table, such as a fresh copy from GetNew, changes only itself
                    // and marks nothing as modified.
                    if (table != null) table.ContentModified();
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
                    this.NotifyPropertyChange(this.isFavorite, value, TableItemRefRowSintralFunctionCallProperties.IsFavorite);

                    this.isFavorite = value;
                    if (table != null) table.ContentModified();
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
                    this.NotifyPropertyChange(this.isOverwritable, value, TableItemRefRowSintralFunctionCallProperties.IsOverwritable);

                    this.isOverwritable = value;
                    if (table != null) table.ContentModified();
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
                if (this.description != value)
                {
                    this.NotifyPropertyChange(this.description, value, TableItemRefRowSintralFunctionCallProperties.Description);

                    this.description = value;
                    if (table != null) table.ContentModified();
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
                    this.NotifyPropertyChange(this.name, value, TableItemRefRowSintralFunctionCallProperties.Name);

                    this.name = value;
                    if (table != null) table.ContentModified();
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
                    this.NotifyPropertyChange(this.instructionCode, value, TableItemRefRowSintralFunctionCallProperties.InstructionCode);

                    this.instructionCode = value;
                    if (table != null) table.ContentModified();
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
                    this.NotifyPropertyChange(this.additionalInstruction, value, TableItemRefRowSintralFunctionCallProperties.AdditionalInstruction);

                    this.additionalInstruction = value;
                    if (table != null) table.ContentModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.AdditionalInstruction);
                }
            }
        }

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
                    this.NotifyPropertyChange(this.repetition, value, TableItemRefRowSintralFunctionCallProperties.Repeat);

                    this.repetition = value;
                    if (table != null) table.ContentModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.Repeat);
                }
            }
        }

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
                    this.NotifyPropertyChange(this.executionDefinition, value, TableItemRefRowSintralFunctionCallProperties.ExecutionDefinition);

                    this.executionDefinition = value;
                    if (table != null) table.ContentModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.ExecutionDefinition);
                }
            }
        }

        /// <summary>
        /// This attribute only affects XmlSerializer. Save and Load still write and read the sort
        /// index explicitly.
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
                    this.NotifyPropertyChange(this.sortIndex, value, TableItemRefRowSintralFunctionCallProperties.SortIndex);

                    this.sortIndex = value;
                    if (table != null) table.ContentModified();
                    this.InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties.SortIndex);
                }
            }
        }

        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            Copy((Item_RefRow_SintralFunctionCall) item, withKey);
        }

        /// <summary>
        /// Fields are assigned directly, so the target raises no change events and records no undo
        /// steps.
        /// </summary>
        public void Copy(Item_RefRow_SintralFunctionCall item, bool withKey = false)
        {
            base.Copy(item, withKey);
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
        /// An entry with no colour gets one derived from its key, so entries with different keys
        /// start out with their own colours. A colour that was already set is kept.
        /// </summary>
        protected override void OnResetRelationKeys()
        {
            if (this.itemColor == DataColor.Empty)
            {
                this.itemColor = DataColor.New(GetKey());
            }
        }

        /// <summary>
        /// The used-table-keys data must follow the item to its new table. Otherwise it would keep
        /// resolving keys against the old one.
        /// </summary>
        internal override void SetTable(Table value)
        {
            base.SetTable(value);
            this.sintralTableKeys.SetTable(value);
        }

        /// <summary>
        /// Base-class notifications arrive as System.Enum. The cast assumes that they always use
        /// this item's property enum.
        /// </summary>
        protected override void InformPropertyChanged(System.Enum property)
        {
            InformPropertyChanged((TableItemRefRowSintralFunctionCallProperties) property);
        }

        private void InformPropertyChanged(TableItemRefRowSintralFunctionCallProperties property)
        {
            this.changedEvent.Broadcast(this, new EventArgs<TableItemRefRowSintralFunctionCallProperties>(property));
        }

        /// <summary>
        /// Replays one recorded change for undo or redo. GetOld applies the value from before the
        /// change, and any other process type applies the new value. The cast to
        /// IDataTaskRef&lt;T&gt; must match the property's type, or it throws at runtime.
        /// </summary>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            this.StandardProcess(dataTaskRef, processType);
            var convertedPropertyValue = dataTaskRef.GetPropertyValue() as TableItemRefRowSintralFunctionCallProperties?;
            if (convertedPropertyValue.HasValue)
            {
                switch (convertedPropertyValue.Value)
                {
                    case TableItemRefRowSintralFunctionCallProperties.Description:
                        this.ProcessDescription(processType == ProcessType.GetOld ? ((IDataTaskRef<string>) dataTaskRef).OldData : ((IDataTaskRef<string>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.IsFavorite:
                        this.ProcessIsFavorite(processType == ProcessType.GetOld ? ((IDataTaskRef<bool>) dataTaskRef).OldData : ((IDataTaskRef<bool>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.IsOverwritable:
                        this.ProcessIsOverwritable(processType == ProcessType.GetOld ? ((IDataTaskRef<bool>) dataTaskRef).OldData : ((IDataTaskRef<bool>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.Name:
                        this.ProcessName(processType == ProcessType.GetOld ? ((IDataTaskRef<string>) dataTaskRef).OldData : ((IDataTaskRef<string>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.InstructionCode:
                        this.ProcessInstructionCode(processType == ProcessType.GetOld ? ((IDataTaskRef<string>) dataTaskRef).OldData : ((IDataTaskRef<string>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.AdditionalInstruction:
                        this.ProcessAdditionalInstruction(processType == ProcessType.GetOld ? ((IDataTaskRef<string>) dataTaskRef).OldData : ((IDataTaskRef<string>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.Repeat:
                        this.ProcessRepetition(processType == ProcessType.GetOld ? ((IDataTaskRef<string>) dataTaskRef).OldData : ((IDataTaskRef<string>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.ExecutionDefinition:
                        this.ProcessExecutionDefinition(processType == ProcessType.GetOld ? ((IDataTaskRef<SintralExecutionDefinitionType>) dataTaskRef).OldData : ((IDataTaskRef<SintralExecutionDefinitionType>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.SortIndex:
                        this.ProcessSortIndex(processType == ProcessType.GetOld ? ((IDataTaskRef<ushort>) dataTaskRef).OldData : ((IDataTaskRef<ushort>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.Key:
                        this.ProcessKey(processType == ProcessType.GetOld ? ((IDataTaskRef<Key16>) dataTaskRef).OldData : ((IDataTaskRef<Key16>) dataTaskRef).NewData);
                        break;
                    case TableItemRefRowSintralFunctionCallProperties.ItemColor:
                        this.ProcessItemColor(processType == ProcessType.GetOld ? ((IDataTaskRef<DataColor>) dataTaskRef).OldData : ((IDataTaskRef<DataColor>) dataTaskRef).NewData);
                        break;
                    default:
                        // A property without a case here cannot be undone. Adding a property to
                        // the enum means adding a matching case.
                        throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Writes this entry as attributes of targetNode. Each attribute is written only when its
        /// value differs from the field's starting value, so an untouched entry adds nothing but
        /// the used-table-keys child. Load must treat a missing attribute as that same starting
        /// value.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            ItemType itemType = (ItemType) schema.GetPropertyValue(TableProperties.ItemType);
            switch (itemType)
            {
                case ItemType.None:
                    return null;
                case ItemType.Attributes:
                    if (!string.IsNullOrEmpty(name)) targetNode.SetAttributeValue(XmlName.Name, Soap.From(name));
                    if (!string.IsNullOrEmpty(instructionCode)) targetNode.SetAttributeValue(XmlName.InstructionCode, Soap.From(instructionCode));
                    if (!string.IsNullOrEmpty(additionalInstruction)) targetNode.SetAttributeValue(XmlName.AdditionalInstruction, Soap.From(additionalInstruction));
                    // Unlike the other strings, the description is written as is, without Soap
                    // encoding. Both Load branches read it back unencoded, so the two sides must
                    // change together.
                    if (!string.IsNullOrEmpty(description)) targetNode.SetAttributeValue(XmlName.Description, description);
                    if (itemColor != DataColor.Empty) targetNode.SetAttributeValue(XmlName.Color, itemColor.ToHexStringRGB());
                    if (!string.IsNullOrEmpty(repetition)) targetNode.SetAttributeValue(XmlName.Repeat, Soap.From(repetition));
                    // Zero is the enum's default value, so it is left out and comes back as the
                    // default when the field is not touched by Load.
                    if (executionDefinition != 0) targetNode.SetAttributeValue(XmlName.ExecutionDefinition, executionDefinition);
                    if (sortIndex != 0) targetNode.SetAttributeValue(XmlName.SortIndex, sortIndex);
                    if (isFavorite != false) targetNode.SetAttributeValue(XmlName.IsFavorite, isFavorite);
                    // The flag starts out true, so only false is written. A missing attribute has
                    // to load back as true, which the field initialiser provides.
                    if (isOverwritable != true) targetNode.SetAttributeValue(XmlName.IsOverwritable, isOverwritable);
                    // The used-table-keys child is always added, even when it is empty.
                    targetNode.Add(this.SaveUsedTableKeys(schema, new XElement(XmlName.UsedTableKeys)));
                    // The item type is stamped only on nodes that carry changes, so that Load on a
                    // modified node can pick its branch. Unmodified nodes stay free of the marker.
                    if (targetNode.TableCellModified() || targetNode.IsNewModified()) targetNode.SetAttributeValue(Xml.ItemType, itemType);
                    break;
                default:
                    // Only None and Attributes are valid storage forms for this table. Any other
                    // schema value is a configuration error and stops the save.
                    throw new PXL(EC.EI0(this.GetType().Name, 2, itemType));
            }

            // The caller only gets the node back when it holds a cell modification. Otherwise null
            // is returned, even though the attributes and child element were already added to
            // targetNode.
            return targetNode.TableCellModified() ? targetNode : null;
        }

        /// <summary>
        /// Reads one entry from its XML node. Returns false only on an unknown item type, an
        /// unparsable key, or a used-table-keys block that fails to load. Bad values of other
        /// attributes are reported as errors but loading carries on. Unknown names are only warned
        /// about.
        /// </summary>
        public override bool Load(XElement node)
        {
            switch ((ItemType?) node.GetItemType())
            {
                // In this form, strings are escaped with UnescapeValue rather than Soap.
                // Description, IsFavorite and IsOverwritable may appear either as attributes or as
                // child elements. Elements are read after attributes, so an element value
                // overrides an attribute of the same name.
                case ItemType.XMLData:
                    foreach (var attribute in node.Attributes())
                    {
                        var attributeName = attribute.GetName();
                        switch (attributeName)
                        {
                            case XmlName.Name:
                                this.name = attribute.GetValueAsString().UnescapeValue(true);
                                break;
                            case XmlName.InstructionCode:
                                this.instructionCode = attribute.GetValueAsString().UnescapeValue(true);
                                break;
                            case XmlName.AdditionalInstruction:
                                this.additionalInstruction = attribute.GetValueAsString().UnescapeValue(true);
                                break;
                            case XmlName.Description:
                                this.description = attribute.GetValueAsString();
                                break;
                            case XmlName.Color:
                                try
                                {
                                    this.itemColor = DataColor.FromHexStringRGB(attribute.GetValueAsString());
                                }
                                catch (Exception exception)
                                {
                                    node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue, "Value '" + attribute.GetValueAsString() + "' of attribute '" + XmlName.Color + "' is invalid for type '" + typeof(DataColor).Name + "'! " + exception.Message);
                                }

                                break;
                            case XmlName.Repeat:
                                this.repetition = attribute.GetValueAsString().UnescapeValue(true);
                                break;
                            case XmlName.ExecutionDefinition:
                                // If Enum.TryParse fails, it still writes
                                // default(SintralExecutionDefinitionType) into the field, so a bad
                                // value resets the mode to its default.
                                if (!Enum.TryParse(attribute.GetValueAsString(), out this.executionDefinition)) node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.SortIndex:
                                if (!attribute.GetValueAsString().TryParseAsUInt16(out this.sortIndex)) node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.IsFavorite:
                                if (!attribute.GetValueAsString().TryParseAsBool(out this.isFavorite)) node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.IsOverwritable:
                                if (!attribute.GetValueAsString().TryParseAsBool(out this.isOverwritable)) node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue);
                                break;
                            // The item-type attribute only selects which branch is taken here, so
                            // it is skipped rather than being reported as unrecognised.
                            case Xml.ItemType:
                                break;
                            default:
                                node.GetPathToElement().AddWarning(attribute.GetPathToElement(), WarningType.XmlElementNotRecognized);
                                break;
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        var elementName = element.Name.LocalName;
                        switch (elementName)
                        {
                            case XmlName.Description:
                                this.description = element.GetValueAsString();
                                break;
                            case XmlName.Key:
                                Key16 key;
                                // A key that cannot be parsed aborts the whole load, unlike other
                                // invalid values, because the entry could not be identified
                                // without it.
                                if (!element.Value.TryParseAsKey16(out key))
                                {
                                    node.GetPathToElement().AddError(element.GetPathToElement(), ErrorType.XmlInvalidValue);
                                    return false;
                                }

                                // The key is set directly here, without an undo record, because
                                // this is loading rather than an edit.
                                this.SetKey(key);
                                break;
                            case XmlName.IsFavorite:
                                if (!element.Value.TryParseAsBool(out this.isFavorite))
                                {
                                    node.GetPathToElement().AddError(element.GetPathToElement(), ErrorType.XmlInvalidValue);
                                }

                                break;
                            case XmlName.IsOverwritable:
                                if (!element.Value.TryParseAsBool(out this.isOverwritable))
                                {
                                    node.GetPathToElement().AddError(element.GetPathToElement(), ErrorType.XmlInvalidValue);
                                }

                                break;
                            default:
                                node.GetPathToElement().AddWarning(element.GetPathToElement(), WarningType.XmlElementNotRecognized);
                                break;
                        }
                    }

                    break;
                // This is the form that Save writes. Strings go through Soap.To to reverse the
                // Soap.From used on save, and the colour uses ToDataColor instead of
                // FromHexStringRGB.
                case ItemType.Attributes:
                    foreach (var attribute in node.Attributes())
                    {
                        var attributeName = attribute.GetName();
                        switch (attributeName)
                        {
                            case XmlName.Name:
                                this.name = Soap.To(attribute.GetValueAsString());
                                break;
                            case XmlName.InstructionCode:
                                this.instructionCode = Soap.To(attribute.GetValueAsString());
                                break;
                            case XmlName.AdditionalInstruction:
                                this.additionalInstruction = Soap.To(attribute.GetValueAsString());
                                break;
                            case XmlName.Description:
                                this.description = attribute.GetValueAsString();
                                break;
                            case XmlName.Color:
                                try
                                {
                                    this.itemColor = attribute.GetValueAsString().ToDataColor();
                                }
                                catch (Exception exception)
                                {
                                    node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue, "Value '" + attribute.GetValueAsString() + "' of attribute '" + XmlName.Color + "' is invalid for type '" + typeof(DataColor).Name + "'! " + exception.Message);
                                }

                                break;
                            case XmlName.Repeat:
                                this.repetition = Soap.To(attribute.GetValueAsString());
                                break;
                            case XmlName.ExecutionDefinition:
                                if (!Enum.TryParse(attribute.GetValueAsString(), out this.executionDefinition)) node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.SortIndex:
                                if (!attribute.GetValueAsString().TryParseAsUInt16(out this.sortIndex)) node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.IsFavorite:
                                if (!attribute.GetValueAsString().TryParseAsBool(out this.isFavorite)) node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue);
                                break;
                            case XmlName.IsOverwritable:
                                if (!attribute.GetValueAsString().TryParseAsBool(out this.isOverwritable)) node.GetPathToElement().AddError(attribute.GetPathToElement(), ErrorType.XmlInvalidValue);
                                break;
                            case Xml.ItemType:
                                break;
                            default:
                                node.GetPathToElement().AddWarning(attribute.GetPathToElement(), WarningType.XmlElementNotRecognized);
                                break;
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        var elementName = element.Name.LocalName;
                        switch (elementName)
                        {
                            case XmlName.UsedTableKeys:
                                // A failure in the used-table-keys data makes the whole entry fail
                                // to load.
                                if (!this.sintralTableKeys.LoadByteR100(element)) return false;
                                break;
                            default:
                                node.GetPathToElement().AddWarning(element.GetPathToElement(), WarningType.XmlElementNotRecognized);
                                break;
                        }
                    }

                    break;
                default:
                    node.AddItemTypeError();
                    return false;
            }

            return true;
        }
    }
}
