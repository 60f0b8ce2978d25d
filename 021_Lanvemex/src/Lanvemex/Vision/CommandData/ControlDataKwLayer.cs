/*
 * Stores one KwLayer enum value as a control-data item. Save writes it to the vjav attribute under
 * schema version 5, throws for other versions except -1, and returns null when the element has no
 * attributes. Load reads vjav through IOV.J, skips class, version and kind, and warns about any
 * other attribute. Equality needs both the layer and the TJB.J result to match. EqualsValue and
 * the hash use the layer's value cast to byte.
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

    /// <summary>
    /// Holds one layer value. Both constructors pass false to the base, and the default layer is
    /// KwLayer.Rear, not the first enum member.
    /// </summary>
    internal sealed class ControlDataKwLayer : ControlDataBase, IControlDataKwLayer, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataKwLayerRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        /// <summary>
        /// Backing value for KwLayer. Parse, Load and the setter all write to it.
        /// </summary>
        private IControlDataEnums.KwLayer kwLayer;

        public ControlDataKwLayer() : base(false)
        {
            this.kwLayer = IControlDataEnums.KwLayer.Rear;
        }

        public ControlDataKwLayer(IControlDataEnums.KwLayer ee) : base(false)
        {
            this.kwLayer = ee;
        }

        /// <summary>
        /// Two nulls or the same reference are equal, and one null is not. Otherwise the layer and
        /// the TJB.J result must both match.
        /// </summary>
        public static bool operator ==(ControlDataKwLayer left, ControlDataKwLayer right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }
            return left.kwLayer == right.kwLayer && TJB.J(left) == TJB.J(right);
        }

        public static bool operator !=(ControlDataKwLayer left, ControlDataKwLayer right)
        {
            return !(left == right);
        }

        /// <summary>
        /// When IsWriteable is true, returns the MDB.J result cast to the writable interface;
        /// otherwise returns this instance.
        /// </summary>
        public IControlDataKwLayerRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataKwLayerRw)MDB.J(this);
            }
            return this;
        }

        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.KwLayer;
            }
        }

        public IControlDataEnums.KwLayer KwLayer
        {
            get
            {
                return this.kwLayer;
            }
            set
            {
                this.kwLayer = value;
                // Notified after the new layer is stored.
                ZJB.WH(this, false);
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = ZZQ.J(schema, UOV.KwLayer);
            if (version != -1)
            {
                if (version == 5)
                {
                    // When TJB.J is true nothing is written, not even the template attributes.
                    if (!TJB.J(this))
                    {
                        base.SaveTemplateAttributes(version, targetNode);
                        // The enum goes through ToString, so a named layer is written as its
                        // member name.
                        targetNode.SetAttributeValue("vjav", this.kwLayer);
                    }
                }
                else
                {
                    // Versions other than -1 and 5 throw the exception built by CZQ.J.
                    throw CZQ.J(string.Concat(this.GetType().Name, ".Save hasn't supported version ", version));
                }
                // Returns null when no attributes exist on the node, for example when TJB.J is
                // true and targetNode started empty.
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
                    foreach (XAttribute item in node.Attributes())
                    {
                        string name = item.Name.LocalName;
                        // Ordinal, case-sensitive match. Any name other than the four checked here
                        // is warned about.
                        if (string.Equals(name, "vjav"))
                        {
                            // A failed parse is reported, and the loop continues with the next
                            // attribute.
                            if (!IOV<IControlDataEnums.KwLayer>.J(item.Value, out this.kwLayer))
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
            // On failure Enum.TryParse sets the field to the enum's zero value, not to Rear.
            // Numeric strings are also accepted.
            return Enum.TryParse<IControlDataEnums.KwLayer>(text, out this.kwLayer);
        }

        public override bool Equals(object obj)
        {
            ControlDataKwLayer other = obj as ControlDataKwLayer;
            if (other == null)
            {
                int? nullable = obj as int?;
                if (nullable == null)
                {
                    return false;
                }
                // A boxed int goes to EqualsValue; other types that are not this class give false.
                return this.EqualsValue(nullable.Value);
            }
            return this == other;
        }

        public override bool EqualsValue(int c)
        {
            // Compares the layer's value cast to byte. For example, a layer with value 1 matches
            // Equals(1).
            return c == (byte) this.kwLayer;
        }

        public override int GetHashCode()
        {
            // Gives 0 when TJB.J is true; otherwise returns the byte value of the layer.
            if (TJB.J(this))
            {
                return 0;
            }
            return (byte) this.kwLayer;
        }
    }
}
