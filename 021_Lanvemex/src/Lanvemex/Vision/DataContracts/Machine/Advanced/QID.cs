/*
 * Gathers a machine's attribute groups (take-down, clamp, comb, gauges, tandem and others) into
 * one object exposed through IMcAttrib, and saves or loads part of them as nested XML under the
 * Xml1 schema. Each group is created once in a constructor, either empty or bound to a machine
 * database at a head-number offset, and is then handed out through read-only properties. Save
 * wraps each group's own output in a child element named after an IID member. Load walks the child
 * elements back and dispatches each one to the group its name selects. Several properties share
 * one object, so a change made through one of them shows in the others.
 */
using JetBrains.Annotations;
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Vision.Machine;
using System.Xml.Linq;

namespace Lanvemex.Vision.DataContracts.Machine.Advanced
{
    /// <summary>
    /// The readonly fields bind each group object once during construction; MachineSystem is the
    /// only field that can be reassigned later.
    /// </summary>
    internal sealed class QID : QueryData, IMcAttrib, IDataContract
    {
        /// <summary>
        /// Set only by the database constructor; the parameterless constructor leaves it null.
        /// </summary>
        internal MachineData MachineSystem;
        
        private readonly IMcAttribTakeDown _takeDown;
        private readonly IMcAttribAuxTakeDown _auxTakeDown;
        private readonly IMcAttribBandTakeDown _bandTakeDown;
        private readonly IMcAttribBase _baseData;
        private readonly IMcAttribCamFunction _camFunction;
        private readonly IMcAttribClamp _clamp;
        private readonly IMcAttribComb _comb;
        private readonly IMcAttribGauges _gauges;
        private readonly IMcAttribStitchLength _stitchLength;
        private readonly IMcAttribMemoryUpgrade _memoryUpgrade;
        private readonly IMcAttribNeedleBed _needleBed;
        private readonly IMcAttribPlush _plush;
        private readonly IMcAttribSetup _setup;
        private readonly IMcAttribSupportedYc _supportedYc;
        private readonly IMcAttribYcCompatible _ycCompatible;
        private readonly IMcAttribSystem _systemConfig;
        private readonly IMcAttribSystemFunction _systemFunction;
        private readonly IMcAttribTandem _tandem;
        private readonly IMcAttribTrackYcConfig _trackYcConfig;

        private readonly IMcAttribYcStagger _ycStagger;
        private readonly IMcAttribYcSettings _ycSettings;
        private readonly IMcAttribYarnMeasuring _yarnMeasuring;
        private readonly IMcAttribSintral _sintral;
        private readonly IMcAttribServo _servo;
        private readonly McAttribTemplateConfiguration _templateConfiguration;
        /// <summary>
        /// Created by its field initializer, which runs for both constructors, so neither
        /// constructor assigns it.
        /// </summary>
        private readonly McAttribYarns _yarns = new McAttribYarns();


        /// <summary>
        /// Builds every group with its parameterless constructor. _stitchLength is not created
        /// here, so StitchLength returns null, and MachineSystem stays null.
        /// </summary>
        public QID()
        {
            _baseData = new global::A.MachineAttributes();
            _takeDown = new McAttribTakeDown();
            _auxTakeDown = new McAttribAuxTakeDown();
            _bandTakeDown = new McAttribBandTakeDown();
            _needleBed = new global::A.McNeedleBed();
            _comb = new Lanvemex.Vision.AdapterClasses.V2.McAttribCombAdapter();
            _systemConfig = new McAttribSystem();
            _systemFunction = new McAttribSystemFunction();
            _clamp = new Lanvemex.Vision.AdapterClasses.V2.McAttribClampAdapter();
            _supportedYc = new McAttribSupportedYc();
            _ycCompatible = new Lanvemex.Vision.Intern.Machine.McAttribYcCompatible();
            _ycStagger = new YcStagger();
            _ycSettings = new Lanvemex.Vision.Intern.Machine.McAttribYcSettings();
            _gauges = new Lanvemex.Vision.Gauges.McAttribGauges();
            _tandem = new McAttribTandem();
            _plush = new global::A.McPlush();
            _memoryUpgrade = new global::A.McMemoryUpgrade();
            _trackYcConfig = new Lanvemex.Components.Native.Vision.McAttribTrackYcConfig();
            _camFunction = new global::A.McAttribCamFunction();
            _setup = new global::A.McAttribSetup();
            _yarnMeasuring = new Lanvemex.Vision.Intern.Machine.McAttribYarnMeasuring();
            _sintral = new global::A.McAttribSintral();
            _servo = new global::A.McServo();
            // The template configuration is given this instance rather than a database, in this
            // constructor and in the database one alike.
            _templateConfiguration = new McAttribTemplateConfiguration(this);
        }

