/*
 * Builds a .telrozo file the same way the application saves one and checks the text of the shape
 * grading info tip read back from it. A small zip and a serialised shape meta block are given to a
 * native library call that fills a 64-byte head. The head, the meta block and the zip are then
 * written one after another. The provider loads that file, and the test compares its tip with the
 * expected text exactly.
 */
extern alias ExplorerExtensions;

using System.IO;
using System.Runtime.InteropServices;
using Ionic.Zip;
using ExplorerExtensions::Lanvemex.Components.Business.ExplorerExtensions;
using Lanvemex.Components.Data.PatternData;
using Xunit;

namespace Lanvemex.Tests.ExplorerExtensions
{
    /// <summary>
    /// The .telrozo providers read the file as ShapeData.SaveFile writes it: the native head, the meta block, the zip.
    /// </summary>
    public class ShapeGradingProviderTests
    {
        /// <summary>
        /// The native call fills the last array with the 64-byte head that goes in front of the
        /// file; its argument names are kept as the library declares them.
        /// </summary>
        [DllImport("Lanvemex.Components.Native.Library", EntryPoint = "CryptTelrozoFileEx")]
        private static extern void CryptTelrozoFileEx([In, Out] byte[] needBuff, uint needBuffLen, [In, Out] byte[] telrozoBuff, uint telrozoBuffLen, [Out] byte[] validBytes);

        private static string SaveTelrozo(FileMetaBlock.ShapeMetaBlock meta)
        {
            var zipStream = new MemoryStream();
            using (var zip = new ZipFile())
            {
                zip.AddEntry("Shape.xml", "<Shape />");
                zip.Save(zipStream);
            }
            var metaStream = new MemoryStream();
            meta.Save(metaStream);
            // The head buffer must exist before the call, because the native code writes into it
            // and does not allocate it.
            byte[] zipBytes = zipStream.ToArray(), metaBytes = metaStream.ToArray(), head = new byte[64];
            CryptTelrozoFileEx(zipBytes, (uint)zipBytes.Length, metaBytes, (uint)metaBytes.Length, head);

            string path = Path.GetTempFileName();
            // The order written here, head then meta block then zip, is the order the provider
            // reads back.
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(head);
                writer.Write(metaBytes);
                writer.Write(zipBytes);
            }
            return path;
        }

        [Fact]
        public void TheInfoTipListsTheDescriptionAndTheSingleShapesOfEachSize()
        {
            var meta = new FileMetaBlock.ShapeMetaBlock { Description = "Pullover" };
            // Each node is a shape name, a size and two numbers, which the tip prints as "name
            // (first x second)".
            meta.AddSingleShapeMetaNode("Front", "M", 520, 680);
            meta.AddSingleShapeMetaNode("Front", "L", 560, 710);
            meta.AddSingleShapeMetaNode("Back", "M", 520, 700);
            string telrozo = SaveTelrozo(meta);
            try
            {
                var provider = new ShapeGradingInfoTipProvider();
                provider.Load(telrozo, 0);

                string nl = System.Environment.NewLine;
                // The shapes are grouped by size in the order the sizes first appear: M lists
                // Front 520 x 680 and Back 520 x 700, L lists Front 560 x 710, and each group ends
                // with an empty line.
                Assert.Equal("Pullover" + nl + "M" + nl + "Front (520 x 680)" + nl + "Back (520 x 700)" + nl + nl + "L" + nl + "Front (560 x 710)" + nl + nl, provider.GetInfoTip(0));
            }
            finally
            {
                File.Delete(telrozo);
            }
        }
    }
}
