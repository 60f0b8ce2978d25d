/*
 * Presents a shape's metadata to data binding, reading each value directly from the wrapped
 * IShapeMetaData with nothing cached here. Each setter compares with the current value. Only when
 * it differs does it assign through TransactionManagerHelper.UseTransaction with
 * TransactionId.SetShapeMetaDataValue. The constructor subscribes to the metadata's Changed event,
 * and OnShapeMetaDataChanged turns each reported property into a single property-changed
 * notification. It then forwards the event to DataChanged subscribers. Cleanup removes the
 * subscription and should run before the instance is dropped.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.ViewModelFactory
{
    public class ShapeMetaDataViewModel : RepositoryBase, IShapeMetaDataViewModel
    {
        #region Fields

        /// <summary>
        /// Backs the DataChanged event; it carries ShapeMetaDataValuesProperties arguments taken
        /// straight from the metadata's Changed event.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion Fields


        #region Constructor

        /// <summary>
        /// The subscription made here keeps this instance referenced by shapeMetaData until Cleanup
        /// removes it.
        /// </summary>
        public ShapeMetaDataViewModel(ShapeDataViewModel parentViewModel, IShapeMetaData shapeMetaData)
        {
            ParentViewModel = parentViewModel;
            ShapeMetaData = shapeMetaData;

            ShapeMetaData.Changed += OnShapeMetaDataChanged;
        }

        #endregion Constructor


        #region Properties

        public string Description
        {
            get { return ShapeMetaData.Description; }
            set
            {
                // String != compares contents ordinally, and null and empty count as different, so
                // switching between them starts a transaction. The notification comes later,
                // through OnShapeMetaDataChanged.
                if (Description != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.Description = value);
                }
            }
        }

        public string DocumentWindows
        {
            get { return ShapeMetaData.DocumentWindows; }
            set
            {
                if (DocumentWindows != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.DocumentWindows = value);
                }
            }
        }

        public string[] DocumentWindowsLayout
        {
            get { return ShapeMetaData.DocumentWindowsLayout; }
            set
            {
                // Arrays compare by reference here. Assigning a new array with the same contents
                // still starts a transaction, while changing an element of the current array goes
                // through no setter at all.
                if (DocumentWindowsLayout != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.DocumentWindowsLayout = value);
                }
            }
        }

        public FabricType FabricType
        {
            get { return ShapeMetaData.FabricType; }
            set
            {
                // FabricType is compared as an enum value, so only an actual change of member
                // starts a transaction.
                if (FabricType != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.FabricType = value);
                }
            }
        }

        public string FilePath
        {
            get { return ShapeMetaData.FilePath; }
            set
            {
                if (FilePath != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.FilePath = value);
                }
            }
        }

        public Position<double> GradingViewScrollPosition
        {
            get { return ShapeMetaData.GradingViewScrollPosition; }
            set
            {
                // Position<double> is compared with its != operator; an equal position starts no
                // transaction.
                if (GradingViewScrollPosition != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.GradingViewScrollPosition = value);
                }
            }
        }

        public double GradingViewZoom
        {
            get { return ShapeMetaData.GradingViewZoom; }
            set
            {
                // Equals is used instead of != for doubles: a stored NaN equals a new NaN, so no
                // transaction is started for it.
                if (!GradingViewZoom.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.GradingViewZoom = value);
                }
            }
        }

        public Position<double> LinkingViewScrollPosition
        {
            get { return ShapeMetaData.LinkingViewScrollPosition; }
            set
            {
                if (LinkingViewScrollPosition != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.LinkingViewScrollPosition = value);
                }
            }
        }

        public double LinkingViewZoom
        {
            get { return ShapeMetaData.LinkingViewZoom; }
            set
            {
                if (!LinkingViewZoom.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.LinkingViewZoom = value);
                }
            }
        }

        public string LoadedSchemaVersion
        {
            get { return ShapeMetaData.LoadedSchemaVersion; }
            set
            {
                if (LoadedSchemaVersion != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.LoadedSchemaVersion = value);
                }
            }
        }

        /// <summary>
        /// Read-only here. Its notification still arrives through OnShapeMetaDataChanged when the
        /// metadata reports a ModificationHistory change.
        /// </summary>
        public IShapeModificationHistoryItem[] ModificationHistory
        {
            get { return ShapeMetaData.ModificationHistory; }
        }

        public string Name
        {
            get { return ShapeMetaData.Name; }
            set
            {
                if (Name != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.Name = value);
                }
            }
        }


        /// <summary>
        /// Set once in the constructor.
        /// </summary>
        public ShapeDataViewModel ParentViewModel { get; }
        public IShapeMetaData ShapeMetaData { get; }

        public System.Windows.Media.Imaging.BitmapSource Thumbnail
        {
            get { return ShapeMetaData.Thumbnail; }
            set
            {
                // The static object.Equals handles null on either side: null to null is skipped,
                // and null against an image compares as different without throwing.
                if (!Equals(Thumbnail, value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeMetaDataValue,
                                                            () => ShapeMetaData.Thumbnail = value);
                }
            }
        }

        #endregion Properties


        #region Events

        #region Public Events

        public event EventHandler<EventArgs<ShapeMetaDataValuesProperties>> DataChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Only detaches from the metadata's Changed event; base.Cleanup is not called from here.
        /// </summary>
        public override void Cleanup()
        {
            ShapeMetaData.Changed -= OnShapeMetaDataChanged;
        }
        #endregion Public Events


        #region Protected Virtual Events

        /// <summary>
        /// Does nothing; all state comes from the constructor arguments.
        /// </summary>
        protected override void SetBaseInformation() { }

        #endregion Protected Virtual Events

        #region Event Handling Methods

        /// <summary>
        /// Raises one notification per reported property, matching each enum value to the property
        /// of the same name. An argument with no case raises none.
        /// </summary>
        private void OnShapeMetaDataChanged(object sender, EventArgs<ShapeMetaDataValuesProperties> e)
        {
            switch (e.Argument)
            {
                case ShapeMetaDataValuesProperties.Name:
                    OnPropertyChanged(() => Name);
                    break;
                case ShapeMetaDataValuesProperties.FilePath:
                    OnPropertyChanged(() => FilePath);
                    break;
                case ShapeMetaDataValuesProperties.LoadedSchemaVersion:
                    OnPropertyChanged(() => LoadedSchemaVersion);
                    break;
                case ShapeMetaDataValuesProperties.FabricType:
                    OnPropertyChanged(() => FabricType);
                    break;
                case ShapeMetaDataValuesProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case ShapeMetaDataValuesProperties.Thumbnail:
                    OnPropertyChanged(() => Thumbnail);
                    break;
                case ShapeMetaDataValuesProperties.GradingViewZoom:
                    OnPropertyChanged(() => GradingViewZoom);
                    break;
                case ShapeMetaDataValuesProperties.GradingViewScrollPosition:
                    OnPropertyChanged(() => GradingViewScrollPosition);
                    break;
                case ShapeMetaDataValuesProperties.LinkingViewZoom:
                    OnPropertyChanged(() => LinkingViewZoom);
                    break;
                case ShapeMetaDataValuesProperties.LinkingViewScrollPosition:
                    OnPropertyChanged(() => LinkingViewScrollPosition);
                    break;
                case ShapeMetaDataValuesProperties.ModificationHistory:
                    OnPropertyChanged(() => ModificationHistory);
                    break;
                case ShapeMetaDataValuesProperties.DocumentWindows:
                    OnPropertyChanged(() => DocumentWindows);
                    break;
                case ShapeMetaDataValuesProperties.DocumentWindowsLayout:
                    OnPropertyChanged(() => DocumentWindowsLayout);
                    break;

            }

            // Fires for every argument after the notification, so DataChanged subscribers run
            // after bindings have been told of the change.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }

        #endregion Event Handling Methods

        #endregion Events
    }
}
