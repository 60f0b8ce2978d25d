/*
 * Describes whether a machine model offers plush and on which knitting systems, and keeps a user
 * switch for enabling it with undo support and XML persistence. The database constructor reads the
 * model's single plush row, then looks up the standard and tandem knitting system pairs through
 * two index columns. IsEnabled changes only when plush is available. Each accepted change adds an
 * undo entry and fires DataChanged before the field changes, and the private modified flag does
 * the same under HasClientData. Process replays those entries through the same setters, Save
 * writes the switch once it is modified, and Load restores it through IsEnabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;
using Lanvemex.Components.Native;

namespace A
{
    internal sealed class McPlush : IMcAttribPlush
    {
        /// <summary>
        /// Set by the first accepted IsEnabled change, and Save writes the switch only while this
        /// is true.
        /// </summary>
        private bool isModified;

        /// <summary>
        /// Holds the user-changeable switch, kept apart from the database values in PlushData.
        /// </summary>
        internal sealed class StateData
        {
            public bool isEnabled;
        }

        internal sealed class PlushData
        {
            public bool isAvailable;

            public IControlDataEnums.KnittingSystem plushSystem1;

            public IControlDataEnums.KnittingSystem plushSystem2;

            public IControlDataEnums.KnittingSystem plushTandemSystem1;

            public IControlDataEnums.KnittingSystem plushTandemSystem2;
        }

        private enum StorageAttribute
        {
            a0,
            v
        }

        private readonly PlushData plushData = new PlushData();

        private readonly StateData stateData = new StateData();

        private readonly WeakEvent dataChanged = new WeakEvent();
        /// <summary>
        /// Leaves isAvailable false, so IsEnabled stays false and every assignment to it is
        /// ignored.
        /// </summary>
        public McPlush()
        {
        }

        /// <summary>
        /// Throws ArgumentException when the model has no plush row or more than one.
        /// </summary>
        public McPlush(MachineDataBase mDB, int ID)
        {
            plushData = new PlushData();
            stateData = new StateData();
            dataChanged = new WeakEvent();
            string query = $"SELECT * FROM plush WHERE machineModelID = {ID}";
            IEnumerable<DatabaseRecord> machinePlush = mDB.Execute(query);

            if (!machinePlush.Any())
            {
                throw new ArgumentException($"machine memory configuration with ID {ID} is not available");
            }

            if (machinePlush.Count() > 1)
            {
                throw new ArgumentException($"machine memory configuration with ID {ID} has more that one entries");
            }
            plushData.isAvailable = machinePlush.First().GetBool("availability");
            // Plush starts enabled even when isAvailable is false, and that value can then never
            // change, because the setter ignores unavailable plush.
            stateData.isEnabled = true;

            // Each of the two index columns selects rows in knittingSystemPlushesAvailability: one
            // for the standard system pair and one for the tandem system pair.
            int needleBedConditionForStandardSystemFxedPlushIndex = machinePlush.First().GetInt("needleBedConditionForStandardSystemFxedPlushIndex");
            int needleBedConditionForTandemSystemFxedPlushIndex = machinePlush.First().GetInt("needleBedConditionForTandemSystemFxedPlushIndex");

            string query1 = "SELECT * FROM knittingSystemPlushesAvailability WHERE " + $"needleBedConditionDeviceConditionIndex = {needleBedConditionForStandardSystemFxedPlushIndex}";
            IEnumerable<DatabaseRecord> KSPlush1 = mDB.Execute(query1);
            // With no matching row the pair keeps the enum's zero value, and with several matching
            // rows only the first is used.
            if (KSPlush1.Any())
            {
                // The stored integers are cast to KnittingSystem without checking that they name a
                // defined member.
                plushData.plushSystem1 = (IControlDataEnums.KnittingSystem)KSPlush1.First().GetInt("knittingSystemIndex1");
                plushData.plushSystem2 = (IControlDataEnums.KnittingSystem)KSPlush1.First().GetInt("knittingSystemIndex2");
            }

            string query2 = "SELECT * FROM knittingSystemPlushesAvailability WHERE " + $"needleBedConditionDeviceConditionIndex = {needleBedConditionForTandemSystemFxedPlushIndex}";
            IEnumerable<DatabaseRecord> KSPlush2 = mDB.Execute(query2);
            if (KSPlush2.Any())
            {
                plushData.plushTandemSystem1 = (IControlDataEnums.KnittingSystem)KSPlush2.First().GetInt("knittingSystemIndex1");
                plushData.plushTandemSystem2 = (IControlDataEnums.KnittingSystem)KSPlush2.First().GetInt("knittingSystemIndex2");
            }
        }

        public event EventHandler<EventArgs<PlushProperties>> DataChanged { add { dataChanged.Add(value); } remove { dataChanged.Remove(value); } }



        public bool IsEnabled
        {
            get
            {
                return stateData.isEnabled;
            }
            set
            {
                // Assignments are dropped without an event when plush is not available, including
                // replays from Process and values from Load.
                if (plushData.isAvailable)
                {
                    // Before the first change, assigning the current value still goes through:
                    // setting enabled to true when it is already true records an entry, fires the
                    // event and marks the object modified. Once modified, assigning the same value
                    // is skipped.
                    if (!IsModified || stateData.isEnabled != value)
                    {
                        this.AddDataTask(stateData.isEnabled, value, PlushProperties.IsEnabled);
                        dataChanged.FireEvent(this, new EventArgs<PlushProperties>(PlushProperties.IsEnabled));
                        stateData.isEnabled = value;
                        IsModified = true;
                    }
                }
            }
        }

        #region IMcAttribPlush


        /// <summary>
        /// Uses PlushProperties.HasClientData as its undo and event key, and Process maps that key
        /// back to this setter.
        /// </summary>
        private bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                if (isModified != value)
                {
                    this.AddDataTask(isModified, value, PlushProperties.HasClientData);
                    dataChanged.FireEvent(this, new EventArgs<PlushProperties>(PlushProperties.HasClientData));
                    isModified = value;
                }
            }
        }
        public bool IsAvailable => plushData.isAvailable;

        public IControlDataEnums.KnittingSystem System1 => plushData.plushSystem1;

        public IControlDataEnums.KnittingSystem System2 => plushData.plushSystem2;

        public IControlDataEnums.KnittingSystem TandemSystem1 => plushData.plushTandemSystem1;

        public IControlDataEnums.KnittingSystem TandemSystem2 => plushData.plushTandemSystem2;



        /// <summary>
        /// Undo assigns the entry's old value and any other ProcessType assigns its new one,
        /// through the setters so events fire again. Keys of other enum types are ignored.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            PlushProperties? property = dataTaskRef.Property as PlushProperties?;
            if (property.HasValue)
            {
                switch (property.Value)
                {
                    case PlushProperties.HasClientData:
                        IsModified = processType == ProcessType.Undo
                            ? ((IDataTaskRef<bool>)dataTaskRef).OldValue
                            : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        return;
                    case PlushProperties.IsEnabled:
                        IsEnabled = processType == ProcessType.Undo
                            ? ((IDataTaskRef<bool>)dataTaskRef).OldValue
                            : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        return;
                    default:
                        // Any other PlushProperties key is rejected with an exception.
                        throw PYX.J();
                }
            }
        }

        #endregion


        protected void AddDataTask<T>(T oldValue, T newValue, Enum property)
        {
            TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
        }

        #region IDataContract
        /// <summary>
        /// Version 0 writes nothing and returns null, and versions other than 0 and 1 throw
        /// InvalidOperationException.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int num = schema.GetVersion(StorageComponent.MachineDefinitionDataContract);
            if (num != 0)
            {
                if (num != 1)
                {
                    throw new InvalidOperationException($"{GetType().Name}.Save(): storage schema version is invalid: {num}");
                }

                if (isModified)
                {
                    targetNode.SetAttributeValue(StorageAttribute.v.ToString(), num);
                    // The bool is written in XML form as true or false, which bool.TryParse in
                    // Load reads back.
                    targetNode.SetAttributeValue(StorageAttribute.a0.ToString(), stateData.isEnabled);
                }

                // A node left with no elements and no attributes yields null.
                if (!targetNode.HasElements)
                {
                    if (!targetNode.HasAttributes)
                    {
                        return null;
                    }
                }

                return targetNode;
            }

            return null;
        }

        public bool Load(XElement node)
        {
            // Without a v attribute nothing is read and the load still succeeds.
            int? num = node.ReadVersion(StorageAttribute.v.ToString());
            if (num.HasValue)
            {
                if (num == 1)
                {
                    foreach (XAttribute item in node.Attributes())
                    {
                        if (!Enum.TryParse<StorageAttribute>(item.Name.LocalName, out var result))
                        {
                            FileReport.AddWarning(node.Name.LocalName, item.Name.LocalName, WarningType.XmlElement);
                            continue;
                        }

                        switch (result)
                        {
                            default:
                                FileReport.AddWarning(node.Name.LocalName, item.Name.LocalName, WarningType.XmlElement);
                                continue;
                            case StorageAttribute.v:
                                continue;
                            case StorageAttribute.a0:
                                {
                                    // A value other than true or false, in any letter case, is
                                    // reported as a non-fatal error and the switch is left
                                    // unchanged.
                                    if (!bool.TryParse(item.Value, out var value))
                                    {
                                        FileReport.AddError(node.Name.LocalName, result.ToString(), ErrorType.InvalidValue, isFatal: false);
                                        continue;
                                    }
                                    // Goes through IsEnabled, so the value is dropped when plush
                                    // is unavailable and otherwise marks the object modified.
                                    IsEnabled = value;
                                    continue;
                                }
                        }
                    }
                }
                else
                {
                    // Any version other than 1 is reported as a non-fatal error and no attributes
                    // are read.
                    FileReport.AddError(node.Name.LocalName, HUJ.J(305), ErrorType.XmlSchemaVersion, isFatal: false);
                }
            }

            // Returns true on every path, and problems are reported only through FileReport.
            return true;
        }
        #endregion
    }
}
