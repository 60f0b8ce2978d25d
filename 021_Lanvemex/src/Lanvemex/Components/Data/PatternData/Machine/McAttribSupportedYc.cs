/*
 * Holds which yarn carrier types a machine supports and which intarsia carrier drive it uses, read
 * from the machine database, and keeps the drive setting undoable and storable in XML. The
 * database constructor loads the carrier types into SupportedYcData and picks the drive from them.
 * Changes to the drive pass through a property setter that records old and new value in an open
 * transaction, raises DataChanged and sets the private AutoMove flag. Process replays those
 * recorded changes for undo and redo. Save writes the drive only once AutoMove is set, and Load
 * reads it back through the same setter, so a loaded value is recorded like an edit.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    // MachineDefinition module/dataContract "McAttribSupportedYc"
    internal sealed class McAttribSupportedYc : IMcAttribSupportedYc, IDataContract, IDataContractRef
    {
        /// <summary>
        /// Turns true after the first write through the drive-type setter; Save writes the drive
        /// only while it is set, and the setter uses it to skip repeating an equal value.
        /// </summary>
        private bool _autoMove;
        /// <summary>
        /// Filled only by the database constructor; the parameterless constructor leaves the list
        /// empty, so every carrier-type query answers false.
        /// </summary>
        private readonly SupportedYcData dataContract = new SupportedYcData();
        private readonly DriveData driveDataContract = new DriveData();
        /// <summary>
        /// Backs DataChanged; add and remove forward to it, and both setters fire their change
        /// notices through it.
        /// </summary>
        private readonly WeakEvent _dataChanged = new WeakEvent();

        public McAttribSupportedYc()
        {
        }

        /// <summary>
        /// DB-Constructor for DC-"McAttribSupportedYc"(machine-13138) by use that DB-Record which has same foreignKey   
        /// </summary>
        public McAttribSupportedYc(MachineDataBase dbMachine, int McID)
        {
            // get records, that belong to dc-machine-13138:
            string IYN = "SELECT * FROM McAttribSupportedYc WHERE MachineGeometryID = " + McID;
            // The result is enumerated several times (Any, Count, First), so each call may run the
            // query again unless Execute returns a materialized collection.
            IEnumerable<DatabaseRecord> ReDcMachine = dbMachine.Execute(IYN);
            // Exactly one row must match the machine id: none or more than one throws
            // ArgumentException before anything is loaded.
            if (!ReDcMachine.Any())
            {
                throw new ArgumentException("There is no Record for foreignKey " + McID + ".");
            }

            if (ReDcMachine.Count() > 1)
            {
                throw new ArgumentException("To many Records for foreignKey in DB with " + McID + ".");
            }

            DatabaseRecord RsDcMachine = ReDcMachine.First();

            // supportedYC
            int SupportedYcId = RsDcMachine.GetInt("SupportedYc_Id");
            // The foreign key from the machine row selects the SupportedYcProperties rows whose
            // _id equals it, and at least one must exist.
            string minLen = "Select * from [SupportedYcProperties] where _id=" + SupportedYcId;
            IEnumerable<DatabaseRecord> reMinLen = dbMachine.Execute(minLen);
            if (!reMinLen.Any())
            {
                throw new ArgumentException("There is no Record for foreignKey " + SupportedYcId + ".");
            }
            // Because the query filters on _id, every id collected here equals SupportedYcId; each
            // is then looked up in SupportedYcType.
            List<int> supportedYcTypeIdList = reMinLen.Select(r => r.GetInt("_id")).ToList();
            foreach (int idYcType in supportedYcTypeIdList)
            {
                // all supported YcTypes are in a different table
                string supportedYcType = "Select * from [SupportedYcType] where _id=" + idYcType;
                IEnumerable<DatabaseRecord> repossibleYcType = dbMachine.Execute(supportedYcType);
                // A type id with zero or several matching rows is skipped without error, so the
                // list can end up with fewer entries than the id list.
                if (repossibleYcType.Count() == 1)
                {
                    DatabaseRecord record = repossibleYcType.First();

                    // PossibleYcTypeIedit derives the entry's YcType from YcTypeId, and the drive
                    // choice below relies on that derived value.
                    PossibleYcTypeIedit ycTypes = new PossibleYcTypeIedit
                    {
                        YcTypeId = record.GetInt("_id"),
                        Width = record.GetDouble("Width"),
                        MinWidth = record.GetDouble("MinWidth"),
                        MaxWidth = record.GetDouble("MaxWidth"),

                        OverRunPathStraight = record.GetDouble("OverRunPathStraight"),
                        OverRunPathSwivel = record.GetDouble("OverRunPathSwivel"),

                        WidthOffset = record.GetDouble("WidthOffset"),
                        WidthOffsetNegativ = record.GetDouble("WidthOffsetNegativ"),
                        WidthOffsetLR = record.GetDouble("WidthOffsetLR"),

                        EngagingWidth = record.GetInt("EngagingWidth"),
                        EngagingWidthMin = record.GetInt("EngagingWidthMin"),
                        EngagingWidthMax = record.GetInt("EngagingWidthMax"),

                        BoltDropWidth = record.GetInt("BoltDropWidth"),
                        RequiredYcDrive = record.GetInt("RequiredYcDrive"),
                        Comment = record.GetString("Comment"),

                        SwivelArea = record.GetDouble("SwivelArea"),
                        SwivelAreaOffsetKnit = record.GetDouble("SwivelAreaOffsetKnit"),
                        SwivelAreaOffsetSplit = record.GetDouble("SwivelAreaOffsetSplit"),

                        AutarkicMovementsPossible = record.GetBool("AutarkicMovementsPossible")
                    };
                    // add supported YcToyp in List
                    dataContract.possibleYcTypes.Add(ycTypes);
                }
            }

            // is one of Autarcdrive?
            if (PossibleYcTypes.Any(x => x.YcType == YcType.Autarkic))
            {
                // Autarkic wins over SwivelAutarcDrive when both are present. This branch writes
                // the field directly, so unlike the two setter branches it records no transaction,
                // raises no event and leaves AutoMove false, which means Save writes no drive in
                // this case.
                driveDataContract.intarsiaYarnCarrierDriveType = IntarsiaYarnCarrierDriveType.AutarcDrive;
            }
            else if (PossibleYcTypes.Any(x => x.YcType == YcType.SwivelAutarcDrive))
            {
                IntarsiaYarnCarrierDriveType = IntarsiaYarnCarrierDriveType.SwivelAutarcDrive;
            }
            else  // if nothing else, than it is a Mechanic-YC
            {
                IntarsiaYarnCarrierDriveType = IntarsiaYarnCarrierDriveType.Mechanic;
            }

        }

        /// <summary>
        /// Raised when a property of this data contract changes
        /// </summary>
        public event EventHandler<EventArgs<SupportedYcProperties>> DataChanged
        {
            add { _dataChanged.Add(value); }
            remove { _dataChanged.Remove(value); }
        }

        /// <summary>
        /// Supported YC, identified by YcTypeId
        /// </summary>
        public IEnumerable<IMcAttribSupportedYcItem> PossibleYcTypes
        {
            get { return dataContract.possibleYcTypes; }
        }

        /// <summary>
        /// IntarsiaYarnCarrierDriveType
        /// </summary>
        public IntarsiaYarnCarrierDriveType IntarsiaYarnCarrierDriveType
        {
            get { return driveDataContract.intarsiaYarnCarrierDriveType; }
            set
            {
                // An equal value is skipped only once AutoMove is true; before that, even the same
                // value is recorded and raised, so the first assignment always switches AutoMove
                // on.
                if (AutoMove && driveDataContract.intarsiaYarnCarrierDriveType == value)
                    return;

                // The transaction entry and the event come before the field update, so handlers
                // reading the property during DataChanged still see the old value.
                ApplyChangeToTransaction(driveDataContract.intarsiaYarnCarrierDriveType, value, SupportedYcProperties.IntarsiaYarnCarrierDriveType);
                _dataChanged.FireEvent(this, new EventArgs<SupportedYcProperties>(SupportedYcProperties.IntarsiaYarnCarrierDriveType));

                driveDataContract.intarsiaYarnCarrierDriveType = value;
                // Setting AutoMove records its own transaction entry and raises a second
                // DataChanged, but only on its first change from false.
                AutoMove = true;
            }
        }

        /// <summary>
        /// Private, but still undoable: changes pass through ApplyChangeToTransaction, and Process
        /// restores it from recorded entries.
        /// </summary>
        private bool AutoMove
        {
            get { return _autoMove; }
            set
            {
                // Assigning the current value does nothing, so repeated drive assignments add no
                // further AutoMove entries.
                if (_autoMove == value)
                    return;

                ApplyChangeToTransaction(_autoMove, value, SupportedYcProperties.AutoMove);
                _dataChanged.FireEvent(this, new EventArgs<SupportedYcProperties>(SupportedYcProperties.AutoMove));
                _autoMove = value;
            }
        }

        /// <summary>
        /// Is one of the supported YC types autarc?
        /// </summary>
        public bool IsYcTypeAutarc
        {
            // Only YcType.Autarkic (the autarkic drive) counts here, not SwivelAutarcDrive.
            get { return PossibleYcTypes.Any(x => x.YcType == YcType.Autarkic); }
        }

        /// <summary>
        /// Is the given YC type supported?
        /// </summary>
        /// <param name="ycType"></param>
        /// <returns></returns>
        public bool YcTypeOption(YcType ycType)
        {
            // With an empty list this returns false for every type.
            return PossibleYcTypes.Any(o => o.YcType == ycType);
        }

        /// <summary>
        /// Whether the machine carries retrofitted yarn carriers: one of its supported types is one.
        /// </summary>
        public bool IsRetrofit
        {
            get { return YcTypeOption(YcType.Retrofit); }
        }

        /// <summary>
        /// Process changes
        /// </summary>
        /// <param name="dataTaskRef"></param>
        /// <param name="processType"></param>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Tasks whose Property is not a SupportedYcProperties value are ignored.
            SupportedYcProperties? supportedYcProperty = dataTaskRef.Property as SupportedYcProperties?;
            if (!supportedYcProperty.HasValue)
                return;

            switch (supportedYcProperty.Value)
            {
                case SupportedYcProperties.AutoMove:
                    // Redo applies NewValue, and any other process type applies OldValue. The cast
                    // expects the task to carry the bool payload of AutoMove; a different payload
                    // type throws InvalidCastException.
                    AutoMove = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case SupportedYcProperties.IntarsiaYarnCarrierDriveType:
                    // Applying the drive through its setter also sets AutoMove to true, so undoing
                    // a drive change alone leaves AutoMove on; its earlier value comes back only
                    // when its own recorded task is processed.
                    IntarsiaYarnCarrierDriveType = (processType == ProcessType.Redo) ? ((IDataTaskRef<IntarsiaYarnCarrierDriveType>)dataTaskRef).NewValue : ((IDataTaskRef<IntarsiaYarnCarrierDriveType>)dataTaskRef).OldValue;
                    break;
                default:
                    // Any other SupportedYcProperties value has no handler here.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Add change to transaction
        /// </summary>
        /// <typeparam name="TCorrespondentData"></typeparam>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        /// <param name="enumerationRef"></param>
        protected void ApplyChangeToTransaction<TCorrespondentData>(TCorrespondentData oldData, TCorrespondentData newData, Enum enumerationRef)
        {
            ITransactionManager transactionManager = TransactionManager.Instance;

            // Without a transaction manager the change is not recorded, but the callers still
            // apply it and raise the event.
            if (transactionManager == null)
                return;

            // Entries are kept only while a transaction is open, so edits made outside one cannot
            // be replayed through Process.
            transactionManager.AddDataTaskElementIfTransactionIsOpen(this, oldData, newData, enumerationRef);
        }

        /// <summary>
        /// Save to XElement
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="targetNode"></param>
        /// <returns></returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The version comes from the schema for the whole machine definition contract, not
            // from this class.
            int storageId = schema.GetVersion(StorageComponent.MachineDefinitionDataContract);

            // Version 0 means nothing is saved: null is returned and targetNode is left untouched.
            if (storageId == 0)
                return null;

            if (storageId == 1)
            {
                // Only a drive set through the setter or Load is written; a drive chosen directly
                // by the database constructor leaves the node without these attributes.
                if (_autoMove)
                {
                    // The version goes under attribute v and the drive under a0; SetAttributeValue
                    // turns the enum into its name via ToString, which Enum.TryParse in Load reads
                    // back.
                    targetNode.SetAttributeValue(IntarsiaDrive.v.ToString(), storageId);
                    targetNode.SetAttributeValue(IntarsiaDrive.a0.ToString(), driveDataContract.intarsiaYarnCarrierDriveType);
                }
            }
            else { throw new NotSupportedException(GetType().Name + ": saving not supported for storage version " + storageId); }

            // An empty node returns null, telling the caller there is nothing to keep; attributes
            // already on targetNode count as content too.
            if (!targetNode.HasAttributes && !targetNode.HasElements)
                return null;

            return targetNode;
        }

        /// <summary>
        /// Load from XElement
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool Load(XElement node)
        {
            // A node without a version attribute is treated as having nothing stored, and the
            // current values stay as they are.
            int? storageContractId = node.ReadVersion(IntarsiaDrive.v);
            if (!storageContractId.HasValue)
                return true;

            if (storageContractId.Value == 1)
            {
                foreach (XAttribute attrib in node.Attributes())
                {
                    IntarsiaDrive attributeId;
                    // Attribute names are matched case-sensitively against IntarsiaDrive; names
                    // that do not parse are reported as unknown-attribute warnings and skipped.
                    if (Enum.TryParse(attrib.Name.LocalName, out attributeId))
                    {
                        switch (attributeId)
                        {
                            default:
                                {
                                    FileReport.AddWarning(node.Name.LocalName, attrib.Name.LocalName, WarningType.UnknownAttribute);
                                    break;
                                }

                            // The version attribute was already read above, so it is accepted
                            // without action.
                            case IntarsiaDrive.v:
                                {
                                    break;
                                }

                            case IntarsiaDrive.a0:
                                {
                                    IntarsiaYarnCarrierDriveType drive;
                                    // An unparsable drive is a non-fatal error and leaves the
                                    // current drive unchanged; Enum.TryParse also accepts a
                                    // numeric string here.
                                    if (!Enum.TryParse(attrib.Value, out drive))
                                    {
                                        FileReport.AddError(node.Name.LocalName, attributeId.ToString(), ErrorType.InvalidValue, isFatal: false);
                                    }
                                    else
                                    {
                                        // Going through the setter records the load in any open
                                        // transaction, raises DataChanged and sets AutoMove, so
                                        // Save writes the value out again.
                                        IntarsiaYarnCarrierDriveType = drive;
                                    }
                                    break;
                                }
                        }
                    }
                    else { FileReport.AddWarning(node.Name.LocalName, attrib.Name.LocalName, WarningType.UnknownAttribute); }
                }
            }
            else { FileReport.AddError(node.Name.LocalName, "signature", ErrorType.InvalidSignature, isFatal: true); }

            // Always true; problems are reported only through FileReport, including the fatal
            // signature error for an unsupported version.
            return true;
        }

        /// <summary>
        /// Mutable holder for the drive; the autarkic branch of the database constructor writes its
        /// field directly, and all other writes go through the property.
        /// </summary>
        internal sealed class DriveData
        {
            public IntarsiaYarnCarrierDriveType intarsiaYarnCarrierDriveType;
        }

        internal sealed class SupportedYcData
        {
            public List<PossibleYcTypeIedit> possibleYcTypes = new List<PossibleYcTypeIedit>();
        }

        /// <summary>
        /// Names of the XML attributes used by Save and Load: a0 carries the drive type and v the
        /// storage version.
        /// </summary>
        private enum IntarsiaDrive
        {
            a0 = 0,
            v = 1
        }
    }
}
