/*
 * Creates a yarn carrier ground position by reflection on a type found in the interface's
 * assembly. It sets the four values, saves them under the latest storage schema and reads them
 * back into a fresh item. A second test loads a hand-built node with version 1 and an "a1" of 9
 * into an item whose YarnID is already 5. That load succeeds and YarnID still reads 5.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// A yarn carrier's ground position, saved in the form the latest storage schema's Machine entry names and loaded back.
    /// </summary>
    public class YcGroundPositionStoreTests
    {
        private static IMcAttribYcSettingItem NewItem()
        {
            // This type is built with its parameterless constructor, unlike the shape line parts,
            // which take one null argument.
            Type type = typeof(IMcAttribYcSettingItem).Assembly.GetType("Lanvemex.Vision.Machine.YcGroundPosition", true);
            return (IMcAttribYcSettingItem)Activator.CreateInstance(type);
        }

        [Fact]
        public void AGroundPositionIsSavedAndLoadedBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IMcAttribYcSettingItem item = NewItem();
            item.YcType = YcType.InlayThread;
            item.YarnID = 7;
            item.YcID = 3;
            item.YcGroundPositionID = 12;

            XElement node = item.Save(schema, new XElement("YcGroundPosition"));
            IMcAttribYcSettingItem loaded = NewItem();

            Assert.True(loaded.Load(node));
            Assert.Equal(YcType.InlayThread, loaded.YcType);
            Assert.Equal(7, loaded.YarnID);
            Assert.Equal(3, loaded.YcID);
            Assert.Equal(12, loaded.YcGroundPositionID);
        }

        [Fact]
        public void AGroundPositionOfAnotherVersionKeepsItsValues()
        {
            IMcAttribYcSettingItem loaded = NewItem();
            loaded.YarnID = 5;

            // Load returns true for this node yet applies none of its values, so the preset 5
            // survives.
            Assert.True(loaded.Load(new XElement("YcGroundPosition", new XAttribute("v", 1), new XAttribute("a1", 9))));
            Assert.Equal(5, loaded.YarnID);
        }
    }
}
