using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Vision.Data;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The table item base of another build that the yarn to colour assignment item
    /// (<see cref="YarnToColorAssignmentTable"/>) is written on. Declared nowhere in the tree: the
    /// tree's table item base (<see cref="ItemDataBase"/>) with the members the item calls; its
    /// format version is the schema entry named by the item's table kind, its change mark set as
    /// the tree's table items set theirs.
    /// </summary>
    internal abstract class Table : ItemDataBase
    {
        /// <summary>
        /// The format versions of the item: None where the schema doesn't store it, t0 the one
        /// layout it writes.
        /// </summary>
        internal enum Version
        {
            None = 0,
            t0 = 1,
        }

        /// <summary>
        /// Gets or sets the constructions text of the item, which its table gives its default items.
        /// </summary>
        public string Constructions { get; set; }

        /// <summary>
        /// Gets the schema entry of the item's format version: its table kind.
        /// </summary>
        protected Enum TableVersion
        {
            get { return Kind; }
        }

        /// <summary>
        /// The colour children (b) the item has loaded.
        /// </summary>
        protected readonly ChildElements colors = new ChildElements();

        /// <summary>
        /// Marks a value of the item as changed where <paramref name="changed"/> is set.
        /// </summary>
        protected void SetDirty(bool changed)
        {
            if (changed)
            {
                _changeInfo.IsValue = true;
            }
        }

        /// <summary>
        /// Returns a writable copy of the item (the item base's clone).
        /// </summary>
        protected ITableItemBaseRw Writeable()
        {
            return LanvemexClone();
        }

        /// <summary>
        /// Copies the item base's values to <paramref name="item"/>.
        /// </summary>
        protected void CopyTo(Table item)
        {
            base.CopyTo(item);
        }

        /// <summary>
        /// Reads the format version the item wrote first (its t0 attribute); null where it has none.
        /// </summary>
        protected Version? GetChildTableVersionFor(XElement node)
        {
            XAttribute attribute = node.Attribute(Version.t0.ToString());
            int version;
            if (attribute == null || !int.TryParse(attribute.Value, out version))
            {
                return null;
            }

            return (Version)version;
        }

        /// <summary>
        /// Child elements an item keeps as they were loaded.
        /// </summary>
        protected sealed class ChildElements
        {
            private readonly List<XElement> elements = new List<XElement>();

            public bool Add(XElement element)
            {
                elements.Add(element);
                return true;
            }
        }

        /// <summary>
        /// The texts of the item's failures: this tree's own wording.
        /// </summary>
        protected static class Resources
        {
            public static string YarnToColorAssignmentTableShouldNotBeNullHere
            {
                get { return "The item to copy to is not a yarn to colour assignment."; }
            }

            public static string InvalidVersionInTable(string table, Version version)
            {
                return table + ": unsupported version " + version;
            }
        }
    }

    /// <summary>
    /// The version reading and writing of the table items of another build (<see cref="Table"/>).
    /// Declared nowhere in the tree: the schema's version of an entry as the item's version, the
    /// item base's contract version as its child version.
    /// </summary>
    internal static class AttributeIO
    {
        public static Table.Version GetVersionFor(this IStorageSchema schema, Enum id)
        {
            return (Table.Version)schema.GetVersion(id);
        }

        /// <summary>
        /// Returns the attribute holding the version the item base's data is written in.
        /// </summary>
        public static XAttribute SerializeChildVersion(ItemDataBase item, IStorageSchema schema, string name)
        {
            return new XAttribute(name, schema.GetVersion(DataContractImpl.ContractId));
        }
    }

    /// <summary>
    /// The load messages of the table items of another build. Declared nowhere in the tree:
    /// this tree's own wording.
    /// </summary>
    internal static class IOHelper
    {
        public static string VersionUnsupported(string item, Table.Version version)
        {
            return item + ": unsupported version " + version;
        }

        /// <summary>
        /// Returns where the item stands: its table kind and key.
        /// </summary>
        public static string GetPathFor(ItemDataBase item)
        {
            return item.Kind + "/" + item.Key;
        }
    }
}
