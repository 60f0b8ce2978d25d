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
    public class PatternThumbnailProviderTests
    {
        [Fact]
        public void TheThumbnailComesFromTheMetaBlockEntryAsPatternDocumentSavesIt()
        {
            var image = new MemoryStream();
            new Bitmap(8, 6).Save(image, ImageFormat.Png);
            var meta = new MemoryStream();
            new FileMetaBlock.PatternMetaBlock { Thumbnail = image.ToArray() }.Save(meta);
            var path = Path.GetTempFileName();
            try
            {
                using (var zip = new ZipFile())
                {
                    zip.AddEntry("MetaBlock.xml", meta.ToArray());
                    zip.Save(path);
                }

                Assert.Equal(new Size(8, 6), new PatternThumbnailProvider().ConstructBitmap(new FileInfo(path), 32).Size);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
