/*
 * Holds one byte value, McStopDeziSec, as a control-data item with an IsEmpty flag kept in
 * ControlDataBase. The setter stores the value and clears IsEmpty, while Parse and Load write the
 * field directly. Save stamps each node it handles with a version attribute keyed by the private
 * XUD enum, then writes the template attributes and, if non-empty, the value. Load matches
 * attribute names to XUD members without regard to case. Equality and hashing use the byte itself,
 * so a boxed int equals the item when the numbers match.
 */
namespace A
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using System;
    using System.Xml.Linq;

    internal sealed class ControlDataMachineStop : ControlDataBase, IControlDataMachineStop, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataMachineStopRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        /// <summary>
        /// Range 0 to 255; anything outside that fails to parse and leaves 0 here.
        /// </summary>
        private byte mcStopDeziSec;

        public ControlDataMachineStop() { }

        /// <summary>
        /// Passes true to the base constructor and sets the value directly, bypassing the setter.
        /// </summary>
        public ControlDataMachineStop(Byte mcStopDeziSec) : base(true) { this.mcStopDeziSec = mcStopDeziSec; }

        /// <summary>
        /// Same reference is equal, and one null side is unequal; otherwise both the byte and
        /// IsEmpty must match.
        /// </summary>
        public static bool operator ==(ControlDataMachineStop a, ControlDataMachineStop b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            if (a.mcStopDeziSec == b.mcStopDeziSec)
            {
                return a.IsEmpty == b.IsEmpty;
            }
            return false;
        }

        public static bool operator !=(ControlDataMachineStop a, ControlDataMachineStop b) { return (a == b) == false; }

        public IControlDataMachineStopRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataMachineStopRw) this.LanvemexClone();
            }
            return this;
        }

        public override ControlDataKind Kind { get { return ControlDataKind.MachineStop; } }

        /// <summary>
        /// Any assignment marks the item non-empty, including an assignment of 0.
        /// </summary>
        public Byte McStopDeziSec
        {
            get { return this.mcStopDeziSec; }
            set
            {
                this.mcStopDeziSec = value;
                base.IsEmpty = false;
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int num = schema.GetVersion(UOV.ProMaster);
            if (num != StorageSchemaType.MachineExe)
            {
                // Written for every version except MachineExe, so the returned node always carries
                // the version.
                targetNode.SetAttribute(XUD.v, num);
                if (num == StorageSchemaType.MachineBuild)
                {
                    base.SaveTemplateAttributes(num, targetNode);
                    // Template attributes are written regardless of emptiness; only the value
                    // depends on it.
                    if(!this.IsEmpty)
                    {
                        targetNode.SetAttribute(XUD.mcstopdezisec, this.mcStopDeziSec);
                    }
                }
                // A version other than MachineBuild still returns the node, holding only the
                // version attribute.
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Member names serve as attribute names, matched without regard to case. v is the version,
        /// and c0 and mcstopdezisec both load the value.
        /// </summary>
        private enum XUD : int { c0, mcstopdezisec, v }
        public override bool Load(XElement node)
        {
            int? nullable = node.GetIntAttribute(XUD.v);
            if (nullable.HasValue)
            {
                switch (nullable.Value)
                {
                    case StorageSchemaType.MachineBuild:
                        this.LoadTemplateAttributes(nullable.Value, node);
                        // An empty item returns true without reading the value.
                        if (this.IsEmpty)
                        {
                            return true;
                        }
                        
                        foreach (var attribute in node.Attributes())
                        {

                            XUD u;
                            // Names that are not XUD members, such as base attributes, are skipped
                            // silently.
                            if(Enum.TryParse(attribute.Name.LocalName, true, out u))
                            {
                                switch(u)
                                {
                                    case XUD.c0:
                                    case XUD.mcstopdezisec:
                                    {
                                        // byte.TryParse rejects "300" or "-1" and sets the value
                                        // to 0 in that case, and the error is recorded.
                                        if (byte.TryParse(attribute.Value, out this.mcStopDeziSec))
                                        {
                                            break;
                                        }
                                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Overwrite, false);
                                        break;
                                    }

                                    // Already read as the version above.
                                    case XUD.v:
                                    {
                                        break;
                                    }

                                    default:
                                    {
                                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.Unknown);
                                        break;
                                    }
                                }
                            }
                        }
                        // A MachineBuild node counts as loaded even when some attributes failed to
                        // parse.
                        return true;
                    default:
                        // Other versions are reported under "SchemaType", and the method returns
                        // false.
                        FileReport.AddError(node.Name.LocalName, "SchemaType", ErrorType.Overwrite, false);
                        break;
                }
            }
            return false;
        }

        public override bool Parse(string text)
        {
            // Leaves IsEmpty unchanged; text that fails to parse leaves 0.
            return byte.TryParse(text, out this.mcStopDeziSec);
        }


        public override bool Equals(object obj)
        {
            ControlDataMachineStop a = obj as ControlDataMachineStop;
            if (a == null)
            {
                int? nullable = obj as int?;
                if (nullable.HasValue)
                {
                    return this.EqualsValue(nullable.Value);
                }
                return false;
            }
            return this == a;
        }

        public override bool EqualsValue(int text)
        {
            // A boxed int matches when it equals the byte, so 25 matches a stored 25; IsEmpty is
            // ignored.
            return text == mcStopDeziSec;
        }

        public override int GetHashCode()
        {
            // Empty items hash to 0, and so does a non-empty item holding 0; otherwise the hash is
            // the value itself, 25 giving 25.
            if(this.IsEmpty)
            {
                return 0;
            }
            return this.mcStopDeziSec;
        }
    }
}
