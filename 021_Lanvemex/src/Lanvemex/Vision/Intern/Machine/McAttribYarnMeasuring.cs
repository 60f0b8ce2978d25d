/*
 * Holds a machine's yarn measuring options and builds a machine-type compatibility table, both
 * read from the local database. McAttribYarnMeasuring keeps the database defaults in MainStateData
 * and the current values in RefData. Each property setter records the old and new value with the
 * transaction manager, raises DataChanged, stores the value and marks client data; Process replays
 * those records for undo or redo. Save writes the current values as XML attributes only once
 * client data exists, and Load sends parsed attributes back through the same setters.
 * McAttribYcCompatible fills a square map over all active machine type ids and sets pairs from the
 * compatibility table, grouped by id divided by 256.
 */
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Vision.Models;
using NCalc;

namespace Lanvemex.Vision.Intern.Machine
{

    #region Yarn Measuring

    internal sealed class McAttribYarnMeasuring : IMcAttribYarnMeasuring, IDataContract, IDataContractRef
    {
        #region internal state

        /// <summary>
        /// Values as read in the database constructor; afterwards only its stixxOption is
        /// consulted, by the StixxTypeId setter.
        /// </summary>
        private readonly MainStateData mainState = new MainStateData();

        /// <summary>
        /// Current values returned by the getters and written by Save; it starts as a copy of
        /// mainState, with the mounting type left at its enum default.
        /// </summary>
        private readonly RefData dataRef = new RefData();

        /// <summary>
        /// Stays false until the first setter call or Load assignment; while it is false, Save
        /// writes no attributes and the setters do not skip unchanged values.
        /// </summary>
        private bool hasClientData;

        #endregion

        #region event handler

        /// <summary>
        /// Stores the DataChanged subscriptions; each setter fires it with the changed property
        /// before storing the new value.
        /// </summary>
        private readonly WeakEvent dataChangedEvent = new WeakEvent();

