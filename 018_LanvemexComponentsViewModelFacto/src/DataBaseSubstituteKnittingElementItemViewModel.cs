namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using System;
    using System.Windows.Media;
    using Lanvemex.Components.Data.PatternData.State;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// M1 substitute data base viewmodel.
    /// </summary>
    [DebuggerDisplay("DataBaseSubstituteKnittingElementItemViewModel Name = {Name}")]
    public class DataBaseSubstituteKnittingElementItemViewModel : KnittingElementItemViewModel
    {
        #region Fields

        /// <summary>
        /// The host is created on first read and kept for the life of the item.
        /// </summary>
        private IKnittingElementHost knittingElementHost;
        /// <summary>
        /// The parent folder is kept as the concrete type, and the ParentFolder setter casts to it.
        /// </summary>
        private DataBaseKnittingElementFolderViewModel parentFolderViewModel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataBaseSubstituteKnittingElementItemViewModel"/> class.
        /// </summary>
        /// <param name="parentFolderViewModel">The parent folder view model.</param>
        /// <param name="fatElement">The fat element.</param>
        public DataBaseSubstituteKnittingElementItemViewModel(DataBaseKnittingElementFolderViewModel parentFolderViewModel, IFatSubstitute fatElement)
        {
            this.parentFolderViewModel = parentFolderViewModel; 
            // FatElement is an IFatSubstitute, so the IFatNeedleAction and IFatKnittingElement
            // checks below only match if an object implements those interfaces too.
            this.FatElement = fatElement;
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
                // A substitute has no regions, so it always shows as transparent.
                return new DataColor(System.Windows.Media.Colors.Transparent);
            }
        }

        /// <summary>
        /// Gets or sets the fat element.
        /// </summary>
        /// <value>
        /// The fat element.
        /// </value>
        public IFatElementBase FatElement { get; }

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
                // A substitute has no backing file, so the path is empty rather than null.
                return string.Empty;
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
            // Substitutes always report unchecked, unlike ordinary database elements, which always
            // report checked.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is M1 substitute.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is M1 substitute; otherwise, <c>false</c>.
        /// </value>
        public override bool IsM1Substitute { get; } = true;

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
        /// Gets a value indicating whether this instance is needle action.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is needle action; otherwise, <c>false</c>.
        /// </value>
        public override bool IsNeedleAction
        {
            get
            {
                return this.FatElement is IFatNeedleAction;
            }
        }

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
                // A substitute has no element data to validate, so it always reports valid.
                return true;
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
                // A substitute never has element data, so the host gets null and the host must
                // supply its own element.
                return null;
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
                if (knittingElementHost == null)
                {
                    // The host is created from the container on first read.
                    knittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                    // KnittingElement is always null here, so the host starts with no element
                    // passed in.
                    knittingElementHost.KnittingElement = KnittingElement;
                }

                return knittingElementHost;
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
                if (this.FatElement is IFatKnittingElement theFatKnittingElement)
                {
                    return theFatKnittingElement.KnittingElementSubType;
                }

                return KnittingElementSubTypes.Undefined;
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
                if (this.FatElement is IFatKnittingElement theFatKnittingElement)
                {
                    return theFatKnittingElement.KnittingElementType;
                }

                return KnittingElementTypes.Undefined;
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
                return this.parentFolderViewModel;
            }

            set
            {
                if (this.ParentFolder != value)
                {
                    this.parentFolderViewModel = (DataBaseKnittingElementFolderViewModel)value;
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
                // The region and flags are read through the host's element, not through
                // KnittingElement, because KnittingElement is always null for a substitute.
                IKnittingElementHost knittingElementHost = this.KnittingElementHost;

                if (knittingElementHost == null)
                {
                    // KnittingElementHost creates a host on first read, so this null branch is
                    // reached only if the container returns null.
                    return Guid.Empty;
                }

                // The host may have no element with metadata; in that case an empty id is
                // returned.
                return knittingElementHost.KnittingElement?.MetaData?.ActiveRegionId ?? Guid.Empty;
            }

            set
            {
                if (this.KnittingElementHost?.KnittingElement?.MetaData != null && this.ActiveRegionId != value)
                {
                    this.KnittingElementHost.KnittingElement.MetaData.ActiveRegionId = value;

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
                IKnittingElementHost knittingElementHost = this.KnittingElementHost;

                if (knittingElementHost == null)
                {
                    return ShapeFlags.None;
                }

                // This reads from the host's element for the same reason as ActiveRegionId.
                return knittingElementHost.KnittingElement?.MetaData?.ActiveShapeFlags ?? ShapeFlags.None;
            }

            set
            {
                if (this.KnittingElementHost?.KnittingElement?.MetaData != null && this.ActiveShapeFlags != value)
                {
                    this.KnittingElementHost.KnittingElement.MetaData.ActiveShapeFlags = value;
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
                // A new empty list is returned on every read, so callers can enumerate it without
                // a null check.
                return new List<SourceRegion>();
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

            // Name is raised first, and then the base class refreshes its own properties.
            base.OnLanguageChanged();
        }
        #endregion Methods
    }
}
