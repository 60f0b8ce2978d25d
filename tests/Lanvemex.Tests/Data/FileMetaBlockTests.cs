/*
 * Round-trips the pattern file meta blocks through a memory stream and compares fields.
 * SaveAndLoad saves a filled block, rewinds the stream, loads the data into a new instance of the
 * given block type and returns it. The tests cover a pattern block with region nodes, shape and
 * knitting element blocks, and an empty block whose missing fields load as defaults.
 */
using System;
using System.IO;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class FileMetaBlockTests
    {
        /// <summary>
        /// T is the concrete type to load into, while the parameter takes any block; the new()
        /// constraint lets the helper create the empty target, and Load must report true or the
        /// test stops here.
        /// </summary>
        private static T SaveAndLoad<T>(FileMetaBlock.MetaBlockBase block) where T : FileMetaBlock.MetaBlockBase, new()
        {
            var stream = new MemoryStream();
            block.Save(stream);
            // Without rewinding, Load would start reading at the end of the written data.
            stream.Position = 0;
            var loaded = new T();
            Assert.True(loaded.Load(stream));
            return loaded;
        }

        // The pattern file's meta block (.spf) keeps its fields and its repeated region nodes.
        [Fact]
        public void APatternMetaBlockIsWrittenAndReadBack()
        {
            var block = new FileMetaBlock.PatternMetaBlock
            {
                MachineName = "CMS 530", Width = 240, Height = 1200, Description = "Front",
                FabricType = FabricType.Kw, Thumbnail = new byte[] { 1, 2, 3 },
            };
            // Region nodes are expected back in insertion order; each is joined as
            // name/size/runtime, so the first reads 'Rib/M/00:12'.
            block.AddRegionMetaNode("Rib", "M", "00:12");
            block.AddRegionMetaNode("Body", "L", "01:40");

            var loaded = SaveAndLoad<FileMetaBlock.PatternMetaBlock>(block);

            Assert.Equal("CMS 530", loaded.MachineName);
            Assert.Equal(240, loaded.Width);
            Assert.Equal(1200, loaded.Height);
            Assert.Equal(FabricType.Kw, loaded.FabricType);
            // The thumbnail bytes are compared element by element, so the same three bytes must
            // come back in the same order.
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded.Thumbnail);
            Assert.Equal(new[] { "Rib/M/00:12", "Body/L/01:40" },
                loaded.Regions.Select(r => r.Name + "/" + r.ShapeSize + "/" + r.Runtime).ToArray());
        }

        // The grading shape's (.ssf) and the knitting element's (.smf) blocks: their single shape nodes,
        // flags and enum fields come back; the timestamp is stored as a date.
        [Fact]
        public void ShapeAndKnittingElementMetaBlocksAreWrittenAndReadBack()
        {
            // IsTELROZO is set to false, and the reload must keep it false.
            var shape = new FileMetaBlock.ShapeMetaBlock { IsTELROZO = false, Description = "Sleeve" };
            shape.AddSingleShapeMetaNode("Sleeve", "XL", 180, 620);
            var loadedShape = SaveAndLoad<FileMetaBlock.ShapeMetaBlock>(shape);
            Assert.False(loadedShape.IsTELROZO);
            var node = loadedShape.SingleShapes.Single();
            // The one shape node comes back with all four values, joined as 'Sleeve/XL/180/620'.
            Assert.Equal("Sleeve/XL/180/620", node.Name + "/" + node.ShapeSize + "/" + node.Width + "/" + node.Height);

            var element = new FileMetaBlock.KnittingElementMetaBlock
            {
                Type = KnittingElementTypes.TechnicModule, DesignRows = 12,
                LastTimestamp = new DateTime(2024, 5, 17, 13, 45, 0),
            };
            var loadedElement = SaveAndLoad<FileMetaBlock.KnittingElementMetaBlock>(element);
            Assert.Equal(KnittingElementTypes.TechnicModule, loadedElement.Type);
            Assert.Equal(12, loadedElement.DesignRows);
            // Only the date part of LastTimestamp is expected back: the 13:45 time of day is
            // dropped, leaving midnight of the same day.
            Assert.Equal(new DateTime(2024, 5, 17), loadedElement.LastTimestamp);
        }

        // A meta block without a stored field reads it as empty or zero, not as an error.
        [Fact]
        public void MissingFieldsReadAsEmpty()
        {
            // Nothing is set before saving, so on load the width is 0, LastProcessor is an empty
            // string rather than null, and LastTimestamp is DateTime.MinValue.
            var loaded = SaveAndLoad<FileMetaBlock.PatternElementMetaBlock>(new FileMetaBlock.PatternElementMetaBlock());
            Assert.Equal(0, loaded.Width);
            Assert.Equal(string.Empty, loaded.LastProcessor);
            Assert.Equal(DateTime.MinValue, loaded.LastTimestamp);
        }
    }
}
