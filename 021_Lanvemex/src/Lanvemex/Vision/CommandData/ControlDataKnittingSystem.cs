/*
 * Stores one KnittingSystem enum value as a control-data item. Save writes it to the vjav
 * attribute for schema version 5 and throws for any other version except -1. Load reads vjav
 * through IOV.J, skips class, version and kind, and warns on every other attribute. The enum's
 * numeric value, taken as a byte, is what EqualsValue compares with an int and what the hash
 * returns. Equality also requires the TJB.J result to match.
 */
namespace Lanvemex.Vision.CommandData
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using System;
    using System.Xml.Linq;
    using A;

    internal sealed class ControlDataKnittingSystem : ControlDataBase, IControlDataKnittingSystem, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataKnittingSystemRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        /// <summary>
        /// The parameterless constructor does not set this, so it starts at the enum's zero value.
        /// </summary>
        private IControlDataEnums.KnittingSystem knittingSystem;

        public ControlDataKnittingSystem()
        {
        }

        /// <summary>
        /// Passes false to the base; the parameterless constructor uses the base's default
        /// constructor.
        /// </summary>
        public ControlDataKnittingSystem(IControlDataEnums.KnittingSystem iV) : base(false)
        {
            this.knittingSystem = iV;
        }

        public static bool operator ==(ControlDataKnittingSystem left, ControlDataKnittingSystem right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }
            // Two nulls or the same reference are equal, and one null is not. Otherwise the enum
            // value and the TJB.J result must both match.
            return left.knittingSystem == right.knittingSystem && TJB.J(left) == TJB.J(right);
        }

        public static bool operator !=(ControlDataKnittingSystem left, ControlDataKnittingSystem right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Returns the MDB.J result cast to the writable interface when IsWriteable is true;
        /// otherwise returns this instance.
        /// </summary>
        public IControlDataKnittingSystemRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataKnittingSystemRw)MDB.J(this);
            }
            return this;
        }

        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.KnittingSystem;
            }
        }

        public IControlDataEnums.KnittingSystem KnittingSystemInstruction
        {
            get
            {
                return this.knittingSystem;
            }
            set
            {
                this.knittingSystem = value;
                // Notified after the new value is stored.
                ZJB.WH(this, false);
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = ZZQ.J(schema, UOV.KnittingSystem);
            if (version != -1)
            {
                if (version == 5)
                {
                    // When TJB.J is true nothing is written, including the template attributes.
                    if (!TJB.J(this))
                    {
                        base.SaveTemplateAttributes(version, targetNode);
                        // SetAttributeValue stores the enum through ToString, so a named value is
                        // written as its member name.
                        targetNode.SetAttributeValue("vjav", this.knittingSystem);
                    }
                }
                else
                {
                    // Any version other than -1 or 5 throws the exception built by CZQ.J.
                    throw CZQ.J(string.Concat(this.GetType().Name, ".Save hasn't supported version ", version));
                }
                // Returns null if the node has no attributes, as when TJB.J is true and targetNode
                // started empty.
                if (!targetNode.HasAttributes)
                {
                    return null;
                }
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node)
        {
            // A missing version gives false. A version other than 5 is reported, but Load still
            // returns true.
            int? version = EIA.J(node, null);
            if (!version.HasValue)
            {
                return false;
            }
            if (version.Value == 5)
            {
                base.LoadTemplateAttributes(version.Value, node);
                if (!TJB.J(this))
                {
                    foreach (XAttribute item in node.Attributes())
                    {
                        string name = item.Name.LocalName;
                        // Name checks are ordinal and case-sensitive.
                        if (string.Equals(name, "vjav"))
                        {
                            // A failed parse is reported through TCY.J. Because of the if/else
                            // chain the loop then moves on by itself.
                            if (!IOV<IControlDataEnums.KnittingSystem>.J(item.Value, out this.knittingSystem))
                            {
                                TCY.J(node.Name.LocalName, item.Name.LocalName, ErrorType.InvalidValue, false);
                            }
                        }
                        else if (string.Equals(name, "class") || string.Equals(name, "version") || string.Equals(name, "kind"))
                        {
                            continue;
                        }
                        else
                        {
                            EZQ.J(node.Name.LocalName, item.Name.LocalName, WarningType.UnknownAttribute);
                        }
                    }
                }
            }
            else
            {
                TCY.J(node.Name.LocalName, "The version is not specified.", ErrorType.UnsupportedVersion, false);
            }
            return true;
        }

        public override bool Parse(string text)
        {
            // Enum.TryParse here is case-sensitive and also accepts numeric strings. On failure it
            // sets the field to the enum's zero value, so a failed Parse does not keep the old
            // value.
            return Enum.TryParse<IControlDataEnums.KnittingSystem>(text, out this.knittingSystem);
        }

        public override bool Equals(object obj)
        {
            ControlDataKnittingSystem other = obj as ControlDataKnittingSystem;
            if (other == null)
            {
                int? nullable = obj as int?;
                if (nullable == null)
                {
                    return false;
                }
                // A boxed int is compared through EqualsValue; other types that are not this class
                // give false.
                return this.EqualsValue(nullable.Value);
            }
            return this == other;
        }

        public override bool EqualsValue(int c)
        {
            // Compares the enum value cast to byte. For example, a member whose value is 2 matches
            // Equals(2).
            return c == (byte) this.knittingSystem;
        }

        public override int GetHashCode()
        {
            // Gives 0 when TJB.J is true; otherwise returns the same byte value EqualsValue
            // compares with.
            if (TJB.J(this))
            {
                return 0;
            }
            return (byte) this.knittingSystem;
        }
    }
}
