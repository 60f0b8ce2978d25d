/*
 * Creates a customer layout through the dependency injection factory and fills a text item. It
 * saves the item as XML under the latest storage schema and reads the node back into a fresh item
 * from the same layout. It then removes or falsifies version attributes so that Load must return
 * false. FileReport.Init runs before and after each refused load, so errors logged by a failed
 * load stay inside that test. The removal test shows IsModified stays false after an item is
 * created and turns true once it is removed.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PrintData;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// The customer print layout (.phxdl) and its text item: the item's text and placement saved
    /// under the storage schema and loaded back; a damaged layout refused.
    /// </summary>
    public class PrintLayoutTests
    {
        /// <summary>
        /// Every test starts from its own layout, resolved from the container and created with
        /// "A4", so items created in one test never appear in another's collections.
        /// </summary>
        private static ICustomerLayout NewLayout()
        {
            ICustomerLayout layout = DependencyInjectionFactory.GetInstance<ICustomerLayout>();
            layout.Create("A4");
            return layout;
        }

        [Fact]
        public void ATextItemIsSavedAndLoadedBackAndOneWithoutVersionIsRefused()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            // Save writes the form the loaded schema names, so LoadLatestSchema must succeed
            // before any save.
            Assert.True(schema.LoadLatestSchema());
            ICustomerLayout layout = NewLayout();
            IPrintItemTextRw text = layout.PrintItems.CreateNewText(true);
            text.Content = new byte[] { 1, 2, 3 };
            text.WidthCorrection = 0.5;
            text.Position = new Position<double>(10, 4);
            text.Scaling = 2;

            // The returned node carries the id along with the values, which is why the loaded copy
            // reports the same Id as the source.
            XElement node = text.Save(schema, new XElement("Text"));
            var loaded = layout.PrintItems.CreateNewText();
            Assert.True(loaded.Load(node));
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded.Content);
            Assert.Equal(0.5, loaded.WidthCorrection);
            Assert.Equal(new Position<double>(10, 4), loaded.Position);
            Assert.Equal(2, loaded.Scaling);
            Assert.Equal(text.Id, loaded.Id);

            // Clearing the report first drops earlier entries, and clearing it again afterwards
            // keeps the refused load's error out of later tests.
            FileReport.Init();
            // Removing only "vers" is enough for Load to return false, even though every value
            // attribute is still in the node.
            node.Attribute("vers").Remove();
            Assert.False(layout.PrintItems.CreateNewText().Load(node));
            FileReport.Init();
        }

        [Fact]
        public void ATextItemAtScaleOneIsLoadedBackAtScaleOne()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            ICustomerLayout layout = NewLayout();
            IPrintItemTextRw text = layout.PrintItems.CreateNewText(true);
            text.Content = new byte[] { 1 };
            text.Scaling = 1;

            XElement node = text.Save(schema, new XElement("Text"));
            var loaded = layout.PrintItems.CreateNewText();
            Assert.True(loaded.Load(node));
            Assert.Equal(1, loaded.Scaling);
        }

        [Fact]
        public void AnItemRemovedFromTheLayoutMarksItChanged()
        {
            // The customer layout page reports the layout's item edits, which its save asks for.
            ICustomerLayout layout = NewLayout();
            IPrintItemBase text = (IPrintItemBase)layout.PrintItemsHeader.CreateNewText(true);
            // A newly created item does not count as an edit; only the removal below sets
            // IsModified.
            Assert.False(layout.IsModified);
            layout.PrintItemsHeader.Remove(text);
            Assert.True(layout.IsModified);
        }

        [Fact]
        public void ADamagedLayoutIsRefused()
        {
            FileReport.Init();
            // No schema version, and one written by a build this one cannot read.
            Assert.False(NewLayout().Load(new XElement("Layout", new XAttribute("a0", "A4"))));
            // A layout naming schema 2 with an "mssv" of 9999 is refused just like one with no
            // version at all.
            Assert.False(NewLayout().Load(new XElement("Layout", new XAttribute("schema", 2), new XAttribute("mssv", "9999"))));
            FileReport.Init();
        }
    }
}
