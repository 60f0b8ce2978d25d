using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Vision.Machine
{
    /// <summary>
    /// The yarn carrier stagger of one track (YcStagger reads five of them from the machine
    /// database): the carrier, clamp and knock-over offsets to the left and the right. Saved as one
    /// child element of the stagger with one attribute per value.
    /// </summary>
    internal sealed class YcStaggerItem
    {
        private enum XmlKey
        {
            a0,
            a1,
            a2,
            a3,
            a4,
            a5,
            a6
        }

        public int Track { get; set; }

        public int StaggerLeft { get; set; }

        public int StaggerRight { get; set; }

        public int ClampLeft { get; set; }

        public int ClampRight { get; set; }

        public int KawLeft { get; set; }

        public int KawRight { get; set; }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            targetNode.SetAttributeValue(XmlKey.a0.ToString(), this.Track);
            targetNode.SetAttributeValue(XmlKey.a1.ToString(), this.StaggerLeft);
            targetNode.SetAttributeValue(XmlKey.a2.ToString(), this.StaggerRight);
            targetNode.SetAttributeValue(XmlKey.a3.ToString(), this.ClampLeft);
            targetNode.SetAttributeValue(XmlKey.a4.ToString(), this.ClampRight);
            targetNode.SetAttributeValue(XmlKey.a5.ToString(), this.KawLeft);
            targetNode.SetAttributeValue(XmlKey.a6.ToString(), this.KawRight);
            return targetNode;
        }

        /// <summary>
        /// Returns false when a value isn't a whole number.
        /// </summary>
        public bool Load(XElement node)
        {
            foreach (XAttribute attribute in node.Attributes())
            {
                XmlKey key;
                if (!Enum.TryParse<XmlKey>(attribute.Name.LocalName, out key))
                {
                    FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.SkipAttribute);
                    continue;
                }
                int value;
                if (!int.TryParse(attribute.Value, out value))
                {
                    FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, false);
                    return false;
                }
                switch (key)
                {
                    case XmlKey.a0: this.Track = value; break;
                    case XmlKey.a1: this.StaggerLeft = value; break;
                    case XmlKey.a2: this.StaggerRight = value; break;
                    case XmlKey.a3: this.ClampLeft = value; break;
                    case XmlKey.a4: this.ClampRight = value; break;
                    case XmlKey.a5: this.KawLeft = value; break;
                    case XmlKey.a6: this.KawRight = value; break;
                }
            }
            return true;
        }
    }
}