        /// <summary>
        /// Binds each group to the database at headNumberOffset. The [NotNull] annotation marks
        /// database as required for static analysis but adds no runtime check. _baseData, _tandem
        /// and _camFunction also receive this instance, and _ycCompatible takes the database
        /// without the offset.
        /// </summary>
        public QID([NotNull] MachineDataBase database, int headNumberOffset, byte version, int gauge, MachineData system)
        {
            MachineSystem = system;
            _baseData = new global::A.MachineAttributes(database, headNumberOffset, this);
            _takeDown = new McAttribTakeDown(database, headNumberOffset);
            _auxTakeDown = new McAttribAuxTakeDown(database, headNumberOffset);
            _bandTakeDown = new McAttribBandTakeDown(database, headNumberOffset);
            _needleBed = new global::A.McNeedleBed(database, headNumberOffset);
            _comb = new Lanvemex.Vision.AdapterClasses.V2.McAttribCombAdapter(database, headNumberOffset);
            _systemConfig = new McAttribSystem(database, headNumberOffset);
            _systemFunction = new McAttribSystemFunction(database, headNumberOffset);
            _clamp = new Lanvemex.Vision.AdapterClasses.V2.McAttribClampAdapter(database, headNumberOffset);
            _supportedYc = new McAttribSupportedYc(database, headNumberOffset);
            _ycCompatible = new Lanvemex.Vision.Intern.Machine.McAttribYcCompatible(database);
            _ycStagger = new YcStagger(database, headNumberOffset);
            _ycSettings = new Lanvemex.Vision.Intern.Machine.McAttribYcSettings(database, headNumberOffset);
            _gauges = new Lanvemex.Vision.Gauges.McAttribGauges(database, headNumberOffset);
            _tandem = new McAttribTandem(database, headNumberOffset, this);
            _plush = new global::A.McPlush(database, headNumberOffset);
            _memoryUpgrade = new global::A.McMemoryUpgrade(database, headNumberOffset);
            _trackYcConfig = new Lanvemex.Components.Native.Vision.McAttribTrackYcConfig(database, headNumberOffset);
            _camFunction = new global::A.McAttribCamFunction(database, headNumberOffset, this);
            _setup = new global::A.McAttribSetup(database, headNumberOffset);
            _yarnMeasuring = new Lanvemex.Vision.Intern.Machine.McAttribYarnMeasuring(database, headNumberOffset);
            _sintral = new global::A.McAttribSintral(database, headNumberOffset);
            _servo = new global::A.McServo(database, headNumberOffset);
            _templateConfiguration = new McAttribTemplateConfiguration(this);

            // The stitch-length group exists only for a version of 249 to 255 (the byte values
            // above 248) together with a gauge of 5 or more. For example, version 249 with gauge 5
            // creates it, while version 248, or gauge 4, leaves the field null, so StitchLength
            // returns null.
            if (version > 248 && gauge > 4) _stitchLength = new global::A.McAttribStitchLength(database, headNumberOffset, version, gauge);
        }

