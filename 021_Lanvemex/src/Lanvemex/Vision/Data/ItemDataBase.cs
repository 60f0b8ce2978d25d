/*
 * Forms the shared base of table items: a Key16 key, a colour, a description and several flags,
 * with copying, comparison, change tracking and XML persistence. Each setter that changes a value
 * records it twice: as a coarse category in _changeInfo and as a per-property bit in _properties.
 * ResetChanges clears the first record and ClearChangeInfo the second. SaveChangeSet and HP turn
 * the _properties bits into ChangeSet records against another item, while GetChages compares
 * fields directly. MainIndex, SubIndex and IsDirectValue branch on the Kind a subclass reports.
 * Save always writes version and key but writes other values only where they differ from the
 * constructor defaults, and Load fills fields directly without touching either change record.
 */
using System;
using A;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using CommonHelper;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Outstation;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Browser.Model;
using Lanvemex.Vision.Data;

namespace Lanvemex.Vision.Data
{
    [DebuggerDisplay("Base Key = {Key}")]
    internal abstract partial class ItemDataBase : ITableItemBase, IDataContract, ILanvemexCloneable<ITableItemBase>, IComparable, ITableItemBaseRw, ILanvemexCloneable<ITableItemBaseRw>
    {
        // режим списка TableItemBaseProperties указывающий, что в объекте изменились какие то данные
        protected TableItemChangeInfo _changeInfo;
        // список идентификаторов объектов в которых данный объект используется
        protected HashSet<Guid> _linkIds;

        /// <summary> вид таблицы </summary>
        public abstract TableKind Kind { get; }

        // индикатор данных
        private TableItemBaseProperties _properties;

        // уникальный идентификатор объекта в таблице
        private Key16 _key;

        // цвет объекта
        private DataColor _itemColor;

        // описание объекта
        private string _description;

        // индикатор записи только для чтения
        private bool _isReadOnly;

        // индикатор использования
        private bool _isUsed;

        // индикатор того, что запись является избранной
        private bool _isFavorite;

        // индикатор того, что запись можно перезаписывать при загрузке
        private bool _isOverwritable;

        // индикатор того, что это системный объект
        private bool _isAutomatic;

        // индикатор того, что объект используется при синхронизации
        private bool _isSintral;

        #region конструкторы

        // базовый конструктор объекта
        protected ItemDataBase()
        {
            // Overwritable starts true, matching Save, which writes IsOverwritable only when it is
            // false, and Load, which leaves it true when that attribute is absent.
            _itemColor = DataColor.Empty;
            _description = String.Empty;
            _isOverwritable = true;
        }

        // конструктор с выделением идентификатора
        protected ItemDataBase(Key16 key, DataColor itemColor, string description)
        {
            // Defaults are set first and then replaced by the arguments. No setter runs, so
            // neither change record is marked, the Key setter's colour rule does not apply, and a
            // null description is stored as given.
            _itemColor = DataColor.Empty;
            _description = String.Empty;
            _isOverwritable = true;
            _key = key;
            _itemColor = itemColor;
            _description = description;
        }

        #endregion

        #region методы доступа к объекту

        /// <summary> создать копию объекта </summary>
        public virtual ITableItemBaseRw LanvemexClone()
        {
            // MemberwiseClone makes a shallow copy: value fields are copied, but _linkIds stays
            // the same HashSet in both objects, so a link id added to one shows in the other. The
            // runtime type is kept, which lets subclasses cast the result to their own interfaces.
            return (ITableItemBaseRw)this.MemberwiseClone();
        }

        /// <summary> создать копию объекта </summary>
        ITableItemBase ILanvemexCloneable<ITableItemBase>.LanvemexClone()
        {
            // Explicit interface form of the same shallow copy, reached only through an
            // ILanvemexCloneable<ITableItemBase> reference.
            return (ITableItemBase)this.MemberwiseClone();
        }

        /// <summary>
        /// получить readonly объект
        /// </summary>
        /// <returns></returns>
        public ITableItemBase AsReadOnly()
        {
            // Returns this same instance, not a copy; only the static type is narrowed to the read
            // interface.
            return this;
        }

