using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// One gauge's needle position and millimetre pair of a stitch length row, loaded from its stored form and
    /// saved back under the schema's StitchLength version.
    /// </summary>
    public class StitchLengthGaugeValueStoreTests
    {
        private static IStitchLengthGaugeNpMmValue NewValue(params object[] args)
        {
            Type type = typeof(IStitchLengthGaugeNpMmValue).Assembly.GetType("Lanvemex.Vision.StitchLengthGaugeNpMmValue", true);
            return (IStitchLengthGaugeNpMmValue)Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// (The value's edits go through its row, the table item, which needs PresentationCore under Mono for its
        /// Key16; the value is loaded from its stored form here.)
        /// </summary>
        [Fact]
        public void AGaugeValueIsLoadedAndSavedBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IStitchLengthGaugeNpMmValue loaded = NewValue();

            Assert.True(loaded.Load(new XElement("n0", new XAttribute("v", 2), new XAttribute("t0", 12), new XAttribute("t2", 300))));
            Assert.Equal(12, loaded.GaugeId);
            Assert.Equal((ushort?)300, loaded.NpValue);
            Assert.Null(loaded.MmValue);

            XElement saved = loaded.Save(schema, new XElement("n0"));
            Assert.Equal("2", (string)saved.Attribute("v"));
            Assert.Equal("12", (string)saved.Attribute("t0"));
            Assert.Equal("300", (string)saved.Attribute("t2"));
            // an unset value is not written
            Assert.Null(saved.Attribute("t1"));
        }

        [Fact]
        public void AGaugeValueOfAnotherVersionIsRefused()
        {
            FileReport.Init();

            Assert.False(NewValue().Load(new XElement("n0", new XAttribute("v", 1), new XAttribute("t0", 12))));
            Assert.False(FileReport.CreateErrorReport(out _));
        }
    }
}
