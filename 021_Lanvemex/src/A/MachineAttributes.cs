using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
    /// <summary>
    /// This class contains the basic machine attributes that can be passed wit Machine elements.
    /// </summary>
    internal sealed class MachineAttributes : Lanvemex.Components.Data.PatternData.Machine.IMcAttribBase, Lanvemex.Components.Data.PatternData.IDataContract
    {
        /// <summary>
        /// Some basic data that gets stored in the machine database - not changeable and shared by all pattern containing a machine elements with that type
        /// </summary>
        internal sealed class DatabaseData
        {
            /// <summary>
            /// Order of the machines in the Dalranix order list
            /// </summary>
            public int DalranixMcId;

            /// <summary>
            /// Used to select a proper machine configuration file. See your Dalranix contact
            /// </summary>
            public int DkNo;

            /// <summary>
            /// The machine "class" this type belongs to
            /// </summary>
            public int ClassId;

            /// <summary>
            /// The generation this type belongs to
            /// </summary>
            public int GenerationId;

            /// <summary>
            /// This name will be visible in the file
            /// </summary>
            public string TypeName;

            /// <summary>
            /// Some annotation text that will be read from the database and which can be shown in a properties window
            /// </summary>
            public string Annotations;

            /// <summary>
            /// For internal use
            /// </summary>
            public string CPU;
            
            /// <summary>
            /// The component type bit field - see enum definition
            /// </summary>
            public int ComponentType;
            
            /// <summary>
            /// Flag that indicates whether this machine supports (selective) needles at the missing-part holders and thus allows Knit&Wear
            /// </summary>
            public bool IsKnitAndWear;

            /// <summary>
            /// Some types are just for their mother
            /// </summary>
            public bool IsNotSupported;
        }

        /// <summary>
        /// This attributes are individual for each machine instance in a pattern.
        /// </summary>
        internal sealed class InstanceData
        {
            /// <summary>
            /// This name will be visible in the file
            /// </summary>
            public string TypeName;
            
            /// <summary>
            /// ID of the machine instance
            /// </summary>
            public int ClientMcId;
            
            /// <summary>
            /// In case it is known, to which CMS version this machine is conected. Empty string if not.
            /// </summary>
            public string McOsVersion;
        }       
        
        /// <summary>
        /// The member names are written as the XML attribute names and parsed back with
        /// Enum.TryParse, so renaming or renumbering a member makes existing pattern files
        /// unreadable.
        /// </summary>
        private enum AttributeId
        {
            a0 = 0, // McId
            a1 = 1, // TypeName
            a2 = 2, // McOsVersion
            v = 3, // Storage version
        }

        // Members from database
        readonly DatabaseData databaseData;
        // Pattern specific data
        readonly InstanceData instanceData;
        readonly Lanvemex.Vision.DataContracts.Machine.Advanced.QID parent;

        bool isModified;

        /// <summary>
        /// The last client id handed out; ids start at 1, as 0 is the "no id" that Save leaves out.
        /// </summary>
        static int lastClientMcId;

        int NextClientMcId()
        {
            return System.Threading.Interlocked.Increment(ref lastClientMcId);
        }

        /// <summary>
        /// Leaves the database data at default values and the parent unset, so this instance relies
        /// on Load to fill the per-pattern values.
        /// </summary>
        public MachineAttributes()
        {
            databaseData = new DatabaseData();
            instanceData = new InstanceData();
        }
        
        /// <summary>
        /// Requires exactly one database record for typeId; zero records or several records both
        /// throw ArgumentException.
        /// </summary>
        public MachineAttributes(MachineDataBase machineDatabase, int typeId, Lanvemex.Vision.DataContracts.Machine.Advanced.QID parent)
        {
            // A few sanity checks
            var sql = string.Concat("<query>", string.Format("<condition {0}>", typeId));
            System.Collections.Generic.IEnumerable<DatabaseRecord> recordings = machineDatabase.Execute(sql);
            if (!Enumerable.Any<DatabaseRecord>(recordings))
            {
                throw new ArgumentException(string.Format("<message {0}>", typeId));
            }
            // Count enumerates the query result again, so the record set is read more than once.
            if (Enumerable.Count(recordings) > 1)
            {
                throw new ArgumentException(string.Format("<message {0}>", typeId));
            }

            var current = Enumerable.First<DatabaseRecord>(recordings);

            this.databaseData = new DatabaseData
            {
                DalranixMcId = current.GetInt(nameof(DalranixMcId)),
                DkNo = current.GetInt(nameof(DkNo)),
                TypeName = current.GetString(nameof(TypeName)),
                Annotations = current.GetString(nameof(Annotations)),
                CPU = current.GetString(nameof(CPU)),
                ClassId = current.GetInt(nameof(ClassId)),
                GenerationId = current.GetInt(nameof(GenerationId)),
                ComponentType = current.GetInt(nameof(ComponentType)),
                IsKnitAndWear = current.GetBool(nameof(IsKnitAndWear)),
                IsNotSupported = current.GetBool(nameof(IsNotSupported)),
            };

            // The instance starts with the database type name, a fresh client id and an empty
            // controller version, and is not marked modified, so Save writes nothing for it until
            // a value changes.
            this.instanceData = new InstanceData
            {
                ClientMcId = this.NextClientMcId(),
                TypeName = databaseData.TypeName,
                McOsVersion = string.Empty,
            };
            this.parent = parent;
            
        }

        public string TypeName
        {
            get
            {
                return instanceData.TypeName;
            }

            set
            {
                // Every setter marks the instance as modified, including the setters that Load
                // calls, so loaded values are written again on the next Save.
                instanceData.TypeName = value;
                isModified = true;
            }
        }

        /// <summary>
        /// Needs a parent; the parameterless constructor leaves it unset.
        /// </summary>
        public string FullName => string.Format("<format {0} {1} {2}>", instanceData.TypeName, parent.Gauges.Gauge, parent.NeedleBed.Width);

        public int McId
        {
            get { return instanceData.ClientMcId; }

            set
            {
                instanceData.ClientMcId = value;
                isModified = true;
            }
        }

        public string McOsVersion
        {
            get
            {
                return instanceData.McOsVersion;
            }

            set
            {
                instanceData.McOsVersion = value;
                isModified = true;
            }
        }

        public string Annotations
        {
            get { return databaseData.Annotations; }
        }

        public int DalranixMcId
        {
            get { return databaseData.DalranixMcId; }
        }

        public int DkNo
        {
            get { return databaseData.DkNo; }
        }

        public int ClassId
        {
            get { return databaseData.ClassId; }
        }

        public int GenerationId
        {
            get { return databaseData.GenerationId; }
        }

        public int ComponentType
        {
            get { return databaseData.ComponentType; }
        }

        public string CPU
        {
            get { return databaseData.CPU; }
            // The old machine file format (MachineData's LoadVersion0) sets the controller it names.
            set { databaseData.CPU = value; }
        }

        public bool IsKnitAndWear
        {
            get { return databaseData.IsKnitAndWear; }
        }

        public bool IsNotSupported
        {
            get { return databaseData.IsNotSupported; }
        }

        public bool IsValid => databaseData != null && instanceData != null;

        /// <summary>
        /// Returns null when there is nothing to write, so the caller can drop an empty node.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = schema.GetVersion(UOV.ZA);
            switch (version)
            {
                // Storage version 0 means this data is not stored at all.
                case 0:
                    return null;
                case 1:
                    if (isModified)
                    {
                        // The version attribute is written first so Load knows how to read the
                        // rest.
                        targetNode.SetXAttribute(AttributeId.v, version);
                        // An id of 0 and null or empty strings are left out; on Load, the missing
                        // attributes leave the current values in place.
                        if (instanceData.ClientMcId != 0)
                        {
                            targetNode.SetXAttribute(AttributeId.a0, instanceData.ClientMcId);
                        }
                        if (!string.IsNullOrEmpty(instanceData.TypeName))
                        {
                            targetNode.SetXAttribute(AttributeId.a1, instanceData.TypeName);
                        }
                        if (!string.IsNullOrEmpty(instanceData.McOsVersion))
                        {
                            targetNode.SetXAttribute(AttributeId.a2, instanceData.McOsVersion);
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Concat(GetType().Name, "<message>", version));
            }
            // Attributes or child elements already on targetNode also count, so the node can be
            // returned even when nothing was written here.
            if ((targetNode.HasAttributes || targetNode.HasElements))
            {
                return targetNode;
            }
            return null;
        }
        
        /// <summary>
        /// Always returns true; problems are only reported to ReportLog.
        /// </summary>
        public bool Load(XElement node)
        {
            var dataValue = node.GetXAttribute<int>(AttributeId.v);

            // A node without a version attribute is skipped silently and keeps the current values.
            if (dataValue.HasValue)
            {
                switch (dataValue.Value)
                {
                    case 1:
                        foreach (var attribute in node.Attributes())
                        {
                            AttributeId fieldId;
                            // Enum.TryParse also accepts numeric text, so an attribute named "5"
                            // parses to an undefined value and reaches the default branch below.
                            if (!Enum.TryParse(attribute.Name.LocalName, out fieldId))
                            {
                                FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                                continue;
                            }

                            switch (fieldId)
                            {
                                // The version attribute was already handled above.
                                case AttributeId.v:
                                    break;
                                case AttributeId.a0:
                                    // When the value is not a valid integer, the current McId is
                                    // kept and an error is logged.
                                    if (int.TryParse(attribute.Value, out int id))
                                    {
                                        McId = id;
                                        break;
                                    }
                                    FileReport.AddError(node.Name.LocalName, fieldId.ToString(), ErrorType.InvalidValue, false);
                                    break;
                                case AttributeId.a1:
                                    TypeName = attribute.Value;
                                    break;
                                case AttributeId.a2:
                                    McOsVersion = attribute.Value;
                                    break;
                                default:
                                    FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnsupportedAttribute);
                                    break;
                            }
                        }
                        break;

                    default:
                        // Unknown storage versions are reported and not read; the current values
                        // remain.
                        FileReport.AddError(node.Name.LocalName, "<text>", ErrorType.UnsupportedVersion, false);
                        break;
                }
            }
            return true;
        }
    }
}