        /// <summary> получить изменения </summary>
        public virtual Enum[] GetChages(ITableItemBase newValue)
        {
            // Each differing field adds one value in field order; for example, an item whose
            // description and IsFavorite differ gives [Description, IsFavorite]. Values are boxed
            // as Enum, so an override can append values of other enum types to the same list.
            List<Enum> res = new List<Enum>();
            // Throws InvalidCastException if newValue is not an ItemDataBase; IsReadOnly is not
            // compared.
            ItemDataBase nValue = (ItemDataBase)newValue;
            // Keys are compared by their Key part only.
            if (_key.Key != nValue.Key.Key)
                res.Add(TableItemBaseProperties.Key);
            if (_itemColor != nValue._itemColor)
                res.Add(TableItemBaseProperties.ItemColor);
            if (_description != nValue._description)
                res.Add(TableItemBaseProperties.Description);
            if (_isUsed != nValue._isUsed)
                res.Add(TableItemBaseProperties.IsUsed);
            if (_isFavorite != nValue._isFavorite)
                res.Add(TableItemBaseProperties.IsFavorite);
            if (_isOverwritable != nValue._isOverwritable)
                res.Add(TableItemBaseProperties.IsOverwritable);
            if (_isSintral != nValue._isSintral)
                res.Add(TableItemBaseProperties.IsSintral);
            if (_isAutomatic != nValue._isAutomatic)
                res.Add(TableItemBaseProperties.IsAutomatic);
            return res.ToArray();
        }

        /// <summary> особый метод для отображения данных </summary>
        public override string ToString()
        {
            // For a colour item this gives "Color #" followed by the Key16's own text form.
            return Kind.ToString() + @" #" + Key;
        }

        /// <summary> информация об изменениях объекта </summary>
        public TableItemChangeInfo ChangeInfo
        {
            get { return _changeInfo; }
        }

        /// <summary> сравнить два объекта </summary>
        public int CompareTo(object obj)
        {
            // A boxed number goes straight to the key value's CompareTo(object), which decides
            // which types it accepts. Other items compare by key value; for example, keys 3 and 9
            // give a negative result. Anything else, including null, throws ArgumentException.
            if (obj is ValueType)
                return Key.Key.CompareTo(obj);
            ItemDataBase nValue = obj as ItemDataBase;
            if (nValue != null)
                return Key.Key.CompareTo(nValue.Key.Key);
            throw new ArgumentException(@"Object is not comparable");
        }

        /// <summary>
        /// сбросить информацию об изменениях
        /// </summary>
        public void ResetChanges()
        {
            // Clears only the category flags in _changeInfo. The per-property bits in _properties
            // that SaveChangeSet reads are cleared by ClearChangeInfo instead.
            _changeInfo.SetEmpty();
        }

        #endregion

        #region Реализация ITableItemBaseRw

        /// <summary>
        /// ид элемента БД
        /// </summary>
        public Key16 Key
        {
            get { return _key; }
            set
            {
                // When the item has no key yet (Key part 0) and no colour, the colour is derived
                // from the new key through value.ToColor(). An item that already has a key or a
                // colour keeps its colour.
                if (_key.Key == 0)
                    if (_itemColor == DataColor.Empty)
                        _itemColor = value.ToColor();
                // The Key bit is set even when the key is unchanged, and _changeInfo is not
                // touched, so ResetChanges has no effect on key tracking.
                _key = value;
                _properties |= TableItemBaseProperties.Key;
            }
        }

        /// <summary>
        /// цвет элемента
        /// </summary>
        public DataColor ItemColor
        {
            get { return _itemColor; }
            set
            {
                // A null value throws. The change records are marked only when the value actually
                // differs, so setting the same colour again reports nothing.
                if (value == null)
                    throw new ArgumentNullException(@"value", @"Should have some value");
                if ((_itemColor != value))
                {
                    _itemColor = value;
                    _changeInfo.IsColor = true;
                    _properties |= TableItemBaseProperties.ItemColor;
                }
            }
        }

