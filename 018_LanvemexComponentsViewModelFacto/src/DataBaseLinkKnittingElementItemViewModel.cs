namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.State;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Media;

    /// <summary>
    /// Provides a view model for a database link knitting element item.
    /// </summary>
    [DebuggerDisplay("DataBaseKnittingElementItemViewMode Name = {Name}")]
    public class DataBaseLinkKnittingElementItemViewModel : KnittingElementItemViewModel
    {
        #region Fields

        /// <summary>
        /// Every element-level value except the name, thumbnail, id and firmware flag is read
        /// through this target, so the link shows the target's data rather than holding its own
        /// copy.
        /// </summary>
        private readonly DataBaseKnittingElementItemViewMode realElement;
        private DataBaseKnittingElementFolderViewModel parentFolder;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataBaseLinkKnittingElementItemViewModel" /> class.
        /// </summary>
        /// <param name="parentFolder">The parent folder.</param>
        /// <param name="fatElement">The fat knitting element.</param>
        /// <param name="realElement">The real element.</param>
        public DataBaseLinkKnittingElementItemViewModel(DataBaseKnittingElementFolderViewModel parentFolder, IFatLink fatElement, DataBaseKnittingElementItemViewMode realElement)
        {
            // The parent folder is stored as the concrete database folder type, and the
            // ParentFolder setter casts to that same type.
            this.parentFolder = parentFolder;
            this.FatElement = fatElement;
            this.realElement = realElement;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public override DataColor Color
        {
            get
            {
                // A link has no colour of its own, so it shows the colour of the element it points
                // to.
                return this.realElement.Color;
            }
        }

        /// <summary>
        /// Gets or sets the fat element.
        /// </summary>
        /// <value>
        /// The fat element.
        /// </value>
        public IFatLink FatElement { get; set; }

        /// <summary>
        /// Gets the path of the file containing the current knitting element.
        /// </summary>
        /// <value>
        /// The file path.
        /// </value>
        public override string FilePath
        {
            get
            {
                // FilePath, IsChecked and IsValid read the target's metadata, so they report the
                // target's file and state, not anything about the link record. A needle action has
                // no element data, so its path is null.
                return this.KnittingElement?.MetaData.FilePath;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        public override bool IsChecked
        {
            get
            {
                return this.KnittingElement.MetaData.IsChecked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is M1 substitute.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is M1 substitute; otherwise, <c>false</c>.
        /// </value>
        public override bool IsM1Substitute { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is firmware.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is firmware; otherwise, <c>false</c>.
        /// </value>
        public override bool IsFirmware
        {
            get
            {
                // The firmware flag comes from the link record itself, so a link and its target
                // can differ on it.
                return this.FatElement.IsFirmware;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is local knitting element.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is local knitting element; otherwise, <c>false</c>.
        /// </value>
        public override bool IsLocalKnittingElement { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a needle action.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is a needle action; otherwise, <c>false</c>.
        /// </value>
        public override bool IsNeedleAction => this.realElement.IsNeedleAction;

        /// <summary>
        /// Gets a value indicating whether this instance is used.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is used; otherwise, <c>false</c>.
        /// </value>
        public override bool IsUsed
        {
            get
            {
                // A database entry always reports itself as unused, whatever references may exist
                // elsewhere.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public override bool IsValid
        {
            get
            {
                return this.KnittingElement?.MetaData.IsValid ?? true;
            }
        }

        /// <summary>
        /// Gets the knitting element key or id.
        /// </summary>
        /// <value>
        /// The knitting element key or id.
        /// </value>
        public override UnionKeyOrId KeyOrId
        {
            get
            {
                // The key is the link's own id, not the target's, so two links to one element
                // still get distinct keys.
                return new UnionKeyOrId(this.FatElement.Id);
            }
        }

        /// <summary>
        /// Gets the knitting element.
        /// </summary>
        /// <value>
        /// The knitting element.
        /// </value>
        public override IKnittingElementData KnittingElement
        {
            get
            {
                // This is the target's element data, so edits made through this property change
                // the target that other views also see.
                return this.realElement.KnittingElement;
            }
        }

        /// <summary>
        /// Gets the knitting element host.
        /// </summary>
        /// <value>
        /// The knitting element host.
        /// </value>
        public override IKnittingElementHost KnittingElementHost
        {
            get
            {
                return this.realElement.KnittingElementHost;
            }
        }

        /// <summary>
        /// Gets the knitting element data sub type.
        /// </summary>
        /// <value>
        /// The knitting element data sub type.
        /// </value>
        public override KnittingElementSubTypes KnittingElementSubType
        {
            get
            {
                return this.realElement.KnittingElementSubType;
            }
        }

        /// <summary>
        /// Gets the knitting element data type.
        /// </summary>
        /// <value>
        /// The knitting element data type.
        /// </value>
        public override KnittingElementTypes KnittingElementType
        {
            get
            {
                return this.realElement.KnittingElementType;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            get
            {
                // Renaming changes only the link record; the target element keeps its own name.
                return this.FatElement.Name;
            }
            set
            {
                if (this.Name != value)
                {
                    this.FatElement.Name = value;

                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the parent folder.
        /// </summary>
        /// <value>
        /// The parent folder.
        /// </value>
        public override IKnittingElementFolderViewModel ParentFolder
        {
            get
            {
                return this.parentFolder;
            }

            set
            {
                if (this.ParentFolder != value)
                {
                    // Any folder assigned here must be a DataBaseKnittingElementFolderViewModel,
                    // or the cast throws InvalidCastException.
                    this.parentFolder = (DataBaseKnittingElementFolderViewModel)value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the active region id.
        /// </summary>
        /// <value>
        /// The active region id.
        /// </value>
        public override Guid ActiveRegionId
        {
            get
            {
                // With no element data the getter yields Guid.Empty, and the setter then does
                // nothing, so the active region cannot be set.
                return this.KnittingElement?.MetaData.ActiveRegionId ?? Guid.Empty;
            }

            set
            {
                if (this.KnittingElement != null && this.ActiveRegionId != value)
                {
                    // This writes to the target's metadata, so every view of the same target sees
                    // the new active region.
                    this.KnittingElement.MetaData.ActiveRegionId = value;
                    // ActiveRegionViewModel is derived from the id, so bindings to it are
                    // refreshed as well.
                    this.OnPropertyChanged(() => this.ActiveRegionViewModel);

                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the active shape flags.
        /// </summary>
        /// <value>
        /// The active shape flags.
        /// </value>
        public override ShapeFlags ActiveShapeFlags
        {
            get
            {
                // With no element data the getter yields ShapeFlags.None, and the setter ignores
                // any change.
                return this.KnittingElement?.MetaData.ActiveShapeFlags ?? ShapeFlags.None;
            }

            set
            {
                if (this.KnittingElement != null && this.ActiveShapeFlags != value)
                {
                    this.KnittingElement.MetaData.ActiveShapeFlags = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the thumbnail image.
        /// </summary>
        /// <value>
        /// The thumbnail image.
        /// </value>
        public override ImageSource ThumbnailImage
        {
            get
            {
                // The thumbnail comes from the link record, not from the target.
                return this.FatElement.Thumbnail;
            }
        }

        /// <summary>
        /// Gets the regions.
        /// </summary>
        internal override IEnumerable<SourceRegion> Regions
        {
            get
            {
                return this.realElement.Regions;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Cleanups the view model resources.
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Called when [language changed].
        /// </summary>
        public override void OnLanguageChanged()
        {
            // brute force property updates for now
            this.OnPropertyChanged(() => this.Name);

            // Name is raised here first, so a localised name is refreshed before the base class
            // refreshes the rest.
            base.OnLanguageChanged();
        }
        #endregion Methods
    }
}
