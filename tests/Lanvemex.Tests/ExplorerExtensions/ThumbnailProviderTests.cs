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
        private static byte[] MetaBlockWithThumbnail(FileMetaBlock.MetaBlockBase meta, System.Action<byte[]> setThumbnail)
        {
            var image = new MemoryStream();
            new Bitmap(8, 6).Save(image, ImageFormat.Png);
            setThumbnail(image.ToArray());
            var stream = new MemoryStream();
            meta.Save(stream);
            return stream.ToArray();
        }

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
            var meta = new FileMetaBlock.PatternMetaBlock();
            var path = Path.GetTempFileName();
            try
            {
                Pack(path, "MetaBlock.xml", MetaBlockWithThumbnail(meta, bytes => meta.Thumbnail = bytes));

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
            var meta = new FileMetaBlock.PatternElementMetaBlock();
            var content = MetaBlockWithThumbnail(meta, bytes => meta.Thumbnail = bytes);
            var path = Path.GetTempFileName();
            var provider = new PatternElementThumbnailProvider();
            try
            {
                Pack(path, "Data", content);
                Assert.Equal(new Size(8, 6), provider.ConstructBitmap(new FileInfo(path), 32).Size);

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