        /// <summary>
        /// возвращает ItemId для средней части Key
        /// </summary>
        public virtual ushort MainIndex
        {
            get
            {
                // Kinds not listed, such as Color, return the raw Key part; for example, a colour
                // item with key 5 gives 5. The listed kinds split the key with the helper of their
                // own table type and return only its main id.
                switch (Kind)
                {
                    default:
                        return _key.Key;
                    case TableKind.Actions:
                    case TableKind.MacroActions:
                    case TableKind.SintralActions:
                        return ActionDataBase.GetActionId(_key);
                    case TableKind.MacroLines:
                        return LineDataBase.UnpackLineIndex(_key).LineId;
                    case TableKind.MacroCycles:
                        return CycleDataBase.UnpackCycleIndex(_key).CycleId;
                    case TableKind.MacroInquiries:
                        return InquiryDataBase.UnpackInquiryIndex(_key).InquiryId;
                    case TableKind.MacroExceptions:
                        return ExceptionsDataBaseTable.UnpackExceptionIndex(_key).ExceptionsId;
                    case TableKind.MacroConditions:
                        return ConditionDataBase.GetConditionId(_key);
                    case TableKind.MacroVariables:
                        return VariableDataBase.GetVariableId(_key);
                    case TableKind.OutstationModules:
                        return OutstationModuleDataBase.GetStationId(_key);
                    case TableKind.TimedCommands:
                        return TimedCommandDataBase.UnpackTimedCommandIndex(_key);
                    }
            }
        }

        /// <summary> подобласть ItemId</summary>
        public virtual ushort SubIndex
        {
            get
            {
                // index stays 0 for kinds not listed, so a colour item always has SubIndex 0. num
                // receives the main id from each helper and is discarded.
                ushort index = 0;
                ushort num;
                switch (Kind)
                {
                    case TableKind.Actions:
                    case TableKind.MacroActions:
                    case TableKind.SintralActions:
                        ActionDataBase.UnpackActionIndex(_key, out num, out index);
                        return index;
                    case TableKind.MacroLines:
                        LineDataBase.UnpackLineIndex(_key, out num, out index);
                        return index;
                    case TableKind.MacroCycles:
                        CycleDataBase.UnpackCycleIndex(_key, out num, out index);
                        return index;
                    case TableKind.MacroInquiries:
                        InquiryDataBase.UnpackInquiryIndex(_key, out num, out index);
                        return index;
                    case TableKind.MacroExceptions:
                        ExceptionsDataBaseTable.UnpackExceptionIndex(_key, out num, out index);
                        return index;
                    case TableKind.MacroConditions:
                        ConditionDataBase.UnpackConditionIndex(_key, out num, out index);
                        return index;
                    case TableKind.MacroVariables:
                        VariableDataBase.UnpackVariableIndex(_key, out num, out index);
                        return index;
                    case TableKind.OutstationModules:
                        OutstationModuleDataBase.UnpackModuleIndex(_key, out num, out index);
                        return index;
                    case TableKind.TimedCommands:
                        TimedCommandDataBase.UnpackTimedCommandIndex(_key, out num, out index);
                        return index;
                    default:
                        return index;
                }
            }
        }

        public virtual bool IsDirectValue
        {
            get
            {
                switch (Kind)
                {
                    case TableKind.Vocabulary:
                    case TableKind.Actions:
                    case TableKind.MacroActions:
                    case TableKind.MacroLines:
                    case TableKind.MacroCycles:
                    case TableKind.MacroInquiries:
                    case TableKind.MacroExceptions:
                    case TableKind.Stations:
                    case TableKind.ExternalStations:
                    case TableKind.OutstationModules:
                        // The kinds listed use a limit of 1023 and the rest use 63, both on the
                        // key converted to int. A key of 500 is therefore direct for Actions but
                        // not for a colour item.
                        return (int)_key <= 1023;
                    default:
                        return (int)_key <= 63;
                }
            }
        }

