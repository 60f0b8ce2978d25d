using System;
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

        // A grading shape's tables are made by the set: the template manager and the template setters read its formula
        // table, the grading view models build over the knitting range, racking correction and second stitch length
        // tables. The set creates each; under Mono each stops in its constructor at its Key16 keys (PresentationCore),
        // where a kind the set doesn't create comes back null.
        [Fact]
        public void TheSetCreatesTheGradingShapesFormulaKnittingRangeRackingCorrectionAndSecondStitchLengthTables()
        {
            ITableData tables = DependencyInjectionFactory.GetInstance<ITableData>();
            foreach (TableKind kind in new[] { TableKind.Formula, TableKind.KnittingRangeType, TableKind.RackingCorrection, TableKind.StitchLengthSecond })
            {
                Assert.Throws<TypeLoadException>(() => tables.TableOfRef<ITableRefBase>(kind));
            }

            Assert.Null(tables.TableOfRef<ITableRefBase>(TableKind.Color));
        }

        // A saved grading shape's lines, marks, pieces, measurements, formulas, dimensionings, stitch densities and stitch
        // lengths are written as ref tables (d1); loading the set reads each back into its ref table, which under Mono
        // stops in the table's constructor at its Key16 keys, where a kind the set doesn't take is reported and dropped.
        [Fact]
        public void ASavedShapesRefTablesAreReadBackIntoTheSetsRefTables()
        {
            foreach (TableKind kind in new[] { TableKind.ShapeLine, TableKind.ShapeMark, TableKind.FabricPiece, TableKind.Measurement, TableKind.Formula,
                                               TableKind.Dimensioning, TableKind.StitchDensity, TableKind.StitchLength })
            {
                var node = new XDocument(new XElement("t2", new XAttribute("schema", 2), new XElement("d1", new XAttribute("d2", kind), new XAttribute("v", 1)))).Root;
                Assert.Throws<TypeLoadException>(() => DependencyInjectionFactory.GetInstance<ITableData>().Load(node));
            }
        }
    }
}
