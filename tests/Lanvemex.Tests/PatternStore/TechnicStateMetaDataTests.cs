using System.Xml.Linq;
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    // The technic state's meta data (A's TechnicStateDataMetaData, internal): a stored version 14 node read back,
    // element names in any case, a value that doesn't parse reported and left at its default,
    // the reduced comb hook width read under the element name its Save writes,
    // another version reported. (A node without version stops at the hidden text of its missing-attribute message.)
    public class TechnicStateMetaDataTests
    {
        private static ITechnicStateDataMetaData Create()
        {
            return (ITechnicStateDataMetaData)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("A.TechnicStateDataMetaData", true));
        }

        [Fact]
        public void AVersion14NodeIsReadAndAValueThatDoesNotParseIsReported()
        {
            FileReport.Init();
            var node = XElement.Parse("<TechnicState v='14'><stitchdensityneedles>12.5</stitchdensityneedles>"
                + "<IsGridVisible>true</IsGridVisible><StitchDensityRows>many</StitchDensityRows></TechnicState>");
            var metaData = Create();

            Assert.True(metaData.Load(node));

            Assert.Equal(12.5, metaData.StitchDensityNeedles);
            Assert.True(metaData.IsGridVisible);
            Assert.Equal(20.0, metaData.StitchDensityRows);
            Assert.False(FileReport.CreateErrorReport(out _));
        }

        [Fact]
        public void TheReducedCombHookWidthIsReadUnderTheNameItIsSavedWith()
        {
            FileReport.Init();
            var metaData = Create();

            Assert.True(metaData.Load(XElement.Parse("<TechnicState v='14'><WidthReducedCombHook>5</WidthReducedCombHook></TechnicState>")));

            Assert.Equal(5, metaData.WidthReducedCombHook);
        }

        [Fact]
        public void ANodeOfAnotherVersionIsReportedAndNotRead()
        {
            FileReport.Init();
            var metaData = Create();

            Assert.True(metaData.Load(XElement.Parse("<TechnicState v='13'><StitchDensityNeedles>12</StitchDensityNeedles></TechnicState>")));

            Assert.Equal(16.0, metaData.StitchDensityNeedles);
            Assert.False(FileReport.CreateErrorReport(out _));
        }
    }
}
