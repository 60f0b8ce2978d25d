/*
 * Saves gore data with three fields set, using the latest storage schema, and loads it into a
 * fresh instance. Along the way it checks the stamped version, an attribute that must not appear,
 * and a flag that was never set.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// The gore data of a shape line, saved in the form the latest storage schema names and loaded back.
    /// </summary>
    public class GoreDataStoreTests
    {
        private static IGoreDataRef NewGoreData()
        {
            // The type is looked up in the assembly that defines IGoreDataRef and created with its
            // parameterless constructor.
            Type type = typeof(IGoreDataRef).Assembly.GetType("Lanvemex.Vision.Models.DataTasks.PatternData.Tables.GoreDataRef", true);
            return (IGoreDataRef)Activator.CreateInstance(type);
        }

        [Fact]
        public void GoreDataIsSavedAndLoadedBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IGoreDataRef gore = NewGoreData();
            gore.IsBindOff = true;
            gore.NumberOfRowsInGore = 5;
            gore.NumberOfRowsAdditional = -2;

            XElement node = gore.Save(schema, new XElement("Gore"));
            IGoreDataRef loaded = NewGoreData();

            // Under the latest schema the gore node is stamped with "20" in v. Unlike the tests
            // that cast Attribute to string, reading .Value here throws if v is absent.
            Assert.Equal("20", node.Attribute("v").Value);
            // No s2 attribute is written for these values.
            Assert.Null(node.Attribute("s2"));
            Assert.True(loaded.Load(node));
            Assert.True(loaded.IsBindOff);
            // IsAlignNumberOfRows was never set, so it loads back as false.
            Assert.False(loaded.IsAlignNumberOfRows);
            Assert.Equal(5, loaded.NumberOfRowsInGore);
            // A negative additional row count of -2 survives the round trip.
            Assert.Equal(-2, loaded.NumberOfRowsAdditional);
        }
    }
}
