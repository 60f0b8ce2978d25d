/*
 * Keeps two sets of cam functions for one machine socket, each keyed by the integer from
 * CamFunction.GetKey for a knitting system, needle bed and carriage direction: a valid set read
 * from database records and a current set that callers edit. The constructor builds the valid set
 * from the records and then copies it into the current set. SetCamFunction and RemoveCamFunction
 * edit the current set, record data tasks through AddDataTask, raise DataChanged and notify the
 * machine presenter. Process replays those tasks for undo and redo. Save writes the current set
 * only when hasChanges is true, and Load reads that layout back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CamFunction = global::Vision.Models.Configuration.Machine.Cams.CamFunction;

namespace A
{
    internal sealed class McAttribCamFunction : Lanvemex.Components.Data.PatternData.Machine.IMcAttribCamFunction, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.Components.Data.PatternData.IDataContractRef
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and NotifyPresenter then does
        /// nothing.
        /// </summary>
        private readonly Lanvemex.Vision.DataContracts.Machine.Advanced.QID interruptControlData;

        /// <summary>
        /// Save writes nothing unless this is true. InitCamFunctions and Load set the field
        /// directly, so they record no data task and raise no event. The HasChanges property does
        /// both.
        /// </summary>
        private bool hasChanges;

        /// <summary>
        /// Filled only by the record constructor and never edited afterwards. InitCamFunctions
        /// resets the current set from it, and ValidCamFunctions reads from it.
        /// </summary>
        private readonly McAttribCamFunction.ValidCamFunctionData validCamFunctions = new McAttribCamFunction.ValidCamFunctionData();

        /// <summary>
        /// This is the working set. It is edited by SetCamFunction, RemoveCamFunction, Load and
        /// CopyToCamFunctions, and it is the only set that Save writes.
        /// </summary>
        private readonly McAttribCamFunction.CurrentCamFunctionData currentCamFunctions = new McAttribCamFunction.CurrentCamFunctionData();

        private readonly Lanvemex.Components.Infrastructure.WeakEvent dataChanged = new Lanvemex.Components.Infrastructure.WeakEvent();

        /// <summary>
        /// Each member's ToString text is used as an XML name by Save and Load, so renaming a
        /// member changes the stored layout. a0 holds the version number, each n0 element carries
        /// one entry, v holds that entry's key, and s0 wraps the entry's content.
        /// </summary>
        private enum StorageName
        {
            a0,
            n0,
            s0,
            v
        }

        /// <summary>
        /// Leaves both sets empty and interruptControlData null, so this instance has no valid set
        /// until Load or CopyToCamFunctions fills the current set.
        /// </summary>
        public McAttribCamFunction() : base()
        {
        }

        /// <summary>
        /// Throws ArgumentException when no records exist for socketNumber. Otherwise each record
        /// adds one mask to the left-to-right entry and one to the right-to-left entry for its
        /// system and bed.
        /// </summary>
        public McAttribCamFunction(Lanvemex.Components.Data.PatternData.Machine.MachineDataBase machineData, int socketNumber, Lanvemex.Vision.DataContracts.Machine.Advanced.QID interruptControlData)
        {
            this.interruptControlData = interruptControlData;
            // Each socket has one record per knitting system and needle bed. Each record gives two
            // entries, one per carriage direction, keyed by CamFunction.ZA.
            string text = "SELECT * FROM McAttribCamFunction WHERE SocketNumber = " + socketNumber.ToString();
            // The query text and machineData are passed to ZHO.J. The resulting sequence is
            // enumerated twice, once by Any and once by the foreach below.
            System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Machine.DatabaseRecord> source = ZHO.J(machineData, text);
            if (!System.Linq.Enumerable.Any<Lanvemex.Components.Data.PatternData.Machine.DatabaseRecord>(source))
            {
                throw new System.ArgumentException("An interrupt control socket is required for the given socket number: " + socketNumber.ToString());
            }
            foreach (Lanvemex.Components.Data.PatternData.Machine.DatabaseRecord databaseRecord in source)
            {
                // SystemNumber and NeedleBed are narrowed to byte before the enum cast, so the
                // stored values must fit that range.
                Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem knittingSystem = (Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem)((byte)NHO.J(databaseRecord, "SystemNumber"));
                Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed = (Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed)((byte)NHO.J(databaseRecord, "NeedleBed"));
                Lanvemex.Components.Data.PatternData.Machine.SysFunction leftDirValidMask = (Lanvemex.Components.Data.PatternData.Machine.SysFunction)NHO.J(databaseRecord, "LeftDirValidMask");
                Lanvemex.Components.Data.PatternData.Machine.SysFunction rightDirValidMask = (Lanvemex.Components.Data.PatternData.Machine.SysFunction)YCO.J(databaseRecord, "RightDirValidMask");
                // These are two keys for the same system and bed that differ only in carriage
                // direction, so one record always touches exactly two dictionary entries.
                int key = CamFunction.GetKey(knittingSystem, needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection.LeftToRight);
                int key2 = CamFunction.GetKey(knittingSystem, needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection.RightToLeft);
                CamFunction yFD;
                // An entry is created with its key passed to DCO.J only the first time a key is
                // seen. A later record with the same system and bed reuses the entry, and the
                // ACO.J call below is applied to it again.
                if (!this.validCamFunctions.camFunctions.TryGetValue(key, out yFD))
                {
                    yFD = new CamFunction();
                    DCO.J(yFD, key);
                    this.validCamFunctions.camFunctions[key] = yFD;
                }
                CamFunction yFD2;
                if (!this.validCamFunctions.camFunctions.TryGetValue(key2, out yFD2))
                {
                    yFD2 = new CamFunction();
                    DCO.J(yFD2, key2);
                    this.validCamFunctions.camFunctions[key2] = yFD2;
                }
                ACO.J(yFD, leftDirValidMask);
                ACO.J(yFD2, rightDirValidMask);
            }
            // Copies the valid set into the current set, so a newly built instance starts with
            // current equal to valid and with hasChanges true.
            this.InitCamFunctions();
        }

        public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties>> DataChanged
        {
            add
            {
                this.dataChanged.Add(value);
            }
            remove
            {
                this.dataChanged.Remove(value);
            }
        }

        /// <summary>
        /// The setter acts only on a real change. For example, when the first SetCamFunction call
        /// moves the value from false to true, a HasClientData task with old value false and new
        /// value true is recorded and the event fires. Later calls that set true do nothing.
        /// </summary>
        private bool HasChanges
        {
            get
            {
                return this.hasChanges;
            }
            set
            {
                if (this.hasChanges != value)
                {
                    // The old and new values are passed explicitly, so the task does not depend on
                    // when the field is assigned below.
                    this.AddDataTask<bool>(this.hasChanges, value, Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.HasClientData);
                    Lanvemex.Components.Infrastructure.WeakEvent changedEvent = this.dataChanged;
                    object[] array = new object[2];
                    array[0] = this;
                    array[1] = EHO.J(Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.HasClientData);
                    // Handlers run before the field is assigned, so a handler that reads
                    // HasChanges still sees the old value.
                    NNR.J(changedEvent, array);
                    this.hasChanges = value;
                }
            }
        }

        /// <summary>
        /// Discards every edit in the current set and refills it from the valid set, one ZCO.J
        /// result per valid entry. The field is set directly here, so no HasClientData task is
        /// recorded and DataChanged is not raised.
        /// </summary>
        public void InitCamFunctions()
        {
            this.currentCamFunctions.camFunctions.Clear();
            this.hasChanges = true;
            foreach (System.Collections.Generic.KeyValuePair<int, CamFunction> current in this.validCamFunctions.camFunctions)
            {
                this.currentCamFunctions.camFunctions.Add(current.Key, ZCO.J(current.Value));
            }
        }

        public void CopyToCamFunctions(Lanvemex.Components.Data.PatternData.Machine.IMcAttribCamFunction camFunctions)
        {
            // The cast throws InvalidCastException when the argument is another
            // IMcAttribCamFunction implementation. A null argument passes the cast and then fails
            // on the next line.
            McAttribCamFunction target = (McAttribCamFunction)camFunctions;
            // The target's current set is replaced rather than merged, and it takes this
            // instance's hasChanges value, so a following Save on the target behaves like one on
            // this instance.
            target.currentCamFunctions.camFunctions.Clear();
            target.hasChanges = this.hasChanges;
            foreach (System.Collections.Generic.KeyValuePair<int, CamFunction> current in this.currentCamFunctions.camFunctions)
            {
                target.currentCamFunctions.camFunctions.Add(current.Key, ZCO.J(current.Value));
            }
        }

        /// <summary>
        /// Reads from the current set. It returns null, not an empty sequence, when no entry exists
        /// for the key.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Machine.SysFunction> PossibleCamFunctions(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection carriageDirection)
        {
            int key = CamFunction.GetKey(systemNumber, needleBed, carriageDirection);
            CamFunction yFD;
            if (this.currentCamFunctions.camFunctions.TryGetValue(key, out yFD))
            {
                return QCO.J(yFD);
            }
            return null;
        }

        /// <summary>
        /// This mirrors PossibleCamFunctions but reads the valid set loaded by the constructor, so
        /// later edits do not affect the result.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Machine.SysFunction> ValidCamFunctions(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection carriageDirection)
        {
            int key = CamFunction.GetKey(systemNumber, needleBed, carriageDirection);
            CamFunction yFD;
            if (this.validCamFunctions.camFunctions.TryGetValue(key, out yFD))
            {
                return QCO.J(yFD);
            }
            return null;
        }

        /// <summary>
        /// Tests only whether an entry exists for the key, not what the entry holds. An entry
        /// created by SetCamFunction with an empty sequence still counts.
        /// </summary>
        public bool HasCamFunctions(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection carriageDirection)
        {
            int key = CamFunction.GetKey(systemNumber, needleBed, carriageDirection);
            return this.currentCamFunctions.camFunctions.ContainsKey(key);
        }

        /// <summary>
        /// This is a linear scan that stops at the first entry whose KCO.J value equals
        /// systemNumber. It returns false when the current set is empty.
        /// </summary>
        public bool HasCamFunctions(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber)
        {
            foreach (System.Collections.Generic.KeyValuePair<int, CamFunction> current in this.currentCamFunctions.camFunctions)
            {
                if (KCO.J(current.Value) == systemNumber)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasCamFunction(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection carriageDirection, Lanvemex.Components.Data.PatternData.Machine.SysFunction camFunction)
        {
            int key = CamFunction.GetKey(systemNumber, needleBed, carriageDirection);
            CamFunction yFD;
            // The && short-circuits, so a missing key gives false without calling Contains.
            return this.currentCamFunctions.camFunctions.TryGetValue(key, out yFD) && yFD.Contains(camFunction);
        }

        /// <summary>
        /// A missing entry is created first, so this call can add keys that the valid set does not
        /// have. The steps then run in order: record an AddCamFunction task with the key and
        /// function pair as its first value, raise DataChanged, apply ACO.J, set HasChanges, and
        /// notify the presenter.
        /// </summary>
        public void SetCamFunction(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection carriageDirection, Lanvemex.Components.Data.PatternData.Machine.SysFunction camFunction)
        {
            int key = CamFunction.GetKey(systemNumber, needleBed, carriageDirection);
            CamFunction camFunctionSet;
            if (!this.currentCamFunctions.camFunctions.TryGetValue(key, out camFunctionSet))
            {
                camFunctionSet = new CamFunction();
                DCO.J(camFunctionSet, key);
                this.currentCamFunctions.camFunctions[key] = camFunctionSet;
            }
            this.AddDataTask(
                new System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>(key, camFunction),
                default(System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>), Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.AddCamFunction);
            Lanvemex.Components.Infrastructure.WeakEvent changedEvent = this.dataChanged;
            object[] array = new object[2];
            array[0] = this;
            array[1] = UCO.J(Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.AddCamFunction);
            NNR.J(changedEvent, array);
            ACO.J(camFunctionSet, camFunction);
            // This goes through the property, so a HasClientData task and a second event are added
            // only when hasChanges was false before the call.
            this.HasChanges = true;
            this.NotifyPresenter();
        }

        /// <summary>
        /// The entry is created even when camFunctions is empty. An empty sequence therefore still
        /// adds the key, sets HasChanges and notifies the presenter. Each item, duplicates
        /// included, gets its own task and event.
        /// </summary>
        public void SetCamFunction(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection carriageDirection, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Machine.SysFunction> camFunctions)
        {
            int key = CamFunction.GetKey(systemNumber, needleBed, carriageDirection);
            CamFunction camFunctionSet;
            if (!this.currentCamFunctions.camFunctions.TryGetValue(key, out camFunctionSet))
            {
                camFunctionSet = new CamFunction();
                DCO.J(camFunctionSet, key);
                this.currentCamFunctions.camFunctions[key] = camFunctionSet;
            }
            foreach (Lanvemex.Components.Data.PatternData.Machine.SysFunction current in camFunctions)
            {
                this.AddDataTask(
                    new System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>(key, current),
                    default(System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>), Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.AddCamFunction);
                Lanvemex.Components.Infrastructure.WeakEvent changedEvent = this.dataChanged;
                object[] array = new object[2];
                array[0] = this;
                array[1] = UCO.J(Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.AddCamFunction);
                NNR.J(changedEvent, array);
                ACO.J(camFunctionSet, current);
            }
            this.HasChanges = true;
            this.NotifyPresenter();
        }

        /// <summary>
        /// Nothing happens unless the key exists and WPO.J returns true. In that case the steps run
        /// in order: record a RemoveCamFunction task, raise the event, notify the presenter, then
        /// set the field directly, which records no HasClientData task.
        /// </summary>
        public void RemoveCamFunction(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection carriageDirection, Lanvemex.Components.Data.PatternData.Machine.SysFunction camFunction)
        {
            int key = CamFunction.GetKey(systemNumber, needleBed, carriageDirection);
            CamFunction yFD;
            if (this.currentCamFunctions.camFunctions.TryGetValue(key, out yFD) && WPO.J(yFD, camFunction))
            {
                this.AddDataTask(
                    new System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>(key, camFunction),
                    default(System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>), Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.RemoveCamFunction);
                Lanvemex.Components.Infrastructure.WeakEvent changedEvent = this.dataChanged;
                object[] array = new object[2];
                array[0] = this;
                array[1] = UCO.J(Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.RemoveCamFunction);
                NNR.J(changedEvent, array);
                this.NotifyPresenter();
                this.hasChanges = true;
            }
        }

        /// <summary>
        /// A task and an event are produced for every item in camFunctions, whatever WPO.J returns
        /// for it. The presenter is notified and hasChanges set only when at least one WPO.J call
        /// returned true.
        /// </summary>
        public void RemoveCamFunction(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem systemNumber, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed needleBed, Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection carriageDirection, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Machine.SysFunction> camFunctions)
        {
            int key = CamFunction.GetKey(systemNumber, needleBed, carriageDirection);
            CamFunction yFD;
            if (this.currentCamFunctions.camFunctions.TryGetValue(key, out yFD))
            {
                bool flag = false;
                foreach (Lanvemex.Components.Data.PatternData.Machine.SysFunction current in camFunctions)
                {
                    this.AddDataTask(
                        new System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>(key, current),
                        default(System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>), Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.RemoveCamFunction);
                    Lanvemex.Components.Infrastructure.WeakEvent changedEvent = this.dataChanged;
                    object[] array = new object[2];
                    array[0] = this;
                    array[1] = UCO.J(Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.RemoveCamFunction);
                    NNR.J(changedEvent, array);
                    // The flag accumulates across the loop. For example, if three items give
                    // false, true and false, the flag ends as true and the block below runs once.
                    flag = WPO.J(yFD, current) | flag;
                }
                if (flag)
                {
                    this.NotifyPresenter();
                    this.hasChanges = true;
                }
            }
        }

        /// <summary>
        /// Each link in the chain (interruptControlData, its MachineSystem, and the presenter from
        /// GCO.J) is checked for null. A missing link silently skips the call to LOX.J.
        /// </summary>
        private void NotifyPresenter()
        {
            if (this.interruptControlData != null)
            {
                Lanvemex.Components.Data.PatternData.Machine.MachineData owner = this.interruptControlData.MachineSystem;
                if (owner != null)
                {
                    Lanvemex.Components.Data.PatternData.Machine.IMachineDataPresenter presenter = GCO.J(owner);
                    if (presenter != null)
                    {
                        LOX.J(presenter);
                    }
                }
            }
        }

        /// <summary>
        /// Undo reverses a task and Redo repeats it: an undone AddCamFunction removes the function,
        /// and an undone RemoveCamFunction sets it, while redo does the opposite. A HasClientData
        /// task assigns the stored bool through the property. Any other process type does nothing.
        /// </summary>
        public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
        {
            // The 'as' cast yields null when the task's value is not a boxed
            // CamFunctionProperties, so tasks that belong to other objects are ignored here.
            System.Nullable<Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties> nullable = (object)STQ.J(dataTaskRef) as System.Nullable<Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties>;
            if (!nullable.HasValue)
            {
                return;
            }
            if (processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo)
            {
                if (nullable.Value == Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.HasClientData)
                {
                    // The assignment goes through the property, so it can record another task and
                    // raise DataChanged when the value changes.
                    this.HasChanges = PNQ.J((Lanvemex.Components.Data.IDataTaskRef<bool>)dataTaskRef);
                }
                else if (nullable.Value == Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.AddCamFunction || nullable.Value == Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.RemoveCamFunction)
                {
                    System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction> entry = YPO.J((Lanvemex.Components.Data.IDataTaskRef<System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>>)dataTaskRef);
                    // The stored key is put into a temporary CamFunction only so that KCO, PPO and CPO can
                    // read system, bed and direction back out of it.
                    CamFunction keyHolder = new CamFunction();
                    DCO.J(keyHolder, entry.Key);
                    Lanvemex.Components.Data.PatternData.Machine.SysFunction value = entry.Value;
                    if (nullable.Value == Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.AddCamFunction)
                    {
                        // Replaying runs through the public editing methods, so their own tasks,
                        // events and presenter notification run during undo as well.
                        this.RemoveCamFunction(KCO.J(keyHolder), PPO.J(keyHolder), CPO.J(keyHolder), value);
                    }
                    else
                    {
                        this.SetCamFunction(KCO.J(keyHolder), PPO.J(keyHolder), CPO.J(keyHolder), value);
                    }
                }
            }
            // This is a separate if, not an else-if. Undo and Redo are different values, so at
            // most one of the two blocks runs per call.
            if (processType == Lanvemex.Components.Data.PatternData.ProcessType.Redo)
            {
                if (nullable.Value == Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.HasClientData)
                {
                    this.HasChanges = ANQ.J((Lanvemex.Components.Data.IDataTaskRef<bool>)dataTaskRef);
                }
                else if (nullable.Value == Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.AddCamFunction || nullable.Value == Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.RemoveCamFunction)
                {
                    System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction> entry = YPO.J((Lanvemex.Components.Data.IDataTaskRef<System.Collections.Generic.KeyValuePair<int, Lanvemex.Components.Data.PatternData.Machine.SysFunction>>)dataTaskRef);
                    CamFunction keyHolder = new CamFunction();
                    DCO.J(keyHolder, entry.Key);
                    Lanvemex.Components.Data.PatternData.Machine.SysFunction value = entry.Value;
                    if (nullable.Value == Lanvemex.Components.Data.PatternData.Machine.CamFunctionProperties.AddCamFunction)
                    {
                        this.SetCamFunction(KCO.J(keyHolder), PPO.J(keyHolder), CPO.J(keyHolder), value);
                    }
                    else
                    {
                        this.RemoveCamFunction(KCO.J(keyHolder), PPO.J(keyHolder), CPO.J(keyHolder), value);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when TransactionManager.Instance is null. Otherwise this instance, the two
        /// values and the property are handed to the manager.
        /// </summary>
        protected void AddDataTask<T>(T oldValue, T newValue, System.Enum property)
        {
            Lanvemex.Components.Data.ITransactionManager instance = Lanvemex.Components.Data.TransactionManager.Instance;
            if (instance != null)
            {
                instance.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, property);
            }
        }

        /// <summary>
        /// ZZQ.J supplies the schema's number for UOV.CamFunctions. A value of 0 returns null
        /// without touching targetNode, 1 uses the layout below, and any other value throws
        /// InvalidOperationException naming this type and the number.
        /// </summary>
        public System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            int num = ZZQ.J(schema, UOV.CamFunctions);
            if (num != 0)
            {
                if (num == 1)
                {
                    // When hasChanges is false, nothing is written, not even the a0 version. The
                    // caller then gets null back unless targetNode already held content.
                    if (this.hasChanges)
                    {
                        EIA.J(targetNode, McAttribCamFunction.StorageName.a0, num);
                        foreach (System.Collections.Generic.KeyValuePair<int, CamFunction> current in this.currentCamFunctions.camFunctions)
                        {
                            // Each entry becomes one n0 element carrying its dictionary key under
                            // v and holding an s0 child that is passed to CreateElement. Load
                            // later reads v back as an attribute.
                            System.Xml.Linq.XElement xElement = new System.Xml.Linq.XElement(JCY.J(McAttribCamFunction.StorageName.n0.ToString()));
                            EIA.J(xElement, McAttribCamFunction.StorageName.v, current.Key);
                            System.Xml.Linq.XElement content = new System.Xml.Linq.XElement(JCY.J(McAttribCamFunction.StorageName.s0.ToString()));
                            System.Xml.Linq.XElement x = current.Value.CreateElement(schema, content);
                            xElement.Add(content);
                            targetNode.Add(xElement);
                        }
                    }
                }
                else
                {
                    throw new System.InvalidOperationException(this.GetType().ToString() + ".Save: " + num.ToString());
                }
                // Returns null when targetNode ends up with no attributes and no elements. For
                // example, with hasChanges false and an empty node passed in, the result is null.
                if (!targetNode.HasAttributes)
                {
                    if (!targetNode.HasElements)
                    {
                        return null;
                    }
                }
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Returns true when the a0 version is missing or unsupported, leaving the current set
        /// untouched. It returns false only when an n0 element lacks s0 or FillFrom rejects it.
        /// </summary>
        public bool Load(System.Xml.Linq.XElement node)
        {
            System.Nullable<int> version = EIA.J(node, McAttribCamFunction.StorageName.a0);
            if (version.HasValue)
            {
                if (version.Value == 1)
                {
                    // Loaded entries are added to the current set without clearing it first, and a
                    // repeated key replaces the earlier entry.
                    foreach (System.Xml.Linq.XElement current in node.Elements())
                    {
                        McAttribCamFunction.StorageName storageName;
                        // Enum.TryParse is case-sensitive here, so a child whose name differs only
                        // in case is reported as UnknownElement.
                        if (!System.Enum.TryParse<McAttribCamFunction.StorageName>(current.Name.LocalName, out storageName))
                        {
                            EZQ.J(node.Name.LocalName, current.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.UnknownElement);
                        }
                        else if (storageName == McAttribCamFunction.StorageName.n0)
                        {
                            CamFunction camFunctionSet = new CamFunction();
                            System.Xml.Linq.XElement xElement = current.Element(JCY.J(McAttribCamFunction.StorageName.s0.ToString()));
                            // The method stops at the first bad entry, and the entries read before
                            // it stay in the current set.
                            if (xElement == null || !camFunctionSet.FillFrom(xElement))
                            {
                                return false;
                            }
                            // This is set before the key is checked, so an n0 element without v
                            // still marks the data as changed even though its set is discarded.
                            this.hasChanges = true;
                            System.Nullable<int> key = (int?)current.Attribute(JCY.J(McAttribCamFunction.StorageName.v.ToString()));
                            if (key.HasValue)
                            {
                                this.currentCamFunctions.camFunctions[key.Value] = camFunctionSet;
                            }
                        }
                        else
                        {
                            // Children named a0, s0 or v at this level match an enum member but
                            // are reported as ignored rather than read.
                            EZQ.J(node.Name.LocalName, storageName.ToString(), Lanvemex.Components.Data.PatternData.FileReport.WarningType.IgnoredElement);
                        }
                    }
                }
                else
                {
                    // Only version 1 is read. Any other version is reported as UnsupportedVersion
                    // and its children are skipped.
                    TCY.J(node.Name.LocalName, "Unsupported version", Lanvemex.Components.Data.PatternData.FileReport.ErrorType.UnsupportedVersion, true);
                }
            }
            return true;
        }

        /// <summary>
        /// Maps each CamFunction.GetKey value to the cam function set chosen for that system, bed
        /// and direction.
        /// </summary>
        internal sealed class CurrentCamFunctionData
        {
            public System.Collections.Generic.Dictionary<int, CamFunction> camFunctions = new System.Collections.Generic.Dictionary<int, CamFunction>();
        }

        /// <summary>
        /// Uses the same key scheme as CurrentCamFunctionData, which lets InitCamFunctions copy
        /// entries across under the same keys.
        /// </summary>
        internal sealed class ValidCamFunctionData
        {
            public System.Collections.Generic.Dictionary<int, CamFunction> camFunctions = new System.Collections.Generic.Dictionary<int, CamFunction>();
        }
    }
}
