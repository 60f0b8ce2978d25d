using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    /// <summary>
    /// One size's dimensioning correction (GDD, the dimensioning item's size-specific entry), loaded from
    /// the stored form and saved back under the schema's version. Its constructor and setters name its
    /// owner, the dimensioning item, which holds Key16, whose type does not load under Mono: the entry is
    /// made without its constructor (whose only work is an absent owner) and filled by Load.
    /// </summary>
    public class SizeSpecificDimensioningDataTests
    {
        private static ISizeSpecificDimensioningData NewEntry()
        {
            Type type = typeof(FileReport).Assembly.GetType("Lanvemex.Vision.DataManagers.V12.TableData.GDD", true);
            return (ISizeSpecificDimensioningData)FormatterServices.GetUninitializedObject(type);
        }

        private static IStorageSchema Schema()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            return schema;
        }

        [Fact]
        public void ASizesCorrectionIsLoadedAndSavedBackAndAnotherVersionRefused()
        {
            Guid sizeId = Guid.NewGuid();
            var node = new XElement("n0", new XAttribute("v", 2), new XAttribute("t0", sizeId), new XAttribute("t1", 1.5), new XAttribute("t2", -3));
            var entry = NewEntry();
            Assert.True(entry.Load(node));
            Assert.Equal(sizeId, entry.ShapeSizeId);
            Assert.Equal(1.5, entry.CorrectionInCm);
            Assert.Equal(-3, entry.CorrectionInStitches);
            Assert.True(XNode.DeepEquals(node, entry.Save(Schema(), new XElement("n0"))));

            FileReport.Init();
            node.SetAttributeValue("v", 1);
            Assert.False(NewEntry().Load(node));
            FileReport.Init();
        }

        // The stored number has a decimal point whatever the culture that reads it.
        [Fact]
        public void ASizesCorrectionLoadsAlikeUnderACultureWithADecimalComma()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var entry = NewEntry();
                Assert.True(entry.Load(new XElement("n0", new XAttribute("v", 2), new XAttribute("t1", 1.5))));
                Assert.Equal(1.5, entry.CorrectionInCm);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        // An entry with nothing but default values writes no element at all.
        [Fact]
        public void AnEntryOfDefaultsIsNotWritten()
        {
            Assert.Null(NewEntry().Save(Schema(), new XElement("n0")));
        }
    }
}
