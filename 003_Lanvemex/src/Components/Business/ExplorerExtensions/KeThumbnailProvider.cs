/*
 * Produces Explorer thumbnails for .smf files. ConstructBitmap reads the whole file, loads a
 * KnittingElementMetaBlock from a metadata entry in a zip archive held in memory, and turns the
 * block's Thumbnail bytes into a Bitmap. Any exception is written to the event log and yields
 * null.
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
    /// Description of KeThumbnailProvider.
    /// </summary>
    [Guid("BA788C17-63FC-431C-A2F1-4DC98880E3AA")]
    [ProgId("Lanvemex.Components.Business.ExplorerExtensions"), ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ThumbnailProvider("KeThumbnailProvider", ".smf", DisableProcessIsolation = true, ThumbnailAdornment = ThumbnailAdornment.VideoSprockets)]
    public class KeThumbnailProvider : ThumbnailProvider, IThumbnailFromFile
    {
        /// <inheritdoc cref="ConstructBitmap"/>
        public System.Drawing.Bitmap ConstructBitmap(FileInfo info, int sideSize)
        {
            try
            {
                var dataArray = File.ReadAllBytes(info.FullName);
                var metaBlock = new KnittingElementMetaBlock();

                // When both header bytes match the table values, the archive step is skipped and
                // this table value alone decides the result.
                var success = (byte)ConstantTable.GetInt32(268) != 0;

                if (dataArray[ConstantTable.GetInt32(272)] != ConstantTable.GetInt32(276) ||
                    dataArray[ConstantTable.GetInt32(280)] != ConstantTable.GetInt32(284))
                {
                    using (var zip = ZipFile.Read(new MemoryStream(dataArray)))
                    {
                        var metaEntry = zip.FirstOrDefault(entry => entry.FileName.EndsWith(StringTable.Get(492)));

                        if (metaEntry != null)
                        {
                            using (var xml = new MemoryStream())
                            {
                                metaEntry.Extract(xml);
                                // Extract leaves the stream at its end, so it is moved by the
                                // table's offset and origin before Load reads it. No temp file is
                                // needed because this Load takes a stream.
                                var length = xml.Seek(ConstantTable.GetInt32(288), (SeekOrigin)ConstantTable.GetInt32(292));
                                success = metaBlock.Load(xml);
                            }
                        }
                    }
                }

                if (!success)
                {
                    // Null tells the shell there is no thumbnail for this file.
                    return null;
                }

                // Unlike the shape provider, Thumbnail is passed straight to the stream with
                // no null test.
                using (var mem = new MemoryStream(metaBlock.Thumbnail))
                {
                    // GDI+ needs the source stream for as long as the image lives. Cloning gives a
                    // bitmap that outlives the MemoryStream disposed at the end of this block.
                    return (System.Drawing.Bitmap)System.Drawing.Bitmap.FromStream(mem).Clone();
                }
            }
            catch (Exception e)
            {
                var log = EventLogProvider.Source(StringTable.Get(1));
                log.WriteEntry(StringTable.Get(3155));
                log.WriteEntry(string.Format(StringTable.Get(3226), e), (EventLogEntryType)ConstantTable.GetInt32(296));
            }

            return null;
        }
    }
}
