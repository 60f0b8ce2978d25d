/*
 * Loads the allowed gauges for one machine id from the machine database, along with their
 * needle-hook gauges, their densities and the NPresolution value, and keeps a selected gauge id
 * and needle-hook gauge id on top of that reference data. The constructor fills mActual once and
 * seeds mUnmodified with the first gauge and its first needle-hook gauge. The derived properties
 * (needle count, density, gauge name, allowed needle-hook ids) are recomputed from the selection
 * on each read. Setters record an old/new pair with the TransactionManager, fire DataChanged and
 * set HasClientData, and Process replays those pairs for undo and redo. Save and Load move the
 * selection to and from XML attributes.
 */
namespace Lanvemex.Vision.Gauges
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Xml.Linq;
    using System.Collections;

    /// <summary>
    /// Read only DataTask.
    /// </summary>
    /// <remarks>
    /// This is a class, because this data task holds a lookup of derived data which should only exist one time per dalranix machine (McAttribGauges)
    /// </remarks>
    internal sealed class McAttribGauges : IMcAttribGauges, IDataContract, IDataContractRef
    {
        #region Fields

        /// <summary>
        /// Backing field of HasClientData; it stays false until a setter or Load assigns a
        /// selection, and Save writes nothing while it is false.
        /// </summary>
        private bool mIsDirty = false;

        /// <summary>
        /// Reference rows read from the database in the constructor; nothing in this class changes
        /// them afterwards.
        /// </summary>
        private readonly ReferenceDataAccepted mActual = new ReferenceDataAccepted();

        /// <summary>
        /// The current selection; the constructor seeds it directly without touching HasClientData,
        /// so the seeded values never count as client data.
        /// </summary>
        private readonly ReferenceData mUnmodified = new ReferenceData();

        private readonly WeakEvent mDataChanged = new WeakEvent();

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Leaves every list empty and the selection at 0, so NeedleCount reads 0, Density 0.0 and
        /// Gauge null, and both possible-id lists are empty.
        /// </summary>
        public McAttribGauges()
        {
        }

        /// <summary>
        /// The queries run in this order because the second and third are built from the ids the
        /// first one loaded; an ArgumentException is thrown when the machine has no gauge row or no
        /// MASCHINENDATEN row.
        /// </summary>
        public McAttribGauges(MachineDataBase dbMachineDef, int dalranixMachineId)
        {
            // Load possible gauges
            string query = @"SELECT " +
                            @"  KALIBRIERTE_AGTYPEN.[DALRANIX_MACHINE_ID], " +
                            @"  KALIBRIERTE_AGTYPEN.[KALIBRIERTE_AGTYPEN_ID], " +
                            @"  KALIBRIERTE_AGTYPEN.[AGTYPEN_ID], " +
                            @"  KALIBRIERTE_AGTYPEN.[NEEDLES_QTY], " +
                            @"  KALIBRIERTE_AGTYPEN.[NEEDLES_AB_LEFT] " +
                            @"FROM KALIBRIERTE_AGTYPEN " +
                            @"WHERE KALIBRIERTE_AGTYPEN.DALRANIX_MACHINE_ID = " + dalranixMachineId + @" ";

            var records = dbMachineDef.Execute(query);
            // The later IN lists and the First() that picks the default selection rely on at least
            // one gauge row, so an empty result stops construction here.
            if (!records.Any())
            {
                throw new ArgumentException(@"For DALRANIX machine " + dalranixMachineId + @" no possible gauges could be found!");
            }

            foreach (var record in records)
            {
                McAttribGaugesItem gaugeItem = new McAttribGaugesItem();

                gaugeItem.DalranixMachineId = record.GetInt(@"DALRANIX_MACHINE_ID");
                gaugeItem.MachineGaugeId = record.GetInt(@"KALIBRIERTE_AGTYPEN_ID");
                gaugeItem.GaugeId = record.GetInt(@"AGTYPEN_ID");
                gaugeItem.NeedleCount = record.GetInt(@"NEEDLES_QTY");
                gaugeItem.NeedleCountABLeft = record.GetInt(@"NEEDLES_AB_LEFT");

                mActual.gaugesList.Add(gaugeItem);
            }

            // Load possible needle hook gauges
            var queryBuilder = new System.Text.StringBuilder();
            // Restricts needle-hook rows to the machine gauge ids just loaded; for example, gauge
            // rows with KALIBRIERTE_AGTYPEN_ID 7 and 8 give "IN (7,8)".
            queryBuilder.Append(@"SELECT " +
                                @"  KALIBRIERTE_PLATINENAGTYPEN.[KALIBRIERTE_PLATINENAGTYPEN_ID], " +
                                @"  KALIBRIERTE_PLATINENAGTYPEN.[KALIBRIERTE_AGTYPEN_ID], " +
                                @"  KALIBRIERTE_PLATINENAGTYPEN.[AGTYPEN_ID], " +
                                @"  KALIBRIERTE_PLATINENAGTYPEN.[STICHLÄNGE] " +
                                @"FROM KALIBRIERTE_PLATINENAGTYPEN " +
                                @"WHERE KALIBRIERTE_PLATINENAGTYPEN.KALIBRIERTE_AGTYPEN_ID IN (" + string.Join(@",", mActual.gaugesList.Select(a => a.MachineGaugeId).ToArray()) + @") ");

            foreach (var record in dbMachineDef.Execute(queryBuilder.ToString()))
            {
                McAttribGaugesNeedleHookItem needleHookGaugeItem = new McAttribGaugesNeedleHookItem();

                needleHookGaugeItem.NeedleHookGaugeId = record.GetInt(@"KALIBRIERTE_PLATINENAGTYPEN_ID");
                needleHookGaugeItem.MachineGaugeId = record.GetInt(@"KALIBRIERTE_AGTYPEN_ID");
                needleHookGaugeItem.GaugeId = record.GetInt(@"AGTYPEN_ID");
                needleHookGaugeItem.StitchLength = record.GetString(@"STICHLÄNGE");

                mActual.gaugesNeedleHookList.Add(needleHookGaugeItem);
            }

            // Load possible gauges densities
            var queryBuilder2 = new System.Text.StringBuilder();
            // Ordered by SORT so that, when several rows share a GaugeId, Density and Gauge return
            // the row with the lowest SORT.
            queryBuilder2.Append(@"SELECT " +
                                 @" [AGTYPEN_ID], " +
                                 @" [AGTYPEN], " +
                                 @" [NADELDICHTE_ge], " +
                                 @" [SORT] " +
                                 @"FROM [AGTYPEN] " +
                                 @"WHERE AGTYPEN.AGTYPEN_ID IN (" + string.Join(@",", mActual.gaugesList.Select(a => a.GaugeId).ToArray()) + @") " +
                                 @"ORDER BY SORT ASC");

            foreach (var record in dbMachineDef.Execute(queryBuilder2.ToString()))
            {
                McAttribGaugesDensityItem gaugeDensityItem = new McAttribGaugesDensityItem();

                gaugeDensityItem.GaugeId = record.GetInt(@"AGTYPEN_ID");
                gaugeDensityItem.Gauge = record.GetString(@"AGTYPEN");
                gaugeDensityItem.NeedleDensity = record.GetDouble(@"NADELDICHTE_ge");
                gaugeDensityItem.SortOrderId = record.GetInt(@"SORT");

                mActual.gaugesDensityList.Add(gaugeDensityItem);
            }


            // Load resolution
            string resolutionQuery = @"SELECT " +
                                     @" [NPposX], " +
                                     @" [NPposY], " +
                                     @" [NPwidth], " +
                                     @" [NPheight], " +
                                     @" [NPresolution] " +
                                     @"FROM [MASCHINENDATEN] " +
                                     @"WHERE MASCHINENDATEN.DALRANIX_MACHINE_ID = " + dalranixMachineId + @" ";
            IEnumerable<DatabaseRecord> resolutionRecords = dbMachineDef.Execute(resolutionQuery);
            if (!resolutionRecords.Any())
            {
                throw new ArgumentException(@"For DALRANIX machine " + dalranixMachineId + @" no possible gauges could be found!");
            }
            else
            {
                // If several rows match, only the first row's NPresolution is used.
                mActual.npResolution = resolutionRecords.First().GetDouble(@"NPresolution");
            }


            // The default selection is the first gauge row plus the first needle-hook row whose
            // machine gauge id equals that row's; First throws InvalidOperationException when no
            // needle-hook row belongs to the first gauge.
            int machineGaugeId = mActual.gaugesList.First().MachineGaugeId;
            mUnmodified.gaugeId = mActual.gaugesList.First().GaugeId;
            mUnmodified.needleHookGaugeId = mActual.gaugesNeedleHookList.First(a => a.MachineGaugeId == machineGaugeId).NeedleHookGaugeId;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after a change is recorded but before the backing field is updated, so a handler
        /// reading GaugeId or NeedleHookGaugeId during the event sees the old value; HasClientData
        /// changes raise it too.
        /// </summary>
        public event EventHandler<EventArgs<GaugeProperties>> DataChanged
        {
            add { mDataChanged.Add(value); }
            remove { mDataChanged.Remove(value); }
        }

        #endregion



        #region Public properties

        public double NPResolution
        {
            get { return mActual.npResolution; }
        }

        /// <summary>
        /// Stored as int but returned through a byte cast, so only the low eight bits are read
        /// back.
        /// </summary>
        public byte GaugeId
        {
            get { return (byte)mUnmodified.gaugeId; }
            set
            {
                // The equality shortcut applies only once client data exists; the first
                // assignment, even of the seeded value, is always recorded and marks
                // HasClientData.
                if (HasClientData)
                {
                    if (mUnmodified.gaugeId == value)
                        return;
                }

                // HandleChanges is instantiated with T = int because the byte value widens;
                // Process reads this property's entries as IDataTaskRef<int>.
                HandleChanges(mUnmodified.gaugeId, value, GaugeProperties.GaugeId);
                mDataChanged.FireEvent(this, new EventArgs<GaugeProperties>(GaugeProperties.GaugeId));

                mUnmodified.gaugeId = value;
                // Set after the gauge change, so its own old/new pair and event come after the
                // gauge ones; when the flag is already true this does nothing.
                HasClientData = true;
            }
        }

        /// <summary>
        /// Private flag saying whether the selection came from the client; it decides what Save
        /// writes, the setters' equality shortcut and the filter in PossibleNeedleHookGaugeIds.
        /// </summary>
        private bool HasClientData
        {
            get { return mIsDirty; }
            set
            {
                if (mIsDirty == value)
                    return;
                // Recorded as a bool pair, matching the IDataTaskRef<bool> cast in Process, so
                // undo can reset the flag.
                HandleChanges(mIsDirty, value, GaugeProperties.HasClientData);
                mDataChanged.FireEvent(this, new EventArgs<GaugeProperties>(GaugeProperties.HasClientData));
                mIsDirty = value;
            }
        }

        public int NeedleHookGaugeId
        {
            get
            {
                return mUnmodified.needleHookGaugeId;
            }
            // Accepts any int without looking it up in the needle-hook list; as with GaugeId, the
            // first assignment is always recorded.
            set
            {
                if (HasClientData)
                {
                    if (mUnmodified.needleHookGaugeId == value)
                        return;
                }

                HandleChanges(mUnmodified.needleHookGaugeId, value, GaugeProperties.NeedleHookGaugeId);
                mDataChanged.FireEvent(this, new EventArgs<GaugeProperties>(GaugeProperties.NeedleHookGaugeId));

                mUnmodified.needleHookGaugeId = value;
                HasClientData = true;
            }
        }

        /// <summary>
        /// Yields the loaded gauge rows in database order.
        /// </summary>
        public IEnumerable<IMcAttribGaugesItem> GaugesList
        {
            get { return mActual.gaugesList.AsEnumerable(); }
        }

        /// <summary>
        /// Finds the first gauge row whose GaugeId equals the selection and returns 0 when none
        /// does, for example after the parameterless constructor or after a GaugeId that was not
        /// loaded.
        /// </summary>
        public int NeedleCount
        {
            get
            {
                var gaugeItem = mActual.gaugesList.Where(MatchesGaugeId).FirstOrDefault();
                if (gaugeItem == null)
                {
                    return 0;
                }

                return gaugeItem.NeedleCount;
            }
        }

        /// <summary>
        /// Same lookup on the density rows, which are in SORT order; it returns 0.0 when the
        /// selected gauge has no density row.
        /// </summary>
        public double Density
        {
            get
            {
                var densityItem = mActual.gaugesDensityList.Where(MatchesGaugeId).FirstOrDefault();
                if (densityItem == null)
                {
                    return 0.0;
                }

                return densityItem.NeedleDensity;
            }
        }

        /// <summary>
        /// Name of the selected gauge taken from the density rows, or null when none matches.
        /// </summary>
        public string Gauge
        {
            get
            {
                var densityItem = mActual.gaugesDensityList.Where(IsCurrentGauge).FirstOrDefault();

                if (densityItem == null)
                {
                    return null;
                }

                return densityItem.Gauge;
            }
        }

        /// <summary>
        /// A lazy projection, so each enumeration reads the current gauge list.
        /// </summary>
        public IEnumerable<int> PossibleGaugeIds
        {
            get { return mActual.gaugesList.Select(a => a.GaugeId).AsEnumerable(); }
        }

        /// <summary>
        /// Filters only once the client has chosen a gauge that is among the loaded rows; otherwise
        /// every needle-hook id is returned. Example: gauges (machine gauge 7, gauge 3) and (8, 5)
        /// with hooks 21 on 7 and 22 on 8 give [21, 22] right after construction and [22] after
        /// GaugeId = 5.
        /// </summary>
        public IEnumerable<int> PossibleNeedleHookGaugeIds
        {
            get
            {
                var available = new List<int>();

                if (HasClientData && mUnmodified.gaugeId > 0 && mActual.gaugesList.Any(IsCurrentGauge))
                {
                    // Takes only the first matching gauge row, so when several rows share a
                    // GaugeId, the hooks of the other rows are left out.
                    var machineGaugeId = mActual.gaugesList.First(IsSelectedGauge).MachineGaugeId;
                    foreach (var needleHookGaugeItemCan in mActual.gaugesNeedleHookList.Where(a => a.MachineGaugeId == machineGaugeId))
                    {
                        available.Add(needleHookGaugeItemCan.NeedleHookGaugeId);
                    }
                }
                else
                {
                    foreach (var needleHookGaugeItemCan in mActual.gaugesNeedleHookList)
                    {
                        available.Add(needleHookGaugeItemCan.NeedleHookGaugeId);
                    }
                }

                return available.AsEnumerable();
            }
        }

        #endregion

        #region ITask Members

        /// <summary>
        /// Replays one recorded change: Redo assigns the NewValue and any other process type the
        /// OldValue, through the same setters the client uses. A reference whose Property is not a
        /// GaugeProperties value is ignored; an unhandled GaugeProperties value throws
        /// NotSupportedException.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The as-cast to a nullable enum gives null instead of throwing when Property holds
            // another type or null.
            var taskRef = dataTaskRef.Property as GaugeProperties?;
            if (taskRef.HasValue)
            {
                switch (taskRef.Value)
                {
                    case GaugeProperties.HasClientData:
                        HasClientData = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;

                    case GaugeProperties.GaugeId:
                        // Cast back to byte because the entry was recorded as int.
                        GaugeId = (byte)((processType == ProcessType.Redo) ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue);
                        break;

                    case GaugeProperties.NeedleHookGaugeId:
                        NeedleHookGaugeId = (processType == ProcessType.Redo) ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue;
                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
        }

        #endregion



        #region Remember Data

        /// <summary>
        /// Does nothing when TransactionManager.Instance is null; otherwise it hands this object,
        /// the old/new pair and the property to AddDataTaskElementIfTransactionIsOpen, which
        /// decides whether to keep them.
        /// </summary>
        private void HandleChanges<T>(T oldValue, T newValue, Enum property)
        {
            var dtm = TransactionManager.Instance;
            if (dtm == null)
                return;
            dtm.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
        }
        #endregion

        #region Save & Load

        /// <summary>
        /// The machine attributes' schema entry: 0 writes nothing, 1 the client's choice.
        /// </summary>
        private enum StorageSchemaType
        {
            Legacy = 0,
            v1 = 1,
        }

        /// <summary>
        /// Attribute names in the saved XML come from these member names through nameof: v for the
        /// schema version, a0 for the gauge id and a1 for the needle-hook gauge id.
        /// </summary>
        private enum ToSchemaXmlTags
        {
            a0 = 0,
            a1 = 1,
            v = 2,
        }

        /// <summary>
        /// Legacy returns null without touching targetNode, v1 writes the three attributes only
        /// when HasClientData is true, and any other version throws NotSupportedException.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch ((StorageSchemaType)schema.GetVersion(StorageComponent.MachineDefinitionDataContract))
            {
                case StorageSchemaType.Legacy:
                    return null;

                case StorageSchemaType.v1:
                    break;

                default:
                    throw new NotSupportedException(@"Schema " + schema.GetVersion(StorageComponent.MachineDefinitionDataContract) + @" is not supported by DataContract " + GetType().Name + @"!");
            }

            if (HasClientData)
            {
                targetNode.SetAttributeValue(nameof(ToSchemaXmlTags.v), (int)StorageSchemaType.v1);
                targetNode.SetAttributeValue(nameof(ToSchemaXmlTags.a0), mUnmodified.gaugeId);
                targetNode.SetAttributeValue(nameof(ToSchemaXmlTags.a1), mUnmodified.needleHookGaugeId);
            }

            // Returns null when the node ends up with no elements and no attributes, for example
            // v1 without client data on an empty node; attributes or elements already present keep
            // the node.
            if (!targetNode.Elements().Any() && !targetNode.Attributes().Any())
                return null;

            return targetNode;
        }

        /// <summary>
        /// Always returns true, and problems are reported through FileReport instead; a node
        /// without a version attribute leaves the seeded selection untouched.
        /// </summary>
        public bool Load(XElement node)
        {
            int? version = node.ReadVersion(ToSchemaXmlTags.v);
            if (!version.HasValue)
            {
                return true;
            }

            switch (version.Value)
            {
                case (int)StorageSchemaType.v1:
                    // Attributes are handled one by one in document order; an unknown or
                    // unparsable one is reported and skipped without stopping the rest.
                    foreach (var attr in node.Attributes())
                    {
                        ToSchemaXmlTags xmlTag;
                        // This Enum.TryParse overload is case-sensitive, so names such as "V" or
                        // "A0" are reported as unknown tags.
                        if (!Enum.TryParse<ToSchemaXmlTags>(attr.Name.LocalName, out xmlTag))
                        {
                            FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.UnknownXmlTagName);
                            continue;
                        }

                        switch (xmlTag)
                        {
                            case ToSchemaXmlTags.v:
                                continue;

                            case ToSchemaXmlTags.a0:
                                {
                                    byte val;
                                    // byte.TryParse rejects values outside 0 to 255 as well as
                                    // non-numbers; for example, "300" becomes a ValueParsingFailed
                                    // error and the gauge keeps its value.
                                    if (!byte.TryParse(attr.Value, out val))
                                    {
                                        FileReport.AddError(node.Name.LocalName, xmlTag.ToString(), ErrorType.ValueParsingFailed, true);
                                        continue;
                                    }
                                    // Assigning through the setter records the change and sets
                                    // HasClientData, so a loaded selection is written again by the
                                    // next Save.
                                    GaugeId = val;
                                }
                                continue;

                            case ToSchemaXmlTags.a1:
                                {
                                    int val;
                                    if (!int.TryParse(attr.Value, out val))
                                    {
                                        FileReport.AddError(node.Name.LocalName, xmlTag.ToString(), ErrorType.ValueParsingFailed, true);
                                        continue;
                                    }
                                    NeedleHookGaugeId = val;
                                }
                                continue;
                        }

                        // Reached only by a parsed tag that matches none of the three cases above.
                        FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.UnknownXmlTagName);
                    }
                    break;

                default:
                    // Any version other than v1 is reported as a mismatch and nothing is loaded.
                    FileReport.AddError(node.Name.LocalName, @"McAttrib", ErrorType.VersionNumberMismatch, true);
                    break;
            }

            return true;
        }
        #endregion



        #region Private functions

        /// <summary>
        /// All five matchers compare an item's GaugeId with the selected gauge id; the overloads
        /// cover the two item types used with Where and First.
        /// </summary>
        private bool MatchesGaugeId(McAttribGaugesItem gaugeItem)
        {
            return gaugeItem.GaugeId == mUnmodified.gaugeId;
        }

        private bool MatchesGaugeId(McAttribGaugesDensityItem gaugeDensityItem)
        {
            return gaugeDensityItem.GaugeId == mUnmodified.gaugeId;
        }

        private bool IsCurrentGauge(McAttribGaugesDensityItem gaugeDensityItem)
        {
            return gaugeDensityItem.GaugeId == mUnmodified.gaugeId;
        }

        private bool IsCurrentGauge(McAttribGaugesItem gaugeItem)
        {
            return gaugeItem.GaugeId == mUnmodified.gaugeId;
        }

        private bool IsSelectedGauge(McAttribGaugesItem gaugeItem)
        {
            return gaugeItem.GaugeId == mUnmodified.gaugeId;
        }

        #endregion

        #region Nested classes

        #region ReferenceDataAccepted_t

        /// <summary>
        /// Reference data loaded once per instance by the constructor: the NPresolution value and
        /// the three row lists.
        /// </summary>
        internal sealed class ReferenceDataAccepted
        {
            public double npResolution = 0.0;

            public List<McAttribGaugesItem> gaugesList = new List<McAttribGaugesItem>();

            public List<McAttribGaugesDensityItem> gaugesDensityList = new List<McAttribGaugesDensityItem>();

            public List<McAttribGaugesNeedleHookItem> gaugesNeedleHookList = new List<McAttribGaugesNeedleHookItem>();
        }
        #endregion

        #region ReferenceData_t

        /// <summary>
        /// The selected ids, which start at 0 until the constructor seeds them.
        /// </summary>
        internal sealed class ReferenceData
        {
            public int gaugeId = 0;

            public int needleHookGaugeId = 0;
        }
        #endregion

        #endregion
    }
}
