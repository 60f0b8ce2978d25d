namespace Lanvemex.Components.ViewModelFactory
{
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;

    /// <summary>
    /// This class is used present the pattern element in the UI
    /// </summary>
    public class DefaultPatternElementItemViewModel : BindingBase, IPatternElementItemViewModel, ICleanup
    {
        /// <summary>
        /// Holds the color
        /// </summary>
        private DataColor color;

        /// <summary>
        /// Holds the description
        /// </summary>
        private string description;

        /// <summary>
        /// Holds the file path
        /// </summary>
        private string filePath;

        /// <summary>
        /// Holds the Height
        /// </summary>
        private int height;

        /// <summary>
        /// Holds the value indicating whether the object is firmware
        /// </summary>
        private bool isFirmware;

        /// <summary>
        /// Holds the value indicating whether this item is created from the database.
        /// </summary>
        private bool isFromDb;

        /// <summary>
        /// Holds a value indicating whether the thumbnail is fixed(the object will not update the thumbnail)
        /// </summary>
        private bool isThumbnailFixed;

        /// <summary>
        /// Holds a value indicating whether the item is used or not
        /// </summary>
        private bool isUsed;

        /// <summary>
        /// Holds the modification history
        /// </summary>
        private IPatternElementModificationHistoryItem[] modificationHistory;

        /// <summary>
        /// Holds the name
        /// </summary>
        private string name;

        /// <summary>
        /// Holds the model
        /// </summary>
        private IPatternElementData patternElement;

        /// <summary>
        /// Holds the preview Thumbnail
        /// </summary>
        private BitmapSource previewThumbnail;

        /// <summary>
        /// Holds the thumbnail
        /// </summary>
        private byte[] thumbnail;

        /// <summary>
        /// Holds the 128x128 version of the thumbnail
        /// </summary>
        private BitmapSource thumbnail128X128;

        /// <summary>
        /// Holds the image for the thumbnail 
        /// </summary>
        private ImageSource thumbnailImage;

        /// <summary>
        /// Holds the width
        /// </summary>
        private int width;

        public DefaultPatternElementItemViewModel()
            : base()
        {
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the color
        /// </summary>
        public DataColor Color
        {
            // Each notifying setter compares before storing. This keeps an unchanged assignment
            // from raising PropertyChanged and triggering needless rebinding.
            get
            {
                return this.color;
            }

            set
            {
                // DataColor is compared with its own != operator, so only a difference under that
                // comparison raises Color.
                if (this.color != value)
                {
                    this.color = value;
                    this.OnPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                // String inequality compares by value. Assigning a new but equal string does not
                // notify.
                if (this.description != value)
                {
                    this.description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the file path
        /// </summary>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }

            set
            {
                if (this.filePath != value)
                {
                    this.filePath = value;
                    this.OnPropertyChanged("FilePath");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Height
        /// </summary>
        public int Height
        {
            get
            {
                return this.height;
            }

            set
            {
                if (this.height != value)
                {
                    this.height = value;
                    this.OnPropertyChanged("Height");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the element is firmware or not
        /// </summary>
        public bool IsFirmware
        {
            get
            {
                return this.isFirmware;
            }

            set
            {
                if (this.isFirmware != value)
                {
                    this.isFirmware = value;
                    this.OnPropertyChanged("IsFirmware");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this item is create from database or not.
        /// </summary>
        public bool IsFromDb
        {
            get
            {
                return this.isFromDb;
            }

            set
            {
                if (this.isFromDb != value)
                {
                    this.isFromDb = value;
                    this.OnPropertyChanged("IsFromDb");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the thumbnail is fixed or not
        /// </summary>
        public bool IsThumbnailFixed
        {
            get
            {
                return this.isThumbnailFixed;
            }

            set
            {
                if (this.isThumbnailFixed != value)
                {
                    this.isThumbnailFixed = value;
                    this.OnPropertyChanged("IsThumbnailFixed");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the element is used or not
        /// </summary>
        public bool IsUsed
        {
            get
            {
                return this.isUsed;
            }

            set
            {
                if (this.isUsed != value)
                {
                    this.isUsed = value;
                    this.OnPropertyChanged("IsUsed");
                }
            }
        }

        /// <summary>
        /// Gets or sets the modification history
        /// </summary>
        public IPatternElementModificationHistoryItem[] ModificationHistory
        {
            // The array reference is stored as given, and no notification is raised. Changing its
            // elements in place is visible to holders of the same array, but bindings are not
            // told.
            get
            {
                return this.modificationHistory;
            }

            set
            {
                this.modificationHistory = value;
            }
        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the model
        /// </summary>
        public IPatternElementData PatternElement
        {
            get
            {
                return this.patternElement;
            }

            // The model reference is stored without notification, so views bound through
            // PatternElement do not refresh on reassignment.
            set
            {
                this.patternElement = value;
            }
        }

        /// <summary>
        /// Gets or sets the PreviewThumbnail
        /// </summary>
        public BitmapSource PreviewThumbnail
        {
            get
            {
                return this.previewThumbnail;
            }

            set
            {
                // BitmapSource has no value equality operator, so this is a reference comparison.
                // An identical image in a new object still raises the notification.
                if (this.previewThumbnail != value)
                {
                    this.previewThumbnail = value;
                    this.OnPropertyChanged("PreviewThumbnail");
                }
            }
        }

        /// <summary>
        /// Gets or sets the thumbnail
        /// </summary>
        public byte[] Thumbnail
        {
            get
            {
                return this.thumbnail;
            }

            // The byte array is kept by reference, with no notification. Later edits to the array
            // by the caller change the stored thumbnail data too.
            set
            {
                this.thumbnail = value;
            }
        }

        /// <summary>
        /// Gets or sets the thumbnail in the large version(128x128)
        /// </summary>
        public BitmapSource Thumbnail128X128
        {
            get
            {
                return this.thumbnail128X128;
            }

            set
            {
                if (this.thumbnail128X128 != value)
                {
                    this.thumbnail128X128 = value;
                    // The property name string must match the property exactly, or bindings
                    // listening for Thumbnail128X128 will not update.
                    OnPropertyChanged("Thumbnail128X128");
                }
            }
        }

        /// <summary>
        /// Gets or sets the thumbnail image
        /// </summary>
        public ImageSource ThumbnailImage
        {
            get
            {
                return this.thumbnailImage;
            }

            set
            {
                // This is a reference comparison, as for the other image properties. Only a
                // different ImageSource instance notifies.
                if (this.thumbnailImage != value)
                {
                    this.thumbnailImage = value;
                    this.OnPropertyChanged("ThumbnailImage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the width
        /// </summary>
        public int Width
        {
            get
            {
                return this.width;
            }

            set
            {
                // Integer comparison, so reassigning the same width raises nothing. Negative
                // values are not rejected here.
                if (this.width != value)
                {
                    this.width = value;
                    this.OnPropertyChanged("Width");
                }
            }
        }

        #endregion Public Properties

        /// <summary>
        /// This function is called when the user language changes so
        /// we must update the language of all items.
        /// </summary>
        public void OnLanguageChanged()
        {
        }

        /// <summary>
        /// Compares this instance to another <see cref="IPatternElementItemViewModel" />
        /// </summary>
        /// <param name="other">The item to compare this instance to.</param>
        /// <returns>
        /// Always 0.
        /// </returns>
        public int CompareTo(IPatternElementItemViewModel other)
        {
            return 0;
        }

        public void Cleanup()
        {
        }
    }
}
