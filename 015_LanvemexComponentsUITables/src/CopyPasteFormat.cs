/*
 * Converts a list of table items to and from an XML element named TableCopyPasteFormat, with one
 * child element per item. Save writes each item under its Kind name using the latest storage
 * schema. Load rebuilds the items from the child elements through the table's item factory. When
 * the wrapper type is RegionItem, each child also carries a RegionKey attribute, and
 * CurrentRegionNode keeps those keys in the same order as Items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// A standardized format for representing data in the project.  User for copy/paste and drag/drop operations.
    /// </summary>
    public class CopyPasteFormat<TDataTableItem> where TDataTableItem : ITableItemRefBase
    {
        private static readonly XName RootElementName = "TableCopyPasteFormat";
        private static readonly XName RegionKeyElementName = "RegionKey";

        /// <summary>
        /// Index-aligned with Items: entry i is the region key of item i, and it is used only when
        /// WrapperType is RegionItem.
        /// </summary>
        public IList<ushort> CurrentRegionNode { get; set; } = new List<ushort>();

        public IList<TDataTableItem> Items { get; set; } = new List<TDataTableItem>();

        public CopyPasteFormat(WrapperType wrapperType)
        {
            this.WrapperType = wrapperType;
        }

        public WrapperType WrapperType { get; set; }

        public bool Load(XElement element, ITableRefBase tableRefBase)
        {
            // A root element with any other name loads nothing, yet Load still returns true.
            if (element.Name == RootElementName)
            {
                foreach (var item in element.Elements())
                {
                    var tableItem = tableRefBase.CreateItemFromBase();

                    // Loading stops at the first child that fails, and any items added before it
                    // stay in Items.
                    if (!tableItem.Load(item))
                    {
                        return false;
                    }

                    Items.Add((TDataTableItem)tableItem);

                    if (WrapperType == WrapperType.RegionItem)
                    {
                        var textAttribute = item.Attribute(RegionKeyElementName);
                        // The attribute text is parsed as a ushort, so "12" becomes 12. It is
                        // appended here so that it lines up with the item just added.
                        CurrentRegionNode.Add(Convert.ToUInt16(textAttribute.Value));
                    }
                }


            }
            return true;
        }

        public XElement Save()
        {
            var schema = Lanvemex.DependencyInjectionFactory.GetInstance<IStorageSchema>();
            schema.LoadLatestSchema();

            var system = new XElement(RootElementName);
            for (int i = 0; i < Items.Count; i++)
            {
                var item = Items[i];
                var element = new XElement(item.Kind.ToString());
                item.Save(schema, element);

                if (this.WrapperType == WrapperType.RegionItem)
                {
                    // CurrentRegionNode must hold at least Items.Count keys, because it is read at
                    // the same index i.
                    element.SetAttributeValue(RegionKeyElementName, CurrentRegionNode[i]);
                }

                system.Add(element);
            }

            return system;
        }
    }
}
