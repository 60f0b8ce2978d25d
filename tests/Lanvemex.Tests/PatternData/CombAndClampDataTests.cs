/*
 * Checks that the comb and clamp settings block, taken writable from the dependency-injection
 * factory, saves to XML under its schema version and loads back. A version it doesn't know is
 * refused, and the current values are left as they were.
 */
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    public class CombAndClampDataTests
    {
        [Fact]
        public void TheCombAndClampBlockIsSavedUnderItsSchemaVersionAndLoadedBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            ICombAndClampDataRw saved = DependencyInjectionFactory.GetInstance<ICombAndClampData>().GetWriteable();
            saved.IsCombthreadModule = true;
            saved.UseClamp = true;
            // A key built from a fixed Guid, so it can be compared after the round trip.
            saved.PickupAfterPressOffKnittingElement = new UnionKeyOrId(new System.Guid("6F1C2B9E-3D4A-4C55-9E21-7A0B8C9D1E2F"));

            XElement node = saved.Save(schema, new XElement("CombAndClampDataRw"));
            // The version is written in attribute v, and this block writes 1.
            Assert.Equal("1", (string)node.Attribute("v"));

            ICombAndClampDataRw loaded = DependencyInjectionFactory.GetInstance<ICombAndClampData>().GetWriteable();
            Assert.True(loaded.Load(new XDocument(node).Root));
            Assert.True(loaded.IsCombthreadModule);
            Assert.True(loaded.UseClamp);
            // Never set before saving, so it loads back as false.
            Assert.False(loaded.IsClampingAtCastOff);
            Assert.Equal(saved.PickupAfterPressOffKnittingElement, loaded.PickupAfterPressOffKnittingElement);

            // a version the block doesn't know is not loaded
            Assert.False(loaded.Load(new XElement("CombAndClampDataRw", new XAttribute("v", "2"), new XAttribute("c2", "false"))));
            // UseClamp still holds the value from the earlier load, so the refused load changed
            // nothing.
            Assert.True(loaded.UseClamp);
        }
    }
}