        /// <summary>
        /// Each property returns the object stored at construction, so callers all work on the same
        /// instances held here.
        /// </summary>
        public IMcAttribTakeDown TakeDown
        {
            get { return _takeDown; }
        }
        public IMcAttribAuxTakeDown AuxTakeDown
        {
            get { return _auxTakeDown; }
        }
        public IMcAttribBandTakeDown BandTakeDown
        {
            get { return _bandTakeDown; }
        }
        public IMcAttribBase BaseData
        {
            get { return _baseData; }
        }
        public IMcAttribCamFunction CamFunction
        {
            get { return _camFunction; }
        }
        public IMcAttribClamp Clamp
        {
            get { return _clamp; }
        }
        public IMcAttribComb Comb
        {
            get { return _comb; }
        }
        public IMcAttribGauges Gauges
        {
            get { return _gauges; }
        }
        public IMcAttribStitchLength StitchLength
        {
            get { return _stitchLength; }
        }
        public IMcAttribMemoryUpgrade MemoryUpgrade
        {
            get { return _memoryUpgrade; }
        }
        public IMcAttribNeedleBed NeedleBed
        {
            get { return _needleBed; }
        }
        public IMcAttribPlush Plush
        {
            get { return _plush; }
        }
        public IMcAttribSetup Setup
        {
            get { return _setup; }
        }
        public IMcAttribSupportedYc SupportedYc
        {
            get { return _supportedYc; }
        }
        public IMcAttribYcCompatible YcCompatible
        {
            get { return _ycCompatible; }
        }
        public IMcAttribSystem System
        {
            get { return _systemConfig; }
        }
        public IMcAttribSystemFunction SystemFunction
        {
            get { return _systemFunction; }
        }
        public IMcAttribTandem Tandem
        {
            get { return _tandem; }
        }
        public IMcAttribTrackYcConfig TrackYcConfig
        {
            get { return _trackYcConfig; }
        }
        public IMcAttribYcStagger YcStagger
        {
            get { return _ycStagger; }
        }
        public IMcAttribYcSettings YcSettings
        {
            get { return _ycSettings; }
        }
        public IMcAttribYarnMeasuring YarnMeasuring
        {
            get { return _yarnMeasuring; }
        }
        public IMcAttribSintral Sintral
        {
            get { return _sintral; }
        }
        public IMcAttribServo Servo
        {
            get { return _servo; }
        }
        /// <summary>
        /// CamConfiguration, CarriageConfiguration, Rack and YarnCarrierConfiguration all return
        /// the same _templateConfiguration object, each through a different interface.
        /// </summary>
        public IMcAttribCamConfiguration CamConfiguration
        {
            get { return _templateConfiguration; }
        }
        public IMcAttribCarriageConfiguration CarriageConfiguration
        {
            get { return _templateConfiguration; }
        }
        public IMcAttribRack Rack
        {
            get { return _templateConfiguration; }
        }
        public IMcAttribYarnCarrierConfiguration YarnCarrierConfiguration
        {
            get { return _templateConfiguration; }
        }
        /// <summary>
        /// YarnBrake and Yarns both return _yarns, so they are two views of one object.
        /// </summary>
        public IMcAttribYarnBrake YarnBrake
        {
            get { return _yarns; }
        }
        public IMcAttribYarns Yarns
        {
            get { return _yarns; }
        }

        /// <summary>
        /// The tandem's query data: the machine's gauge, its needle density per 10 cm (the
        /// density per cm the template manager scales by ten as well).
        /// </summary>
        public override int GaugePer10cm
        {
            // The cast truncates toward zero, so a density of 7.25 gives 72.5 and returns 72, not
            // 73.
            get { return (int)(_gauges.Density * 10.0); }
        }

        /// <summary>
        /// Only the nineteen groups named s0 to t8 are written. StitchLength, Setup, YarnMeasuring,
        /// Sintral, Servo, the template configuration and the yarns are not part of this XML. Csv
        /// returns null and any other schema throws, as in the other data contracts.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var schemaVersion = schema.GetVersion(global::A.UOV.Machine);
            switch (schemaVersion)
            {
                case (int)StorageSchemaType.Xml1:

                    // NewNode returns null for a group that wrote nothing, and XContainer.Add
                    // ignores null, so empty groups leave no child element.
                    targetNode.Add(NewNode(schema, IID.s0, _baseData));
                    targetNode.Add(NewNode(schema, IID.s1, _takeDown));
                    targetNode.Add(NewNode(schema, IID.s2, _auxTakeDown));
                    targetNode.Add(NewNode(schema, IID.s3, _bandTakeDown));
                    targetNode.Add(NewNode(schema, IID.s4, _needleBed));
                    targetNode.Add(NewNode(schema, IID.s5, _comb));
                    targetNode.Add(NewNode(schema, IID.s6, _systemConfig));
                    targetNode.Add(NewNode(schema, IID.s7, _systemFunction));
                    targetNode.Add(NewNode(schema, IID.s8, _clamp));
                    targetNode.Add(NewNode(schema, IID.s9, _supportedYc));
                    targetNode.Add(NewNode(schema, IID.t0, _ycCompatible));
                    targetNode.Add(NewNode(schema, IID.t1, _ycStagger));
                    targetNode.Add(NewNode(schema, IID.t2, _ycSettings));
                    targetNode.Add(NewNode(schema, IID.t3, _gauges));
                    targetNode.Add(NewNode(schema, IID.t4, _tandem));
                    targetNode.Add(NewNode(schema, IID.t5, _camFunction));
                    targetNode.Add(NewNode(schema, IID.t6, _memoryUpgrade));
                    targetNode.Add(NewNode(schema, IID.t7, _plush));
                    targetNode.Add(NewNode(schema, IID.t8, _trackYcConfig));

                    break;
                case (int)StorageSchemaType.Csv:

                    return null;

                default:

                    throw new NotSupportedException(GetType().Name + "unexpected schema=" + schemaVersion);
            }

