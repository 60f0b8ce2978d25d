/*
 * Reads and writes one tooltip configuration as XML. The root element ToolTipConfigurationData
 * holds the name, unit, title type and threshold settings as attributes, and each child element
 * becomes a ToolTipConfigurationItemData in Items. Load and Save are inverses: Save writes every
 * Properties name as an attribute, and Load maps each attribute name back through the private
 * Properties enum. Only version V1 is read or written.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    public class ToolTipConfigurationData
    {
        #region enums
        /// <summary>
        /// Attribute names accepted on the root. Load throws for any attribute whose name is not
        /// listed here, so a new root attribute needs an entry here, a case in Load and a line in
        /// Save.
        /// </summary>
        private enum Properties
        {
            Version,
            Name,
            Unit,
            TitleType,
            ThresholdNumeric,
            ThresholdStitch,
            ThresholdReferenceType,
        }

        private enum VersionEnum
        {
            V1
        }
        #endregion

        #region fields
        private const VersionEnum CurrentVersion = VersionEnum.V1;

        private static readonly XName RootElementName = "ToolTipConfigurationData";
        #endregion

        #region Properties

        public string Name { get; set; }
        public double ThresholdNumeric { get; set; }
        public ToolTipConfigurationThresholdType ThresholdReferenceType { get; set; }
        public ushort ThresholdStitch { get; set; }
        public ToolTipConfigurationTitleType TitleType { get; set; }
        public ToolTipConfigurationUnit Unit { get; set; }

        /// <summary>
        /// Created once and never replaced; Load clears and refills the same list.
        /// </summary>
        public IList<ToolTipConfigurationItemData> Items { get; } = new List<ToolTipConfigurationItemData>();
        #endregion


        /// <summary>
        /// The version is read first because it selects the parsing rules. A missing Version
        /// attribute makes .Value throw NullReferenceException, and an unknown version name makes
        /// Enum.Parse throw. A root with any other name is ignored, and the method still returns
        /// true with nothing changed.
        /// </summary>
        public bool Load(XElement element)
        {
            if (element.Name == RootElementName)
            {
                // Cleared before the version is checked, so a parse that fails partway leaves
                // Items empty.
                Items.Clear();
                var version = (VersionEnum)System.Enum.Parse(typeof(VersionEnum), element.Attribute(Properties.Version.ToString()).Value);
                if (version == VersionEnum.V1)
                {
                    foreach (var attribute in element.Attributes())
                    {
                        // Enum.Parse is case-sensitive here, so an attribute named version instead
                        // of Version throws ArgumentException.
                        var property = (Properties)System.Enum.Parse(typeof(Properties), attribute.Name.ToString());
                        switch (property)
                        {
                            case Properties.Version:
                                break;
                            case Properties.Name:
                                Name = attribute.Value;
                                break;
                            case Properties.Unit:
                                Unit = (ToolTipConfigurationUnit)System.Enum.Parse(typeof(ToolTipConfigurationUnit), attribute.Value);
                                break;
                            case Properties.TitleType:
                                TitleType = (ToolTipConfigurationTitleType)System.Enum.Parse(typeof(ToolTipConfigurationTitleType), attribute.Value);
                                break;
                            case Properties.ThresholdNumeric:
                                // Parsed with the invariant culture, so 0.5 reads as one half
                                // whatever the machine's decimal separator is.
                                ThresholdNumeric = double.Parse(attribute.Value, CultureInfo.InvariantCulture);
                                break;
                            case Properties.ThresholdStitch:
                                ThresholdStitch = ushort.Parse(attribute.Value);
                                break;
                            case Properties.ThresholdReferenceType:
                                ThresholdReferenceType = (ToolTipConfigurationThresholdType)System.Enum.Parse(typeof(ToolTipConfigurationThresholdType), attribute.Value);
                                break;
                            default:
                                throw new System.NotImplementedException(string.Format("ToolTipConfigItemData don't Support Property {0}", property));
                        }
                    }

                    foreach (var e in element.Elements())
                    {
                        var item = new ToolTipConfigurationItemData();
                        // Every child element is offered to a new item whatever its name; items
                        // whose Load returns false are dropped.
                        if (item.Load(e))
                        {
                            this.Items.Add(item);
                        }
                    }
                }
                else
                {
                    throw new System.NotImplementedException(string.Format("ToolTipConfigItemData don't Support Version {0}", VersionEnum.V1));
                }
            }

            return true;
        }

        public XElement Save()
        {
            var element = new XElement(RootElementName);
            // SetAttributeValue writes enums by name and doubles in XML's culture-neutral form,
            // which is what Load's Enum.Parse and invariant double.Parse expect. A null Name
            // removes the attribute instead of writing it.
            element.SetAttributeValue(Properties.Version.ToString(), VersionEnum.V1);
            element.SetAttributeValue(Properties.Name.ToString(), Name);
            element.SetAttributeValue(Properties.Unit.ToString(), Unit);
            element.SetAttributeValue(Properties.TitleType.ToString(), TitleType);
            element.SetAttributeValue(Properties.ThresholdNumeric.ToString(), ThresholdNumeric);
            element.SetAttributeValue(Properties.ThresholdStitch.ToString(), ThresholdStitch);
            element.SetAttributeValue(Properties.ThresholdReferenceType.ToString(), ThresholdReferenceType);
            foreach (var configItem in this.Items)
            {
                var item = configItem.Save();
                element.Add(item);
            }

            return element;
        }

    }
}
