/*
 * Loads hand-built history entries and saves them again with the latest schema, expecting text
 * identical to the input. A knitting element entry stores its fields as child elements under a
 * Verbose attribute. A shape entry stores everything as attributes on one element. Fields the
 * input leaves out read as defaults and are not written back.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// An entry of a knitting element's or a shape's edit history, loaded from its stored form and saved again in the form the
    /// latest storage schema names; fields never set are not stored and read as their defaults.
    /// </summary>
    public class ModificationHistoryStoreTests
    {
        private static IKnittingElementModificationHistoryItem NewEntry()
        {
            Type type = typeof(IKnittingElementModificationHistoryItem).Assembly.GetType("Lanvemex.Vision.Data.PatternData.KnittingElement.KnittingElementModificationHistoryItem", true);
            return (IKnittingElementModificationHistoryItem)Activator.CreateInstance(type);
        }

        [Fact]
        public void AStoredEntryIsLoadedAndSavedAgain()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            // The timestamp is stored as DateTime ticks. The moment has a nonzero millisecond
            // part, so the text form has to keep milliseconds.
            long ticks = new DateTime(2020, 3, 5, 14, 7, 9, 123).Ticks;
            // The stored form has Verbose 1 plus Processor, Timestamp and Modification child
            // elements, and no Version element.
            var stored = new XElement("History", new XAttribute("Verbose", 1),
                new XElement("Processor", "Lanvemex 2.3"), new XElement("Timestamp", ticks), new XElement("Modification", "Changed"));
            IKnittingElementModificationHistoryItem entry = NewEntry();

            Assert.True(entry.Load(stored));
            Assert.Equal("Lanvemex 2.3", entry.Processor);
            // TimestampAsText writes the ticks' moment as
            // year.month.day-hour.minute.second.millisecond, with the date and time parts
            // separated by a hyphen.
            Assert.Equal("2020.03.05-14.07.09.123", entry.TimestampAsText);
            Assert.Equal(HistoryClassification.Changed, entry.Modification);
            // Version is not in the stored form, so it reads as the empty string.
            Assert.Equal(string.Empty, entry.Version);

            XElement saved = entry.Save(schema, new XElement("History"));
            // Comparing the ToString output means the save must write the same element order and
            // the same attributes, and add nothing for the unset Version.
            Assert.Equal(stored.ToString(), saved.ToString());
        }

        [Fact]
        public void AStoredShapeEntryIsLoadedAndSavedAgain()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            long ticks = new DateTime(2020, 3, 5, 14, 7, 9, 123).Ticks;
            // The shape entry keeps version, Processor, Timestamp and Modification as attributes
            // on the History element, in this order.
            var stored = new XElement("History", new XAttribute("version", 20130520), new XAttribute("Processor", "Lanvemex 2.3"),
                new XAttribute("Timestamp", ticks), new XAttribute("Modification", "Created"));
            Type type = typeof(IShapeModificationHistoryItem).Assembly.GetType("Lanvemex.Vision.Controller.ShapeModificationHistoryItem", true);
            var entry = (IShapeModificationHistoryItem)Activator.CreateInstance(type);

            Assert.True(entry.Load(stored));
            Assert.Equal("2020.03.05-14.07.09.123", entry.TimestampAsText);
            Assert.Equal(HistoryClassification.Created, entry.Modification);
            // The saved text must match the input exactly, attribute order and the version value
            // included.
            Assert.Equal(stored.ToString(), entry.Save(schema, new XElement("History")).ToString());
        }
    }
}
