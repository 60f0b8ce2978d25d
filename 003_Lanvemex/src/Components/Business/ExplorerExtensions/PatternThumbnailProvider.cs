/*
 * Provides Explorer thumbnails for .spf pattern files. ConstructBitmap reads the whole file, opens
 * it as a zip archive unless it starts with the gzip magic bytes, and loads the binary meta entry
 * into a PatternMetaBlock. It then decodes the block's Thumbnail bytes as an image. Any failure is
 * written to the event log, and the method returns null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.WindowsAPICodePack.ShellExtensions;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using Lanvemex.Components.Data.PatternData.Data;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
    [Guid("9B738A62-9B7E-4E1B-9751-B9980A76F423")]
    [ProgId("Lanvemex.Components.Business.ExplorerExtensions")]
    [ClassInterface(ClassInterfaceType.None)]
    [ThumbnailProvider("PatternThumbnailProvider", ".spf", DisableProcessIsolation = true,
        ThumbnailAdornment = ThumbnailAdornment.VideoSprockets)]
    [ComVisible(true)]
    public class PatternThumbnailProvider : ThumbnailProvider, IThumbnailFromFile
    {
        public Bitmap ConstructBitmap(System.IO.FileInfo info, int sideSize)
        {
            try
            {
                var file = info.FullName.FileToBuffer();
                var meta = new PatternMetaBlock();
                var result = false;
                // Files that start with the gzip signature 1F 8B are not opened, so result stays
                // false and no thumbnail is produced.
                if (file[0] != 0x1F || file[1] != 0x8B)
                {
                    using var zipArchive = file.BufferToZipFile();
                    var thumbnailNode = zipArchive.FirstOrDefault(e => e.FileName.Equals(BinaryMetaBlock.BinaryMetaName));
                    if (thumbnailNode != null)
                    {
                        // The meta entry is extracted into memory and rewound to the start before
                        // Load reads it.
                        using var bytesSrc = new System.IO.MemoryStream();
                        thumbnailNode.Extract(bytesSrc);
                        bytesSrc.Seek(0, System.IO.SeekOrigin.Begin);
                        result = meta.Load(bytesSrc);
                    }
                }

                if (!result)
                    return null;
                using var memBmp = new System.IO.MemoryStream(meta.Thumbnail);
                // GDI+ needs the source stream kept open for an image's lifetime, so cloning gives
                // a bitmap that stays valid after memBmp is disposed.
                return (Bitmap) Image.FromStream(memBmp).Clone();
            }
            catch (Exception e)
            {
                var threadLog = new EventLog(Program.ServiceName) {Source = Program.ServiceName};
                threadLog.WriteEntry($"We have got an exception: {e}", EventLogEntryType.Error);
            }

            return null;
        }
    }
}
