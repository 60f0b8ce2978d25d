/*
 * Holds the machine chosen for a pattern as an attribute set that is built from the machine
 * database. Each database read opens a short-lived MachineDataBase, constructs the attributes with
 * it and closes it again. The two Init methods rebuild the attributes and then overwrite the
 * user-chosen settings. They publish a MachineChangedMessage only when a presenter is attached.
 * Save writes the machine id and schema attributes to XML and hands the rest to the attribute set.
 * Load accepts the attribute-based Xml1 form or the element-based legacy form, and each form must
 * yield a machine id before the database is read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Infrastructure;
using static Lanvemex.Components.Data.PatternData.Machine.MachineChangedMessage;
using Lanvemex.Vision.DataContracts.Machine.Advanced;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Components.Data.PatternData.Machine
{

    /// <summary>
    /// The debugger shows the attribute set's full name, which is only available once mcAttrib has
    /// been set.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{mcAttrib.BaseData.FullName}")]
    internal sealed class MachineData : MachineDataBase, IMachineData, IDataContract
    {
        /// <summary>
        /// Marks a machine id that was not found or did not parse. Load and LoadVersion0 return
        /// false when this value remains.
        /// </summary>
        private const int InvalidIndex = -1;

        /// <summary>
        /// Null until Read, Init or a successful Load builds it from the database. Attrib, Save and
        /// GetYarnCarrierDescriptions read through it, so one of those must run first. Each build
        /// replaces the object instead of updating it.
        /// </summary>
        private QID mcAttrib;
        /// <summary>
        /// Init publishes a change message only when this is set, and IsFixedKnittingPosSet reads
        /// its answer from this only when it is a pattern.
        /// </summary>
        private IMachineDataPresenter presenter;

        public MachineData()
        {
        }

        public IMachineDataPresenter Presenter
        {
            get { return this.presenter; }
            set { this.presenter = value; }
        }

        public IMcAttrib Attrib
        {
            get
            {
                return this.mcAttrib;
            }
        }

        /// <summary>
        /// Created once per instance and never replaced; Clone shares this object with the copy.
        /// </summary>
        public MachineYcTypes YcTypes { get; } = new MachineYcTypes();

        public MachineModel Model { get; } = new MachineModel();

        /// <summary>
        /// The fixed knitting position is the pattern's knitting setting (the machine data's
        /// presenter); one setting serves both bed kinds.
        /// </summary>
        public bool IsFixedKnittingPosSet(bool singleBed)
        {
            // Returns false when there is no presenter or the presenter is not a pattern; the
            // singleBed argument does not change the result.
            return this.Presenter is IPatternData pattern && pattern.KnittingSettings.IsFixedKnittingPosSet;
        }

        public IEnumerable<IMcListItem> PossibleDalranixMachines
        {
            get
            {
                // Each read opens its own connection and builds the list, and McDbMcList reads
                // every row into memory in its constructor. The connection is closed before
                // returning, so the list stays usable without the database, and every read queries
                // the database again.
                var db = new MachineDataBase();
                db.Open();
                var mcList = new McDbMcList(db);
                db.Close();
                return mcList.PossibleDalranixMachines;
            }
        }

        /// <summary>
        /// Builds a fresh attribute set from the database for this machine and gauge pair, passing
        /// itself in as owner. The connection lives only for that construction.
        /// </summary>
        public void Read(int machineId, byte gaugeId, int needleHookGaugeId)
        {
            var db = new MachineDataBase();
            db.Open();
            this.mcAttrib = new QID(db, machineId, gaugeId, needleHookGaugeId, this);
            db.Close();
        }

        public void Read(int machineId)
        {
            var db = new MachineDataBase();
            db.Open();
            // Falls back to the configured default gauge and needle hook gauge ids.
            this.mcAttrib = new QID(db, machineId, DefaultValues.Instance.Machine.GaugeId, DefaultValues.Instance.Machine.NeedleHookGaugeId, this);
            db.Close();
        }

        public void Init(int machineId, byte gaugeId, int needleHookGaugeId, SetupType setupType, bool tandemUsed, double tandemCouplingWidth, bool combUsed)
        {
            // The hook gauge id reaches Read cast to byte, so values above 255 wrap (300 becomes
            // 44). The next lines then set both gauge ids on the new attributes, the hook gauge
            // from the full int.
            this.Read(machineId, gaugeId, (byte)needleHookGaugeId);
            this.mcAttrib.Gauges.GaugeId = gaugeId;
            this.mcAttrib.Gauges.NeedleHookGaugeId = needleHookGaugeId;
            this.mcAttrib.Setup.Type = setupType;
            this.mcAttrib.Tandem.IsEnabled = tandemUsed;
            // The width is truncated toward zero: 12.7 becomes 12.
            this.mcAttrib.Tandem.CouplingWidth = (int)tandemCouplingWidth;
            this.mcAttrib.Comb.IsEnabled = combUsed;

            // Without a presenter the change goes unannounced, but the values are still set.
            if (this.Presenter != null)
            {
                EventAggregator.Publish(new MachineChangedMessage(this));
            }
        }

        /// <summary>
        /// Copies another machine's selection. It rereads the same machine and gauges from the
        /// database, then copies setup, tandem, comb, cam functions and yarn change amount; the
        /// other Init sets neither the cam functions nor the change amount.
        /// </summary>
        public void Init(IMachineData data)
        {
            this.Read(data.Attrib.BaseData.DalranixMcId, data.Attrib.Gauges.GaugeId, data.Attrib.Gauges.NeedleHookGaugeId);
            this.mcAttrib.Gauges.GaugeId = data.Attrib.Gauges.GaugeId;
            this.mcAttrib.Gauges.NeedleHookGaugeId = data.Attrib.Gauges.NeedleHookGaugeId;
            this.mcAttrib.Setup.Type = data.Attrib.Setup.Type;
            this.mcAttrib.Tandem.IsEnabled = data.Attrib.Tandem.IsEnabled;
            this.mcAttrib.Tandem.CouplingWidth = data.Attrib.Tandem.CouplingWidth;
            this.mcAttrib.Comb.IsEnabled = data.Attrib.Comb.IsEnabled;
            // The copy runs from the source's cam functions into this machine's.
            data.Attrib.CamFunction.CopyToCamFunctions(this.mcAttrib.CamFunction);
            this.mcAttrib.Yarns.ChangeAmount = data.Attrib.Yarns.ChangeAmount;
            if (this.Presenter != null)
            {
                EventAggregator.Publish(new MachineChangedMessage(this));
            }
        }

        /// <summary>
        /// The machine's yarn carrier presets (the same for single and double bed templates, as the
        /// settings name no bed), for its knit-and-wear use or not.
        /// </summary>
        public IEnumerable<YarnCarrierDescription> GetYarnCarrierDescriptions(bool adjustSingleToDouble)
        {
            return YarnCarrierDescription.GetMcDefinedYarnCarrierDescriptions(this, this.mcAttrib.BaseData.IsKnitAndWear);
        }

        private enum NodeID
        {
            a0 = 0,

            schema = 1,
            mssv,
            v
        }

        /// <summary>
        /// Writes the machine for the Machine schema version. Legacy writes nothing and returns
        /// null. Xml1 writes the schema, minimal software version, schema version and machine id as
        /// attributes, then lets the attribute set add its own data. Any other version throws
        /// NotSupportedException.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch ((StorageSchemaType)schema.GetVersion(global::A.UOV.Machine))
            {
                case StorageSchemaType.Legacy:
                    return null;
                case StorageSchemaType.Xml1:
                    {
                        targetNode.SetAttributeValue(NodeID.schema, schema.GetVersion(global::A.UOV.Machine));
                        targetNode.SetAttributeValue(NodeID.mssv, schema.MinimalSupportedSoftwareVersion);
                        targetNode.SetAttributeValue(NodeID.v, schema.SchemaVersion);
                        targetNode.SetAttributeValue(NodeID.a0, this.mcAttrib.BaseData.DalranixMcId.ToString());
                        this.mcAttrib?.Save(schema, targetNode);
                        break;
                    }
                default:
                    throw new NotSupportedException(this.GetType().FullName + " not supported Schema version = " + schema.GetVersion(global::A.UOV.Machine));
            }
            // Returns null when nothing was written, so callers can leave the node out.
            return targetNode.HasElements || targetNode.HasAttributes ? targetNode : null;
        }

        /// <summary>
        /// Element names of the legacy format. s3 holds the machine id, s5 the gauge id, s6 the
        /// needle hook gauge id, and v names the version attribute. The other members each carry
        /// one setting that LoadVersion0 applies in its second pass.
        /// </summary>
        private enum MID
        {
            s3 = 0,
            s4,
            s5,
            s6,
            s7,
            s8,
            s9,
            t0,
            t1,
            t2,
            t4,
            t5,
            u0,
            v,
        }

        /// <summary>
        /// Reads a machine back from XML and returns whether that succeeded; problems are reported
        /// to FileReport as errors or warnings.
        /// </summary>
        public bool Load(XElement node)
        {
            // A schema attribute that is present but not an integer is reported as an invalid
            // value and fails the load at once, before the typed read below.
            if (node.Attribute(NodeID.schema.ToString()) != null)
            {
                var n = node.Attribute(NodeID.schema.ToString()).Value;
                if (!int.TryParse(n, out _))
                {
                    FileReport.AddError(node.Name.LocalName, NodeID.schema.ToString(), ErrorType.InvalidXmlValue, n, false);
                    return false;
                }
            }
            // A node without a schema attribute leaves this null, and the load returns false
            // without a report.
            int? schema = node.GetXAttribute<int>(NodeID.schema);
            if (schema.HasValue)
            {
                switch (schema.Value)
                {
                    case (int)StorageSchemaType.Legacy:
                        {
                            return this.LoadVersion0(node);
                        }

                    case (int)StorageSchemaType.Xml1:
                        {
                            // Stays InvalidIndex unless an a0 attribute parses; a failed parse is
                            // reported and the value reset.
                            int machineID = InvalidIndex;
                            foreach (var attribute in node.Attributes())
                            {
                                NodeID id;
                                // Enum.TryParse matches names case-sensitively here. An attribute
                                // name outside NodeID is reported as unknown but does not stop the
                                // load.
                                if (!Enum.TryParse(attribute.Name.LocalName, out id))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                                }
                                else if (id == NodeID.a0)
                                {
                                    if (!int.TryParse(attribute.Value, out machineID))
                                    {
                                        FileReport.AddError(node.Name.LocalName, id.ToString(), ErrorType.InvalidXmlValue, false);
                                        machineID = InvalidIndex;
                                    }
                                }
                                else if (id < NodeID.schema || id > NodeID.v)
                                {
                                    FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                                }
                            }

                            if (machineID == InvalidIndex)
                            {
                                return false;
                            }

                            // A throwaway attribute set is loaded first only to learn the stored
                            // gauge ids, because the real one must be built from the database with
                            // those gauges. The real one then loads the same node again, and its
                            // result is returned.
                            var storedAttrib = new QID();
                            storedAttrib.Load(node);
                            byte gaugeId = storedAttrib.Gauges.GaugeId;
                            int needleHookGaugeId = storedAttrib.Gauges.NeedleHookGaugeId;

                            var db = new MachineDataBase();
                            db.Open();
                            this.mcAttrib = new QID(db, machineID, gaugeId, needleHookGaugeId, this);
                            db.Close();
                            return this.mcAttrib.Load(node);
                        }

                    default:
                        {
                            // An unknown schema number is reported, and the load returns false
                            // below.
                            FileReport.AddError(node.Name.LocalName, NodeID.schema.ToString(), ErrorType.UnexpectedValue, false);
                            break;
                        }
                }
            }

            return false;
        }

        private bool LoadVersion0(XElement node)
        {
            // Legacy nodes need a v attribute of exactly 11; anything else fails without a report.
            int? version = node.GetXAttribute<int>(MID.v);
            if (!version.HasValue || version.Value != 11)
            {
                return false;
            }

            // First pass reads only the machine id and both gauge ids, which are needed to build
            // the attributes from the database. A gauge id of zero, or a machine id of
            // InvalidIndex, means missing or unparseable.
            int machineID = InvalidIndex;
            byte gaugeId = 0;
            byte needleHookGaugeId = 0;
            foreach (var nodeElement in node.Elements())
            {
                MID id;
                if (Enum.TryParse(nodeElement.Name.LocalName, out id))
                {
                    switch (id)
                    {
                        case MID.s3:
                            {
                                if (!int.TryParse(nodeElement.Value, out machineID))
                                {
                                    machineID = InvalidIndex;
                                }

                                break;
                            }

                        case MID.s5:
                            {
                                if (!byte.TryParse(nodeElement.Value, out gaugeId))
                                {
                                    gaugeId = 0;
                                }

                                break;
                            }

                        case MID.s6:
                            {
                                if (!byte.TryParse(nodeElement.Value, out needleHookGaugeId))
                                {
                                    needleHookGaugeId = 0;
                                }

                                break;
                            }
                    }
                }
            }

            // All three values must be present and valid; for example, a node with s3=12 and s5=7
            // but no s6 fails here.
            if (machineID == InvalidIndex || gaugeId == 0 || needleHookGaugeId == 0)
            {
                return false;
            }

            var db = new MachineDataBase();
            db.Open();
            this.mcAttrib = new QID(db, machineID, gaugeId, needleHookGaugeId, this);
            db.Close();

            // Second pass applies the stored settings over the database values. A value that does
            // not parse leaves the database value in place, and element names outside MID are
            // skipped.
            foreach (var nodeElement in node.Elements())
            {
                MID id;
                if (Enum.TryParse(nodeElement.Name.LocalName, out id))
                {
                    switch (id)
                    {
                        case MID.t5:
                            {
                                this.Attrib.BaseData.CPU = nodeElement.Value;
                                break;
                            }

                        case MID.s4:
                            {
                                if (Enum.TryParse(nodeElement.Value, out SetupType value))
                                {
                                    this.Attrib.Setup.Type = value;
                                }

                                break;
                            }

                        case MID.s7:
                            {
                                // Parsed with the invariant culture, so "12.5" reads as 12.5 in
                                // any locale and is then truncated to 12.
                                if (double.TryParse(nodeElement.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double couplingWidth))
                                {
                                    this.Attrib.Tandem.CouplingWidth = (int)couplingWidth;
                                }

                                break;
                            }

                        case MID.s8:
                            {
                                if (bool.TryParse(nodeElement.Value, out bool tandemUsed))
                                {
                                    this.Attrib.Tandem.IsEnabled = tandemUsed;
                                }

                                break;
                            }

                        case MID.t4:
                            {
                                if (bool.TryParse(nodeElement.Value, out bool tandemCoupled))
                                {
                                    // The node stores whether the tandem is coupled, and the
                                    // attribute keeps the inverse: true becomes IsAsynchron false.
                                    this.Attrib.Tandem.IsAsynchron = !tandemCoupled;
                                }

                                break;
                            }

                        case MID.s9:
                            {
                                if (Enum.TryParse(nodeElement.Value, out YarnMeasuringMountingType mountingType))
                                {
                                    this.Attrib.YarnMeasuring.YarnMeasuringMountingTypeId = mountingType;
                                }

                                break;
                            }

                        case MID.t0:
                            {
                                if (bool.TryParse(nodeElement.Value, out bool yarnBrakeUsed))
                                {
                                    this.Attrib.YarnBrake.InUse = yarnBrakeUsed;
                                }

                                break;
                            }

                        case MID.t1:
                            {
                                if (bool.TryParse(nodeElement.Value, out bool combUsed))
                                {
                                    this.Attrib.Comb.IsEnabled = combUsed;
                                }

                                break;
                            }

                        case MID.t2:
                            {
                                if (bool.TryParse(nodeElement.Value, out bool takeDownUsed))
                                {
                                    this.Attrib.TakeDown.InUse = takeDownUsed;
                                }

                                break;
                            }

                        case MID.u0:
                            {
                                if (int.TryParse(nodeElement.Value, out int changeAmount))
                                {
                                    this.Attrib.Yarns.ChangeAmount = changeAmount;
                                }

                                break;
                            }

                        default:
                            {
                                break;
                            }
                    }
                }
            }

            // Returns true once the attributes are built, even if some settings failed to parse.
            return true;
        }

        /// <summary>
        /// The needle counts and cam data that a state takes over from the inter-process data
        /// when it creates its rows (kept as set; a machine read from the database sets none).
        /// </summary>
        public int NrOfNeedles { get; set; }
        public int WbsNeedles { get; set; }
        public int DblDialNeedles { get; set; }
        public int RibCylNeedles { get; set; }
        public int CylinderDiameter { get; set; }
        public int AngleCam { get; set; }
        public int SystemId { get; set; }
        public short RibCylNeedlesShifted { get; set; }
        public short WbsNeedlesGated { get; set; }
        public short WbsNeedlesShifted { get; set; }

        /// <summary>
        /// A copy of the machine for a copied state: its values copied, its attributes shared.
        /// </summary>
        public object Clone()
        {
            // A shallow copy. mcAttrib, presenter, YcTypes and Model are the same objects in both,
            // so changing an attribute through one shows in the other. A later Read or Init on the
            // copy gives it its own attribute set.
            return this.MemberwiseClone();
        }
    }
}
