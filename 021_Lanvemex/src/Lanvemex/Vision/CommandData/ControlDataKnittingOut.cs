/*
 * Stores one boolean, IsKnittingOut, as a control-data item and writes it to XML under the
 * attribute name vjav. Save supports only schema version 5 and throws for any other version except
 * -1. It returns null when the element ends up with no attributes at all. Load reads vjav and
 * skips class, version and kind. Any other attribute draws an unknown-attribute warning. Equality,
 * the hash and EqualsValue come from the flag and the result of TJB.J.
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

    internal sealed class ControlDataKnittingOut : ControlDataBase, IControlDataKnittingOut, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataKnittingOutRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        /// <summary>
        /// Backing value for IsKnittingOut. Setting it through the property also notifies ZJB.WH.
        /// </summary>
        private bool isKnittingOut;

        /// <summary>
        /// Uses the base's parameterless constructor; the overload passes false to the base
        /// instead.
        /// </summary>
        public ControlDataKnittingOut()
        {
            this.isKnittingOut = false;
        }

        public ControlDataKnittingOut(bool dt) : base(false)
        {
            this.isKnittingOut = dt;
        }

        /// <summary>
        /// Two nulls or the same reference are equal, and a single null is not. Otherwise the flag
        /// and the TJB.J result must both match.
        /// </summary>
        public static bool operator ==(ControlDataKnittingOut left, ControlDataKnittingOut right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }
            return left.isKnittingOut == right.isKnittingOut && TJB.J(left) == TJB.J(right);
        }

        public static bool operator !=(ControlDataKnittingOut left, ControlDataKnittingOut right)
        {
            return !(left == right);
        }

        /// <summary>
        /// When IsWriteable is true, returns the MDB.J result cast to the writable interface;
        /// otherwise returns this instance unchanged.
        /// </summary>
        public IControlDataKnittingOutRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataKnittingOutRw)MDB.J(this);
            }
            return this;
        }

        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.KnittingOut;
            }
        }

        public bool IsKnittingOut
        {
            get
            {
                return this.isKnittingOut;
            }
            set
            {
                this.isKnittingOut = value;
                // Notified after the new value is stored.
                ZJB.WH(this, false);
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = ZZQ.J(schema, UOV.KnittingOut);
            if (version != -1)
            {
                if (version == 5)
                {
                    // When TJB.J is true nothing is written, not even the template attributes.
                    if (!TJB.J(this))
                    {
                        base.SaveTemplateAttributes(version, targetNode);
                        // The boolean is written as the attribute value "true" or "false" through
                        // SetAttributeValue.
                        targetNode.SetAttributeValue("vjav", this.isKnittingOut);
                    }
                }
                else
                {
                    // Any version other than -1 and 5 raises the exception built by CZQ.J instead
                    // of returning.
                    throw CZQ.J(string.Concat(this.GetType().Name, ".Save hasn't supported version ", version));
                }
                // If nothing was written and targetNode had no attributes before, null is
                // returned. For example, this happens when TJB.J is true and the node starts
                // empty.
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
            // A missing version makes Load return false. A version other than 5 is reported, but
            // Load still returns true.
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
                    foreach (XAttribute current in node.Attributes())
                    {
                        string text = current.Name.LocalName;
                        // Comparisons are ordinal and case-sensitive, so an attribute named VJAV
                        // falls through to the warning.
                        if (!string.Equals(text, "vjav"))
                        {
                            // These three names are passed over silently.
                            if (string.Equals(text, "class") || string.Equals(text, "version") || string.Equals(text, "kind"))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // A bad value is reported through TCY.J, and the loop continues.
                            if (GZQ.J(current.Value, ref this.isKnittingOut))
                            {
                                continue;
                            }
                            TCY.J(node.Name.LocalName, current.Name.LocalName, ErrorType.InvalidValue, false);
                            continue;
                        }
                        EZQ.J(node.Name.LocalName, current.Name.LocalName, WarningType.UnknownAttribute);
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
            // Writes the field directly without calling ZJB.WH.
            return GZQ.J(text, ref this.isKnittingOut);
        }

        public override bool Equals(object obj)
        {
            ControlDataKnittingOut other = obj as ControlDataKnittingOut;
            if (other == null)
            {
                // A boxed int is compared through EqualsValue. Any other type that is not this
                // class gives false.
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
            // The flag maps to an int: false matches 0 and true matches 1. Every other int gives
            // false.
            if (!this.isKnittingOut)
            {
                return c == 0;
            }
            return c == 1;
        }

        public override int GetHashCode()
        {
            // Gives 0 when TJB.J is true or the flag is false, and 1 otherwise.
            if (TJB.J(this))
            {
                return 0;
            }
            if (!this.isKnittingOut)
            {
                return 0;
            }
            return 1;
        }
    }
}
