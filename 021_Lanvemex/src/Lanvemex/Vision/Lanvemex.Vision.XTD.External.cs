namespace Lanvemex.Vision
{
    using System;
    using System.IO;
    using System.Xml.Linq;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The tables a shape keeps outside its own file (ShapeData writes them beside the shape file
    /// when it stands alone and reads them back first): the list keeps what is set and what the
    /// file loads; each table is written under its kind and read back into a table of that kind.
    /// </summary>
    partial class TableData
    {
        private const string ExternalTablesFileName = "ExternalTables.xml";

        /// <summary>The tables kept outside the shape file: kept as set, and as loaded.</summary>
        public ITable[] ExternalTables { get; set; } = Array.Empty<ITable>();

        /// <summary>Writes the external tables to their file in the working directory.</summary>
        public void SaveExternalTables(IStorageSchema schema, string workingDirectory)
        {
            XElement root = new XElement("ExternalTables");
            foreach (ITable table in this.ExternalTables)
            {
                XElement node = table.Save(schema, new XElement("Table"));
                if (node != null)
                {
                    node.SetAttributeValue("kind", table.Kind.ToString());
                    root.Add(node);
                }
            }
            new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(workingDirectory + ExternalTablesFileName);
        }

        /// <summary>
        /// Reads the external tables back from the working directory: no file means no external
        /// table; a table of an unknown kind, or one that doesn't load, fails the load.
        /// </summary>
        public bool LoadExternalTables(string workingDirectory)
        {
            string path = workingDirectory + ExternalTablesFileName;
            if (!File.Exists(path))
            {
                this.ExternalTables = Array.Empty<ITable>();
                return true;
            }
            var tables = new System.Collections.Generic.List<ITable>();
            foreach (XElement node in XDocument.Load(path).Root.Elements())
            {
                if (!Enum.TryParse((string)node.Attribute("kind"), out TableKind kind))
                {
                    return false;
                }
                ITable table = this.createTable(kind);
                if (table == null || !table.Load(node))
                {
                    return false;
                }
                tables.Add(table);
            }
            this.ExternalTables = tables.ToArray();
            return true;
        }
    }
}