        /// <summary>
        /// признак, является ли этот объект элементом пакета
        /// </summary>
        public virtual bool IsSubItem
        {
            get
            {
                // Depends on MainIndex and so on Kind: a colour item with key 5 is a sub item, and
                // one with key 0 is not.
                if (MainIndex > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// текстовое описание элемента базы данных
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                // Same pattern as ItemColor: null throws, and only a real change sets
                // IsDescription in _changeInfo and the Description bit.
                if (value == null)
                    throw new ArgumentNullException(@"value", @"Should have some value");
                if ((_description != value))
                {
                    _description = value;
                    _changeInfo.IsDescription = true;
                    _properties |= TableItemBaseProperties.Description;
                }
            }
        }
        /// <summary>
        /// объект используется
        /// </summary>
        public bool IsUsed
        {
            get { return _isUsed; }
            set
            {
                // IsUsed has its own change category. IsFavorite, IsOverwritable, IsAutomatic,
                // IsSintral and IsReadOnly all share IsFlag.
                if (_isUsed != value)
                {
                    _isUsed = value;
                    _changeInfo.IsUsed = true;
                    _properties |= TableItemBaseProperties.IsUsed;
                }
            }
        }

        /// <summary>
        /// запись является избранной
        /// </summary>
        public bool IsFavorite
        {
            get { return _isFavorite; }
            set
            {
                if (_isFavorite != value)
                {
                    _isFavorite = value;
                    _changeInfo.IsFlag = true;
                    _properties |= TableItemBaseProperties.IsFavorite;
                }
            }
        }

        /// <summary>
        /// запись можно перезаписывать при загрузке
        /// </summary>
        public bool IsOverwritable
        {
            get { return _isOverwritable; }
            set
            {
                if (_isOverwritable != value)
                {
                    _isOverwritable = value;
                    _changeInfo.IsFlag = true;
                    _properties |= TableItemBaseProperties.IsOverwritable;
                }
            }
        }

        /// <summary>
        /// записи автоматически используемые в макросах
        /// </summary>
        public bool IsAutomatic
        {
            get { return _isAutomatic; }
            set
            {
                if (_isAutomatic != value)
                {
                    _isAutomatic = value;
                    _changeInfo.IsFlag = true;
                    _properties |= TableItemBaseProperties.IsAutomatic;
                }
            }
        }

        /// <summary>
        /// активные записи синхронизации
        /// </summary>
        public bool IsSintral
        {
            get { return _isSintral; }
            set
            {
                if (_isSintral != value)
                {
                    _isSintral = value;
                    _changeInfo.IsFlag = true;
                    _properties |= TableItemBaseProperties.IsSintral;
                }
            }
        }

        /// <summary>
        /// запись доступна только для чтения
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                // Unlike the other flags, no _properties bit is set, so SaveChangeSet and HP never
                // report a read-only change.
                if (_isReadOnly != value)
                {
                    _isReadOnly = value;
                    _changeInfo.IsFlag = true;
                }
            }
        }

        /// <summary> переносит данные из этого объекта в объект назначения </summary>
        public virtual void CopyTo(ITableItemBaseRw item)
        {
            // The key is not copied. Values go through the target's setters, so the target marks
            // its own change records for each value that differs, and a null colour or description
            // here throws there.
            if (item == null)
                throw new ArgumentNullException(@"item", @"Should be some values");
            item.ItemColor = _itemColor;
            item.Description = _description;
            item.IsReadOnly = _isReadOnly;
            item.IsAutomatic = _isAutomatic;
            item.IsFavorite = _isFavorite;
            item.IsOverwritable = _isOverwritable;
            item.IsSintral = _isSintral;
            item.IsUsed = _isUsed;
        }

        /// <summary>
        /// получить обратное представления объекта
        /// </summary>
        /// <returns></returns>
        public ITableItemBaseRw GetWriteable()
        {
            // Returns whatever LanvemexClone gives, so an override of LanvemexClone changes this
            // result too. ColorTableItem hides this method with its own GetWriteable, but a call
            // through an ItemDataBase reference still reaches this one.
            return LanvemexClone();
        }