            // Returns null when no group produced content and the caller's node had none before,
            // so the caller gets null for an all-empty section.
            return (targetNode.HasElements || targetNode.HasAttributes) ? targetNode : null;
        }

        /// <summary>
        /// Unlike LID.Load, this method stops as soon as a group's Load returns false and returns
        /// false at once; groups handled before that keep what they loaded. Child elements can come
        /// in any order, and a repeated name is passed to the same group's Load again.
        /// </summary>
        public bool Load(XElement node)
        {
            // Without a readable v attribute, no child element is read and the load counts as
            // successful.
            var schemaVersion = node.ReadVersion(IID.v);
            if (schemaVersion == null)
                return true;

            // A version other than Xml1 is reported as UnsupportedVersion but still returns true,
            // so the caller's load goes on without this section's children.
            if (schemaVersion.Value != (int)StorageSchemaType.Xml1)
            {
                FileReport.AddError(node.Name.ToString(), schemaVersion.ToString(), FileReport.ErrorType.UnsupportedVersion, true);
                return true;
            }

            foreach (var element in node.Elements())
            {
                IID id;
                // Names must match an IID member exactly, so an element such as s10 or S0 gets an
                // ElementNameUnknown warning and is skipped.
                if (!Enum.TryParse(element.Name.ToString(), out id))
                {
                    FileReport.AddWarning(node.Name.ToString(), element.Name.ToString(), FileReport.WarningType.ElementNameUnknown);
                    continue;
                }

                switch (id)
                {
                    case IID.s0:
                        if (!_baseData.Load(element)) return false;
                        break;
                    case IID.s1:
                        if (!_takeDown.Load(element)) return false;
                        break;
                    case IID.s2:
                        if (!_auxTakeDown.Load(element)) return false;
                        break;
                    case IID.s3:
                        if (!_bandTakeDown.Load(element)) return false;
                        break;
                    case IID.s4:
                        if (!_needleBed.Load(element)) return false;
                        break;
                    case IID.s5:
                        if (!_comb.Load(element)) return false;
                        break;
                    case IID.s6:
                        if (!_systemConfig.Load(element)) return false;
                        break;
                    case IID.s7:
                        if (!_systemFunction.Load(element)) return false;
                        break;
                    case IID.s8:
                        if (!_clamp.Load(element)) return false;
                        break;
                    case IID.s9:
                        if (!_supportedYc.Load(element)) return false;
                        break;
                    case IID.t0:
                        if (!_ycCompatible.Load(element)) return false;
                        break;
                    case IID.t1:
                        if (!_ycStagger.Load(element)) return false;
                        break;
                    case IID.t2:
                        if (!_ycSettings.Load(element)) return false;
                        break;
                    case IID.t3:
                        if (!_gauges.Load(element)) return false;
                        break;
                    case IID.t4:
                        if (!_tandem.Load(element)) return false;
                        break;
                    case IID.t5:
                        if (!_camFunction.Load(element)) return false;
                        break;
                    case IID.t6:
                        if (!_memoryUpgrade.Load(element)) return false;
                        break;
                    case IID.t7:
                        if (!_plush.Load(element)) return false;
                        break;
                    case IID.t8:
                        if (!_trackYcConfig.Load(element)) return false;
                        break;
                    // Reached by an element named v, which parses as IID.v but has no loading
                    // case, so it is reported like an unknown name.
                    default:
                        FileReport.AddWarning(node.Name.ToString(), id.ToString(), FileReport.WarningType.ElementNameUnknown);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Gives each group a fresh element named after sid to save into. The XElement returned by
        /// the group's Save is ignored, and emptiness is judged on child itself. For example, a
        /// group whose Save adds no attribute or element makes this return null, and nothing is
        /// added to the parent.
        /// </summary>
        private XElement NewNode(IStorageSchema schema, IID sid, IDataContract content)
        {
            var child = new XElement(sid.ToString());
            content.Save(schema, child);
            if (child.HasElements || child.HasAttributes)
                return child;

            return null;
        }

        /// <summary>
        /// Element names for the saved groups, plus v for the version that Load reads. Member names
        /// are the stored format, so renaming one changes the file, while reordering members does
        /// not.
        /// </summary>
        private enum IID
        {
            s0,
            s1,
            s2,
            s3,
            s4,
            s5,
            s6,
            s7,
            s8,
            s9,
            t0,
            t1,
            t2,
            t3,
            t4,
            t5,
            t6,
            t7,
            t8,
            v
        }
    }
}
