using System;
using System.IO;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// The table set of a knitting element, shape or pattern (the one ITableData): saved with the
    /// storage schema's header, and a set whose stored schema it doesn't know refused with a
    /// report. Its tables stay out of reach under Mono: every table item holds a Key16, whose type
    /// needs PresentationCore.
    /// </summary>
    public class TableDataStoreTests
    {
        [Fact]
        public void AnEmptySetSavesItsSchemaHeaderAndLoadsNothingBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            ITableData tables = DependencyInjectionFactory.GetInstance<ITableData>();

            XElement node = tables.Save(schema, new XElement("tables"));
            Assert.Equal("2", (string)node.Attribute("schema"));
            Assert.Equal(schema.MinimalSupportedSoftwareVersion, (string)node.Attribute("mssv"));
            Assert.Equal(schema.SchemaVersion, (string)node.Attribute("v"));
            Assert.False(tables.Load(node));
        }

        // A saved shape's own tables (colour, plating colour, yarn to colour) go to the table set's file beside the shape
        // file, which the open reads back first; a set whose tables write no item leaves no file, not even the one an
        // earlier open left in the working folder (its deleted rows would come back), so the open goes on.
        [Fact]
        public void ASetWhoseTablesWriteNoItemLeavesNoFileAndTheShapesOpenGoesOn()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            ITableData tables = DependencyInjectionFactory.GetInstance<ITableData>();
            string folder = Path.Combine(Path.GetTempPath(), "TableDataStoreTests" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "table_w.xhtm", "<table_w schema=\"2\"><d0 d2=\"Color\" v=\"2\" /></table_w>");
            try
            {
                tables.GetType().GetMethod("SaveExternalTables").Invoke(tables, new object[] { schema, folder });

                Assert.Empty(Directory.GetFiles(folder));
                Assert.True((bool)tables.GetType().GetMethod("LoadExternalTables").Invoke(tables, new object[] { folder }));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ASchemaItDoesNotKnowIsReportedAndNothingLoads()
        {
            var document = new XDocument(new XElement("tables", new XAttribute("schema", 9), new XElement("d0")));
            ITableData tables = DependencyInjectionFactory.GetInstance<ITableData>();

            FileReport.Init();
            Assert.False(tables.Load(document.Root));
            Assert.False(FileReport.CreateErrorReport(out string report));
            Assert.Contains("WrongFormat", report);
            FileReport.Init();
        }
    }
}
