/*
 * Two classes describe an auxiliary take-down and a band take-down device of a machine model. Each
 * holds fixed parameters, read once from the machine database, plus one switchable IsEnabled
 * setting. Changing IsEnabled records the old and new values with the transaction manager when one
 * exists, raises DataChanged, stores the value and marks the object modified. Process replays
 * recorded values for redo or undo through the same setters. Save writes the setting as XML
 * attributes only after it has been modified, and Load applies it through the IsEnabled setter, so
 * a loaded value also marks the object modified.
 */
using System.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using System.Xml.Linq;
using System;
using WarningType = Lanvemex.Components.Data.PatternData.FileReport.WarningType;
using System.Collections.Generic;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Реализация описания параметров для настойки вспомогательного принятия (по ленте) по заданию
    /// </summary>
    internal sealed class McAttribAuxTakeDown : IMcAttribAuxTakeDown
    {
        #region private types

        /// <summary>
        /// Обязательные параметры для создания
        /// </summary>
        private sealed class ParamsMcaAuxTakeDown
        {
            /// <summary>
            /// Set from the database record in the main constructor and never written afterwards. A
            /// typeId of None means the machine has no auxiliary take-down, and then IsEnabled
            /// ignores every assignment.
            /// </summary>
            public AuxTakeDownType typeId;
            public bool hasTakeDownPressureOption;
        }

        /// <summary>
        /// Параметры для создания
        /// </summary>
        private sealed class SettingsMcaAuxTakeDown
        {
            /// <summary>
            /// The only user setting. Its starting value is true exactly when typeId is not None.
            /// </summary>
            public bool isEnabled;
        }

        /// <summary>
        /// Имена XML-атрибутов
        /// </summary>
        private enum XmlAttributeName
        {
            /// <summary>
            /// The member names double as XML attribute names: Save writes attributes by these
            /// names, and Load maps attribute names back with Enum.TryParse, so renaming a member
            /// changes the file format. a0 carries the enabled flag and v the storage schema
            /// version.
            /// </summary>
            a0 = 0,
            v = 1,
        }

        #endregion

        #region Основные поля

        /// <summary>
        /// Becomes true on the first IsEnabled assignment that gets past its guards. It can only go
        /// back to false when Process replays an IsModified item. While it is false, Save writes
        /// nothing.
        /// </summary>
        private bool _isModified;
        private readonly ParamsMcaAuxTakeDown _params = new ParamsMcaAuxTakeDown();
        private readonly SettingsMcaAuxTakeDown _settings = new SettingsMcaAuxTakeDown();
        /// <summary>
        /// Holds the handlers added through DataChanged.
        /// </summary>
        private readonly WeakEvent _dataChanged = new WeakEvent();

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public McAttribAuxTakeDown()
        {
        }

        /// <summary>
        /// Главный конструктор.
        /// </summary>
        /// <param name="machineData"> Данные по машине. </param>
        /// <param name="machineModelId"> Номер модели. </param>
        public McAttribAuxTakeDown(MachineDataBase machineData, int machineModelId)
        {
            // The filter joins localized fragments with the model number, and the query must match
            // exactly one record; none or several throw ArgumentException.
            string find_str = Lang.Machine.AuxTakedownWhere + string.Format(Lang.Machine.Where0, machineModelId);
            IEnumerable<DatabaseRecord> aMachines = machineData.GetMachinesWhere(find_str);

            if (!aMachines.Any())
            {
                throw new ArgumentException(string.Format(Lang.Machine.ErrorMachineId, machineModelId));
            }

            if (aMachines.Count() > 1)
            {
                throw new ArgumentException(string.Format(Lang.Machine.ErrorManyMachineId, machineModelId));
            }

            // определение параметров по умолчанию
            _params.typeId = (AuxTakeDownType)aMachines.First().GetInt(Lang.Machine.AuxTakeDownType);
            // Both fixed parameters come from the single matching record.
            _params.hasTakeDownPressureOption = aMachines.First().GetBool(Lang.Machine.AuxTakeDownHasPressureOption);

            // A machine without the device starts disabled; any typeId other than None starts
            // enabled.
            _settings.isEnabled = _params.typeId != AuxTakeDownType.None;
        }
        #endregion

        #region События

        /// <summary>
        /// Изменилось.
        /// </summary>
        public event EventHandler<EventArgs<AuxTakeDownProperties>> DataChanged
        {
            // Changes to IsEnabled and to IsModified both raise this one event, and the
            // AuxTakeDownProperties value in the arguments tells them apart.
            add { _dataChanged.Add(value); }
            remove { _dataChanged.Remove(value); }
        }

        #endregion

        #region Свойства

        public AuxTakeDownType TypeId
        {
            get 
            {
                return _params.typeId;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _settings.isEnabled;
            }

            set
            {
                // When the device is absent, assignments are dropped with no record and no event,
                // including those coming from Load and Process.
                if (_params.typeId == AuxTakeDownType.None)
                {
                    // Вспомогательное принятие не установлено
                    return;
                }

                // An equal value is skipped only after the object is modified. Before that,
                // assigning the current value still goes through. For example, with isEnabled true
                // from the database, IsEnabled = true records true to true, fires the event and
                // sets IsModified, so Save will then write a0.
                if (IsModified && _settings.isEnabled == value)
                {
                    return;
                }
                // Recording comes before the field changes, so the transaction receives the old
                // value. Handlers of the event also still read the old value through IsEnabled,
                // because the field is assigned after FireEvent.
                _AddDataTaskElementIfTransactionIsOpen(_settings.isEnabled, value, AuxTakeDownProperties.IsEnabled);

                // Уведомление об событии
                _dataChanged.FireEvent(this, new EventArgs<AuxTakeDownProperties>(AuxTakeDownProperties.IsEnabled));

                _settings.isEnabled = value;

                // Through the IsModified setter, this is recorded and announced only on the first
                // change.
                IsModified = true;
            }
        }

        /// <summary>
        /// Признак изменения параметров.
        /// </summary>
        private bool IsModified
        {
            get
            {
                return _isModified;
            }

            set
            {
                // Only real changes are recorded and announced, so repeated IsEnabled assignments
                // add at most one IsModified item until it is reset.
                if (_isModified == value)
                {
                    return;
                }
                _AddDataTaskElementIfTransactionIsOpen(_isModified, value, AuxTakeDownProperties.IsModified);

                // Уведомление об событии
                _dataChanged.FireEvent(this, new EventArgs<AuxTakeDownProperties>(AuxTakeDownProperties.IsModified));

                _isModified = value;
            }
        }

        public bool HasTakeDownPressureOption
        {
            get 
            { 
                return _params.hasTakeDownPressureOption;
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Загрузить параметры из задания
        /// </summary>
        /// <param name="dataTaskRef">
        /// Пункт задания
        /// </param>
        /// <param name="processType">
        /// Тип выполнения задания
        /// </param>
        public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
        {
            // The is-test against the nullable enum type succeeds only when Property holds a boxed
            // AuxTakeDownProperties. Items for other property types are ignored.
            if (dataTaskRef.Property is AuxTakeDownProperties?)
            {
                switch ((AuxTakeDownProperties)dataTaskRef.Property)
                {
                    case AuxTakeDownProperties.IsModified:
                        // Redo applies the recorded new value and any other ProcessType applies
                        // the old one. The value goes through the setter, so it passes
                        // _AddDataTaskElementIfTransactionIsOpen and raises DataChanged like an
                        // ordinary change.
                        IsModified = (processType == ProcessType.Redo)
                            ? DataTaskRef<bool>.Cast(dataTaskRef).NewValue
                            : DataTaskRef<bool>.Cast(dataTaskRef).OldValue;
                        break;
                    case AuxTakeDownProperties.IsEnabled:
                        // The public setter's guards apply here as well: an absent device ignores
                        // the value, and a modified object skips a value equal to the current one.
                        IsEnabled = (processType == ProcessType.Redo)
                            ? DataTaskRef<bool>.Cast(dataTaskRef).NewValue
                            : DataTaskRef<bool>.Cast(dataTaskRef).OldValue;
                        break;
                    default:
                        // A property value other than IsModified or IsEnabled throws instead of
                        // being skipped.
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary> Тестирует необходимость добавления информации об изменениях в задание, если открыта транзакция, и выполняет это
        /// </summary>
        protected void _AddDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum objectType)
        {
            // Without a transaction manager instance a change is not recorded, so it can never be
            // replayed later through Process.
            if (TransactionManager.Instance == null)
            {
                return;
            }

            // The object, both values and the property enum are passed so that Process can later
            // tell which property to restore.
            TransactionManager.Instance.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, objectType);
        }

        /// <summary>
        /// Сохранить
        /// </summary>
        /// <param name="schema">XML правило сериализации.</param>
        /// <param name="targetNode">XML куда складывать результат.</param>
        /// <returns>XML содержащий сериализованные данные.</returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The version for the machine definition contract decides the output format.
            switch (schema.GetVersion(StorageComponent.MachineDefinitionDataContract))
            {
                // Version 0 returns null at once and leaves targetNode untouched.
                case 0:
                    return null;
                case 1:
                    // An unmodified object writes nothing, so a later Load finds no v and keeps
                    // whatever values the object already has.
                    if (_isModified)
                    {
                        targetNode.SetEnumAttributeValue(XmlAttributeName.v, schema.GetVersion(StorageComponent.MachineDefinitionDataContract));
                        targetNode.SetEnumAttributeValue(XmlAttributeName.a0, _settings.isEnabled);
                    }
                    break;

                default:
                    // An unknown version throws rather than writing in an unknown format.
                    throw WrongIfElseValueException.New(GetType().Name + ": unknown storage schema version ({0}).", schema.GetVersion(StorageComponent.MachineDefinitionDataContract));
            }

            // Null comes back while the node is still empty, for example when an unmodified object
            // is given a fresh node. A node the caller had already filled is returned even if
            // nothing was written here.
            if (!targetNode.HasAttributes && !targetNode.HasElements)
            {
                return null;
            }

            return targetNode;
        }

        /// <summary>
        /// Загрузить.
        /// </summary>
        /// <param name="node"> XML исходный. </param>
        /// <returns> true - если ошибок нет. </returns>
        public bool Load(XElement node)
        {
            // A missing v attribute means nothing was saved, so current values stay and loading
            // counts as successful.
            int? flag = node.GetEnumAttributeValue(XmlAttributeName.v);
            if (flag == null)
            {
                return true;
            }

            switch ((int)flag)
            {
                case 1:
                    // Attributes are matched by name. v is skipped inside the loop because its
                    // version was already checked above.
                    foreach (XAttribute attribute in node.Attributes())
                    {
                        XmlAttributeName element;
                        if (!Enum.TryParse(attribute.Name.ToString(), out element))
                        {
                            // An unknown attribute only adds a warning and loading carries on.
                            FileReport.AddWarning(attribute.Parent.Name.ToString(), attribute.Name.ToString(), WarningType.UnknownXmlAttribute);
                            continue;
                        }

                        switch (element)
                        {
                            case XmlAttributeName.a0:
                                bool enabled;
                                // bool.TryParse accepts True or False in any letter case. On
                                // failure an error is reported and the current value stays.
                                if (!bool.TryParse(attribute.Value, out enabled))
                                {
                                    FileReport.AddError(node.Name.ToString(), element.ToString(), ErrorType.WrongTypeOrValue, false);
                                    break;
                                }
                                // Applied through the setter, so an absent device ignores it, and
                                // the object becomes modified even when the value equals the
                                // database default.
                                IsEnabled = enabled;
                                break;

                            case XmlAttributeName.v:
                                break;

                            default:
                                // Covers any parsed value that is neither a0 nor v.
                                FileReport.AddWarning(attribute.Parent.Name.ToString(), attribute.Name.ToString(), WarningType.UnknownXmlAttribute);
                                continue;
                        }
                    }
                    break;

                default:
                    // A version other than 1 is reported as an error on the v attribute, and no
                    // attribute is applied.
                    FileReport.AddError(node.Name.ToString(), XmlAttributeName.v.ToString(), ErrorType.WrongTypeOrValue, false);
                    break;
            }

            // Every path returns true; problems are reported only through FileReport.
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Реализация описания параметров для настойки [конструктивного] ленточного приёмного устройства по заданию
    /// </summary>
    internal sealed class McAttribBandTakeDown : IMcAttribBandTakeDown
    {
        #region private types

        /// <summary>
        /// Имена XML-атрибутов
        /// </summary>
        private enum XmlAttributeName
        {
            /// <summary>
            /// As in the auxiliary class, these names are the XML attribute names used by Save and
            /// Load.
            /// </summary>
            a0 = 0,
            v = 1,
        }

        /// <summary>
        /// Обязательные параметры для создания
        /// </summary>
        private sealed class ParamsMcaBandTakeDown
        {
            /// <summary>
            /// Fixed values from the database record. typeId is a plain number that nothing here
            /// checks, and isAvailable alone decides whether IsEnabled can change.
            /// </summary>
            public int typeId;
            public bool isAvailable;
        }

        /// <summary>
        /// Параметры для создания
        /// </summary>
        private sealed class SettingsMcaBandTakeDown
        {
            /// <summary>
            /// Starts equal to isAvailable.
            /// </summary>
            public bool isEnabled;
        }
        #endregion

        #region Основные поля

        /// <summary>
        /// Same role as in the auxiliary class: set by the first IsEnabled assignment that passes
        /// the guards, and required before Save writes anything.
        /// </summary>
        private bool _isModified;
        private readonly ParamsMcaBandTakeDown _params = new ParamsMcaBandTakeDown();
        private readonly SettingsMcaBandTakeDown _settings = new SettingsMcaBandTakeDown();
        private readonly WeakEvent _dataChanged = new WeakEvent();

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public McAttribBandTakeDown()
        {
        }

        /// <summary>
        /// Главный конструктор.
        /// </summary>
        /// <param name="machineData"> Данные по машине. </param>
        /// <param name="machineModelId"> Номер модели. </param>
        public McAttribBandTakeDown(MachineDataBase machineData, int machineModelId)
        {
            // Same single-record lookup as the auxiliary constructor, using the band take-down
            // filter.
            string find_str = Lang.Machine.BandtakedownWhere + string.Format(Lang.Machine.Where0, machineModelId);
            IEnumerable<DatabaseRecord> aMachines = machineData.GetMachinesWhere(find_str);

            if (!aMachines.Any())
            {
                throw new ArgumentException(string.Format(Lang.Machine.ErrorMachineId, machineModelId));
            }

            if (aMachines.Count() > 1)
            {
                throw new ArgumentException(string.Format(Lang.Machine.ErrorManyMachineId, machineModelId));
            }

            // определение параметров по умолчанию
            _params.typeId = aMachines.First().GetInt(Lang.Machine.BandTakeDownType);
            _params.isAvailable = aMachines.First().GetBool(Lang.Machine.BandtakedownAvailable);

            // An available device starts enabled and an absent one starts disabled.
            _settings.isEnabled = _params.isAvailable;
        }
        #endregion

        #region События

        /// <summary>
        /// Изменилось.
        /// </summary>
        public event EventHandler<EventArgs<BandTakeDownProperties>> DataChanged
        {
            add { _dataChanged.Add(value); }
            remove { _dataChanged.Remove(value); }
        }

        #endregion

        #region Свойства

        public int TypeId
        {
            get
            {
                return _params.typeId;
            }
        }
        
        public bool IsAvailable
        {
            get
            {
                return _params.isAvailable;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _settings.isEnabled;
            }

            set
            {
                // When isAvailable is false, which is also the case after the default constructor,
                // every assignment is dropped.
                if (!_params.isAvailable)
                {
                    // Ленточное приёмное устройство не установлено
                    return;
                }

                // Same rule as in the auxiliary class: before the first change, an equal value
                // still passes and marks the object modified.
                if (_isModified && _settings.isEnabled == value)
                {
                    return;
                }
                _AddDataTaskElementIfTransactionIsOpen(_settings.isEnabled, value, BandTakeDownProperties.IsEnabled);

                // Уведомление об событии
                _dataChanged.FireEvent(this, new EventArgs<BandTakeDownProperties>(BandTakeDownProperties.IsEnabled));

                _settings.isEnabled = value;

                IsModified = true;
            }
        }

        /// <summary>
        /// Признак изменения параметров.
        /// </summary>
        private bool IsModified
        {
            get
            {
                return _isModified;
            }

            set
            {
                // Only real changes are recorded and announced.
                if (_isModified == value)
                {
                    return;
                }
                _AddDataTaskElementIfTransactionIsOpen(_isModified, value, BandTakeDownProperties.IsModified);

                // Уведомление об событии
                _dataChanged.FireEvent(this, new EventArgs<BandTakeDownProperties>(BandTakeDownProperties.IsModified));

                _isModified = value;
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Загрузить параметры из задания
        /// </summary>
        /// <param name="dataTaskRef">
        /// Пункт задания
        /// </param>
        /// <param name="processType">
        /// Тип выполнения задания
        /// </param>
        public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
        {
            // Same replay rules as the auxiliary Process: Redo takes NewValue, anything else takes
            // OldValue, and other property types are ignored.
            if (dataTaskRef.Property is BandTakeDownProperties?)
            {
                switch ((BandTakeDownProperties)dataTaskRef.Property)
                {
                    case BandTakeDownProperties.IsModified:
                        IsModified = (processType == ProcessType.Redo)
                            ? DataTaskRef<bool>.Cast(dataTaskRef).NewValue
                            : DataTaskRef<bool>.Cast(dataTaskRef).OldValue;
                        break;
                    case BandTakeDownProperties.IsEnabled:
                        IsEnabled = (processType == ProcessType.Redo)
                            ? DataTaskRef<bool>.Cast(dataTaskRef).NewValue
                            : DataTaskRef<bool>.Cast(dataTaskRef).OldValue;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary> Тестирует необходимость добавления информации об изменениях в задание, если открыта транзакция, и выполняет это
        /// </summary>
        protected void _AddDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum objectType)
        {
            // Without a transaction manager instance, the change is not recorded.
            if (TransactionManager.Instance == null)
            {
                return;
            }

            TransactionManager.Instance.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, objectType);
        }

        /// <summary>
        /// Сохранить
        /// </summary>
        /// <param name="schema">XML правило сериализации.</param>
        /// <param name="targetNode">XML куда складывать результат.</param>
        /// <returns>XML содержащий сериализованные данные.</returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch (schema.GetVersion(StorageComponent.MachineDefinitionDataContract))
            {
                case 0:
                    return null;
                case 1:
                    // As in the auxiliary class, v and a0 are written only once the object is
                    // modified.
                    if (_isModified)
                    {
                        targetNode.SetEnumAttributeValue(XmlAttributeName.v, schema.GetVersion(StorageComponent.MachineDefinitionDataContract));
                        targetNode.SetEnumAttributeValue(XmlAttributeName.a0, _settings.isEnabled);
                    }
                    break;

                default:
                    throw WrongIfElseValueException.New(GetType().Name + ": unknown storage schema version ({0}).", schema.GetVersion(StorageComponent.MachineDefinitionDataContract));
            }

            // Returns null for a node that is still empty, so unmodified settings produce no
            // element.
            if (!targetNode.HasAttributes && !targetNode.HasElements)
            {
                return null;
            }

            return targetNode;
        }

        /// <summary>
        /// Загрузить.
        /// </summary>
        /// <param name="node"> XML исходный. </param>
        /// <returns> true - если ошибок нет. </returns>
        public bool Load(XElement node)
        {
            // A missing v attribute leaves current values in place, and only version 1 is read.
            int? flag = node.GetEnumAttributeValue(XmlAttributeName.v);
            if (flag == null)
            {
                return true;
            }

            switch ((int)flag)
            {
                case 1:
                    foreach (XAttribute attribute in node.Attributes())
                    {
                        XmlAttributeName element;
                        if (!Enum.TryParse(attribute.Name.ToString(), out element))
                        {
                            FileReport.AddWarning(attribute.Parent.Name.ToString(), attribute.Name.ToString(), WarningType.UnknownXmlAttribute);
                            continue;
                        }

                        switch (element)
                        {
                            case XmlAttributeName.a0:
                                bool enabled;
                                if (!bool.TryParse(attribute.Value, out enabled))
                                {
                                    FileReport.AddError(node.Name.ToString(), element.ToString(), ErrorType.WrongTypeOrValue, false);
                                    break;
                                }
                                // Goes through IsEnabled, so the value is ignored when the device
                                // is unavailable and otherwise marks the object modified.
                                IsEnabled = enabled;
                                break;

                            case XmlAttributeName.v:
                                break;

                            default:
                                FileReport.AddWarning(attribute.Parent.Name.ToString(), attribute.Name.ToString(), WarningType.UnknownXmlAttribute);
                                continue;
                        }
                    }
                    break;

                default:
                    FileReport.AddError(node.Name.ToString(), XmlAttributeName.v.ToString(), ErrorType.WrongTypeOrValue, false);
                    break;
            }

            // Always true; errors and warnings go to FileReport only.
            return true;
        }

        #endregion
    }    
}
