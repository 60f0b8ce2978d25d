/*
 * Fills a recent file entry's description and thumbnail from a grading shape file: a fixed header,
 * then a shape meta block at the offset the header gives. A file that is missing, has another head
 * or fails while being read leaves the entry as it was, apart from fields already set before the
 * failure.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.IO;
    using System.Windows.Media.Imaging;
    using static Data.PatternData.FileMetaBlock;

    /// <summary>
    /// The preview of a grading shape (.telrozo): the shape meta block behind the file's head
    /// (<see cref="CryptedFileHeader"/>), as ShapeData.SaveFile writes it.
    /// </summary>
    public partial class RecentFileItem
    {
        private void InitGradingShape()
        {
            if (File.Exists(this.filePath))
            {
                try
                {
                    using (BinaryReader reader = new BinaryReader(File.OpenRead(this.filePath)))
                    {
                        // Six fields, read in constructor-argument order, 16 bytes in all,
                        // little-endian as BinaryReader reads them.
                        CryptedFileHeader header = new CryptedFileHeader(reader.ReadUInt32(), reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt32());

                        // The head starts with 01 01, which ShapeData.LoadFile looks for.
                        if ((header.lMagic1 & 0xFFFF) == 0x0101)
                        {
                            // usHeaderLen is an absolute offset from the file start, so any header
                            // bytes beyond the 16 read are skipped.
                            reader.BaseStream.Seek(header.usHeaderLen, SeekOrigin.Begin);
                            ShapeMetaBlock block = new ShapeMetaBlock();

                            if (block.Load(new MemoryStream(reader.ReadBytes((int)header.lAdditionalDataLen))))
                            {
                                this.Description = block.Description;
                                this.HasWidthAndHeight = false;

                                MemoryStream ms = new MemoryStream(block.Thumbnail);
                                PngBitmapDecoder decoder = new PngBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                                this.Thumbnail = decoder.Frames[0];
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
