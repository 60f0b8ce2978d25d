/*
 * Tests a measurement free text item by creating instances of its internal type by name, then
 * checking three things. A save under the latest schema loads back into a fresh item. A removal
 * undone through the transaction manager puts the item back in its original list position. A node
 * carrying another version is refused.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// A free text of a shape's measurement table, saved in the form the latest storage schema names and loaded back.
    /// </summary>
    public class MeasurementFreeTextStoreTests
    {
        /// <summary>
        /// The object array holds one null, so Activator looks for a constructor with one parameter
        /// rather than a parameterless one.
        /// </summary>
        private static IMeasurementFreeTextItem NewItem()
        {
            Type type = typeof(IMeasurementFreeTextItem).Assembly.GetType("Lanvemex.Vision.MeasurementFreeTextItem", true);
            return (IMeasurementFreeTextItem)Activator.CreateInstance(type, new object[] { null });
        }

        [Fact]
        public void AFreeTextIsSavedAndLoadedBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IMeasurementFreeTextItem item = NewItem();
            item.Text = "chest 52 cm";
            item.Position = new Position<double>(12.5, -3.25);

            XElement node = item.Save(schema, new XElement("FreeText"));
            // A fresh item, so the text and position checked below can only have come from the
            // saved node.
            IMeasurementFreeTextItem loaded = NewItem();

            Assert.True(loaded.Load(node));
            Assert.Equal("chest 52 cm", loaded.Text);
            Assert.Equal(12.5, loaded.Position.X);
            Assert.Equal(-3.25, loaded.Position.Y);
        }

        // A free text removed from the middle of the measurement table's list is put back at its place on undo.
        [Fact]
        public void AnUndoneRemovalPutsTheFreeTextBackAtItsPlace()
        {
            Type type = typeof(IMeasurementFreeTextItem).Assembly.GetType("A.MeasurementFreeText", true);
            var freeText = (IMeasurementFreeText)Activator.CreateInstance(type, new object[] { null });
            IMeasurementFreeTextItem first = NewItem(), middle = NewItem(), last = NewItem();
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            // Reset, so the Undo below reverts this test's removal and no step left by other
            // tests.
            manager.Reset();
            using (new TransactionUnit(TransactionId.Table_ItemAdd))
            {
                freeText.Add(first);
                freeText.Add(middle);
                freeText.Add(last);
            }
            // The removal gets its own transaction unit, so one Undo reverts just it and leaves
            // the three adds.
            using (new TransactionUnit(TransactionId.Table_ItemChanged))
                freeText.Remove(middle);

            manager.Undo();
            // Arrays compare in order, so the middle item must be back at index 1, not appended.
            Assert.Equal(new[] { first, middle, last }, freeText.Items.ToArray());
        }

        [Fact]
        public void AFreeTextOfAnotherVersionIsNotLoaded()
        {
            IMeasurementFreeTextItem loaded = NewItem();

            Assert.False(loaded.Load(new XElement("FreeText", new XAttribute("v", 96), new XAttribute("s0", "x"))));
            // The text stays empty, so the refused node's s0 attribute was not read.
            Assert.Equal(string.Empty, loaded.Text);
        }
    }
}
