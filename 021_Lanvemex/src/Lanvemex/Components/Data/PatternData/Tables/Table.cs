using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Vision.Data;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The table item base that the yarn to colour assignment item (YarnToColorAssignmentTable)
    /// derives from, built on the table item base <see cref="ItemDataBase"/>: its table
    /// version (the storage schema's entry of its table kind; t0 is version 1), the mark of an
    /// unsaved change and the version it writes as a child attribute and reads back.
    /// </summary>
    internal abstract class Table : ItemDataBase
    {
        /// <summary>The layouts of the item; None: the schema doesn't store it.</summary>
        public enum Version
        {
            None = 0,
            t0 = 1,
        }

        /// <summary>The schema entry the item's version is looked up under: its table kind.</summary>
        protected TableKind TableVersion => this.Kind;

        /// <summary>Marks the item as changed (or not) since it was last saved.</summary>
        protected void SetDirty(bool dirty)
        {
            this._changeInfo.IsValue = dirty;
        }

        /// <summary>The version written by <see cref="AttributeIO.SerializeChildVersion"/>; null where the node has none.</summary>
        protected Version? GetChildTableVersionFor(XElement node)
        {
            int? version = (int?)node.Attribute(AttributeIO.ChildVersionName);
            return version.HasValue ? (Version)version.Value : null;
        }
    }

    /// <summary>The version attribute of a <see cref="Table"/> item.</summary>
    internal static class AttributeIO
    {
        internal const string ChildVersionName = "v";

        /// <summary>The item's version under the schema, as an attribute of that name.</summary>
        public static XAttribute SerializeChildVersion(Table item, IStorageSchema schema, string name)
        {
            return new XAttribute(name, (int)schema.GetVersionFor(item.Kind));
        }
    }

    /// <summary>The report texts of a <see cref="Table"/> item.</summary>
    internal static class IOHelper
    {
        public static string VersionUnsupported(string item, Table.Version version)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: version {1} is not supported", item, (int)version);
        }

        /// <summary>The item's place: its table kind and key.</summary>
        public static string GetPathFor(ITableItemBase item)
        {
            return item.ToString();
        }
    }

    /// <summary>The storage schema's version of a table kind's items, as a <see cref="Table.Version"/>.</summary>
    internal static class TableVersionExtensions
    {
        public static Table.Version GetVersionFor(this IStorageSchema schema, TableKind kind)
        {
            return (Table.Version)schema.GetVersion(kind);
        }
    }
}
