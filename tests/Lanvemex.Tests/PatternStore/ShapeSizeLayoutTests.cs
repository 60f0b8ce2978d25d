using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Data.PatternData.Shape;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// The print layout of one shape size (A's PrintItemsPresenter): its paper and heights loaded; a bad
    /// height and an unknown version reported.
    /// </summary>
    public class ShapeSizeLayoutTests
    {
        private static IShapeSizeLayout NewLayout()
        {
            Type type = typeof(FileReport).Assembly.GetType("A.PrintItemsPresenter", true);
            return (IShapeSizeLayout)Activator.CreateInstance(type, new object[] { null });
        }

        // The item lists' Save and Load meet Key16 (the customizable item's image hash), whose type
        // does not load under Mono: the layout is read here from a node as Save writes it.
        [Fact]
        public void AStoredLayoutsPaperAndHeightsAreLoaded()
        {
            FileReport.Init();
            IShapeSizeLayout layout = NewLayout();
            Assert.True(layout.Load(new XElement("Layout", new XAttribute("file_format_major_version", 1),
                new XAttribute("paper_id", "A3"), new XAttribute("header_height", "12.5"), new XAttribute("footer_height", "8"))));
            Assert.Equal("A3", layout.PaperId);
            Assert.Equal(12.5, layout.HeaderHeight);
            Assert.Equal(8, layout.FooterHeight);
            Assert.Empty(FileReport.Errors);
        }

        // Save leaves out a height of 10.0.
        [Fact]
        public void AnAbsentHeightIsLoadedAs10()
        {
            FileReport.Init();
            IShapeSizeLayout layout = NewLayout();
            Assert.True(layout.Load(new XElement("Layout", new XAttribute("file_format_major_version", 1),
                new XAttribute("paper_id", "A3"), new XAttribute("footer_height", "8"))));
            Assert.Equal(10, layout.HeaderHeight);
            Assert.Equal(8, layout.FooterHeight);
        }

        [Fact]
        public void ABadHeightAndAnUnknownVersionAreReported()
        {
            FileReport.Init();
            IShapeSizeLayout layout = NewLayout();
            layout.HeaderHeight = 3;
            Assert.True(layout.Load(new XElement("Layout", new XAttribute("file_format_major_version", 1), new XAttribute("header_height", "high"))));
            Assert.Equal(3, layout.HeaderHeight);
            Assert.Contains(FileReport.Errors, e => e.TypeOfError == FileReport.ErrorType.AttributeHasInvalidValue);

            FileReport.Init();
            Assert.True(layout.Load(new XElement("Layout", new XAttribute("file_format_major_version", 2), new XAttribute("header_height", "5"))));
            Assert.Equal(3, layout.HeaderHeight);
            Assert.Contains(FileReport.Errors, e => e.TypeOfError == FileReport.ErrorType.VersionUnsupported);
            FileReport.Init();
        }
    }
}
