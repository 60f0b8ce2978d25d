/*
 * Holds the technic state of one design region and persists it. Every Find method resolves its
 * result through the parent region, so that region must be assigned before any of them is called.
 * Save and Load write and read a versioned XML node. The node carries the error, user-change and
 * out-of-date flags plus a TechnicPath child that is handed to the base class. Load raises
 * MachineSignalForwarded for its whole run, which makes SetModified return at once, so restored
 * flags do not count as user edits. Undo and redo restore IsCompleteAndValid or IsError from
 * recorded change arguments.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    using A;
    using Lanvemex;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Config;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.ExtensionMethods;
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using StateDataBase = A.StateDataBase;

    internal sealed class TechnicStateData : StateDataBase, ITechnicStateData, IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>
    {
        private bool isModifiedByUser;
        private bool isOutOfDate;
        private bool isCompleteAndValid;
        private bool isError;
        /// <summary>
        /// Owning region. The Find methods, StateFileName and SanityCheckDesign dereference it
        /// without a null check, so they throw until ParentRegion is set; only SetModified
        /// tolerates null.
        /// </summary>
        private IDesignRegionData parentRegion;

        /// <summary>
        /// Pattern data and the knitting-elements presenter are the same Presenter object of the
        /// region's source state, and machine data and tables are read from that presenter.
        /// </summary>
        public override IPatternData FindPatternData()
        {
            return this.parentRegion.SourceState.Presenter;
        }

        public override IMachineData FindMachineData()
        {
            return this.parentRegion.SourceState.Presenter.MachineData;
        }

        public override IConfigurationData FindConfigurationData()
        {
            return this.parentRegion.Configuration;
        }

        public override ITableData FindTableData()
        {
            return this.parentRegion.SourceState.Presenter.Tables;
        }

        public override ITableData FindTableData(TableKind kind)
        {
            return this.parentRegion.SourceState.Presenter.Tables;
        }

        public override IKnittingElementsDataPresenter FindKnittingElementsDataPresenter()
        {
            return this.parentRegion.SourceState.Presenter;
        }

        /// <summary>
        /// These four flags are plain storage with no notification or side effects. Undo and redo
        /// restore IsCompleteAndValid and IsError, and Load restores IsError, IsModifiedByUser and
        /// IsOutOfDate.
        /// </summary>
        public bool IsCompleteAndValid
        {
            get
            {
                return this.isCompleteAndValid;
            }
            set
            {
                this.isCompleteAndValid = value;
            }
        }

        public bool IsError
        {
            get
            {
                return this.isError;
            }
            set
            {
                this.isError = value;
            }
        }

        public bool IsModifiedByUser
        {
            get
            {
                return this.isModifiedByUser;
            }
            set
            {
                this.isModifiedByUser = value;
            }
        }

        public bool IsOutOfDate
        {
            get
            {
                return this.isOutOfDate;
            }
            set
            {
                this.isOutOfDate = value;
            }
        }

        /// <summary>
        /// Set once a yarn dependency (YC, YC track, YDI) of the region changed: the shape is to be
        /// adapted again (RegionService).
        /// </summary>
        public bool ShapeAdaptationDone { get; set; }

        /// <summary>
        /// The region's YD and YG data are invalid once a yarn dependency marked the shape
        /// adaptation (RegionService skips such regions).
        /// </summary>
        public bool IsYdAndYgInvalid()
        {
            return this.ShapeAdaptationDone;
        }

        /// <summary>
        /// Whether the technic state forces radial knitting: it holds no such setting, so never.
        /// </summary>
        public bool ForceRadialKnitting()
        {
            return false;
        }

        /// <summary>
        /// Casts the base metadata, so it throws InvalidCastException if the base holds metadata of
        /// another type; the explicit IMetaDataPresenter member below returns it uncast.
        /// </summary>
        public ITechnicStateDataMetaData MetaData
        {
            get
            {
                return (ITechnicStateDataMetaData) base.MetaData;
            }
        }

        public IDesignRegionData ParentRegion
        {
            get
            {
                return this.parentRegion;
            }
            set
            {
                this.parentRegion = value;
            }
        }

        IMetaData IMetaDataPresenter.MetaData
        {
            get
            {
                return base.MetaData;
            }
        }

        public override StateKind StateKind
        {
            get
            {
                return StateKind.Technic;
            }
        }

        /// <summary>
        /// Replays the recorded NewValue onto the TechnicStateData named by the task item, which
        /// need not be this instance. Only Changed items whose MetaDataChangeArgs name the
        /// _stateDataChangedMessage member are handled, and any other change kind falls through the
        /// switch untouched.
        /// </summary>
        public override void HandleRedoOperation(ITaskItemDataBase taskItemBase)
        {
            base.HandleRedoOperation(taskItemBase);
            ITaskItemDataObject obj2 = taskItemBase as ITaskItemDataObject;
            if (obj2 != null)
            {
                TechnicStateData data = obj2.Reference as TechnicStateData;
                if ((data != null) && (obj2.Type == TransactionModification.Changed))
                {
                    // FirstOrDefault yields null when no MetaDataChangeArgs is present; the
                    // null-conditional comparison then fails and nothing is applied.
                    MetaDataChangeArgs taskItem = obj2.Parameters.OfType<MetaDataChangeArgs>().FirstOrDefault();
                    if (taskItem?.MemberCompleteName == "Lanvemex.Components.Data.PatternData.State.TechnicStateData::_stateDataChangedMessage")
                    {
                        TechnicStateDataChangedMessage.ChangeKind geometryRelevantChange = (TechnicStateDataChangedMessage.ChangeKind) taskItem.GetProperty("ChangedPatternData");
                        // The stored value must be a boxed bool for either case below; any other
                        // type makes the unboxing cast throw.
                        object obj3 = taskItem.GetProperty("NewValue");
                        switch (geometryRelevantChange)
                        {
                            case TechnicStateDataChangedMessage.ChangeKind.IncompleteRowsOrTablesRemoved:
                                data.IsCompleteAndValid = (bool) obj3;
                                return;

                            case TechnicStateDataChangedMessage.ChangeKind.GeometryRelevantChange:
                            {
                                bool flag = (bool) obj3;
                                data.IsError = flag;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of HandleRedoOperation that applies OldValue instead. An undo followed by a redo
        /// therefore returns the flag to the value recorded after the change.
        /// </summary>
        public override void HandleUndoOperation(ITaskItemDataBase taskItemBase)
        {
            base.HandleUndoOperation(taskItemBase);
            ITaskItemDataObject obj2 = taskItemBase as ITaskItemDataObject;
            if (obj2 != null)
            {
                TechnicStateData data = obj2.Reference as TechnicStateData;
                if ((data != null) && (obj2.Type == TransactionModification.Changed))
                {
                    MetaDataChangeArgs taskItem = obj2.Parameters.OfType<MetaDataChangeArgs>().FirstOrDefault();
                    if (taskItem?.MemberCompleteName == "Lanvemex.Components.Data.PatternData.State.TechnicStateData::_stateDataChangedMessage")
                    {
                        TechnicStateDataChangedMessage.ChangeKind geometryRelevantChange = (TechnicStateDataChangedMessage.ChangeKind) taskItem.GetProperty("ChangedPatternData");
                        object obj3 = taskItem.GetProperty("OldValue");
                        switch (geometryRelevantChange)
                        {
                            case TechnicStateDataChangedMessage.ChangeKind.IncompleteRowsOrTablesRemoved:
                                data.IsCompleteAndValid = (bool) obj3;
                                return;

                            case TechnicStateDataChangedMessage.ChangeKind.GeometryRelevantChange:
                            {
                                bool flag = (bool) obj3;
                                data.IsError = flag;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignored while MachineSignalForwarded is set, as it is during Load. The user flag is
        /// raised only inside an open transaction, but the parent region is notified either way,
        /// and a null parent is skipped.
        /// </summary>
        public override void SetModified()
        {
            if (!base.MachineSignalForwarded)
            {
                if (TransactionManager.Instance.IsTransactionOpened)
                {
                    this.isModifiedByUser = true;
                }
                this.parentRegion?.SetModified();
            }
        }

        /// <summary>
        /// Both indices must resolve to RowData instances: another IRowData implementation or a
        /// missing row makes the cast or SwapWith throw. The swap happens even when no change set
        /// is pending.
        /// </summary>
        public void ExchangeRows(int firstRowIndex, int secondRowIndex)
        {
            RowData data = (RowData)base.GetRowByIndex(firstRowIndex);
            RowData obj3 = (RowData)base.GetRowByIndex(secondRowIndex);
            data.SwapWith(obj3);
            // With a pending change set, the swap is recorded as both a geometry-relevant change
            // and an incomplete-rows change. The kinds are OR-ed into whatever the set already
            // holds.
            if (this.PendingChanges != null)
            {
                this.PendingChanges.Kind |= StateDataChangedMessage.ChangeKind.GeometryRelevantChange;
                this.PendingChanges.Kind |= StateDataChangedMessage.ChangeKind.IncompleteRowsOrTablesRemoved;
                bool mustUpdClearingStitchsCount = this.PendingChanges.ChangedRows.Contains(firstRowIndex);
                bool flag = this.PendingChanges.ChangedRows.Contains(secondRowIndex);
                ((((ControlDataKind[]) Enum.GetValues(typeof(ControlDataKind))).Where<ControlDataKind>(delegate (ControlDataKind m) {
                    if (m != ControlDataKind.LastStitchID)
                    {
                        return m == ControlDataKind.NextStitchID;
                    }
                    return true;
                }))).ForEach<ControlDataKind>(new Action<ControlDataKind>(this.ActionFunc));
                ((NeedleDataKind[]) Enum.GetValues(typeof(NeedleDataKind))).ForEach<NeedleDataKind>(new Action<NeedleDataKind>(this.ActionFunc));
            }
        }

        /// <summary>
        /// Writes nothing and returns null when the schema asks for version 0x10001. Any other
        /// version gets the Version attribute, but the flags and the TechnicPath child from
        /// base.Save are added only for 0x10726, which is also the only version Load reads. For
        /// example, version 0x10500 yields a node holding just Version.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int num = schema.GetVersion(StorageComponent.TechnicStateData);
            if (num != 0x10001)
            {
                targetNode.SetAttribute(Serie.Version, num);
                if (num == 0x10726)
                {
                    targetNode.SetAttribute(Serie.IsError, this.IsError);
                    targetNode.SetAttribute(Serie.IsChanged, this.IsModifiedByUser);
                    targetNode.SetAttribute(Serie.IsOutOfDate, this.IsOutOfDate);
                    targetNode.Add(base.Save(schema, new XElement(Serie.TechnicPath.ToString())));
                }
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Joins the working directory, a fixed constant, the parent region's Id and a second
        /// constant with no separator added here. A null ParentRegion throws.
        /// </summary>
        protected override string StateFileName(string workingDirectory)
        {
            return string.Concat(
                    workingDirectory,
                    global::Lanvemex.Components.AR.Pattern.State.MagicValues.Magic216953,
                    ParentRegion.Id,
                    global::Lanvemex.Components.AR.Pattern.State.MagicValues.Magic177612);
        }

        /// <summary>
        /// MachineSignalForwarded stays true until each return, so any SetModified call made while
        /// loading returns at once; every exit path resets it to false.
        /// </summary>
        public override bool Load(XElement node)
        {
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            base.MachineSignalForwarded = true;
            int? nullable = node.GetIntAttribute(Serie.Version);
            // A node without a Version attribute is accepted as empty: nothing is read and true is
            // returned.
            if (nullable == null)
            {
                base.MachineSignalForwarded = false;
                return true;
            }
            // Any other version is reported as a mismatch but still returns true, leaving the
            // current flags unchanged.
            if (nullable.Value != 0x10726)
            {
                FileReport.AddError(node.Name.LocalName, "Identifier", ErrorType.VersionMismatch, true);
                base.MachineSignalForwarded = false;
                return true;
            }
            foreach (XAttribute attribute in node.Attributes())
            {
                Serie serie;
                // Attribute names are matched case-sensitively against Serie, and names that match
                // no member are skipped without a warning.
                if (Enum.TryParse<Serie>(attribute.Name.LocalName, false, out serie))
                {
                    switch (serie)
                    {
                        case Serie.Version:
                            continue;

                        case Serie.IsError:
                            if (bool.TryParse(attribute.Value, out flag2))
                            {
                                this.IsError = flag2;
                                continue;
                            }
                            // A value that bool.TryParse rejects, such as "yes", is reported and
                            // the flag keeps its prior value.
                            FileReport.AddError(node.Name.LocalName, serie, ErrorType.MissformatXmlNode, false);
                            continue;

                        case Serie.IsChanged:
                            if (bool.TryParse(attribute.Value, out flag3))
                            {
                                this.isModifiedByUser = flag3;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, serie, ErrorType.MissformatXmlNode, false);
                            continue;

                        case Serie.IsOutOfDate:
                            if (bool.TryParse(attribute.Value, out flag4))
                            {
                                this.isOutOfDate = flag4;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, serie, ErrorType.MissformatXmlNode, false);
                            continue;
                    }
                    // Reached only for a Serie name without a case above, which is TechnicPath
                    // given as an attribute.
                    FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName + "Attribute", WarningType.XmlNodeNotUsed);
                }
            }
            foreach (XElement element in node.Elements())
            {
                Serie serie2;
                // Unknown element names only produce a warning, while a known Serie name other
                // than TechnicPath is reported as a malformed node. A failing base load aborts the
                // whole load with false.
                if (!Enum.TryParse<Serie>(element.Name.LocalName, out serie2))
                {
                    FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.XmlNodeNotUsed);
                    continue;
                }
                if (serie2 == Serie.TechnicPath)
                {
                    if (!base.Load(element))
                    {
                        base.MachineSignalForwarded = false;
                        return false;
                    }
                    continue;
                }
                FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.MissformatXmlNode, false);
            }
            base.MachineSignalForwarded = false;
            return true;
        }

        private void ActionFunc(ControlDataKind dataKind)
        {
            bool flag = this.PendingChanges.ChangedControlData.Contains(dataKind);
        }

        private void ActionFunc(NeedleDataKind dataKind)
        {
            bool flag = this.PendingChanges.ChangedNeedleData.Contains(dataKind);
        }

        /// <summary>
        /// Label of the form PatternData/TechnicStateData[path], where path is the pattern's file
        /// path. Reaching the pattern requires the parent region.
        /// </summary>
        protected override string SanityCheckDesign
        {
            get
            {
                return string.Concat(new object[] { "PatternData/TechnicStateData[", this.FindPatternData().MetaData.FilePath, "]" });
            }
        }

        /// <summary>
        /// Member names are used as the literal XML attribute and element names on save and load,
        /// so renaming one changes the file format.
        /// </summary>
        private enum Serie
        {
            IsError,
            IsChanged,
            IsOutOfDate,
            TechnicPath,
            Version
        }
    }
}
