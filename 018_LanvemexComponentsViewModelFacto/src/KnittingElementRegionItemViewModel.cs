namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using System;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Knitting element region item view model.
    /// </summary>
    public class KnittingElementRegionItemViewModel : BindingBase, IKnittingElementRegionItemViewModel
    {
        #region Fields
        
        /// <summary>
        /// The four detail panels are each created on first access and then kept, so they stay
        /// bound to the regionized element from the time of that access.
        /// </summary>
        private KnittingElementKnitInOutInfoViewModel knittingElementKnitInOutInfoViewModel;
        private KnittingElementNarrowingInfoViewModel knittingElementNarrowingInfoViewModel;
        private KnittingElementWideningInfoViewModel knittingElementWideningInfoViewModel;
        private KnittingElementJacquardInfoViewModel knittingElementJacquardInfoViewModel;
        /// <summary>
        /// The thumbnail is cached once built, and later region changes do not rebuild it.
        /// </summary>
        private BitmapSource thumbnailImage;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementRegionItemViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="knittingElementRegionData">The knitting element region data.</param>
        public KnittingElementRegionItemViewModel(KnittingElementItemViewModel parentViewModel, IKnittingElementRegionData knittingElementRegionData)
        {
            this.ParentViewModel = parentViewModel;
            this.KnittingElementRegionData = knittingElementRegionData;
            // This subscription holds this view model in memory as long as the region data lives,
            // until Cleanup removes it.
            this.KnittingElementRegionData.Changed += this.OnKnittingElementRegionDataChanged;
        } 

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the region name.
        /// </summary>
        /// <value>
        /// The region name.
        /// </value>
        public SourceRegion RegionName
        {
            get
            {
                return this.KnittingElementRegionData.RegionName;
            }
        }

        /// <summary>
        /// Gets the regionized knitting element.
        /// </summary>
        /// <value>
        /// The regionized knitting element.
        /// </value>
        public IRegionizedKnittingElementData RegionizedKnittingElement
        {
            get
            {
                // The region name is resolved back to its id, which the parent host uses to look
                // up the regionized element.
                var id = KnittingElementRegions.ResolveRegion(this.RegionName);

                // A new lookup is made through the parent's host on every read; panels already
                // created keep the result they got first.
                return ParentViewModel.KnittingElementHost.GetRegionizedKnittingElement(id);
            }
        }

        /// <summary>
        /// Gets the knitting element knit in out info view model.
        /// </summary>
        /// <value>
        /// The knitting element knit in out info view model.
        /// </value>
        public IKnittingElementKnitInOutInfoViewModel KnittingElementKnitInOutInfoViewModel
        {
            get 
            {
                if (this.knittingElementKnitInOutInfoViewModel == null)
                {
                    this.knittingElementKnitInOutInfoViewModel = new KnittingElementKnitInOutInfoViewModel(this.RegionizedKnittingElement);
                }

                return this.knittingElementKnitInOutInfoViewModel;
            }
        }

        /// <summary>
        /// Gets the knitting element narrowing info view model.
        /// </summary>
        /// <value>
        /// The knitting element narrowing info view model.
        /// </value>
        public IKnittingElementNarrowingInfoViewModel KnittingElementNarrowingInfoViewModel
        {
            get
            {
                if (this.knittingElementNarrowingInfoViewModel == null)
                {
                    this.knittingElementNarrowingInfoViewModel = new KnittingElementNarrowingInfoViewModel(this.RegionizedKnittingElement);
                }

                return this.knittingElementNarrowingInfoViewModel;
            }
        }

        /// <summary>
        /// Gets the knitting element jacquard info view model.
        /// </summary>
        /// <value>
        /// The knitting element jacquard info view model.
        /// </value>
        public IKnittingElementJacquardInfoViewModel KnittingElementJacquardInfoViewModel
        {
            get
            {
                if (this.knittingElementJacquardInfoViewModel == null)
                {
                    this.knittingElementJacquardInfoViewModel = new KnittingElementJacquardInfoViewModel(this.RegionizedKnittingElement);
                }

                return this.knittingElementJacquardInfoViewModel;
            }
        }

        /// <summary>
        /// Gets the knitting element widening info view model.
        /// </summary>
        /// <value>
        /// The knitting element widening info view model.
        /// </value>
        public IKnittingElementWideningInfoViewModel KnittingElementWideningInfoViewModel
        {
            get
            {
                if (this.knittingElementWideningInfoViewModel == null)
                {
                    this.knittingElementWideningInfoViewModel = new KnittingElementWideningInfoViewModel(this.RegionizedKnittingElement);
                }

                return this.knittingElementWideningInfoViewModel;
            }
        }

        /// <summary>
        /// Gets the parent view model.
        /// </summary>
        /// <value>
        /// The parent view model.
        /// </value>
        public KnittingElementItemViewModel ParentViewModel { get; }

        /// <summary>
        /// Gets or sets the associated end row id.
        /// </summary>
        /// <value>
        /// The associated end row id.
        /// </value>
        public Key32 AssociatedEndRowId
        {
            get
            {
                return this.KnittingElementRegionData.AssociatedEndRowId;
            }
            set
            {
                if (!this.AssociatedEndRowId.Equals(value))
                {
                    // Setters write only to the region data, which raises Changed, and
                    // OnKnittingElementRegionDataChanged turns that into the property
                    // notification.
                    this.KnittingElementRegionData.AssociatedEndRowId = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the associated start row id.
        /// </summary>
        /// <value>
        /// The associated start row id.
        /// </value>
        public Key32 AssociatedStartRowId
        {
            get
            {
                return this.KnittingElementRegionData.AssociatedStartRowId;
            }
            set
            {
                if (!this.AssociatedStartRowId.Equals(value))
                {
                    this.KnittingElementRegionData.AssociatedStartRowId = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public DataColor Color
        {
            get
            {
                return this.KnittingElementRegionData.Color;
            }
            set
            {
                // Setting an equal colour is skipped, so no Changed event is raised for it.
                if (this.Color != value)
                {
                    this.KnittingElementRegionData.Color = value;
                }
            }
        }

        /// <summary>
        /// Gets the thumbnail image.
        /// </summary>
        /// <value>
        /// The thumbnail image.
        /// </value>
        public BitmapSource ThumbnailImage
        {
            get
            {
                if (this.thumbnailImage == null)
                {
                    // If the regionized element has no state data, no thumbnail is made, and null
                    // is cached as well, so the next read tries again.
                    var state = this.RegionizedKnittingElement.StateData;

                    if (state != null)
                    {
                        // The thumbnail is always 64 by 64 pixels.
                        this.thumbnailImage = state.CreateThumbnail(new Dimension<int>(64, 64), false);
                    }
                }

                return this.thumbnailImage;
            }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public Guid Id
        {
            get
            {
                return this.KnittingElementRegionData.Id;
            }
            set
            {
                if (this.Id != value)
                {
                    this.KnittingElementRegionData.Id = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public Int32 Index
        {
            get
            {
                return this.KnittingElementRegionData.Index;
            }
            set
            {
                if (this.Index != value)
                {
                    this.KnittingElementRegionData.Index = value;
                }
            }
        }

        /// <summary>
        /// Gets the knitting element region data.
        /// </summary>
        /// <value>
        /// The knitting element region data.
        /// </value>
        public IKnittingElementRegionData KnittingElementRegionData { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Called when [knitting element region data changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs{KnittingElementRegionDataProperties}"/> instance containing the event data.</param>
        private void OnKnittingElementRegionDataChanged(object sender, System.EventArgs<KnittingElementRegionDataProperties> e)
        {
            // Only these five properties are forwarded to bindings; any other value is ignored.
            switch (e.Argument)
            {
                case KnittingElementRegionDataProperties.Id:
                    this.OnPropertyChanged(() => this.Id);
                    break;
                case KnittingElementRegionDataProperties.AssociatedStartRowId:
                    this.OnPropertyChanged(() => this.AssociatedStartRowId);
                    break;
                case KnittingElementRegionDataProperties.AssociatedEndRowId:
                    this.OnPropertyChanged(() => this.AssociatedEndRowId);
                    break;
                case KnittingElementRegionDataProperties.Index:
                    this.OnPropertyChanged(() => this.Index);
                    break;
                case KnittingElementRegionDataProperties.Color:
                    this.OnPropertyChanged(() => this.Color);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Cleanups the view model resources.
        /// </summary>
        public void Cleanup()
        {
            // Cleanup must be called to detach from the region data's Changed event.
            this.KnittingElementRegionData.Changed -= this.OnKnittingElementRegionDataChanged;
        }

        #endregion Methods
    }
}
