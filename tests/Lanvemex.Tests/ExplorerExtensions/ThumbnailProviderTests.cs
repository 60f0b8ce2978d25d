/*
 * Checks the Explorer thumbnail providers for patterns and pattern elements. The helpers make an 8
 * by 6 PNG, store it as the thumbnail of a meta block, serialise the block and pack it into a zip
 * under a chosen entry name. Each provider then has to build a bitmap of the original size from
 * the right entry and give null when that entry is missing.
 */
extern alias ExplorerExtensions;

using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Ionic.Zip;
using ExplorerExtensions::Lanvemex.Components.Business.ExplorerExtensions;
using Lanvemex.Components.Data.PatternData;
using Xunit;

namespace Lanvemex.Tests.ExplorerExtensions
{
    public class ThumbnailProviderTests
    {
        /// <summary>
        /// An 8 by 6 image is used, so the size check shows that the stored picture comes back
        /// unchanged.
        /// </summary>
        private static byte[] Thumbnail()
        {
            var image = new MemoryStream();
            new Bitmap(8, 6).Save(image, ImageFormat.Png);
            return image.ToArray();
        }

        private static byte[] Saved(FileMetaBlock.MetaBlockBase meta)
        {
            var stream = new MemoryStream();
            meta.Save(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// A new archive is written over the file each time, so a later call replaces the earlier
        /// entry rather than adding to it.
        /// </summary>
        private static void Pack(string path, string entry, byte[] content)
        {
            using (var zip = new ZipFile())
            {
                zip.AddEntry(entry, content);
                zip.Save(path);
            }
        }

        [Fact]
        public void ThePatternThumbnailComesFromTheMetaBlockEntryAsPatternDocumentSavesIt()
        {
            var path = Path.GetTempFileName();
            try
            {
                // Patterns keep their meta block in MetaBlock.xml, not in Data as pattern elements
                // do.
                Pack(path, "MetaBlock.xml", Saved(new FileMetaBlock.PatternMetaBlock { Thumbnail = Thumbnail() }));

                // The result stays 8 by 6 although 32 is passed, so the stored image is not scaled
                // up to that value.
                Assert.Equal(new Size(8, 6), new PatternThumbnailProvider().ConstructBitmap(new FileInfo(path), 32).Size);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ThePatternElementThumbnailComesFromTheMetaBlockInTheDataEntry()
        {
            var content = Saved(new FileMetaBlock.PatternElementMetaBlock { Thumbnail = Thumbnail() });
            var path = Path.GetTempFileName();
            var provider = new PatternElementThumbnailProvider();
            try
            {
                Pack(path, "Data", content);
                Assert.Equal(new Size(8, 6), provider.ConstructBitmap(new FileInfo(path), 32).Size);

                // The same content under another entry name gives no thumbnail, so the provider
                // finds the block only by the entry name Data.
                Pack(path, "Other", content);
                Assert.Null(provider.ConstructBitmap(new FileInfo(path), 32));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
