/*
 * Produces Explorer thumbnails for .ssf files. ConstructBitmap reads the file, loads a
 * ShapeMetaBlock from a metadata entry inside a zip archive held in memory, and converts the
 * block's Thumbnail bytes into a Bitmap. A failed load or a missing thumbnail returns null;
 * exceptions are logged to the event log first.
 */
namespace Lanvemex.Components.Business.ExplorerExtensions
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using static Data.PatternData.FileMetaBlock;
    using Microsoft.WindowsAPICodePack.ShellExtensions;
    using System.Runtime.InteropServices;
    using Ionic.Zip;

    /// <summary>
    /// Description of ShapeThumbnailProvider.
    /// </summary>
    [Guid("95542A3E-808A-4A4C-96B4-73982AA801D0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Lanvemex.Components.Business.ExplorerExtensions")] [ComVisible(true)]
    [ThumbnailProvider("ShapeThumbnailProvider", ".ssf", DisableProcessIsolation = true, ThumbnailAdornment = ThumbnailAdornment.VideoSprockets)]
    public class ShapeThumbnailProvider : ThumbnailProvider, IThumbnailFromFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeThumbnailProvider"/> class.
        /// </summary>
        public ShapeThumbnailProvider()
        {
        }

        /// <inheritdoc cref="ConstructBitmap"/>
        public System.Drawing.Bitmap ConstructBitmap(FileInfo info, int sideSize)
        {
            try
            {
                var dataArray = File.ReadAllBytes(info.FullName);
                var metaBlock = new ShapeMetaBlock();

                // When both header bytes match the table values, the archive is never opened and
                // this initial value alone decides the outcome.
                var success = (byte)ConstantTable.GetInt32(128) != 0;

                // A difference in either byte leads to ZipFile.Read, which throws on non-zip data
                // and ends in the catch block.
                if (dataArray[ConstantTable.GetInt32(132)] != ConstantTable.GetInt32(136) ||
                    dataArray[ConstantTable.GetInt32(140)] != ConstantTable.GetInt32(144))
                {
                    using (var zip = ZipFile.Read(new MemoryStream(dataArray)))
                    {
                        // Only the first entry whose name ends with this table name is used. If
                        // none matches, success keeps its initial value.
                        var metaEntry = zip.FirstOrDefault(entry => entry.FileName.EndsWith(StringTable.Get(492)));

                        if (metaEntry != null)
                        {
                            using (var xml = new MemoryStream())
                            {
                                metaEntry.Extract(xml);
                                // Extract leaves the stream at its end, so it must be repositioned
                                // before Load reads it.
                                var length = xml.Seek(ConstantTable.GetInt32(148), (SeekOrigin)ConstantTable.GetInt32(152));
                                success = metaBlock.Load(xml);
                            }
                        }
                    }
                }

                if (!success)
                {
                    return null;
                }

                // A null Thumbnail skips the conversion and falls through to the final return null
                // without any log entry.
                if (metaBlock.Thumbnail != null)
                {
                    using (var mem = new MemoryStream(metaBlock.Thumbnail))
                    {
                        // The clone keeps the bitmap usable after the MemoryStream is disposed,
                        // because GDI+ reads from the source stream for the image's lifetime.
                        return (System.Drawing.Bitmap)System.Drawing.Bitmap.FromStream(mem).Clone();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, such as an unreadable file, bad archive or undecodable image, is
                // logged, and null is returned.
                var log = EventLogProvider.Source(StringTable.Get(1));
                log.WriteEntry(StringTable.Get(1916));
                log.WriteEntry(string.Format(StringTable.Get(1983), e), (EventLogEntryType)ConstantTable.GetInt32(156));
            }

            return null;
        }
    }
}
