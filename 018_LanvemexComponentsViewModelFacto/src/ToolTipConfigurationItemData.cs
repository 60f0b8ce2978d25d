/*
 * Converts one tool-tip configuration entry (sort index, category and a category-specific type) to
 * and from an XML element whose attributes are named after the Properties members. Save writes all
 * four attributes, and Load reads them back. The Type attribute is parsed against a different enum
 * depending on the Category already loaded, so the attribute order matters.
 */
using System;
using System.Linq;
using System.Xml.Linq;

// ReSharper disable once CheckNamespace
namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// XML Data-Class for serializing/deserializing
    /// </summary>
    public class ToolTipConfigurationItemData
    {
        #region Constants and Definitions

        /// <summary>
        /// Load handles only elements with this name, and Save always writes it.
        /// </summary>
        private static readonly XName XmlElementName = "ToolTipConfigurationItemData";
        /// <summary>
        /// Save stamps this version, and Load throws for any other version.
        /// </summary>
        private const VersionEnum CurrentVersion = VersionEnum.V1;

        /// <summary>
        /// Each member name is used exactly as an XML attribute name in Load and Save.
        /// </summary>
        enum Properties
        {
            Version,
            SortIndex,
            Category,
            Type
        }

        enum VersionEnum
        {
            V1
        }

        #endregion Constants and Definitions


        #region Properties

        public ToolTipConfigurationCategory Category { get; set; }
        public UInt16 SortIndex { get; set; }
        /// <summary>
        /// Declared as Enum because it holds a ToolTipConfigurationNeedleKind,
        /// ToolTipConfigurationControlKind or ToolTipConfigurationDrawingType, chosen by Category.
        /// </summary>
        public Enum Type { get; set; }

        #endregion Properties


        #region Methods

        /// <summary>
        /// Restores a Element
        /// </summary>
        /// <param name="element">XElement from the import data including parameter</param>
        /// <returns>bool for <see cref="ToolTipConfigurationItemData"/> restored or not</returns>
        public bool Load(XElement element)
        {
            // If the element name differs, nothing is read.
            if (element.Name == XmlElementName)
            {
                // The version is checked before any other attribute. If the Version attribute is
                // missing, reading Value throws, and an unknown name makes Enum.Parse throw.
                var usedVersion = (VersionEnum)Enum.Parse(typeof(VersionEnum), element.Attribute($"{nameof(Properties.Version)}").Value);
                if (usedVersion == CurrentVersion)
                {
                    // Attributes are read in document order, and any attribute name that is not a
                    // Properties member makes Enum.Parse throw.
                    foreach (var attribute in element.Attributes())
                    {
                        // Parse Property
                        var property = (Properties)Enum.Parse(typeof(Properties), attribute.Name.ToString());

                        switch (property)
                        {
                            case Properties.SortIndex:
                                // A value that is not numeric, or lies outside 0 to 65535, throws.
                                SortIndex = UInt16.Parse(attribute.Value);
                                break;

                            case Properties.Category:
                                Category = (ToolTipConfigurationCategory)Enum.Parse(typeof(ToolTipConfigurationCategory), attribute.Value);
                                break;

                            case Properties.Type:
                                // Uses Category as set so far, so Category must come before Type
                                // in the element. Save writes it in that order. For a category
                                // other than these three, Type is left unchanged.
                                switch (Category)
                                {
                                    case ToolTipConfigurationCategory.NeedleData:
                                        Type = ((ToolTipConfigurationNeedleKind)Enum.Parse(typeof(ToolTipConfigurationNeedleKind), attribute.Value));
                                        break;

                                    case ToolTipConfigurationCategory.ControlData:
                                        Type = ((ToolTipConfigurationControlKind)Enum.Parse(typeof(ToolTipConfigurationControlKind), attribute.Value));
                                        break;

                                    case ToolTipConfigurationCategory.Drawing:
                                        Type = ((ToolTipConfigurationDrawingType)Enum.Parse(typeof(ToolTipConfigurationDrawingType), attribute.Value));
                                        break;
                                }
                                break;

                            // Already validated above, so it is skipped here.
                            case Properties.Version:
                                // Cannot be changed
                                break;

                            default:
                                throw new NotImplementedException(string.Format("ToolTipConfigItemData don't Support Property {0}", property));
                        }
                    }
                }
                else
                {
                    throw new NotImplementedException(string.Format("ToolTipConfigItemData don't Support Version {0}", usedVersion));
                }
            }
            return true;
        }

        /// <summary>
        /// Provides the XElement to exchange the <see cref="ToolTipConfigurationItemData"/> with other software systems
        /// </summary>
        /// <returns>XElement holding the data</returns>
        public XElement Save()
        {
            // Writes the attributes in the order Version, SortIndex, Category, Type, which puts
            // Category before Type as Load needs.
            var element = new XElement(XmlElementName);
            element.SetAttributeValue($"{Properties.Version}", CurrentVersion);
            element.SetAttributeValue($"{Properties.SortIndex}", SortIndex);
            element.SetAttributeValue($"{Properties.Category}", Category);
            // An enum value is written by name, for example "ThresholdNumeric", which is the form
            // Enum.Parse reads back in Load. If Type is null, SetAttributeValue removes the
            // attribute instead.
            element.SetAttributeValue($"{Properties.Type}", Type);
            return element;
        }

        #endregion Methods
    }
}
