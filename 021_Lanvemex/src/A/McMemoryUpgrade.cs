/*
 * Loads the memory upgrade options a machine model can take and keeps which one is selected, with
 * undo support and XML persistence of that choice. The database constructor first reads the
 * model's upgrade IDs, then reads the matching memory types, and preselects the first one. A
 * change to MemoryID or to the private modified flag adds an old/new entry through AddDataTask and
 * fires dataChanged before the field changes. Process later feeds an entry's old or new value back
 * through the same setters for undo and redo. Save writes the selection only once it was modified,
 * and Load restores it through MemoryID, so a loaded value also counts as modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;
using Lanvemex.Components.Native;



namespace A
{
    internal sealed class McMemoryUpgrade : IMcAttribMemoryUpgrade
    {
        /// <summary>
        /// Leaves the upgrade list empty and the selected ID at 0.
        /// </summary>
        public McMemoryUpgrade()
        {
        }

        /// <summary>
        /// Attribute names used in the saved XML: v holds the schema version and a0 holds the
        /// selected upgrade ID.
        /// </summary>
        private enum StorageAttribute
        {
            a0,
            v
        }

        internal sealed class ConfigurationData
        {
            public List<McMemoryUpgradeItem> possibleMachineMemoryConfigurations = new List<McMemoryUpgradeItem>();
        }

        internal sealed class SelectionData
        {
            public int usedUpgradeId;
        }

        /// <summary>
        /// False until the first accepted change, and Save writes nothing while it is false.
        /// </summary>
        private bool isModified;
        private readonly ConfigurationData configurationData = new ConfigurationData();
        private readonly SelectionData selectionData = new SelectionData();
        private readonly WeakEvent dataChanged = new WeakEvent();
        /// <summary>
        /// Throws ArgumentException when the model has no machineMemoryConfig rows, before the
        /// second query runs.
        /// </summary>
        public McMemoryUpgrade(MachineDataBase mDB, int ID)
        {
            string query = $"SELECT * FROM machineMemoryConfig WHERE machineModelID = {ID}";
            IEnumerable<DatabaseRecord> machineMemoryConfiguration = mDB.Execute(query);

            if (!machineMemoryConfiguration.Any())
            {
                throw new ArgumentException($"machine memory configuration with ID {ID} is not available");
            }

            // Each config row contributes its upgradeID, so rows with IDs 4 and 7 make the second
            // query end in "upgradeID IN (4, 7)".
            List<int> ids = new List<int>(from a in machineMemoryConfiguration select a.GetInt("upgradeID"));
            StringBuilder sb = new StringBuilder();
            StringBuilder stringBuilder = sb.Append("SELECT * FROM machineMemoryTypes WHERE upgradeID IN (").Append(string.Join(", ", ids)).Append(")");
            IEnumerable<DatabaseRecord> memoryTypes = mDB.Execute(sb.ToString());
            // Items keep the order in which the machineMemoryTypes query returns them.
            configurationData.possibleMachineMemoryConfigurations = new List<McMemoryUpgradeItem>();
            using IEnumerator<DatabaseRecord> enumerator = memoryTypes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DatabaseRecord record = enumerator.Current;
                McMemoryUpgradeItem possibleMemory = new McMemoryUpgradeItem
                {
                    UpgradeID = record.GetInt("upgradeID"),
                    QCPUType = record.GetString("QCPUType"),
                    Ram = record.GetInt("ram"),
                    IdentNo = record.GetString("identNo")
                };
                configurationData.possibleMachineMemoryConfigurations.Add(possibleMemory);
            }
            // The first returned type becomes the default selection, and if no machineMemoryTypes
            // row matches, First() throws InvalidOperationException. The field is assigned
            // directly, so this default records no undo entry and leaves isModified false.
            selectionData.usedUpgradeId = configurationData.possibleMachineMemoryConfigurations.First().UpgradeID;
        }

        public int MemoryID
        {
            get => selectionData.usedUpgradeId;
            set
            {
                // Once the object is modified, setting the current ID again does nothing. Before
                // the first change even the same ID goes through: assigning the default 4 when 4
                // is already selected still records an entry and marks the object modified, so
                // Save then writes it.
                if (isModified && selectionData.usedUpgradeId == value)
                {
                    return;
                }

                // The entry captures the current ID as its old value before that value is
                // overwritten.
                AddDataTask(selectionData.usedUpgradeId, value, MemoryUpgradeProperties.UsedUpgradeId);
                dataChanged.FireEvent(this, new EventArgs<MemoryUpgradeProperties>(MemoryUpgradeProperties.UsedUpgradeId));
                selectionData.usedUpgradeId = value;
                IsModified = true;
            }
        }

        private bool IsModified
        {
            get => isModified;
            set
            {
                if (isModified == value)
                {
                    return;
                }

                // The undo entry and event use AuxTakeDownProperties.IsModified as the key, while
                // Process handles MemoryUpgradeProperties.
                AddDataTask(isModified, value, AuxTakeDownProperties.IsModified);
                dataChanged.FireEvent(this, new EventArgs<AuxTakeDownProperties>(AuxTakeDownProperties.IsModified));
                isModified = value;
            }
        }

        public event EventHandler<EventArgs<GaugeProperties>> DataChanged { add => dataChanged.Add(value); remove => dataChanged.Remove(value); }

        public IEnumerable<IMcAttribMemoryUpgradeItem> PossibleMachineMemoryConfigurations => configurationData.possibleMachineMemoryConfigurations.AsEnumerable();

        /// <summary>
        /// Passes the change to TransactionManager.Instance when one exists; with no instance the
        /// change is applied with no undo record.
        /// </summary>
        protected void AddDataTask<T>(T oldValue, T newValue, Enum property)
        {
            TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
        }


        /// <summary>
        /// Replays an undo entry: Undo assigns the recorded old value and any other ProcessType
        /// assigns the new one, going through the normal setters so events fire again. Keys that
        /// are not MemoryUpgradeProperties are ignored.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            MemoryUpgradeProperties? property = dataTaskRef.Property as MemoryUpgradeProperties?;
            if (property.HasValue)
            {
                switch (property.Value)
                {
                    case MemoryUpgradeProperties.HasClientData:
                        IsModified = processType == ProcessType.Undo
                            ? ((IDataTaskRef<bool>)dataTaskRef).OldValue
                            : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        return;
                    case MemoryUpgradeProperties.UsedUpgradeId:
                        MemoryID = processType == ProcessType.Undo
                            ? ((IDataTaskRef<int>)dataTaskRef).OldValue
                            : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                        return;
                    default:
                        // Any other MemoryUpgradeProperties key is rejected with an exception.
                        throw PYX.J();
                }
            }
        }

        /// <summary>
        /// Schema version 0 writes nothing and returns null, and versions other than 0 and 1 throw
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

                // An unmodified selection adds no attributes, so the default taken from the
                // database is not persisted.
                if (IsModified)
                {
                    targetNode.SetAttributeValue(StorageAttribute.v.ToString(), num);
                    targetNode.SetAttributeValue(StorageAttribute.a0.ToString(), selectionData.usedUpgradeId);
                }

                // Returns null for a node with neither child elements nor attributes, which is the
                // case for an unmodified selection on an empty node.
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
            // A node without a v attribute is skipped entirely and the load still reports success.
            int? num = node.ReadVersion(StorageAttribute.v.ToString());
            if (num.HasValue)
            {
                if (num == 1)
                {
                    foreach (XAttribute item in node.Attributes())
                    {
                        // An attribute name outside StorageAttribute produces a warning and is
                        // skipped.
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
                                    // A non-integer a0 is reported as a non-fatal error and the
                                    // current selection is kept.
                                    if (!int.TryParse(item.Value, out var value))
                                    {
                                        FileReport.AddError(node.Name.LocalName, result.ToString(), ErrorType.InvalidValue, isFatal: false);
                                        continue;
                                    }

                                    // Assigns through MemoryID, so loading offers an undo entry,
                                    // fires the change event and marks the object modified, which
                                    // makes the next Save write the value back.
                                    MemoryID = value;
                                    continue;
                                }
                        }
                    }
                }
                else
                {
                    // Any other version is reported as a non-fatal error and no attributes are
                    // read.
                    FileReport.AddError(node.Name.LocalName, HUJ.J(305), ErrorType.XmlSchemaVersion, isFatal: false);
                }
            }

            // Returns true on every path, and problems are reported only through FileReport.
            return true;
        }
    }
}
