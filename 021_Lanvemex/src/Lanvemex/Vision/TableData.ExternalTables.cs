namespace Lanvemex.Vision
{
    using System.IO;
    using System.Xml.Linq;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The tables a shape keeps outside its own file (ShapeData writes them beside the shape file
    /// when it stands alone and reads them back first): its own tables, written to and read from
    /// the table set's temporary file.
    /// </summary>
    partial class TableData
    {
        /// <summary>The tables kept outside the shape file: the set's own tables.</summary>
        public ITable[] ExternalTables
        {
            get { return this.Tables; }
        }

        /// <summary>
        /// Writes the external tables to the temporary file in the working directory when one of
        /// them writes an item, as a table set without a table doesn't load; else removes the file
        /// an earlier open or save left there, so the rows deleted since don't come back.
        /// </summary>
        public void SaveExternalTables(IStorageSchema schema, string workingDirectory)
        {
            if (this.Save(schema, new XElement(ResourcesXhtm.table_w)).HasElements)
            {
                this.SaveTemporary(schema, workingDirectory);
            }
            else
            {
                File.Delete(workingDirectory + this.SP);
            }
        }

        /// <summary>
        /// Reads the external tables back from the working directory: no file means no external
        /// table; a file that doesn't load fails the load.
        /// </summary>
        public bool LoadExternalTables(string workingDirectory)
        {
            return !File.Exists(workingDirectory + this.SP) || this.LoadTemporary(workingDirectory);
        }
    }
}
