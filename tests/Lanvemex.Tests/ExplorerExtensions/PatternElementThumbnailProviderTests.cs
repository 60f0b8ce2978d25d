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
    public class PatternElementThumbnailProviderTests
    {
        [Fact]
        public void TheThumbnailComesFromTheMetaBlockInTheDataEntry()
        {
            var image = new MemoryStream();
            new Bitmap(8, 6).Save(image, ImageFormat.Png);
            var meta = new MemoryStream();
            new FileMetaBlock.PatternElementMetaBlock { Thumbnail = image.ToArray() }.Save(meta);

            var path = Path.GetTempFileName();
            var provider = new PatternElementThumbnailProvider();
            try
            {
                using (var zip = new ZipFile())
                {
                    zip.AddEntry("Data", meta.ToArray());
                    zip.Save(path);
                }
                var bitmap = provider.ConstructBitmap(new FileInfo(path), 32);
                Assert.Equal(new Size(8, 6), bitmap.Size);

                using (var zip = new ZipFile())
                {
                    zip.AddEntry("Other", meta.ToArray());
                    zip.Save(path);
                }
                Assert.Null(provider.ConstructBitmap(new FileInfo(path), 32));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
