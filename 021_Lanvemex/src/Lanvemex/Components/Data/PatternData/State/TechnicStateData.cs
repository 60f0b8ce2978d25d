namespace Lanvemex.Components.Data.PatternData.State
{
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

    /// <summary>
    /// Technic state of a pattern. Flags live in plain fields, and only undo/redo of a recorded
    /// state-change message, Load and SetModified change them outside the public setters.
    /// </summary>
    internal sealed class TechnicStateData : StateDataBase, ITechnicStateData, IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>
    {
        private bool isModifiedByUser;
        private bool isOutOfDate;
        private bool isCompleteAndValid;
        private bool isError;
        private IDesignRegionData parentRegion;

        public override IPatternData FindPatternData()
        {
            return base.PatternDataObject.Pattern.PatternData;
        }

        public override IMachineData FindMachineData()
        {
            return base.PatternDataObject.Pattern.PatternData.Machine;
        }

        public override IConfigurationData FindConfigurationData()
        {
            return base.PatternDataObject.Configuration;
        }

        public override ITableData FindTableData()
        {
            return base.PatternDataObject.Pattern.PatternData.Tables;
        }

        /// <summary>
        /// The kind argument is ignored, so every table kind resolves to the same pattern table
        /// data.
        /// </summary>
        public override ITableData FindTableData(TableKind kind)
        {
            return base.PatternDataObject.Pattern.PatternData.Tables;
        }

        public override IKnittingElementsDataPresenter FindKnittingElementsDataPresenter()
        {
            return base.PatternDataObject.Pattern.PatternData;
        }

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
        }

        public bool IsOutOfDate
        {
            get
            {
                return this.isOutOfDate;
            }
        }

        public ITechnicStateDataMetaData MetaData
        {
            get
            {
                return (ITechnicStateDataMetaData) base.DataMetaData;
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
                return base.DataMetaData;
            }
        }

        public override StateKind StateKind
        {
            get
            {
                return StateKind.TechnicStateData;
            }
        }

        /// <summary>
        /// Redo reapplies the recorded "NewValue" to the owner named in the task item, which need
        /// not be this instance. Only Change transactions on the state-data message member are
        /// handled.
        /// </summary>
        public override void HandleRedoOperation(ITaskItemDataBase taskItemBase)
        {
            base.HandleRedoOperation(taskItemBase);
            ITaskItemDataObject obj2 = taskItemBase as ITaskItemDataObject;
            if (obj2 != null)
            {
                TechnicStateData data = obj2.Owner as TechnicStateData;
                if ((data != null) && (obj2.TransactionModification == TransactionModification.Change))
                {
                    MetaDataChangeArgs taskItem = obj2.TaskItem;
                    // The member name must match the recorded string exactly. If the member is
                    // renamed, undo and redo stop touching these flags without any error.
                    if (taskItem.MemberCompleteName == "Lanvemex.Components.Data.PatternData.State.TechnicStateData::_stateDataChangedMessage")
                    {
                        // ChangedPatternData is read as a single kind. A combined flag value
                        // matches neither case and is skipped.
                        TechnicStateDataChangedMessage.ChangeKind geometryRelevantChange = (TechnicStateDataChangedMessage.ChangeKind) taskItem.GetProperty("ChangedPatternData");
                        object obj3 = taskItem.GetProperty("NewValue");
                        switch (geometryRelevantChange)
                        {
                            // This kind maps to IsCompleteAndValid and GeometryRelevantChange maps
                            // to IsError. Undo uses the same mapping, so the two must stay in
                            // step.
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
        /// Undo mirrors redo but restores "OldValue". The unboxing cast throws if the recorded
        /// value is not a bool.
        /// </summary>
        public override void HandleUndoOperation(ITaskItemDataBase taskItemBase)
        {
            base.HandleUndoOperation(taskItemBase);
            ITaskItemDataObject obj2 = taskItemBase as ITaskItemDataObject;
            if (obj2 != null)
            {
                TechnicStateData data = obj2.Owner as TechnicStateData;
                if ((data != null) && (obj2.TransactionModification == TransactionModification.Change))
                {
                    MetaDataChangeArgs taskItem = obj2.TaskItem;
                    if (taskItem.MemberCompleteName == "Lanvemex.Components.Data.PatternData.State.TechnicStateData::_stateDataChangedMessage")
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
        /// Changes made while loading are ignored. The user flag is set only inside an open
        /// transaction, but the region is notified of any change outside initialization.
        /// </summary>
        public override void SetModified()
        {
            if (!base.IsInitializing)
            {
                if (TransactionManager.Instance.CurrentTransaction != null)
                {
                    this.isModifiedByUser = true;
                }
                DesignRegionData.NotifyLocalModification(this);
            }
        }

        /// <summary>
        /// Both indices must be valid for Rows, otherwise the indexer throws. Without a pending
        /// message the rows are swapped and nothing is recorded.
        /// </summary>
        public void ExchangeRows(int firstRowIndex, int secondRowIndex)
        {
            KnitRow data = base.Rows[firstRowIndex];
            KnitRow obj3 = base.Rows[secondRowIndex];
            data.Exchange(obj3);
            if (StateDataBase.MessageObj != null)
            {
                StateDataChangedMessage messageObj = StateDataBase.MessageObj;
                // A swap counts both as a geometry change and as a change to completeness, so both
                // kinds are added to the pending message.
                messageObj.ChangedPatternData |= StateDataChangedMessage.ChangeKind.GeometryRelevantChange;
                StateDataChangedMessage message2 = StateDataBase.MessageObj;
                message2.ChangedPatternData |= StateDataChangedMessage.ChangeKind.IncompleteRowsOrTablesRemoved;
                bool mustUpdClearingStitchsCount = StateDataBase.MessageObj.ChangedRows.ContainsKey(data.RowID);
                bool flag = StateDataBase.MessageObj.ChangedRows.ContainsKey(obj3.RowID);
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
        /// Schema version 0x10001 writes nothing and returns null. Any other version writes the
        /// version attribute, but the flags and path only for 0x10726, which is the only version
        /// Load accepts.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int num = schema.GetVersion(StorageSchemaPart.TechnicStateData);
            if (num != 0x10001)
            {
                // The version is written first so that Load can reject a mismatching node before
                // it reads anything else.
                targetNode.Attribute(Serie.Version, num);
                if (num == 0x10726)
                {
                    targetNode.Attribute(Serie.IsError, this.IsError);
                    targetNode.Attribute(Serie.IsChanged, this.IsModifiedByUser);
                    targetNode.Attribute(Serie.IsOutOfDate, this.IsOutOfDate);
                    targetNode.Add(base.SaveString(schema, new XElement(Serie.TechnicPath.ToString())));
                }
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Returns false only when the technic path fails to load. A missing version attribute, a
        /// version mismatch or a malformed attribute still returns true, with the problem recorded
        /// in the file report.
        /// </summary>
        public override bool Load(XElement node)
        {
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            // Every return path must reset IsInitializing. Otherwise later calls to SetModified
            // are silently ignored.
            base.IsInitializing = true;
            int? nullable = node.AttributeInt(Serie.Version);
            // A node without a version holds no technic data, for example one written by Save for
            // an older schema, so it is accepted unchanged.
            if (nullable == null)
            {
                base.IsInitializing = false;
                return true;
            }
            if (nullable.Value != 0x10726)
            {
                FileReport.AddError(node.Name.LocalName, "Identifier", ErrorType.VersionMismatch, true);
                base.IsInitializing = false;
                return true;
            }
            foreach (XAttribute attribute in node.Attributes())
            {
                Serie serie;
                // The match is case sensitive. Attributes that are not Serie names are skipped
                // without a warning, while a known name with no case, such as TechnicPath, raises
                // a warning.
                if (Enum.TryParse<Serie>(attribute.Name.LocalName, false, out serie))
                {
                    switch (serie)
                    {
                        case Serie.Version:
                            continue;

                        case Serie.IsError:
                            // A malformed bool leaves the current flag unchanged and is reported
                            // as a non-fatal exception.
                            if (attribute.Value.Bool(ref flag2))
                            {
                                this.IsError = flag2;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, serie, ErrorType.MissformatXmlNode, false);
                            continue;

                        case Serie.IsChanged:
                            if (attribute.Value.Bool(ref flag3))
                            {
                                // This writes the field directly. The property has no setter, and
                                // a loaded state should not count as a user edit.
                                this.isModifiedByUser = flag3;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, serie, ErrorType.MissformatXmlNode, false);
                            continue;

                        case Serie.IsOutOfDate:
                            if (attribute.Value.Bool(ref flag4))
                            {
                                this.isOutOfDate = flag4;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, serie, ErrorType.MissformatXmlNode, false);
                            continue;
                    }
                    FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName + "Attribute", WarningType.XmlNodeNotUsed);
                }
            }
            foreach (XElement element in node.Elements())
            {
                Serie serie2;
                if (!Enum.TryParse<Serie>(element.Name.LocalName, out serie2))
                {
                    FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.XmlNodeNotUsed);
                    continue;
                }
                if (serie2 == Serie.TechnicPath)
                {
                    if (!base.LoadString(element))
                    {
                        base.IsInitializing = false;
                        return false;
                    }
                    continue;
                }
                // Any known Serie name other than TechnicPath appearing as a child element is
                // reported as malformed.
                FileReport.AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.MissformatXmlNode, false);
            }
            base.IsInitializing = false;
            return true;
        }

        private void ActionFunc(ControlDataKind dataKind)
        {
            bool flag = StateDataBase.MessageObj.ChangedControlData.ContainsKey(dataKind);
        }

        private void ActionFunc(NeedleDataKind dataKind)
        {
            bool flag = StateDataBase.MessageObj.ChangedNeedleData.ContainsKey(dataKind);
        }

        /// <summary>
        /// Location label, for example "PatternData/TechnicStateData[file]". It is built from the
        /// pattern file name.
        /// </summary>
        protected override string SP
        {
            get
            {
                return string.Concat(new object[] { "PatternData/TechnicStateData[", base.PatternDataObject.PatternFileName, "]" });
            }
        }

        /// <summary>
        /// Member names double as XML attribute and element names, so renaming one breaks reading
        /// of saved files.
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
