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
    using System.Linq;

    /// <summary>
    /// Database knitting element item view model.
    /// </summary>
    [DebuggerDisplay("DataBaseKnittingElementItemViewMode Name = {Name}")]
    public class DataBaseKnittingElementItemViewMode : KnittingElementItemViewModel
    {
        #region Fields

        /// <summary>
        /// This caches the element data on the first read; it stays null for needle actions.
        /// </summary>
        private IKnittingElementData knittingElementData;
        private IKnittingElementHost knittingElementHost;
        /// <summary>
        /// The parent folder is kept as the concrete type, and the ParentFolder setter casts to it.
        /// </summary>
        private DataBaseKnittingElementFolderViewModel parentFolderViewModel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataBaseKnittingElementItemViewMode"/> class.
        /// </summary>
        /// <param name="parentFolderViewModel">The parent folder view model.</param>
        /// <param name="fatElement">The fat element.</param>
        public DataBaseKnittingElementItemViewMode(DataBaseKnittingElementFolderViewModel parentFolderViewModel, IFatKnittingElement fatElement)
        {
            // Only this constructor and the needle-action one exist, so FatElement is always an
            // IFatKnittingElement or an IFatNeedleAction.
            this.parentFolderViewModel = parentFolderViewModel; 
            this.FatElement = fatElement;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataBaseKnittingElementItemViewMode"/> class.
        /// </summary>
        /// <param name="parentFolderViewModel">The parent folder view model.</param>
        /// <param name="fatElement">The fat element.</param>
		public DataBaseKnittingElementItemViewMode(DataBaseKnittingElementFolderViewModel parentFolderViewModel, IFatNeedleAction fatElement)
        {
            this.parentFolderViewModel = parentFolderViewModel;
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
                if (this.IsNeedleAction)
                {
                    // Needle actions have no regions to take a colour from, so they show as
                    // transparent.
                    return new DataColor(System.Windows.Media.Colors.Transparent);
                }

                // When Regions is empty, FirstOrDefault returns null and reading Color throws
                // NullReferenceException; the cast throws if FatElement is neither of the two
                // known kinds.
                return ((IFatKnittingElement)this.FatElement).Regions.FirstOrDefault().Color;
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
                // For a needle action KnittingElement is null, so this returns null.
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
            // Database entries always report themselves as checked.
            get { return true; }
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
                // This type check is the only thing that tells needle actions apart from ordinary
                // elements, and Color, KnittingElement and Regions all rely on it.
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
                // A database entry always reports itself as unused.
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
                // The data is pulled from the fat element once and then reused, so later reads
                // return that same instance.
                if (this.FatElement is IFatKnittingElement fatServerElement)
                {
                    // The null check comes inside the type check, so a needle action never fills
                    // the cache.
                    if (knittingElementData == null)
                    {
                        knittingElementData = fatServerElement.KnittingElementData;
                    }
                }

                // Needle actions get null here, and callers must allow for that.
                return knittingElementData;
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
                    // The host is created lazily, once per item, and for a needle action it is
                    // given a null element.
                    knittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                    // The element is attached only when the host is created, so later changes to
                    // KnittingElement do not reach it.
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
                // Needle actions have no subtype and report None.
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

                // Needle actions have no type and report None.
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
                    // Any folder assigned here must be a DataBaseKnittingElementFolderViewModel,
                    // or the cast throws InvalidCastException.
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
                // Needle actions read Guid.Empty here, and the setter ignores any change for them.
                return this.KnittingElement?.MetaData.ActiveRegionId ?? Guid.Empty;
            }

            set
            {
                if (this.KnittingElement != null && this.ActiveRegionId != value)
                {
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
                // Needle actions read ShapeFlags.None here, and the setter ignores any change.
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
                if (!(this.FatElement is IFatKnittingElement fatServerElement))
                {
                    // Needle actions return null here, not an empty sequence, so callers must
                    // check for null before enumerating.
                    return null;
                }

                // Each region id is mapped to its SourceRegion; the query is deferred and runs
                // again on every enumeration.
                return fatServerElement.Regions.Select(d => d.Id)
                                               .Select(KnittingElementRegions.ResolveRegion);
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
