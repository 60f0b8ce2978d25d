using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    public class TableSetTests
    {
        // The table set that a template's tables are read into (as the colour template reload does)
        // writes its schema header; a header without tables, or a node without a schema, loads nothing.
        [Fact]
        public void AnEmptyTableSetWritesItsHeaderAndLoadsNothing()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            ITableData tables = DependencyInjectionFactory.GetInstance<ITableData>();

            XElement node = tables.Save(schema, new XElement("Tables"));
            Assert.Equal("2", (string)node.Attribute("schema"));
            Assert.Equal(schema.SchemaVersion, (string)node.Attribute("v"));

            Assert.False(DependencyInjectionFactory.GetInstance<ITableData>().Load(node));
            Assert.False(DependencyInjectionFactory.GetInstance<ITableData>().Load(new XElement("Tables")));
        }
    }
}
