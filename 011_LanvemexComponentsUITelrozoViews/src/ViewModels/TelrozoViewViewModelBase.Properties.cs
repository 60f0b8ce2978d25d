/*
 * Holds the bindable state of a telrozo view model: display toggles, zoom, scroll offsets,
 * notification texts, hover relations and the current shape data. The constructor resolves
 * services from the dependency injection factory, subscribes to aggregator messages, transaction
 * start and close events and two selection change events, and then sets the initial zoom. Most
 * setters follow one pattern: return when the value is unchanged, store it, raise a change
 * notification, and often refresh `MixedItems`, either by recalculating every fabric piece's
 * offsets and sizes or by calling `UpdateMixedItems`. Assigning `ShapeData` sets off a chain: the
 * factory builds `ShapeDataViewModel`, whose setter moves the background image collection handler
 * to the newly selected size, and then events, last options and last shape data settings are
 * loaded in that order.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.BaseClasses;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.ShapeElementsControl;
using Lanvemex.Components.UI.TelrozoViews.Common.Selection;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.UI.TelrozoViews.Views.ViewSettings;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    public abstract partial class TelrozoViewViewModelBase : ViewModelBase, IEventAggregatorConsumer<TelrozoTemplateChangeMessage>, IEventAggregatorConsumer<TransactionChangedMessage>, IFocuslessKeyboardEventReceiver
    {
        #region private variables

        /// <summary>
        /// Starts at 10. The setter ignores changes smaller than 0.5.
        /// </summary>
        private double multiRefreshCommandSteps = 10;

        #endregion private variables

        #region public member properties

        /// <summary>
        /// This is a get-only property created once, so bindings to this instance stay valid;
        /// callers change its contents, never the collection itself.
        /// </summary>
        public ObservableCollection<ShapeElementDataWrapperViewModel> ShapeElementDataWrapperViewModels { get; } = new ObservableCollection<ShapeElementDataWrapperViewModel>();

        #endregion public member properties

        #region protected contructors

        /// <summary>
        /// The order matters here. `DrawingToolsController` and `MixedItems` must be assigned
        /// before `Zoom = 5`, because the zoom setter reads
        /// `DrawingToolsController.CurrentActiveDrawingTool` and walks `MixedItems`.
        /// </summary>
        protected TelrozoViewViewModelBase()
        {
            // The base subscribes itself for the two message types it implements,
            // TelrozoTemplateChangeMessage and TransactionChangedMessage.
            EventAggregator.Subscribe(this);

            // The transaction manager is only used here to hook its two events. It is kept in a
            // local variable and not stored.
            var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();

            transactionManager.TransactionStarted += OnTransactionStarted;
            transactionManager.TransactionClosed += OnTransactionClosed;



            // Both services are resolved once and kept in get-only properties, unlike
            // `GlobalStatus`, which is resolved on every read.
            InterProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            Shaping = DependencyInjectionFactory.GetInstance<IShaping>();

            // The last added knitting range placement id starts as `Guid.Empty`.
            LastAddedKnittingRangePlacementPresenterId = Guid.Empty;
            // The controller receives this view model and starts with the default drawing tool
            // kind active.
            DrawingToolsController = new DrawingToolsController(this)
            {
                CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.Default
            };

            // The selection service and `MixedItems` are created together. Later setters, such as
            // `IsReferenceImageVisible`, remove items of `MixedItems` from this service's
            // selection.
            MixedItemSelectionService = new SelectionService();
            MixedItems          = new ObservableCollection<OptimizedViewModelBase>();

            MixedItemSelectionService.SelectionChanged    += MixedItemSelectionServiceOnSelectionChanged;
            // This reads `GlobalStatus` through the dependency injection factory, so the handler
            // is attached to the selection service's `SelectedShapeElementViewModels` as resolved
            // at construction time.
            GlobalStatusTelrozoSelectionService.SelectedShapeElementViewModels.SelectedItemsChanged += SelectedShapeElementViewModelsOnSelectedItemsChanged;

            // The backing field still holds the double default of 0, so 5 counts as a change. The
            // full zoom setter therefore runs, pushing 5 to the active drawing tool and to any
            // fabric pieces, of which there are none yet.
            Zoom = 5;
        }

        #endregion protected contructors

        #region public member properties

        /// <summary>
        /// Resolved from the dependency injection factory on every access instead of being cached.
        /// </summary>
        public IGlobalStatus GlobalStatus => DependencyInjectionFactory.GetInstance<IGlobalStatus>();
        public ITelrozoSelectionService GlobalStatusTelrozoSelectionService => GlobalStatus.TelrozoSelectionService;
        public IShaping Shaping { get; }

        public IInterProcessData InterProcessData { get; }

        public bool IsRenamingTextBlockInEditMode
        {
            get { return isRenamingTextBlockInEditMode; }
            set
            {
                if (isRenamingTextBlockInEditMode == value)
                {
                    return;
                }

                isRenamingTextBlockInEditMode = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Controls the manipulation of visual stitches by mouse input
        /// </summary>
        public DrawingToolsController DrawingToolsController { get; }

        /// <summary>
        /// `UpdateMixedItems` runs before the change notification, so listeners see the rebuilt
        /// items when the event arrives.
        /// </summary>
        public bool IsAllSizesVisible
        {
            get
            {
                return isAllSizesVisible;
            }
            set
            {
                if (isAllSizesVisible == value)
                {
                    return;
                }

                isAllSizesVisible = value;
                UpdateMixedItems();
                OnAutoPropertyChanged();
            }
        }

        public bool IsControlDimensionVisible
        {
            get
            {
                return isControlDimensionVisible;
            }
            set
            {
                if (isControlDimensionVisible == value)
                {
                    return;
                }

                isControlDimensionVisible = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// This flag, `IsGradingDimensionVisible` and `IsGradingDimensionMastersVisible` exclude
        /// one another: turning one on turns the other two off.
        /// </summary>
        public bool IsGradingDimensionCorrectionValueVisible
        {
            get
            {
                return isGradingDimensionCorrectionValueVisible;
            }
            set
            {
                if (isGradingDimensionCorrectionValueVisible == value)
                {
                    return;
                }

                isGradingDimensionCorrectionValueVisible = value;
                // Every fabric piece recalculates its offsets and sizes, because the shown grading
                // labels change the layout.
                MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(item => item.CalculateOffsetsAndSizes());

                // Only a true value clears the other two flags. Their setters, receiving false,
                // skip their own clearing branch, so the cascade ends after one level. For
                // example, setting this to true while masters is true sets masters to false, which
                // recalculates offsets once more and stops there.
                if (value == true)
                {
                    IsGradingDimensionMastersVisible = false;
                    IsGradingDimensionVisible = false;
                }

                OnAutoPropertyChanged();
            }
        }

        public bool IsGradingDimensionVisible
        {
            get
            {
                return isGradingDimensionVisible;
            }
            set
            {
                if (isGradingDimensionVisible == value)
                {
                    return;
                }

                isGradingDimensionVisible = value;
                // Fabric piece layouts are recalculated before the other grading flags are
                // cleared, and each cleared flag that actually changes recalculates them again.
                MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(item => item.CalculateOffsetsAndSizes());

                // This uses the same exclusion as the correction value flag. The check reads the
                // field just stored, which equals `value`.
                if (isGradingDimensionVisible == true)
                {
                    IsGradingDimensionMastersVisible = false;
                    IsGradingDimensionCorrectionValueVisible = false;
                }

                OnAutoPropertyChanged();
            }
        }

        public bool IsSymmetryAxisVisible
        {
            get
            {
                return isSymmetryAxisVisible;
            }
            set
            {
                if (isSymmetryAxisVisible == value)
                {
                    return;
                }

                isSymmetryAxisVisible = value;
                OnAutoPropertyChanged();
            }
        }

        public bool IsMixedItemBorderAlwaysVisible
        {
            get
            {
                return isMixedItemBorderAlwaysVisible;
            }
            set
            {
                if (isMixedItemBorderAlwaysVisible == value)
                {
                    return;
                }

                isMixedItemBorderAlwaysVisible = value;
                OnAutoPropertyChanged();
            }
        }

        public bool IsMixedItemHeaderAlwaysVisible
        {
            get
            {
                return isMixedItemHeaderAlwaysVisible;
            }
            set
            {
                if (isMixedItemHeaderAlwaysVisible == value)
                {
                    return;
                }

                isMixedItemHeaderAlwaysVisible = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the grading flags, the notification is raised before the fabric pieces
        /// recalculate their offsets and sizes.
        /// </summary>
        public bool IsSteppingInfoVisible
        {
            get
            {
                return isSteppingInfoVisible;
            }
            set
            {
                if (isSteppingInfoVisible == value)
                {
                    return;
                }

                isSteppingInfoVisible = value;
                OnAutoPropertyChanged();
                MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(c => c.CalculateOffsetsAndSizes());
            }
        }

        /// <summary>
        /// Showing or hiding knitting ranges changes the fabric piece layout, so offsets and sizes
        /// are recalculated after the notification.
        /// </summary>
        public bool IsKnittingRangeVisible
        {
            get
            {
                return isKnittingRangeVisible;
            }
            set
            {
                if (isKnittingRangeVisible == value)
                {
                    return;
                }

                isKnittingRangeVisible = value;
                OnAutoPropertyChanged();
                MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(c => c.CalculateOffsetsAndSizes());
            }
        }

        /// <summary>
        /// Determines whether the grading dimension, stitch name, stitch shift value and yarn / glow number will be visible
        /// </summary>
        public bool IsGradingDimensionMastersVisible
        {
            // When this turns true, the plain grading dimension and correction value flags are
            // cleared, and each of them recalculates fabric piece layouts again if it changes.
            get
            {
                return isGradingDimensionMastersVisible;
            }
            set
            {
                if (isGradingDimensionMastersVisible == value)
                {
                    return;
                }

                // The notification and recalculation happen before the other two flags are
                // cleared.
                isGradingDimensionMastersVisible = value;
                OnAutoPropertyChanged();
                MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(item => item.CalculateOffsetsAndSizes());

                if (value == true)
                {
                    IsGradingDimensionVisible = false;
                    IsGradingDimensionCorrectionValueVisible = false;
                }
            }
        }

        public bool IsReferenceImageVisible
        {
            get
            {
                return isReferenceImageVisible;
            }
            set
            {
                if (isReferenceImageVisible == value)
                {
                    return;
                }

                // The property read on the next check already returns the new value, because the
                // field is assigned first.
                isReferenceImageVisible = value;

                if (!IsReferenceImageVisible)
                {
                    // Hiding reference images also removes every reference image view model from
                    // the mixed item selection, so hidden images do not stay selected.
                    MixedItems.OfType<ReferenceImageViewModel>().ForEach(vm => MixedItemSelectionService.RemoveFromSelection(vm));
                }

                MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(c => c.CalculateOffsetsAndSizes());
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Toggling the raster rebuilds the visuals of every single shape in every fabric piece.
        /// </summary>
        public bool IsStitchRasterVisible
        {
            get
            {
                return isStitchRasterVisible;
            }
            set
            {
                if (isStitchRasterVisible == value)
                {
                    return;
                }

                isStitchRasterVisible = value;
                OnAutoPropertyChanged();
                // All background brushes of all fabric pieces are rebuilt in this first pass,
                // before any stitch raster contours are created in the second pass.
                MixedItems
                    .OfType<TelrozoFabricPieceViewModel>()
                    .ForEach(
                        fp => fp.TelrozoSingleShapeViewModels.ForEach(vm => vm.CreateStartupContourBackgroundBrush()));
                MixedItems
                    .OfType<TelrozoFabricPieceViewModel>()
                    .ForEach(
                        fp => fp.TelrozoSingleShapeViewModels.ForEach(vm => vm.CreateStitchRasterContoursForBody()));
            }
        }

        public bool IsMarkPointImagesVisible
        {
            get
            {
                return isMarkPointImagesVisible;
            }
            set
            {
                if (isMarkPointImagesVisible == value)
                {
                    return;
                }

                isMarkPointImagesVisible = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// The notification is raised first, and then `UpdateMixedItems` rebuilds the items using
        /// the new flag.
        /// </summary>
        public bool IsMainLinesInSubColorsVisible
        {
            get
            {
                return isMainLinesInSubColorsVisible;
            }
            set
            {
                if (isMainLinesInSubColorsVisible == value)
                {
                    return;
                }

                isMainLinesInSubColorsVisible = value;
                OnAutoPropertyChanged();
                UpdateMixedItems();
            }
        }

        public bool IsToolTipVisible
        {
            get
            {
                return isToolTipVisible;
            }
            set
            {
                if (isToolTipVisible == value)
                {
                    return;
                }

                isToolTipVisible = value;
                OnAutoPropertyChanged();
            }
        }

        public bool IsYarnColorVisible
        {
            get
            {
                return isYarnColorVisible;
            }
            set
            {
                if (isYarnColorVisible == value)
                {
                    return;
                }

                isYarnColorVisible = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Contains fabric pieces, all sizes fabric tableItem view models, ...
        /// </summary>
        public ObservableCollection<OptimizedViewModelBase> MixedItems { get; }

        /// <summary>
        /// Forwards the controller's current mouse position in centimetres, computed on each read.
        /// </summary>
        public Point MousePositionRelatedToActivSingleShapeOriginPoint => DrawingToolsController.CurrentMousePositionInCm;

        /// <summary>
        /// Holds the length summary of the selected shape lines.
        /// </summary>
        public double SelectedShapeLineLengthSummary
        {
            get
            {
                return selectedShapeLineLengthSummary;
            }
            set
            {
                // Changes under 0.01 are ignored. For example, 12.0 followed by 12.004 raises no
                // notification, while 12.0 followed by 12.02 does.
                if (Math.Abs(selectedShapeLineLengthSummary - value) < 0.01)
                {
                    return;
                }

                selectedShapeLineLengthSummary = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Assigning this property reloads everything that depends on the shape data.
        /// </summary>
        public IShapeData ShapeData
        {
            get
            {
                return shapeData;
            }
            set
            {
                // Only a different reference counts as a change, so reassigning the same instance
                // does not reload anything.
                if (ReferenceEquals(shapeData, value))
                {
                    return;
                }

                shapeData = value;
                // `ShapeData` is announced before `ShapeDataViewModel` is rebuilt, so a listener
                // reacting to this notification still sees the previous view model.
                OnAutoPropertyChanged(nameof(ShapeData));
                // The factory builds the view model for the new data. Its setter then repoints
                // `CurrentSelectedShapeSizeViewModel`.
                ShapeDataViewModel = DependencyInjectionFactory.GetInstance<IFactory>().GetShapeDataViewModel(value);

                // This runs after the new view model is in place, and in this fixed order: events
                // first, then the last options, then the last shape data settings.
                AttachEvents();
                LoadLastOptions();

                LoadLastShapeDataSettings();
            }
        }

        public IShapeDataViewModel ShapeDataViewModel
        {
            get
            {
                return shapeDataViewModel;
            }
            set
            {
                if (ReferenceEquals(shapeDataViewModel, value))
                {
                    return;
                }

                shapeDataViewModel = value;
                // `value` must not be null, since its `GradingDataViewModel` is read directly. The
                // newly selected size then takes over the background image collection handler.
                CurrentSelectedShapeSizeViewModel = shapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Easy accessibility for "ShowInCm"
        /// </summary>
        public bool IsInputInCm => ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm;

        /// <summary>
        /// Holds the parts drawn as related to the part under the mouse. It is filled by
        /// `SingleShapePartUnderMouse`.
        /// </summary>
        public IReadOnlyCollection<SingleShapePartViewModel> SingleShapePartDrawingRelations
        {
            get
            {
                return singleShapePartDrawingRelations;
            }
            set
            {
                // The comparison is by reference, so a new list with the same contents still
                // raises the notification.
                if (ReferenceEquals(singleShapePartDrawingRelations, value))
                {
                    return;
                }

                singleShapePartDrawingRelations = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Uses the same reference-based change check as the relations list.
        /// </summary>
        public IReadOnlyCollection<SingleShapePartViewModel> SingleShapePartDrawingTargets
        {
            get
            {
                return singleShapePartDrawingTargets;
            }
            set
            {
                if (ReferenceEquals(singleShapePartDrawingTargets, value))
                {
                    return;
                }

                singleShapePartDrawingTargets = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Setting the hovered part also recomputes `SingleShapePartDrawingRelations` from the
        /// part's runtime type.
        /// </summary>
        public SingleShapePartViewModel SingleShapePartUnderMouse
        {
            get
            {
                return singleShapePartUnderMouse;
            }
            set
            {
                if (ReferenceEquals(singleShapePartUnderMouse, value))
                {
                    return;
                }

                singleShapePartUnderMouse = value;
                OnAutoPropertyChanged();
                // A fresh list is built every time. A null value, or a type that no case matches,
                // leaves it empty, and the empty list still replaces the old relations because it
                // is a new reference.
                var relatedViewModels = new List<SingleShapePartViewModel>();

                // The first matching case wins, so a type that matches more than one pattern uses
                // the earliest one listed.
                switch (value)
                {
                    case GradingDimensionViewModel gradingDimensionViewModel:
                        relatedViewModels.AddRange(FindRelatedViewModels(gradingDimensionViewModel));
                        break;

                    case MainShapeLinePointViewModel mainShapeLinePointViewModel:
                        relatedViewModels.AddRange(FindRelatedViewModels(mainShapeLinePointViewModel));
                        break;

                    case MainShapeLineViewModel mainShapeLineViewModel:
                        relatedViewModels.AddRange(FindRelatedViewModels(mainShapeLineViewModel));
                        break;

                    case FreeShapeMarkViewModel freeShapeMarkViewModel:
                        relatedViewModels.AddRange(FindRelatedViewModels(freeShapeMarkViewModel));
                        break;

                    case LineDependentShapeMarkViewModel markPointOfLineViewModel:
                        // Line-dependent marks are resolved here instead of through
                        // `FindRelatedViewModels`. The code takes the main shape lines of all
                        // shape elements in the visual host currently under the mouse, so
                        // `TelrozoSingleShapeVisualHostUnderMouse` must be set when such a mark is
                        // hovered.
                        var mainShapeLineViewModels = DrawingToolsController.TelrozoSingleShapeVisualHostUnderMouse.MainShapeLineViewModelsOfAllShapeElements;

                        // A line counts as related when its table item shape mark collection
                        // contains this mark's table item mark view model.
                        relatedViewModels.AddRange(mainShapeLineViewModels.Where(c => c.TableItemShapeLineViewModel.TableItemShapeMarkCollection.Contains(markPointOfLineViewModel.TableItemShapeMarkViewModel)));
                        break;

                    case KnittingRangePlacementViewModel knittingRangePlacementViewModel:
                        relatedViewModels.AddRange(FindRelatedViewModels(knittingRangePlacementViewModel));
                        break;
                }

                // The result goes through the relations setter, which raises its own notification.
                SingleShapePartDrawingRelations = relatedViewModels;
            }
        }

        /// <summary>
        /// Zoom is clamped, applied to the active tool and to every fabric piece, and triggers a
        /// layout recalculation only when stepping info is shown.
        /// </summary>
        public double Zoom
        {
            get
            {
                return zoom;
            }
            set
            {
                // ## check boundaries
                value = value < 0.3 ? 0.3 : value;
                // For example, 0.1 becomes 0.3 and 800 becomes 500. After clamping, a difference
                // under 0.01 from the stored zoom is ignored.
                value = value > 500 ? 500 : value;

                if (Math.Abs(zoom - value) < 0.01)
                {
                    return;
                }

                zoom = value;
                OnAutoPropertyChanged();
                // Only the tool active at this moment receives the new zoom value.
                DrawingToolsController.CurrentActiveDrawingTool.ZoomValue = value;
                MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(c => c.Zoom = Zoom);

                // Stepping info is the only layout that is recalculated on zoom, so its offsets
                // and sizes follow the scale.
                if (IsSteppingInfoVisible == true)
                {
                    MixedItems.OfType<TelrozoFabricPieceViewModel>().ForEach(c => c.CalculateOffsetsAndSizes());
                }
            }
        }

        public Cursor DrawingToolCursor
        {
            get
            {
                return drawingToolCursor;
            }
            set
            {
                // The cursor is compared by reference, so an equal but distinct cursor object
                // still counts as a change.
                if (ReferenceEquals(drawingToolCursor, value))
                {
                    return;
                }

                drawingToolCursor = value;
                OnAutoPropertyChanged();
            }
        }

        public string NotificationHeaderMessage
        {
            get { return notificationHeaderMessage; }
            set
            {
                // Strings are compared by value with `==`, so assigning the same text again raises
                // nothing.
                if (notificationHeaderMessage == value)
                {
                    return;
                }

                notificationHeaderMessage = value;
                OnAutoPropertyChanged();
            }
        }

        public string NotificationDescriptionMessage
        {
            get { return notificationDescriptionMessage; }
            set
            {
                if (notificationDescriptionMessage == value)
                {
                    return;
                }

                notificationDescriptionMessage = value;
                OnAutoPropertyChanged();
            }
        }

        public Point StatusInfoDeltaMovement
        {
            get { return statusInfoDeltaMovement; }
            set
            {
                // `Point` equality compares X and Y exactly, with no tolerance, unlike `Zoom` and
                // the length summary.
                if (statusInfoDeltaMovement == value)
                {
                    return;
                }

                statusInfoDeltaMovement = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion public member properties

        #region internal member properties

        /// <summary>
        /// Gets the mixed item selection service. Selection manager for MixedItems
        /// </summary>
        internal SelectionService MixedItemSelectionService { get; }

        #endregion internal member properties

        #region private member properties

        private Dictionary<string, GradingViewSettings> RecentGradingViewSettings { get; set; }

        #endregion private member properties

        #region public members

        /// <summary>
        /// Holds the scroll offset the view starts from. It notifies only on an exact change of the
        /// point.
        /// </summary>
        public Point ScrollViewerInitialOffset
        {
            get { return scrollViewerInitialOffset; }
            set
            {
                if (scrollViewerInitialOffset == value)
                {
                    return;
                }

                scrollViewerInitialOffset = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the current scroll offset, with the same exact comparison as the initial offset.
        /// </summary>
        public Point ScrollViewerCurrentOffset
        {
            get { return scrollViewerCurrentOffset; }
            set
            {
                if (scrollViewerCurrentOffset == value)
                {
                    return;
                }

                scrollViewerCurrentOffset = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Switching between stitch units and lengths rebuilds the mixed items after the
        /// notification.
        /// </summary>
        public bool IsViewInStitchUnit
        {
            get
            {
                return isViewInStitchUnit;
            }
            set
            {
                if (isViewInStitchUnit == value)
                {
                    return;
                }

                isViewInStitchUnit = value;
                OnAutoPropertyChanged();
                UpdateMixedItems();
            }
        }

        public UpdateKindAfterTransaction UpdateKindAfterTransaction { get; set; }

        /// <summary>
        /// Exposes the fabric piece table items of the current grading data, or nothing.
        /// </summary>
        public IEnumerable<ITableItemFabricPieceViewModel> TableItemFabricPieceViewModels
        {
            get
            {
                // The items are returned only when they are a read-only observable collection of
                // this interface. Any other collection type yields an empty sequence instead of
                // null.
                if (ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items is ReadOnlyObservableCollection<ITableItemFabricPieceViewModel> items)
                {
                    return items;
                }

                return Enumerable.Empty<ITableItemFabricPieceViewModel>();
            }
        } 

        public string DebugOutput
        {
            get { return debugOutput; }
            set
            {
                if (debugOutput == value)
                {
                    return;
                }

                debugOutput = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// The step count starts at 10. A change smaller than 0.5 is ignored: 10 to 10.4 does
        /// nothing, while 10 to 10.5 is stored and notified.
        /// </summary>
        public double MultiRefreshCommandSteps
        {
            get { return multiRefreshCommandSteps; }
            set
            {
                if (Math.Abs(multiRefreshCommandSteps - value) < 0.5)
                {
                    return;
                }

                multiRefreshCommandSteps = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Tracks which size view model's background images are being watched. The setter raises no
        /// property change notification.
        /// </summary>
        public IShapeSizeItemViewModel CurrentSelectedShapeSizeViewModel
        {
            get { return currentSelectedShapeSizeViewModel; }
            set
            {
                if (ReferenceEquals(currentSelectedShapeSizeViewModel, value))
                {
                    return;
                }

                // The handler is removed from the old size before the field is replaced, so it
                // stays attached to at most one size's background image items. Null on either side
                // is skipped.
                currentSelectedShapeSizeViewModel?.TableBackgroundImageViewModel.Items.RemoveCollectionChanged(BackgroundImageItemsChanged);

                currentSelectedShapeSizeViewModel = value;
                currentSelectedShapeSizeViewModel?.TableBackgroundImageViewModel.Items.AddCollectionChanged(BackgroundImageItemsChanged);
            }
        }

        #endregion public members

        #region public methods

        /// <summary>
        /// Overridable. It routes the message's shape data through the `ShapeData` setter, so a
        /// different instance reloads everything and the same instance does nothing.
        /// </summary>
        public virtual void Handle(TelrozoTemplateChangeMessage message)
        {
            ShapeData = message.ShapeData;
        }

        public void Handle(TransactionChangedMessage message)
        {
        }

        #endregion public methods
    }
}