        /// <summary> запись данных в XML </summary>
        public virtual XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // A version of 0 from the schema means the item is not written and null is returned.
            // Any version other than 1 throws before the node is touched.
            int num = schema.GetVersion(DataContractImpl.ContractId);
            if (num == 0)
                return null;
            if (num != 1)
                throw new NotSupportedException(GetType().Name + @": unsupported contract version " + num);
            targetNode.SetXAttribute<int>(ItemDataBase.SerializeId.Version, num);
            targetNode.SetXAttribute<Key16>(ItemDataBase.SerializeId.Key, _key);
            // Values equal to the defaults are left out: an empty colour, an empty description,
            // false flags, and IsOverwritable when true. Load then keeps the constructor defaults
            // for them.
            if (_itemColor != DataColor.Empty)
                targetNode.SetXAttribute<int>(ItemDataBase.SerializeId.ColorArgb, _itemColor.Argb);
            if (!string.IsNullOrEmpty(_description))
                targetNode.SetXAttribute<string>(ItemDataBase.SerializeId.Description, _description);
            if (IsReadOnly)
                targetNode.SetXAttribute<bool>(ItemDataBase.SerializeId.ReadOnly, IsReadOnly);
            if (IsUsed)
                targetNode.SetXAttribute<bool>(ItemDataBase.SerializeId.IsUsed, IsUsed);
            if (IsFavorite)
                targetNode.SetXAttribute<bool>(ItemDataBase.SerializeId.IsFavorite, IsFavorite);
            if (!IsOverwritable)
                targetNode.SetXAttribute<bool>(ItemDataBase.SerializeId.IsOverwritable, IsOverwritable);
            if (IsAutomatic)
                targetNode.SetXAttribute<bool>(ItemDataBase.SerializeId.IsAutomatic, IsAutomatic);
            if (IsSintral)
                targetNode.SetXAttribute<bool>(ItemDataBase.SerializeId.IsSintral, IsSintral);
            // A null set writes no list, while an empty set writes an empty UsedInList element.
            if (_linkIds != null)
            {
                // Each id becomes a LinkId child holding the Guid's text, in the set's enumeration
                // order.
                XElement element = new XElement(ItemDataBase.SerializeId.UsedInList.ToString());
                foreach (Guid linkId in _linkIds)
                    element.Add(new XElement(ItemDataBase.SerializeId.LinkId.ToString(), linkId));
                targetNode.Add(element);
            }
            return targetNode;
        }

        /// <summary> чтение данных из XML-файла </summary>
        public virtual bool Load(XElement node)
        {
            // Receives each parsed link id; it is declared once and reused for every LinkId child.
            Guid result = new Guid();
            int? version = node.GetXAttribute<int>(ItemDataBase.SerializeId.Version);
            // A missing Version attribute, or any value other than 1, fails the whole load before
            // any field is changed.
            if (version != 1)
            {
                node.BadParamError("XDocument", "XML format", ErrorType.DataFormatError);
                return false;
            }
            // Values are stored straight into the fields, bypassing the setters. Loading therefore
            // marks neither _changeInfo nor _properties, and the Key setter's colour rule does not
            // run.
            foreach (XAttribute attribute in node.Attributes())
            {
                ItemDataBase.SerializeId result1;
                if (!Enum.TryParse<ItemDataBase.SerializeId>(attribute.Name.LocalName, out result1))
                {
                    node.BadParamWarning(attribute.Name.LocalName);
                }
                else
                {
                    switch (result1)
                    {
                        case ItemDataBase.SerializeId.Version:
                            // Version was already checked above, so it is skipped here.
                            continue;
                        case ItemDataBase.SerializeId.Key:
                            Key16 result2;
                            // A key that does not parse aborts the load with false. Fields read
                            // from earlier attributes keep their new values.
                            if (!KeyHelper.Parse(attribute.Value, out result2))
                            {
                                node.BadParamError(result1, ErrorType.ParseError);
                                return false;
                            }
                            _key = result2;
                            continue;
                        case ItemDataBase.SerializeId.ColorArgb:
                            try
                            {
                                // A colour that fails to parse is reported but does not stop the
                                // load; the colour keeps its previous value.
                                _itemColor = (DataColor)int.Parse(attribute.Value);
                                continue;
                            }
                            catch (Exception ex)
                            {
                                node.BadParamError(result1, string.Format("Parse {0} to {1} - {2}", attribute.Value, typeof(DataColor), ex.Message), ErrorType.ParseError);
                                continue;
                            }
                        case ItemDataBase.SerializeId.Description:
                            _description = attribute.Value;
                            continue;
                        // A bad ReadOnly or IsUsed value aborts the load. A bad IsFavorite,
                        // IsOverwritable, IsAutomatic or IsSintral value is only reported, and
                        // that flag keeps its previous value.
                        case ItemDataBase.SerializeId.ReadOnly:
                            bool result3;
                            if (!XmlWorker.ParseXmlBoolean(attribute.Value, out result3))
                            {
                                node.BadParamError(result1, ErrorType.ParseError);
                                return false;
                            }
                            _isReadOnly = result3;
                            continue;
                        case ItemDataBase.SerializeId.IsUsed:
                            bool result4;
                            if (!XmlWorker.ParseXmlBoolean(attribute.Value, out result4))
                            {
                                node.BadParamError(result1, ErrorType.ParseError);
                                return false;
                            }
                            _isUsed = result4;
                            continue;
                        case ItemDataBase.SerializeId.IsFavorite:
                            bool result5;
                            if (!XmlWorker.ParseXmlBoolean(attribute.Value, out result5))
                            {
                                node.BadParamError(result1, ErrorType.ParseError);
                                continue;
                            }
                            _isFavorite = result5;
                            continue;
                        case ItemDataBase.SerializeId.IsOverwritable:
                            bool result6;
                            if (!XmlWorker.ParseXmlBoolean(attribute.Value, out result6))
                            {
                                node.BadParamError(result1, ErrorType.ParseError);
                                continue;
                            }
                            _isOverwritable = result6;
                            continue;
                        case ItemDataBase.SerializeId.IsAutomatic:
                            bool result7;
                            if (!XmlWorker.ParseXmlBoolean(attribute.Value, out result7))
                            {
                                node.BadParamError(result1, ErrorType.ParseError);
                                continue;
                            }
                            _isAutomatic = result7;
                            continue;
                        case ItemDataBase.SerializeId.IsSintral:
                            bool result8;
                            if (!XmlWorker.ParseXmlBoolean(attribute.Value, out result8))
                            {
                                node.BadParamError(result1, ErrorType.ParseError);
                                continue;
                            }
                            _isSintral = result8;
                            continue;
                        default:
                            // Known names that are not attributes, such as UsedInList or LinkId,
                            // land here and only raise a warning.
                            node.BadParamWarning(result1);
                            continue;
                    }
                }
            }
            foreach (XElement element in node.Elements())
            {
                ItemDataBase.SerializeId result9;
                // Child elements are read after all attributes, and their names are matched
                // ignoring case. Any element other than UsedInList is skipped without a warning.
                if (Enum.TryParse<ItemDataBase.SerializeId>(element.Name.ToString(), true, out result9) && result9 == ItemDataBase.SerializeId.UsedInList)
                {
                    foreach (XElement element1 in element.Elements(ItemDataBase.SerializeId.LinkId.ToString()))
                    {
                        if (XmlWorker.GetGuid(element1.Value, out result))
                        {
                            // Ids are kept only when _linkIds was created before the load; the
                            // constructors of this class leave it null, so otherwise parsed ids
                            // are dropped. The HashSet ignores a duplicate id.
                            if (_linkIds != null)
                                _linkIds.Add(result);
                        }
                        else
                            node.BadParamError(element.Name.ToString(), ErrorType.ParseError);
                    }
                }
            }
            return true;
        }

        internal virtual OutstationLocation HandleOutstationLocationArgs(ItemDataBase item)
        {
            // Returns null here; the method is virtual, so an override can supply a location.
            return null;
        }

        /// <summary>
        /// The largest factor of an order item (a region's share of the master setup: whole numbers
        /// from 1 to 100, as the order table takes them); a new region item starts at it.
        /// </summary>
        protected const ushort MaxFactor = 100;

        /// <summary>
        /// The length of the per yarn carrier lists of the multi-system and plating colour items, slot
        /// 0 unused: the four slots their selection controls show, and the unused one.
        /// </summary>
        protected const int MaxYcListInternalConvertedIndex = 5;

        /// <summary>
        /// The step between two yarn carrier slots of the plating colour item: one.
        /// </summary>
        protected const int GroupIterator = 1;

        /// <summary>
        /// The most changes one item's change set holds (no limit).
        /// </summary>
        protected const int MaxChangeSetCount = int.MaxValue;

        /// <summary>
        /// The change set of this item against the copy given (the base properties that changed),
        /// null where nothing changed; items with properties of their own override it (A's
        /// RegionData). Nothing asks for it.
        /// </summary>
        internal virtual ChangeSetTableItem HP(ItemDataBase otherItem)
        {
            // A null otherItem makes SaveChangeSet return null, and HP then returns null too; an
            // empty list also gives null.
            List<ChangeSet> changes = SaveChangeSet(otherItem);
            return changes != null && changes.Count > 0 ? ChangeSetTableItem.Create(Kind, Key, changes) : null;
        }

        internal virtual void ClearChangeInfo()
        {
            // Clears only the per-property bits; the _changeInfo categories stay until
            // ResetChanges.
            _properties = TableItemBaseProperties.Empty;
        }

        /// <summary> сохранить изменения с файле журнала </summary>
        [CanBeNull]
        protected List<ChangeSet> SaveChangeSet([CanBeNull] ItemDataBase newValue)
        {
            // Returns null only for a null newValue. Otherwise it returns a list, which is empty
            // when no handled property has its bit set in _properties.
            if (newValue != null)
            {
                List<ChangeSet> changeSetList = new List<ChangeSet>();
                // Enum.GetValues yields the values sorted by numeric value, so the list follows
                // that order. A value is taken when all of its bits are set in _properties.
                foreach (TableItemBaseProperties tableItemBaseProperties in (TableItemBaseProperties[])Enum.GetValues(typeof(TableItemBaseProperties)))
                {
                    if ((_properties & tableItemBaseProperties) == tableItemBaseProperties)
                    {
                        // Any enum value without a case below leaves both objects null and is
                        // skipped by the check after the switch. This includes a value with no
                        // bits, which passes the mask test trivially.
                        object obj1 = null;
                        object obj2 = null;
                        switch (tableItemBaseProperties)
                        {
                            case TableItemBaseProperties.Key:
                                obj1 = newValue.Key;
                                obj2 = this.Key;
                                break;
                            case TableItemBaseProperties.ItemColor:
                                obj1 = newValue.ItemColor;
                                obj2 = this.ItemColor;
                                break;
                            case TableItemBaseProperties.Description:
                                obj1 = newValue.Description;
                                obj2 = this.Description;
                                break;
                            case TableItemBaseProperties.IsAutomatic:
                                obj1 = newValue.IsAutomatic;
                                obj2 = this.IsAutomatic;
                                break;
                            case TableItemBaseProperties.IsFavorite:
                                obj1 = newValue.IsFavorite;
                                obj2 = this.IsFavorite;
                                break;
                            case TableItemBaseProperties.IsOverwritable:
                                obj1 = newValue.IsOverwritable;
                                obj2 = this.IsOverwritable;
                                break;
                            case TableItemBaseProperties.IsSintral:
                                obj1 = newValue.IsSintral;
                                obj2 = this.IsSintral;
                                break;
                            case TableItemBaseProperties.IsUsed:
                                obj1 = newValue.IsUsed;
                                obj2 = this.IsUsed;
                                break;
                        }
                        // For example, after Description is set to a new text on this item, the
                        // list holds one ChangeSet for Description carrying the texts of both
                        // items.
                        if (obj1 != null && obj2 != null)
                            changeSetList.Add(new ChangeSet()
                            {
                                Property = tableItemBaseProperties,
                                OldValue = obj1,
                                NewValue = obj2
                            });
                    }
                }
                return changeSetList;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Member names double as XML attribute and element names through ToString and
        /// Enum.TryParse, so renaming a member changes what Save writes and what Load accepts.
        /// </summary>
        private enum SerializeId
        {
            Key,
            ColorArgb,
            Description,
            ReadOnly,
            IsUsed,
            IsFavorite,
            IsOverwritable,
            IsAutomatic,
            IsSintral,
            UsedInList,
            LinkId,
            Version,
        }
    }
}
