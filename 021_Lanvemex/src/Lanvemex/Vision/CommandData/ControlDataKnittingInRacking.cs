/*
 * Holds one boolean, IsVjaV, as a control-data item and moves it to and from an XML element. Save
 * asks ZZQ.J for this kind's schema version. Any version other than -1 is written to the v
 * attribute. For version 5 it also writes the template attributes and the flag. Load reads the
 * same shape back and accepts c0 as another name for vjav. Equality, the hash and EqualsValue all
 * come from the flag plus the result of TJB.J, so an instance can also be compared with a boxed
 * int 0 or 1. Each property change is passed to ZJB.WH.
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

    internal sealed class ControlDataKnittingInRacking : ControlDataBase, IControlDataKnittingInRacking, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataKnittingInRackingRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        /// <summary>
        /// Backing value for IsVjaV. It is forced back to false whenever IsEmpty is set to true.
        /// </summary>
        private bool isVjaV;

        /// <summary>
        /// Uses the base's parameterless constructor, while the overload below passes false to the
        /// base.
        /// </summary>
        public ControlDataKnittingInRacking()
        {
            this.isVjaV = false;
        }

        public ControlDataKnittingInRacking(bool cR) : base(false)
        {
            this.isVjaV = cR;
        }

        /// <summary>
        /// Identical references, including two nulls, are equal, and a single null is not.
        /// Otherwise both the flag and the TJB.J result must match.
        /// </summary>
        public static bool operator ==(ControlDataKnittingInRacking left, ControlDataKnittingInRacking right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }
            return left.isVjaV == right.isVjaV && TJB.J(left) == TJB.J(right);
        }

        public static bool operator !=(ControlDataKnittingInRacking left, ControlDataKnittingInRacking right)
        {
            return !(left == right);
        }

        /// <summary>
        /// When IsWriteable is true, returns the result of MDB.J cast to the writable interface;
        /// otherwise returns this same instance.
        /// </summary>
        public IControlDataKnittingInRackingRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataKnittingInRackingRw)MDB.J(this);
            }
            return this;
        }

        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.KnittingInRacking;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                return base.IsEmpty;
            }
            set
            {
                // Setting IsEmpty to true clears the flag before the base records it, so an empty
                // item never keeps a true flag. Setting false leaves the flag as it is.
                if (value)
                {
                    this.isVjaV = false;
                }
                base.IsEmpty = value;
            }
        }

        public bool IsVjaV
        {
            get
            {
                return this.isVjaV;
            }
            set
            {
                this.isVjaV = value;
                // Called after the field is written, so ZJB.WH sees the new value.
                ZJB.WH(this, false);
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // A version of -1 means nothing is written and the method returns null.
            int version = ZZQ.J(schema, UOV.KnittingInRacking);
            if (version != -1)
            {
                // The v attribute is written before the version check. For any version other than
                // 5 the node holds only v and is still returned.
                EIA.J(targetNode, AttributeName.v, version);
                if (version == 5)
                {
                    // Template attributes are written even when TJB.J is true; only the flag is
                    // then left out.
                    base.SaveTemplateAttributes(version, targetNode);
                    if (!TJB.J(this))
                    {
                        EIA.J(targetNode, AttributeName.vjav, this.isVjaV);
                    }
                }
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node)
        {
            // A missing v makes Load return false. A version other than 5 is reported through
            // TCY.J, yet Load still returns true.
            int? version = EIA.J(node, AttributeName.v);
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
                        AttributeName field;
                        // Names are matched without regard to case. Attribute names that are not
                        // members of AttributeName are skipped with no warning.
                        if (Enum.TryParse<AttributeName>(item.Name.LocalName, true, out field))
                        {
                            switch (field)
                            {
                                case AttributeName.v:
                                    continue;

                                case AttributeName.c0:
                                case AttributeName.vjav:
                                    // Both c0 and vjav are parsed into the same field. A bad value
                                    // is reported and the loop moves on to the next attribute.
                                    if (GZQ.J(item.Value, ref this.isVjaV))
                                    {
                                        continue;
                                    }
                                    TCY.J(node.Name.LocalName, item.Name.LocalName, ErrorType.InvalidValue, false);
                                    continue;
                            }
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

        /// <summary>
        /// Writes the field directly, so unlike the IsVjaV setter it does not call ZJB.WH.
        /// </summary>
        public override bool Parse(string text)
        {
            return GZQ.J(text, ref this.isVjaV);
        }

        public override bool Equals(object obj)
        {
            // An int argument is checked through EqualsValue. For example, with the flag true,
            // Equals(1) is true and Equals(0) is false. Any other non-matching type gives false.
            ControlDataKnittingInRacking other = obj as ControlDataKnittingInRacking;
            if (other == null)
            {
                int? nullable = obj as int?;
                if (nullable == null)
                {
                    return false;
                }
                return this.EqualsValue(nullable.Value);
            }
            return this == other;
        }

        public override bool EqualsValue(int c)
        {
            if (!this.isVjaV)
            {
                return c == 0;
            }
            return c == 1;
        }

        public override int GetHashCode()
        {
            // Gives 0 when TJB.J is true or the flag is false, and 1 otherwise. Instances equal
            // under == share both inputs, so they share the hash.
            if (TJB.J(this))
            {
                return 0;
            }
            if (!this.isVjaV)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// The attribute names Load accepts. c0 is an alias of vjav.
        /// </summary>
        private enum AttributeName
        {
            c0,
            vjav,
            v
        }
    }
}
