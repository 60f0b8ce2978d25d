/*
 * Exposes one single shape's metadata to bindings. Getters read straight from the metadata object,
 * and most setters write through a ModifyShapeSizeProperty transaction. The metadata's Changed
 * events are mapped to property-change notifications and passed on to DataChanged subscribers
 * through a weak event. The owning single shape view model constructs it, and Cleanup removes the
 * one subscription the constructor makes.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Windows.Media;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;

    /// <inheritdoc
    /// cref="RepositoryBase"
    /// /><cs cref="ISingleShapeMetaDataViewModel"/>
    public class SingleShapeMetaDataViewModel : RepositoryBase, ISingleShapeMetaDataViewModel
    {
        #region Fields

        /// <summary>
        /// The data changed event.
        /// <sc=3F259F6B-7539-42A8-8A93-87AC5A0BF1EA>Unused but necessary because of keeping the
        /// delegate <seealso cref="UiWeakEvent.FireEvent(object[])"/> of <see cref="UiWeakEvent"/>
        /// alive.</sc>
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SingleShapeMetaDataViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="singleShapeMetaData">The metadata.</param>
        public SingleShapeMetaDataViewModel(
            SingleShapeViewModel parentViewModel,
            ISingleShapeMetaData singleShapeMetaData)
        {
            this.ParentViewModel = parentViewModel;
            this.SingleShapeMetaData = singleShapeMetaData;

            // This is the only subscription this class makes, and Cleanup removes it. While it is
            // in place, the metadata object holds a reference to this view model.
            this.SingleShapeMetaData.Changed += this.OnShapeMetaDataChanged;
        }

        #endregion Constructors

        #region Events

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.DataChanged" />
        public event EventHandler<EventArgs<SingleShapeMetaDataProperties>> DataChanged
        {
            // UiWeakEvent is kept alive by <sc=3F259F6B-7539-42A8-8A93-87AC5A0BF1EA>
            add { this.itemChangedUiWeakEvent.Add(value); }
            remove { this.itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion Events

        #region Properties

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.Description" />
        public string Description
        {
            get { return this.SingleShapeMetaData.Description; }
            set
            {
                // An equal value is skipped, so no transaction is opened. Any notification arrives
                // later through OnShapeMetaDataChanged.
                if (this.Description != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.SingleShapeMetaData.Description = value);
                }
            }
        }

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.GradingViewPosition" />
        public Position<double> GradingViewPosition
        {
            get { return this.SingleShapeMetaData.GradingViewPosition; }
            set
            {
                // Unlike every other setter in this class, GradingViewPosition is written directly
                // without a transaction, after a != comparison of the two positions.
                if (this.GradingViewPosition != value)
                {
                    this.SingleShapeMetaData.GradingViewPosition = value;
                }
            }
        }

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.IsChecked" />
        public bool IsChecked
        {
            get
            {
                return this.SingleShapeMetaData.IsChecked;
            }

            set
            {
                if (this.IsChecked != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.SingleShapeMetaData.IsChecked = value);
                }
            }
        }

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.IsThumbnailFixed" />
        public bool IsThumbnailFixed
        {
            // This property is read-only here. A change made on the data side reaches bindings
            // through the IsThumbnailFixed case in OnShapeMetaDataChanged.
            get { return this.SingleShapeMetaData.IsThumbnailFixed; }
        }

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.IsValid" />
        public bool IsValid
        {
            get
            {
                return this.SingleShapeMetaData.IsValid;
            }

            set
            {
                if (this.IsValid != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.SingleShapeMetaData.IsValid = value);
                }
            }
        }

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.Key" />
        public Key16 Key
        {
            get { return this.SingleShapeMetaData.Key; }
            set
            {
                // Key is compared with Equals rather than !=. A change is written only when the
                // keys differ by that comparison.
                if (!this.Key.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.SingleShapeMetaData.Key = value);
                }
            }
        }

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.KnittingTechnology" />
        public KnittingTechnology KnittingTechnology
        {
            get { return this.SingleShapeMetaData.KnittingTechnology; }
            set
            {
                if (this.KnittingTechnology != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.SingleShapeMetaData.KnittingTechnology = value);
                }
            }
        }

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.Name" />
        public string Name
        {
            get { return this.SingleShapeMetaData.Name; }
            set
            {
                if (this.Name != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.SingleShapeMetaData.Name = value);
                }
            }
        }

        /// <summary>
        /// Gets the parent view model.
        /// </summary>
        public SingleShapeViewModel ParentViewModel { get; }

        /// <summary>
        /// Gets the metadata.
        /// </summary>
        public ISingleShapeMetaData SingleShapeMetaData { get; }

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.ThumbnailImage" />
        public ImageSource ThumbnailImage
        {
            // The thumbnail cannot be set here. Bindings are refreshed when the metadata reports a
            // Thumbnail change.
            get { return this.SingleShapeMetaData.ThumbnailImage; }
        }

        #endregion Properties

        #region Methods

        /// <inheritdoc cref="ISingleShapeMetaDataViewModel.Cleanup" />
        public override void Cleanup()
        {
            // This detaches from the metadata object, after which property notifications and
            // DataChanged stop.
            this.SingleShapeMetaData.Changed -= this.OnShapeMetaDataChanged;
        }

        /// <inheritdoc cref="RepositoryBase.SetBaseInformation" />
        protected override void SetBaseInformation()
        {
            return;
        }

        private void OnShapeMetaDataChanged(object sender, EventArgs<SingleShapeMetaDataProperties> e)
        {
            switch (e.Argument)
            {
                case SingleShapeMetaDataProperties.Name:
                    this.OnPropertyChanged(() => this.Name);
                    break;
                case SingleShapeMetaDataProperties.Description:
                    this.OnPropertyChanged(() => this.Description);
                    break;
                case SingleShapeMetaDataProperties.Key:
                    this.OnPropertyChanged(() => this.Key);
                    break;
                // No property exposes measurements, so no notification is raised. The change is
                // still passed on through DataChanged below.
                case SingleShapeMetaDataProperties.Measurements:
                    break;
                case SingleShapeMetaDataProperties.IsChecked:
                    this.OnPropertyChanged(() => this.IsChecked);
                    break;
                case SingleShapeMetaDataProperties.IsValid:
                    this.OnPropertyChanged(() => this.IsValid);
                    break;
                case SingleShapeMetaDataProperties.Thumbnail:
                    this.OnPropertyChanged(() => this.ThumbnailImage);
                    break;
                case SingleShapeMetaDataProperties.IsThumbnailFixed:
                    this.OnPropertyChanged(() => this.IsThumbnailFixed);
                    break;
                case SingleShapeMetaDataProperties.GradingViewPosition:
                    this.OnPropertyChanged(() => this.GradingViewPosition);
                    break;
                case SingleShapeMetaDataProperties.KnittingTechnology:
                    this.OnPropertyChanged(() => this.KnittingTechnology);
                    break;
                default:
                    break;
            }

            // The event is fired for every argument, including Measurements and unmapped values.
            // The original event args are passed on, with this view model as the sender.
            this.itemChangedUiWeakEvent.FireEvent(this, e);
        }

        #endregion Methods
    }
}