        public event EventHandler<EventArgs<YarnMeasuringProperties>> DataChanged
        {
            add
            {
                dataChangedEvent.Add(value);
            }
            remove
            {
                dataChangedEvent.Remove(value);
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// All values stay at their type defaults and mainState.stixxOption stays false, so the
        /// StixxTypeId setter ignores every assignment on an instance built this way.
        /// </summary>
        public McAttribYarnMeasuring()
        {
        }

        /// <summary>
        /// Named constructor to initialize attributes from the 'local' database of the application
        /// </summary>
        /// <param name="machineDataBase">MachineDataBase instance for accessing the 'local' database</param>
        /// <param name="mcTypeId">The machine type id used in database query</param>
        public McAttribYarnMeasuring(MachineDataBase machineDataBase, int mcTypeId)
        {
            string query = "SELECT StixxOption, StixxTypeId, FournisseurTypeId FROM McTypeYarnMeasuring WHERE McTypeId=" + mcTypeId;
            IEnumerable<DatabaseRecord> defaultAttribDbRecord = machineDataBase.Execute(query);
            // Throws when the machine type has no row in McTypeYarnMeasuring; when there are
            // several rows, only the first is used.
            if (!defaultAttribDbRecord.Any())
            {
                throw new ArgumentException("McTypeId=" + mcTypeId + " not found");
            }
            DatabaseRecord dbRecord = defaultAttribDbRecord.First();

            this.mainState.stixxOption = dbRecord.GetBool("StixxOption");
            this.mainState.stixxTypeId = (StixxExtensionType)dbRecord.GetInt("StixxTypeId");
            this.mainState.fournisseurTypeId = (FournisseurType)dbRecord.GetInt("FournisseurTypeId");

            this.dataRef.stixxOption = this.mainState.stixxOption;
            this.dataRef.stixxTypeId = this.mainState.stixxTypeId;
            this.dataRef.fournisseurTypeId = this.mainState.fournisseurTypeId;
        }

        #endregion

        #region McAttribYarnMeasuring

        public bool StixxOption
        {
            get => this.dataRef.stixxOption;

            set
            {
                // The skip applies only once client data exists. Before that, assigning the
                // current value still records a task, fires the event and sets HasClientData,
                // which records and fires its own change. Handlers run before dataRef is updated,
                // so reading the property inside a handler gives the old value.
                if (this.HasClientData != false && this.dataRef.stixxOption == value)
                {
                    return;
                }

                this.AddTaskItem(this.dataRef.stixxOption, value, YarnMeasuringProperties.StixxOption);
                this.dataChangedEvent.FireEvent(this, new EventArgs<YarnMeasuringProperties>(YarnMeasuringProperties.StixxOption));
                this.dataRef.stixxOption = value;

                this.HasClientData = true;
            }
        }

        public StixxExtensionType StixxTypeId
        {
            get => this.dataRef.stixxTypeId;

            set
            {
                // The gate reads the database default in mainState, not the current StixxOption,
                // so turning StixxOption on through its setter does not allow a type change here;
                // an ignored assignment records nothing and fires nothing.
                if (this.mainState.stixxOption == false)
                {
                    return;
                }

                if (this.HasClientData != false && this.dataRef.stixxTypeId == value)
                {
                    return;
                }

                this.AddTaskItem(this.dataRef.stixxTypeId, value, YarnMeasuringProperties.StixxTypeId);
                this.dataChangedEvent.FireEvent(this, new EventArgs<YarnMeasuringProperties>(YarnMeasuringProperties.StixxTypeId));
                this.dataRef.stixxTypeId = value;

                this.HasClientData = true;
            }
        }

        public FournisseurType FournisseurTypeId
        {
            get => this.dataRef.fournisseurTypeId;

            set
            {
                // Follows the same skip, record, fire, store order as StixxOption.
                if (this.HasClientData != false && this.dataRef.fournisseurTypeId == value)
                {
                    return;
                }

                this.AddTaskItem(this.dataRef.fournisseurTypeId, value, YarnMeasuringProperties.FournisseurTypeId);
                this.dataChangedEvent.FireEvent(this, new EventArgs<YarnMeasuringProperties>(YarnMeasuringProperties.FournisseurTypeId));
                this.dataRef.fournisseurTypeId = value;

                this.HasClientData = true;
            }
        }

        public YarnMeasuringMountingType YarnMeasuringMountingTypeId
        {
            get => this.dataRef.yarnMeasuringMountingTypeId;

            set
            {
                // This value exists only in RefData, so it has no database default and changes
                // only through this setter, Load or Process.
                if (this.HasClientData != false && this.dataRef.yarnMeasuringMountingTypeId == value)
                {
                    return;
                }

                this.AddTaskItem(this.dataRef.yarnMeasuringMountingTypeId, value, YarnMeasuringProperties.YarnMeasuringMountingTypeId);
                this.dataChangedEvent.FireEvent(this, new EventArgs<YarnMeasuringProperties>(YarnMeasuringProperties.YarnMeasuringMountingTypeId));
                this.dataRef.yarnMeasuringMountingTypeId = value;

                this.HasClientData = true;
            }
        }

        #endregion

        #region Own Methods

        /// <summary>
        /// The flag's own change is recorded as a separate task under
        /// YarnMeasuringProperties.HasClientData, so Process can restore it like the other
        /// properties.
        /// </summary>
        private bool HasClientData
        {
            get => this.hasClientData;

            set
            {
                if (this.hasClientData == value)
                {
                    return;
                }

                this.AddTaskItem(this.hasClientData, value, YarnMeasuringProperties.HasClientData);
                this.dataChangedEvent.FireEvent(this, new EventArgs<YarnMeasuringProperties>(YarnMeasuringProperties.HasClientData));
                this.hasClientData = value;
            }
        }

        #endregion

        #region ITransaction

        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The as cast yields null when Property is not a YarnMeasuringProperties value, so
            // tasks for other property sets are ignored.
            var propertyRefId = dataTaskRef.Property as YarnMeasuringProperties?;
            if (!propertyRefId.HasValue)
            {
                return;
            }

            switch (propertyRefId.Value)
            {
                case YarnMeasuringProperties.HasClientData:
                    // Undo applies OldValue and any other process type applies NewValue; because
                    // the replay goes through the setters, it fires DataChanged and calls
                    // AddTaskItem again.
                    this.HasClientData = processType == ProcessType.Undo ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                    break;

                case YarnMeasuringProperties.StixxOption:
                    this.StixxOption = processType == ProcessType.Undo
                        ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                    break;

                case YarnMeasuringProperties.StixxTypeId:
                    this.StixxTypeId = processType == ProcessType.Undo
                        ? ((IDataTaskRef<StixxExtensionType>)dataTaskRef).OldValue : ((IDataTaskRef<StixxExtensionType>)dataTaskRef).NewValue;
                    break;

                case YarnMeasuringProperties.FournisseurTypeId:
                    this.FournisseurTypeId = processType == ProcessType.Undo
                        ? ((IDataTaskRef<FournisseurType>)dataTaskRef).OldValue : ((IDataTaskRef<FournisseurType>)dataTaskRef).NewValue;
                    break;

                case YarnMeasuringProperties.YarnMeasuringMountingTypeId:
                    this.YarnMeasuringMountingTypeId = processType == ProcessType.Undo
                        ? ((IDataTaskRef<YarnMeasuringMountingType>)dataTaskRef).OldValue : ((IDataTaskRef<YarnMeasuringMountingType>)dataTaskRef).NewValue;
                    break;

                default:
                    // Reached for a YarnMeasuringProperties value that has no case here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Does nothing when no TransactionManager instance exists. T must match the cast that
        /// Process uses for the same property, for example bool for StixxOption and HasClientData.
        /// </summary>
        protected void AddTaskItem<T>(T oldValue, T newValue, Enum propertyRefId)
        {
            var transactionManager = TransactionManager.Instance;
            if (transactionManager == null) return;

            transactionManager.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, propertyRefId);
        }

        #endregion

        #region IDataContract

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Version 0 writes nothing, the AttribYarnMeasuring version writes only when client
            // data exists, and any other version throws NotSupportedException.
            int version = schema.GetVersion(StorageComponent.MachineDefinitionDataContract);
            switch (version)
            {
                case 0:
                    return null;
                case LanvemexSchema.AttribYarnMeasuring:
                    {
                        if (this.hasClientData)
                        {
                            targetNode.SetAttributeValue(nameof(Attributes.SchemaVersion), version);
                            // Attribute names come from nameof on the Attributes members, so
                            // renaming a member, including FounisseurTypeId, changes the saved
                            // name and Load would report the attribute in older files as unknown.
                            // Enum values are written by name and read back with Enum.TryParse.
                            targetNode.SetAttributeValue(nameof(Attributes.StixxOption), this.dataRef.stixxOption);
                            targetNode.SetAttributeValue(nameof(Attributes.StixxTypeId), this.dataRef.stixxTypeId);
                            targetNode.SetAttributeValue(nameof(Attributes.FounisseurTypeId), this.dataRef.fournisseurTypeId);
                            targetNode.SetAttributeValue(nameof(Attributes.YarnMeasuringMountingTypeId), this.dataRef.yarnMeasuringMountingTypeId);
                        }
                        break;
                    }
                default: throw new NotSupportedException(this.GetType().FullName + " - input schema is of version " + version);
            }

            // Checks the whole node, so attributes or children the caller already placed on
            // targetNode also cause it to be returned; an untouched empty node gives null.
            if (targetNode.HasAttributes || targetNode.HasElements)
            {
                return targetNode;
            }

            return null;
        }

        public bool Load(XElement node)
        {
            // A node without a schema version loads nothing and still returns true.
            int? schemaValue = node.ReadVersion(Attributes.SchemaVersion);
            if (!schemaValue.HasValue) return true;

            switch (schemaValue.Value)
            {
                case LanvemexSchema.AttribYarnMeasuring:
                    {
                        foreach (XAttribute xAttribute in node.Attributes())
                        {
                            // Names outside Attributes raise a warning and are skipped, and the
                            // rest of the node still loads.
                            if (!Enum.TryParse<Attributes>(xAttribute.Name.LocalName, out Attributes attribute))
                                FileReport.AddWarning(node.Name.LocalName, xAttribute.Name.LocalName, WarningType.UnknownProperty);
                            else
                            {
                                bool value;
                                switch (attribute)
                                {
                                    case Attributes.SchemaVersion: //ignore
                                        break;

                                    case Attributes.StixxOption:
                                        // bool.TryParse ignores case, so both "true" as written by
                                        // Save and "True" parse; any other text records a
                                        // WrongFormat error and leaves the value unchanged.
                                        if (!bool.TryParse(xAttribute.Value, out value))
                                            FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.WrongFormat);
                                        else
                                            this.StixxOption = value;
                                        break;

                                    case Attributes.StixxTypeId:
                                        // Enum.TryParse also accepts numeric text such as "7",
                                        // even when no member has that value; the result still
                                        // passes through the StixxTypeId setter and its mainState
                                        // gate.
                                        if (!Enum.TryParse(xAttribute.Value, out StixxExtensionType yarnTypeId))
                                            FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.WrongFormat);
                                        else
                                            this.StixxTypeId = yarnTypeId;
                                        break;

                                    case Attributes.FounisseurTypeId:
                                        if (!Enum.TryParse(xAttribute.Value, out FournisseurType fournisseurType))
                                            FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.WrongFormat);
                                        else
                                            this.FournisseurTypeId = fournisseurType;
                                        break;

                                    case Attributes.YarnMeasuringMountingTypeId:
                                        if (!Enum.TryParse(xAttribute.Value, out YarnMeasuringMountingType yarnMeasuringMountingType))
                                            FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.WrongFormat);
                                        else
                                            this.YarnMeasuringMountingTypeId = yarnMeasuringMountingType;
                                        break;

                                    default:
                                        FileReport.AddWarning(node.Name.LocalName, xAttribute.Name.LocalName, WarningType.UnknownProperty);
                                        break;
                                }
                            }
                        }
                        break;
                    }
                // An unknown version records an UnknownSchemaVersion error, reads no attributes
                // and still returns true.
                default: FileReport.AddError(node.Name.LocalName, "#" + Attributes.SchemaVersion, ErrorType.UnknownSchemaVersion, true);
                    break;
            }

            // Problems are reported only through FileReport; every path returns true.
            return true;
        }

        #endregion

        #region nested types

        /// <summary>
        /// Its public fields are changed directly by the setters and read by Save.
        /// </summary>
        internal sealed class RefData
        {
            public bool stixxOption;
            public StixxExtensionType stixxTypeId;
            public FournisseurType fournisseurTypeId;
            public YarnMeasuringMountingType yarnMeasuringMountingTypeId;
        }

        /// <summary>
        /// Has no mounting type, because the database query does not supply one.
        /// </summary>
        internal sealed class MainStateData
        {
            public bool stixxOption;
            public StixxExtensionType stixxTypeId;
            public FournisseurType fournisseurTypeId;
        }

        /// <summary>
        /// The member names are the XML attribute names used by Save and the parsing targets used
        /// by Load.
        /// </summary>
        private enum Attributes
        {
            StixxOption = 0,
            StixxTypeId = 1,
            FounisseurTypeId = 2,
            YarnMeasuringMountingTypeId = 3,
            SchemaVersion = 4,
        }

        #endregion
    }

    #endregion

    #region YC compatible

    /// <summary>
    /// Implementation of IMcAttribYcCompatible. Provides the McTypeAttribYcCompatible information for a specific machine.
    /// </summary>
    internal sealed class McAttribYcCompatible : IMcAttribYcCompatible, IDataContract
    {
        #region internal state

        /// <summary>
        /// Both the outer and the inner keys are McTypeIds from the McType query; after
        /// construction, each id maps to an inner dictionary that holds every id.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, YcCompatibility>> ycCompatibleTypeMapping = new Dictionary<int, Dictionary<int, YcCompatibility>>();

        #endregion

        #region constructor

        public McAttribYcCompatible()
        {
        }

        #region named constructors

        /// <summary>
        /// Named constructor to initialize attributes from the 'local' database of the application
        /// </summary>
        /// <param name="machineDataBase">MachineDataBase instance for accessing the 'local' database</param>
        public McAttribYcCompatible(MachineDataBase machineDataBase)
        {
            //get list of all possible YC-Types for Yarn Compatibility
            const string mcTypeIdQuery = @"SELECT McTypeId FROM McType WHERE McNoDefPlateObsolete = 0";
            // Only machine types with McNoDefPlateObsolete = 0 take part; a McTypeId repeated in
            // the result would make the Add below throw ArgumentException.
            IEnumerable<DatabaseRecord> possibleMcTypeIdDbRecords = machineDataBase.Execute(mcTypeIdQuery);
            if (!possibleMcTypeIdDbRecords.Any())
            {
                throw new ArgumentException("no records found in table McType");
            }

            List<int> mcTypeIds = possibleMcTypeIdDbRecords.Select(d => d.GetInt("McTypeId")).ToList();

            foreach (var mcType1Id in mcTypeIds)
            {
                // Every pair is first set to NotCompatible, so pairs without a table row stay
                // incompatible.
                this.ycCompatibleTypeMapping.Add(mcType1Id, new Dictionary<int, YcCompatibility>());

                foreach (var mcType2Id in mcTypeIds)
                {
                    this.ycCompatibleTypeMapping[mcType1Id][mcType2Id] = YcCompatibility.NotCompatible;
                }
            }

            const string query = @"SELECT YcType1Id, YcType2Id, Compatible FROM YCTypeCompatibility";
            IEnumerable<DatabaseRecord> ycCompatibleAttribDbRecords = machineDataBase.Execute(query);
            if (!ycCompatibleAttribDbRecords.Any())
            {
                // Throws when the table is empty, even though the matrix has already been filled
                // with NotCompatible.
                throw new ArgumentException("no records found in table YCTypeCompatibility");
            }

            foreach (DatabaseRecord d in ycCompatibleAttribDbRecords)
            {
                var ycType1Id = d.GetInt("YcType1Id");
                var ycType2Id = d.GetInt("YcType2Id");
                var comp = d.GetInt("Compatible");

                // McTypeId is stored in a 'byte YCType1' value, so for all McTpes with McTypeId div 256 = YcType1Id div 256 , do add 
                var ycType1 = mcTypeIds.Where(i => i / 256 == ycType1Id / 256).ToList();
                // Example: a row with YcType1Id 512 and YcType2Id 770 gives 2 and 3 after integer
                // division, so it matches ids 512 to 767 on one side and 768 to 1023 on the other.
                // With McTypeIds 513, 600 and 768, it sets 513 with 768 and 600 with 768. Ids
                // missing from the McType result are never added.
                var ycType2 = mcTypeIds.Where(i => i / 256 == ycType2Id / 256).ToList();
                foreach (var mctId in ycType1)
                {
                    foreach (var mc2tId in ycType2)
                    {
                        // Both directions are written, so the map stays symmetric, and a later row
                        // that touches the same pair overwrites an earlier one. The int is cast
                        // without a range check, so values outside YcCompatibility's members are
                        // stored as they are.
                        this.ycCompatibleTypeMapping[mctId][mc2tId] = (YcCompatibility)comp;
                        this.ycCompatibleTypeMapping[mc2tId][mctId] = (YcCompatibility)comp;
                    }
                }
            }
        }

        #endregion

        #endregion

        #region McAttribYcCompatible

        /// <summary>
        /// Builds a new outer dictionary on each call, but the inner values are the internal
        /// dictionaries themselves, exposed through the read-only interface.
        /// </summary>
        public IReadOnlyDictionary<int, IReadOnlyDictionary<int, YcCompatibility>> YcCompatibleTypeMapping
        {
            get
            {
                var result = new Dictionary<int, IReadOnlyDictionary<int, YcCompatibility>>();
                foreach (var dict in this.ycCompatibleTypeMapping)
                {
                    IReadOnlyDictionary<int, YcCompatibility> dictRef = dict.Value;
                    result[dict.Key] = dictRef;
                }

                return result;
            }
        }

        #endregion

        public bool Load(XElement node)
        {
            return true;
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return null;
        }
    }

    #endregion
}
