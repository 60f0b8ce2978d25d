/*
 * Writes one sample file for each of the pattern element, pattern, knitting element, shape and
 * shape grading formats into a folder. It then runs the matching thumbnail and info tip providers
 * on each file and prints what they give. Main first draws one small solid-colour PNG that serves
 * as every file's thumbnail. For each format it builds a meta block and writes it with Zip, as a
 * single archive entry, or with Shape, as a 64-byte head followed by the meta block and then a
 * zip. It then calls ShowThumbnail and ShowInfoTip. Each provider call catches and prints its own
 * exception, so one failing provider doesn't stop the rest.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Ionic.Zip;
using Lanvemex.Components.Business.ExplorerExtensions;
using Microsoft.WindowsAPICodePack.ShellExtensions;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;

namespace ExplorerExtensionsExample
{
    /// <summary>
    /// Does Explorer's part and no more: creates each provider, hands it a file whose meta block the
    /// library saved (FileMetaBlock), packed the way the document's SaveFile packs it, and prints the
    /// thumbnail's size and the info tip. The files are written to the folder given as argument (else
    /// a temporary one).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "ExplorerExtensionsExample");
            // CreateDirectory does nothing when the folder already exists, so the program can run
            // again over the same folder.
            Directory.CreateDirectory(folder);

            byte[] png;
            // The bitmap is 64 x 48. Its PNG bytes are taken while the stream is still open, and
            // the same array is used as the thumbnail in all four meta blocks.
            using (var image = new Bitmap(64, 48))
            using (var stream = new MemoryStream())
            {
                using (var graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.SteelBlue);
                }
                image.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }

            // .spef: PatternElement's archive with the meta block in its "Data" entry.
            var patternElement = new PatternElementMetaBlock { Width = 40, Height = 30, LastProcessor = "example", Thumbnail = png };
            string spef = Zip(folder, "Example.spef", "Data", patternElement);
            ShowThumbnail(new PatternElementThumbnailProvider(), spef);
            var patternElementTip = new PatternElementInfoTipProvider();
            // The same instance is passed as IPersistFile and through its GetInfoTip method. This
            // matters because the tip is asked of the object that just loaded the file.
            ShowInfoTip(patternElementTip, patternElementTip.GetInfoTip, spef);

            // .spf: PatternDocument.SaveFile packs its meta block as MetaBlock.xml.
            var pattern = new PatternMetaBlock { MachineName = "example", Width = 200, Height = 400, Thumbnail = png };
            string spf = Zip(folder, "Example.spf", "MetaBlock.xml", pattern);
            ShowThumbnail(new PatternThumbnailProvider(), spf);
            var patternTip = new PatternInfoTipProvider();
            ShowInfoTip(patternTip, patternTip.GetInfoTip, spf);

            // .smf: KnittingElementData.SaveFile packs its meta block as contents.xml.
            var knittingElement = new KnittingElementMetaBlock { Width = 8, Height = 4, Description = "example", Thumbnail = png };
            string smf = Zip(folder, "Example.smf", "contents.xml", knittingElement);
            ShowThumbnail(new KeThumbnailProvider(), smf);
            var knittingElementTip = new KeInfoTipProvider();
            ShowInfoTip(knittingElementTip, knittingElementTip.GetInfoTip, smf);

            // .ssf and .telrozo: ShapeData.SaveFile writes the native head, the meta block and the zip.
            var shape = new ShapeMetaBlock { Description = "Example pullover", LastProcessor = "example", LastTimestamp = DateTime.Today, Thumbnail = png };
            // Two nodes share the name Front but differ in size (M and L), so the shape providers
            // get more than one entry for a name.
            shape.AddSingleShapeMetaNode("Front", "M", 520, 680);
            shape.AddSingleShapeMetaNode("Back", "M", 520, 700);
            shape.AddSingleShapeMetaNode("Front", "L", 560, 710);
            string ssf = Shape(folder, "Example.ssf", shape);
            ShowThumbnail(new ShapeThumbnailProvider(), ssf);
            var shapeTip = new ShapeInfoTipProvider();
            ShowInfoTip(shapeTip, shapeTip.GetInfoTip, ssf);
            // The same meta block is written a second time under the .telrozo name, so the shape
            // and shape grading providers read identical content.
            string telrozo = Shape(folder, "Example.telrozo", shape);
            ShowThumbnail(new ShapeGradingThumbnailProvider(), telrozo);
            var shapeGradingTip = new ShapeGradingInfoTipProvider();
            ShowInfoTip(shapeGradingTip, shapeGradingTip.GetInfoTip, telrozo);
            return 0;
        }

        private static void ShowThumbnail(IThumbnailFromFile provider, string file)
        {
            string name = provider.GetType().Name + " " + Path.GetFileName(file) + ": ";
            try
            {
                // 256 is the size asked for, and the provider decides the size it returns. The
                // printed width and height are what came back, and a null result prints as no
                // thumbnail.
                Bitmap bitmap = provider.ConstructBitmap(new FileInfo(file), 256);
                Console.WriteLine(name + (bitmap == null ? "no thumbnail" : "thumbnail " + bitmap.Width + " x " + bitmap.Height));
            }
            catch (Exception e)
            {
                Console.WriteLine(name + "fails, " + e.GetType().Name + ": " + e.Message);
            }
        }

        private static void ShowInfoTip(System.Runtime.InteropServices.ComTypes.IPersistFile provider, Func<uint, string> getInfoTip, string file)
        {
            // Explorer hands the file through IPersistFile.Load, then asks IQueryInfo for the tip.
            string name = provider.GetType().Name + " " + Path.GetFileName(file) + ": ";
            try
            {
                provider.Load(file, 0);
                string tip = getInfoTip(0);
                Console.WriteLine(name + "info tip");
                Console.WriteLine(tip);
            }
            catch (Exception e)
            {
                Console.WriteLine(name + "info tip fails, " + e.GetType().Name + ": " + e.Message);
            }
        }

        private static string Zip(string folder, string fileName, string entry, MetaBlockBase meta)
        {
            string path = Path.Combine(folder, fileName);
            var stream = new MemoryStream();
            // meta.Save writes into the memory stream, and ToArray copies all of its bytes
            // whatever the position, so no rewind is needed.
            meta.Save(stream);
            using (var zip = new ZipFile())
            {
                zip.AddEntry(entry, stream.ToArray());
                zip.Save(path);
            }
            return path;
        }

        private static string Shape(string folder, string fileName, ShapeMetaBlock meta)
        {
            string path = Path.Combine(folder, fileName);
            var zipStream = new MemoryStream();
            using (var zip = new ZipFile())
            {
                // The archive holds one Shape.xml entry whose content is an empty Shape element.
                zip.AddEntry("Shape.xml", "<Shape />");
                zip.Save(zipStream);
            }
            var metaStream = new MemoryStream();
            meta.Save(metaStream);
            byte[] zipBytes = zipStream.ToArray();
            byte[] metaBytes = metaStream.ToArray();
            // The head is a 64-byte out buffer that the native call fills. The file is then head,
            // meta block and zip in that order, so a 1,000-byte meta block and a 300-byte zip give
            // a 1,364-byte file.
            byte[] head = new byte[64];
            // Both buffers are marshalled In/Out, so whatever the native call leaves in them is
            // what gets written below.
            CryptTelrozoFileEx(zipBytes, (uint)zipBytes.Length, metaBytes, (uint)metaBytes.Length, head);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(head);
                writer.Write(metaBytes);
                writer.Write(zipBytes);
            }
            return path;
        }

        /// <summary>
        /// The native library has to be loadable at run time. If it isn't, the call throws
        /// DllNotFoundException, and since Shape is called outside any try, Main stops there.
        /// </summary>
        [DllImport("Lanvemex.Components.Native.Library", EntryPoint = "CryptTelrozoFileEx")]
        private static extern void CryptTelrozoFileEx([In, Out] byte[] needBuff, uint needBuffLen, [In, Out] byte[] telrozoBuff, uint telrozoBuffLen, [Out] byte[] validBytes);
    }
}
