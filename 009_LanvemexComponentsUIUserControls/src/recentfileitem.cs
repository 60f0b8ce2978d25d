/*
 * Describes one recent-file entry for data binding. The constructor sorts the path by its
 * extension and picks a format icon. UpdatePreview later fills in the thumbnail, size, machine,
 * type and description on demand. For zip-based formats these come from a "metablock.xml" entry,
 * read with Ionic.Zip into a typed meta block whose thumbnail bytes are decoded as JPEG or PNG.
 * Every property setter raises a change notification through BindingBase, so bound views refresh
 * as values arrive.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using static Data.PatternData.FileMetaBlock;
    using Ionic.Zip;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;

    /// <summary>
    /// File info 
    /// </summary>
    public partial class RecentFileItem : BindingBase
    {
        private readonly string filePath;
        /// <summary>
        /// The type flags are fixed at construction from the file extension. At most one is true,
        /// because each compares the same extension against different values.
        /// </summary>
        private readonly bool isPattern;
        private readonly bool isKnittingElement;
        private readonly bool isPatternElement;
        private readonly bool isM1plus;
        private readonly bool isShape;
        private readonly bool isGradingShape;
        private ImageSource thumbnail;
        private int width;
        private int height;
        /// <summary>
        /// Guards UpdatePreview so that, for a recognised extension, the file is opened at most
        /// once per item.
        /// </summary>
        private bool isLoaded;
        private string machine;
        private ImageSource fileFormatImage;
        private string description;
        private string type;
        /// <summary>
        /// Starts true, and only InitShape sets it to false.
        /// </summary>
        private bool hasWidthAndHeight = true;

        #region Construction
        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="name">File name</param>
        public RecentFileItem(string filePath, string name)
        {
            Name = name;
            this.filePath = filePath;
            // Matching ignores case: "Design.SPF" gives the extension ".SPF", which equals ".spf"
            // under OrdinalIgnoreCase, so isPattern becomes true.
            this.isPattern = String.Compare(System.IO.Path.GetExtension(this.filePath), ".spf", StringComparison.OrdinalIgnoreCase) == 0;
            this.isKnittingElement = String.Compare(System.IO.Path.GetExtension(this.filePath), ".smf", StringComparison.OrdinalIgnoreCase) == 0;
            this.isPatternElement = String.Compare(System.IO.Path.GetExtension(this.filePath), ".spef", StringComparison.OrdinalIgnoreCase) == 0;
            this.isShape = String.Compare(System.IO.Path.GetExtension(this.filePath), ".ssf", StringComparison.OrdinalIgnoreCase) == 0;
            // Both the ".telrozo" and ".telrozo64" extensions count as grading shapes, and the comparison
            // ignores case.
            this.isGradingShape = String.Compare(System.IO.Path.GetExtension(this.filePath), ".telrozo", StringComparison.OrdinalIgnoreCase) == 0 || String.Compare(System.IO.Path.GetExtension(this.filePath), ".telrozo64", StringComparison.OrdinalIgnoreCase) == 0;
            // Three extensions share this flag, so they get the same icon and the same thumbnail.
            this.isM1plus = String.Compare(System.IO.Path.GetExtension(this.filePath), ".smfm1", StringComparison.OrdinalIgnoreCase) == 0 ||
                            String.Compare(System.IO.Path.GetExtension(this.filePath), ".spfm1", StringComparison.OrdinalIgnoreCase) == 0 ||
                            String.Compare(System.IO.Path.GetExtension(this.filePath), ".mdv",   StringComparison.OrdinalIgnoreCase) == 0;

            // The flags exclude each other, so the order of this chain does not change which icon
            // is picked. An unrecognised extension leaves FileFormatImage null.
            if (this.isM1plus)
            {
                this.FileFormatImage = ImageLibrary.LoadBitmap("Resources/Images/Icons/m1plus.ico");
            }
            else if (this.isPattern)
            {
                this.FileFormatImage = ImageLibrary.LoadBitmap("Resources/Images/Icons/spf.ico");
            }
            else if (this.isGradingShape)
            {
                this.FileFormatImage = ImageLibrary.LoadBitmap("Resources/Images/Icons/telrozo.ico");
            }
            else if (this.isShape)
            {
                this.FileFormatImage = ImageLibrary.LoadBitmap("Resources/Images/Icons/ssf.ico");
            }
            else if (this.isKnittingElement)
            {
                this.FileFormatImage = ImageLibrary.LoadBitmap("Resources/Images/Icons/smf.ico");
            }
            else if (this.isPatternElement)
            {
                this.FileFormatImage = ImageLibrary.LoadBitmap("Resources/Images/Icons/spef.ico");
            }
        }
        #endregion

        /// <summary>
        /// Fills the preview properties lazily by calling the Init method that matches the
        /// extension. The file is read synchronously on the caller's thread.
        /// </summary>
        public void UpdatePreview()
        {
            if (!this.isLoaded)
            {
                // Set before loading, so a missing or failing file is not retried on later calls.
                // A file that appears after the first call therefore gets no preview from this
                // item.
                this.isLoaded = true;

                if (this.isPattern)
                {
                    this.InitPattern();
                }
                else if (this.isKnittingElement)
                {
                    this.InitKnittingElement();
                }
                else if (this.isPatternElement)
                {
                    this.InitPatternElement();
                }
                else if (this.isShape)
                {
                    this.InitShape();
                }
                else if (this.isGradingShape)
                {
                    this.InitGradingShape();
                }
                else if (this.isM1plus)
                {
                    // No file is parsed for these formats: the thumbnail is the same icon already
                    // used as their format image.
                    this.Thumbnail = ImageLibrary.LoadBitmap("Resources/Images/Icons/m1plus.ico");
                }
                else
                {
                    // Unknown extensions clear the flag again, so every later call re-enters this
                    // chain and again does nothing.
                    this.isLoaded = false;
                }
            }
        }

        #region Properties

        /// <summary>
        /// Get the file name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Get the file path
        /// </summary>
        public string FilePath { get { return this.filePath; } }

        /// <summary>
        /// Checked on every read, so the value follows the file system rather than the state at
        /// construction.
        /// </summary>
        public bool CanLoad { get { return File.Exists(this.filePath); } }

        /// <summary>
        /// Gets the thumbnail
        /// </summary>
        public ImageSource Thumbnail
        {
            get
            {
                return this.thumbnail;
            }
            // Only the preview loading code assigns the thumbnail, and each assignment notifies
            // bound views.
            private set
            {
                this.thumbnail = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Get the image width
        /// </summary>
        public int Width
        {
            get { return this.width; }
            private set
            {
                this.width = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Get the image height
        /// </summary>
        public int Height
        {
            get { return this.height; }
            private set
            {
                this.height = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Will tell if the item has width and height
        /// or only a type
        /// </summary>
        public bool HasWidthAndHeight
        {
            get { return this.hasWidthAndHeight; }
            set
            {
                this.hasWidthAndHeight = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Get the image description
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set
            {
                this.description = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Get the image type
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set
            {
                this.type = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Get the machine name
        /// </summary>
        public string Machine
        {
            get { return this.machine; }
            set
            {
                this.machine = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Get the file format image
        /// </summary>
        public ImageSource FileFormatImage
        {
            get { return this.fileFormatImage; }
            set
            {
                this.fileFormatImage = value;
                this.OnAutoPropertyChanged();
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Reads width, height, machine name, description and a JPEG thumbnail from the pattern's
        /// metablock.xml entry. If the file does not exist, nothing happens. Any exception, such as
        /// from a file that is not a zip or from an image that will not decode, is caught and ends
        /// loading, keeping whatever was already assigned. For example, a thumbnail that fails to
        /// decode leaves Width, Height, Machine and Description set but Thumbnail null.
        /// </summary>
        private void InitPattern()
        {
            if (File.Exists(this.filePath))
            {
                try
                {
                    using (ZipFile zip = ZipFile.Read(this.filePath))
                    {
                        // The loop does not stop at the first match. If several entries match the
                        // name case-insensitively, each successful load overwrites the earlier
                        // values.
                        foreach (ZipEntry entry in zip.Entries)
                        {
                            if (String.Compare(entry.FileName, "metablock.xml", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                PatternMetaBlock block = new PatternMetaBlock();

                                // When Load returns false, every property stays as it was.
                                if (block.Load(entry.OpenReader()))
                                {
                                    this.Width       = block.Width;
                                    this.Height      = block.Height;
                                    this.Machine     = block.MachineName;
                                    this.Description = block.Description;

                                    MemoryStream ms = new MemoryStream(block.Thumbnail);

                                    JpegBitmapDecoder decoder = new JpegBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                                    // Only the first frame of the decoded image is used.
                                    this.Thumbnail = decoder.Frames[0];
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Works like InitPattern, but a shape meta block supplies only a description and a PNG
        /// thumbnail. HasWidthAndHeight is therefore cleared, and Width and Height keep their
        /// default of 0.
        /// </summary>
        private void InitShape()
        {
            if (File.Exists(this.filePath))
            {
                try
                {
                    using (ZipFile zip = ZipFile.Read(this.filePath))
                    {
                        foreach (ZipEntry entry in zip.Entries)
                        {
                            if (String.Compare(entry.FileName, "metablock.xml", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                ShapeMetaBlock block = new ShapeMetaBlock();

                                if (block.Load(entry.OpenReader()))
                                {
                                    this.Description = block.Description;
                                    // Cleared before the thumbnail is decoded, so it is false even
                                    // when decoding then throws.
                                    this.HasWidthAndHeight = false;

                                    MemoryStream ms = new MemoryStream(block.Thumbnail);

                                    PngBitmapDecoder decoder = new PngBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                                    this.Thumbnail = decoder.Frames[0];
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Works like InitPattern, but stores the element type instead of a machine name.
        /// </summary>
        private void InitKnittingElement()
        {
            if (File.Exists(this.filePath))
            {
                try
                {
                    using (ZipFile zip = ZipFile.Read(this.filePath))
                    {
                        foreach (ZipEntry entry in zip.Entries)
                        {
                            if (String.Compare(entry.FileName, "metablock.xml", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                KnittingElementMetaBlock block = new KnittingElementMetaBlock();

                                if (block.Load(entry.OpenReader()))
                                {
                                    this.Width  = block.Width;
                                    this.Height = block.Height;
                                    // The block's type is converted to a string and used as a key
                                    // into base.Translation. The string form of the looked-up
                                    // value becomes Type.
                                    this.Type = base.Translation[block.Type.ToString()].ToString();
                                    this.Description = block.Description;

                                    MemoryStream ms = new MemoryStream(block.Thumbnail);

                                    JpegBitmapDecoder decoder = new JpegBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                                    this.Thumbnail = decoder.Frames[0];
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads only width, height and a JPEG thumbnail. Description, Machine and Type stay unset
        /// for these files.
        /// </summary>
        private void InitPatternElement()
        {
            if (File.Exists(this.filePath))
            {
                try
                {
                    using (ZipFile zip = ZipFile.Read(this.filePath))
                    {
                        foreach (ZipEntry entry in zip.Entries)
                        {
                            if (String.Compare(entry.FileName, "metablock.xml", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                PatternElementMetaBlock block = new PatternElementMetaBlock();

                                if (block.Load(entry.OpenReader()))
                                {
                                    this.Width  = block.Width;
                                    this.Height = block.Height;

                                    MemoryStream ms = new MemoryStream(block.Thumbnail);

                                    JpegBitmapDecoder decoder = new JpegBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                                    this.Thumbnail = decoder.Frames[0];
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Sequential layout of the crypted file header
        /// </summary>
        internal struct CryptedFileHeader
        {
            /// <summary>
            /// The declaration order of these fields sets the sequential layout, and the
            /// constructor fills them in the same order.
            /// </summary>
            public uint lMagic1;
            public ushort usMagic2;
            public ushort HeaderVersionMajor;
            public ushort HeaderVersionMinor;
            public ushort usHeaderLen;
            public uint   lAdditionalDataLen;

            /// <summary>
            /// Arguments map one to one, in order, onto the six fields: p1 goes to lMagic1, and so
            /// on through p6 to lAdditionalDataLen.
            /// </summary>
            public CryptedFileHeader(uint p1, ushort p2, ushort p3, ushort p4, ushort p5, uint p6)
            {
                lMagic1 = p1;
                usMagic2 = p2;
                HeaderVersionMajor = p3;
                HeaderVersionMinor = p4;
                usHeaderLen = p5;
                lAdditionalDataLen = p6;
            }
        }
    }
}
