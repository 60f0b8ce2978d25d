/*
 * Builds and shows the drawing visuals of one shape on a WPF Canvas, creating them from bound
 * view-model properties. It keeps two lists: RenderedVisualCollection holds every visual created,
 * shown or hidden, and VisualCollection holds the shown subset in drawing order, which WPF renders
 * and hit-tests. CreateAllVisuals runs on Initialized and whenever IsBulkChangeFinished turns
 * true, and rebuilds both lists. A change to a single view-model property is ignored until
 * IsBulkChangeFinished is true; after that it recreates only the visuals of the matching type.
 * Visibility flags move existing visuals into or out of VisualCollection. Selection, relation and
 * target properties set per-visual state, and mouse and keyboard input is forwarded to the active
 * drawing tool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Windows.Extensions;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using RibbonContextMenu = ActiproSoftware.Windows.Controls.Ribbon.Controls.ContextMenu;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts
{
    /// <summary>
    /// GuidAttribute gives the type a fixed identifier, so Type.GUID returns this value instead of
    /// a generated one.
    /// </summary>
    [Guid("77BFCC46-7104-4557-8818-02AA4E1A9605")]
    public class TelrozoSingleShapeVisualHost : Canvas, IFocuslessKeyboardEventReceiver
    {
        /// <summary>
        /// The constant has the same name as its enum type, so its initializer spells out
        /// System.Reflection.BindingFlags in full. Elsewhere in the class, BindingFlags.Instance
        /// still resolves to the enum member under the C# rule for a member named like its own
        /// type.
        /// </summary>
        private const BindingFlags BindingFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                                  System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.ExactBinding;

        #region dependency properties
        /// <summary>
        /// Its callback goes through ShowOrHide. The BackgroundImage branch there calls
        /// ShowBackgroundImage, which inserts the image at index 0, below every other visual,
        /// instead of appending it on top.
        /// </summary>
        public static readonly DependencyProperty IsBackgroundImageVisibleProperty =
            DependencyProperty.Register("IsBackgroundImageVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsBackgroundImageVisiblePropertyChangedCallback));

        /// <summary>
        /// A property registered with ViewModelsOfVisualsPropertyChangedCallback&lt;T&gt; names in
        /// T the visual type to rebuild. On a change, visuals of that type and its subtypes
        /// (removal uses OfType) are dropped from both lists and recreated from the new value by
        /// CreateAndShowNewVisuals.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageViewModelProperty =
            DependencyProperty.Register("BackgroundImageViewModel", typeof(BackgroundImageViewModel),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null
                    , ViewModelsOfVisualsPropertyChangedCallback<BackgroundImage>));

        /// <summary>
        /// Registered as IEnumerable&lt;ContourGeometry&gt;, while the CLR getter casts it to
        /// IReadOnlyCollection, so a bound value must satisfy both. The stitch raster visual is
        /// created even for a null value, unlike the body and startup contours.
        /// </summary>
        public static readonly DependencyProperty StitchRasterContoursProperty =
            DependencyProperty.Register("StitchRasterContours", typeof(IEnumerable<ContourGeometry>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<StitchRasterContours>));

        public static readonly DependencyProperty ControlDimensionViewModelsProperty =
            DependencyProperty.Register("ControlDimensionViewModels", typeof(IReadOnlyCollection<ControlDimensionViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<ControlDimension>));

        public static readonly DependencyProperty GradingDimensionViewModelsProperty =
            DependencyProperty.Register("GradingDimensionViewModels", typeof(IReadOnlyCollection<GradingDimensionViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<GradingDimension>));

        /// <summary>
        /// Two visual types come from this one collection. For GradingPointsGroup, the callback
        /// removes both the groups and their graspers before CreateAndShowNewVisuals rebuilds both.
        /// </summary>
        public static readonly DependencyProperty GradingPointsGroupViewModelsProperty =
            DependencyProperty.Register("GradingPointsGroupViewModels", typeof(IReadOnlyCollection<GradingPointsGroupViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<GradingPointsGroup>));

        /// <summary>
        /// Control dimensions enter VisualCollection through ShowControlDimensions only while this
        /// flag is true and at least one MainShapeLine is already shown.
        /// </summary>
        public static readonly DependencyProperty IsControlDimensionVisibleProperty =
            DependencyProperty.Register("IsControlDimensionVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false
                    , IsControlDimensionVisibleChangedCallback));

        /// <summary>
        /// Sets IsImageVisible on every rendered IImageOrBrushAddOn visual, shown or hidden. It
        /// does not move visuals between the two lists.
        /// </summary>
        public static readonly DependencyProperty IsMarkPointImagesVisibleProperty =
            DependencyProperty.Register("IsMarkPointImagesVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsMarkPointImagesVisiblePropertyChangedCallback));

        public static readonly DependencyProperty IsGradingDimensionCorrectionValueVisibleProperty =
            DependencyProperty.Register("IsGradingDimensionCorrectionValueVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(false,
                    IsGradingDimensionCorrectionValueVisibleChangedCallback));

        /// <summary>
        /// The grading-dimension flags set state on the GradingDimension visuals and then call
        /// ShowGradingDimensions. That method decides membership in VisualCollection from the view
        /// model's visible grading dimensions; it does not read these flags itself.
        /// </summary>
        public static readonly DependencyProperty IsGradingDimensionVisibleProperty =
            DependencyProperty.Register("IsGradingDimensionVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(false,
                    IsGradingDimensionVisibleChangedCallback));

        /// <summary>
        /// Turning it off removes KnittingRangePlacement visuals. Turning it on runs
        /// ShowZIndexedShapeParts, which includes knitting ranges in its z-sorted block only while
        /// this flag is true.
        /// </summary>
        public static readonly DependencyProperty IsKnittingRangeVisibleProperty =
            DependencyProperty.Register("IsKnittingRangeVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsKnittingRangeVisibleChangedCallback));

        /// <summary>
        /// The callback's name speaks of mark line points, but it toggles LineDependentShapeMark
        /// visuals. UpdateLineDependentShapeMarksInVisualCollection also returns early while this
        /// flag is false.
        /// </summary>
        public static readonly DependencyProperty IsLineDependentShapeMarksVisibleProperty =
            DependencyProperty.Register("IsLineDependentShapeMarksVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsMarkLinePointVisibleChangedCallback));

        /// <summary>
        /// Toggles every rendered ShapeMarkBase visual. CreateFreeShapeMarks yields FreeShapeMark
        /// as a ShapeMarkBase, so free marks are among them.
        /// </summary>
        public static readonly DependencyProperty IsFreeShapeMarksVisibleProperty =
            DependencyProperty.Register("IsFreeShapeMarksVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsFreeShapeMarkVisibleChangedCallback));

        public static readonly DependencyProperty IsGradingDimensionMastersVisibleProperty =
            DependencyProperty.Register("IsGradingDimensionMastersVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(false,
                    IsGradingDimensionMastersVisibleChangedCallback));

        public static readonly DependencyProperty IsRootPointVisibleProperty =
            DependencyProperty.Register("IsRootPointVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsRootPointVisiblePropertyChangedCallback));

        /// <summary>
        /// Has no change callback; it is read when needed. Only the host with this flag set
        /// forwards keyboard events to the drawing tool, and only that host refreshes drawing
        /// targets and selections during initialization.
        /// </summary>
        public static readonly DependencyProperty IsSingleShapeForActiveSizeProperty =
            DependencyProperty.Register("IsSingleShapeForActiveSize", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new PropertyMetadata(false));

        public static readonly DependencyProperty IsSymmetryAxisVisibleProperty =
            DependencyProperty.Register("IsSymmetryAxisVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(false, IsSymmetryAxisVisiblePropertyChangedCallback));

        public static readonly DependencyProperty IsToolTipVisibleProperty =
            DependencyProperty.Register("IsToolTipVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsToolTipVisiblePropertyChangedCallback));

        public static readonly DependencyProperty IsVerticalReferencePointVisibleProperty =
            DependencyProperty.Register("IsVerticalReferencePointVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(false, IsVerticalCenterPointVisiblePropertyChangedCallback));

        /// <summary>
        /// Gates incremental rebuilds: while it is false, every view-model callback returns at
        /// once. Switching it to true runs CreateAllVisuals, which rebuilds everything from the
        /// current property values. Setting it back to false does nothing.
        /// </summary>
        public static readonly DependencyProperty IsBulkChangeFinishedProperty =
            DependencyProperty.Register("IsBulkChangeFinished", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsBulkChangeFinishedPropertyChangedCallback));

        public static readonly DependencyProperty IsYarnColorVisibleProperty =
            DependencyProperty.Register("IsYarnColorVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false, IsYarnColorVisibleChangedCallback));

        public static readonly DependencyProperty KnittingRangePlacementViewModelsProperty =
            DependencyProperty.Register("KnittingRangePlacementViewModels",
                typeof(IReadOnlyCollection<KnittingRangePlacementViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<KnittingRangePlacement>));

        /// <summary>
        /// The body and startup contour properties produce no visual for a null or empty
        /// collection. Their Show methods insert at index 0, which places the contour beneath
        /// everything shown before it.
        /// </summary>
        public static readonly DependencyProperty MainShapeLineViewModelsOfBodyProperty =
            DependencyProperty.Register("MainShapeLineViewModelsOfBody",
                typeof(IReadOnlyCollection<MainShapeLineViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<BodyContour>));

        public static readonly DependencyProperty VNeckContoursProperty =
            DependencyProperty.Register("VNeckContours",
                typeof(IReadOnlyCollection<ContourGeometry>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<VNeckContours>));

        public static readonly DependencyProperty MainShapeLineViewModelsOfAllShapeElementsProperty =
            DependencyProperty.Register("MainShapeLineViewModelsOfAllShapeElements",
                typeof(IReadOnlyCollection<MainShapeLineViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<MainShapeLine>));

        /// <summary>
        /// Uses AdditionalShapeElementBase as T, so one removal covers both the active and the
        /// inactive element visuals, one of which is created for each view model.
        /// </summary>
        public static readonly DependencyProperty OptionalShapeElementViewModelsProperty =
            DependencyProperty.Register("OptionalShapeElementViewModels",
                typeof(IReadOnlyCollection<OptionalShapeElementViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<AdditionalShapeElementBase>));

        public static readonly DependencyProperty MainShapeLineViewModelsOfStartupProperty =
            DependencyProperty.Register("MainShapeLineViewModelsOfStartup",
                typeof(IReadOnlyCollection<MainShapeLineViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<StartupContour>));


        /// <summary>
        /// All selection properties share one callback body. T only ties a callback instance to a
        /// property; the sync compares the old and new view-model sets against every rendered
        /// selectable visual, whatever its type.
        /// </summary>
        public static readonly DependencyProperty SelectedFreeShapeMarkViewModelsProperty =
            DependencyProperty.Register("SelectedFreeShapeMarkViewModels",
                typeof(IEnumerable<SingleShapePartViewModel>), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    SelectedViewModelsChangedCallback<FreeShapeMark>));

        public static readonly DependencyProperty SelectedLineDependentShapeMarkViewModelsProperty =
            DependencyProperty.Register("SelectedLineDependentShapeMarkViewModels",
                typeof(IEnumerable<SingleShapePartViewModel>), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    SelectedViewModelsChangedCallback<LineDependentShapeMark>));

        public static readonly DependencyProperty SelectedMainLineViewModelsProperty =
            DependencyProperty.Register("SelectedMainLineViewModels", typeof(IEnumerable<SingleShapePartViewModel>),
                typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null, SelectedViewModelsChangedCallback<MainShapeLine>));

        public static readonly DependencyProperty SelectedShapeLinePointViewModelsProperty =
            DependencyProperty.Register("SelectedShapeLinePointViewModels",
                typeof(IEnumerable<SingleShapePartViewModel>), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    SelectedViewModelsChangedCallback<MainShapeLinePoint>));

        public static readonly DependencyProperty SelectedGradingDimensionViewModelsProperty =
            DependencyProperty.Register("SelectedGradingDimensionViewModels",
                typeof(IEnumerable<SingleShapePartViewModel>), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    SelectedViewModelsChangedCallback<GradingDimension>));

        public static readonly DependencyProperty SelectedGradingPointsGroupsViewModelsProperty =
            DependencyProperty.Register("SelectedGradingPointsGroupsViewModels",
                typeof(IEnumerable<SingleShapePartViewModel>), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    SelectedViewModelsChangedCallback<GradingPointsGroup>));

        public static readonly DependencyProperty SelectedControlDimensionViewModelsProperty =
            DependencyProperty.Register("SelectedControlDimensionViewModels",
                typeof(IEnumerable<SingleShapePartViewModel>), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    SelectedViewModelsChangedCallback<ControlDimension>));

        public static readonly DependencyProperty SelectedOptionalShapeElementViewModelsProperty =
            DependencyProperty.Register("SelectedOptionalShapeElementViewModels",
                typeof(IEnumerable<OptionalShapeElementViewModel>), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    SelectedViewModelsChangedCallback<AdditionalShapeElementBase>));

        public static readonly DependencyProperty SelectedKnittingRangeViewModelsProperty =
            DependencyProperty.Register("SelectedKnittingRangeViewModels",
                typeof(IEnumerable<KnittingRangePlacementViewModel>), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    SelectedViewModelsChangedCallback<KnittingRangePlacement>));

        public static readonly DependencyProperty MainShapeLinePointViewModelsOfAllShapeElementsProperty =
            DependencyProperty.Register("MainShapeLinePointViewModelsOfAllShapeElements",
                typeof(IReadOnlyCollection<MainShapeLinePointViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<MainShapeLinePoint>));

        public static readonly DependencyProperty OriginShapeMarkViewModelProperty =
            DependencyProperty.Register("OriginShapeMarkViewModel", typeof(FreeShapeMarkViewModel),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<OriginShapeMark>));

        public static readonly DependencyProperty FreeShapeMarkViewModelsProperty =
            DependencyProperty.Register("FreeShapeMarkViewModels",
                typeof(IReadOnlyCollection<FreeShapeMarkViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<FreeShapeMark>));

        public static readonly DependencyProperty LineDependentShapeMarkViewModelsProperty =
            DependencyProperty.Register("LineDependentShapeMarkViewModels",
                typeof(IReadOnlyCollection<LineDependentShapeMarkViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<LineDependentShapeMark>));

        /// <summary>
        /// The old list clears IsRelated on matching visuals and the new list sets it. Only values
        /// that are an IReadOnlyList are processed.
        /// </summary>
        public static readonly DependencyProperty SingleShapePartDrawingRelationsProperty =
            DependencyProperty.Register("SingleShapePartDrawingRelations",
                typeof(IReadOnlyCollection<SingleShapePartViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    SingleShapePartDrawingRelationsCallback));

        /// <summary>
        /// Targets mark their visuals with IsTarget. A non-null value also marks every other
        /// rendered viewmodeled visual as inactive, and null clears IsInactive everywhere.
        /// </summary>
        public static readonly DependencyProperty SingleShapePartDrawingTargetsProperty =
            DependencyProperty.Register("SingleShapePartDrawingTargets",
                typeof(IReadOnlyCollection<SingleShapePartViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    SingleShapePartDrawingTargetsCallback));

        /// <summary>
        /// Written by the host rather than read: the DrawingVisualUnderMouse setter copies the
        /// hovered visual's view model here, or null.
        /// </summary>
        public static readonly DependencyProperty SingleShapePartUnderMouseProperty =
            DependencyProperty.Register("SingleShapePartUnderMouse",
                typeof(SingleShapePartViewModel),
                typeof(TelrozoSingleShapeVisualHost), new PropertyMetadata(null));

        /// <summary>
        /// Applied only to StartupContour visuals that are shown in VisualCollection when the brush
        /// changes.
        /// </summary>
        public static readonly DependencyProperty StartupContourBackgroundBrushProperty =
            DependencyProperty.Register("StartupContourBackgroundBrush",
                typeof(DrawingBrush),
                typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    StartupContourBackgroundBrushPropertyChangedCallback));

        public static readonly DependencyProperty StitchDensityTransitionViewModelsProperty =
            DependencyProperty.Register("StitchDensityTransitionViewModels",
                typeof(IReadOnlyCollection<StitchDensityTransitionViewModel>),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<StitchDensityTransition>));


        public static readonly DependencyProperty OriginPointSymmetryAxisViewModelProperty =
            DependencyProperty.Register("OriginPointSymmetryAxisViewModel",
                typeof(OriginPointSymmetryAxisViewModel),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<OriginPointSymmetryAxis>));

        public static readonly DependencyProperty VerticalReferencePointViewModelProperty =
            DependencyProperty.Register("VerticalReferencePointViewModel",
                typeof(VerticalReferencePointViewModel), typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(null,
                    ViewModelsOfVisualsPropertyChangedCallback<VerticalReferencePoint>));

        /// <summary>
        /// Pushed to every rendered visual, shown or hidden. OverlappedItemsHitTest also shifts hit
        /// geometries by this offset.
        /// </summary>
        public static readonly DependencyProperty VisualOffsetOfDrawingVisualsProperty =
            DependencyProperty.Register("VisualOffsetOfDrawingVisuals",
                typeof(Point), typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(new Point(),
                    VisualOffsetOfDrawingVisualsPropertyChangedCallback));


        /// <summary>
        /// Defaults to 0, and CreateAllVisuals builds nothing while Zoom is 0 or less, so a
        /// positive value must be set before a full rebuild runs. A change recomputes
        /// ZoomRescalingFactor and calls ZoomChanged on the shown visuals.
        /// </summary>
        public static readonly DependencyProperty ZoomProperty =
            DependencyProperty.Register("Zoom", typeof(double),
                typeof(TelrozoSingleShapeVisualHost),
                new FrameworkPropertyMetadata(0d, ZoomPropertyChangedCallBack));

        /// <summary>
        /// Toggling it redraws every rendered MainShapeLine through InitiateDrawing; no visuals are
        /// added or removed.
        /// </summary>
        public static readonly DependencyProperty IsMainLinesInSubColorsVisibleProperty =
            DependencyProperty.Register("IsMainLinesInSubColorsVisible", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsIsMainLineInSubColorsVisiblePropertyChangedCallback));

        /// <summary>
        /// Copied into IsIgnoreGroupFixingForMoveAction on the GradingPointBase visuals that are
        /// shown at the time of the change.
        /// </summary>
        public static readonly DependencyProperty IsMoveableGradingPointsSetToRelativeMovementsProperty =
            DependencyProperty.Register("IsMoveableGradingPointsSetToRelativeMovements", typeof(bool),
                typeof(TelrozoSingleShapeVisualHost), new FrameworkPropertyMetadata(false,
                    IsMoveableGradingPointsSetToRelativeMovementsPropertyChangedCallback));
        #endregion
        #region properties

        /// <summary>
        /// Backing field for DrawingVisualUnderMouse. The setter compares against it and returns on
        /// an unchanged value, so SingleShapePartUnderMouse is written only when the hovered visual
        /// changes.
        /// </summary>
        private DrawingVisualBase drawingVisualUnderMouse;
        /// <summary>
        /// Last result of GeometryHelpers.CalcZoomRescalingFactor. OnInitialized writes it
        /// directly; later writes go through ZoomRescalingFactor, which rebuilds geometries.
        /// </summary>
        private double zoomRescalingFactor;

        public BackgroundImageViewModel BackgroundImageViewModel
        {
            get => (BackgroundImageViewModel) GetValue(BackgroundImageViewModelProperty);
            set => SetValue(BackgroundImageViewModelProperty, value);
        }

        public bool IsBackgroundImageVisible
        {
            get => (bool) GetValue(IsBackgroundImageVisibleProperty);
            set => SetValue(IsBackgroundImageVisibleProperty, value);
        }

        public bool IsMoveableGradingPointsSetToRelativeMovements
        {
            get => (bool)GetValue(IsMoveableGradingPointsSetToRelativeMovementsProperty);
            set => SetValue(IsMoveableGradingPointsSetToRelativeMovementsProperty, value);
        }

        public bool IsMainLinesInSubColorsVisible
        {
            get => (bool)GetValue(IsMainLinesInSubColorsVisibleProperty);
            set => SetValue(IsMainLinesInSubColorsVisibleProperty, value);
        }


        public IReadOnlyCollection<ControlDimensionViewModel> ControlDimensionViewModels
        {
            get => (IReadOnlyCollection<ControlDimensionViewModel>) GetValue(ControlDimensionViewModelsProperty);
            set => SetValue(ControlDimensionViewModelsProperty, value);
        }

        public IReadOnlyCollection<GradingDimensionViewModel> GradingDimensionViewModels
        {
            get => (IReadOnlyCollection<GradingDimensionViewModel>) GetValue(GradingDimensionViewModelsProperty);
            set => SetValue(GradingDimensionViewModelsProperty, value);
        }

        public IReadOnlyCollection<GradingPointsGroupViewModel> GradingPointsGroupViewModels
        {
            get => (IReadOnlyCollection<GradingPointsGroupViewModel>) GetValue(GradingPointsGroupViewModelsProperty);
            set => SetValue(GradingPointsGroupViewModelsProperty , value);
        }

        public bool IsControlDimensionVisible
        {
            get => (bool) GetValue(IsControlDimensionVisibleProperty);
            set => SetValue(IsControlDimensionVisibleProperty, value);
        }

        public bool IsGradingDimensionCorrectionValueVisible
        {
            get => (bool) GetValue(IsGradingDimensionCorrectionValueVisibleProperty);
            set => SetValue(IsGradingDimensionCorrectionValueVisibleProperty, value);
        }

        public bool IsGradingDimensionVisible
        {
            get => (bool) GetValue(IsGradingDimensionVisibleProperty);
            set => SetValue(IsGradingDimensionVisibleProperty, value);
        }

        public bool IsKnittingRangeVisible
        {
            get => (bool) GetValue(IsKnittingRangeVisibleProperty);
            set => SetValue(IsKnittingRangeVisibleProperty, value);
        }

        public bool IsMarkPointImagesVisible
        {
            get => (bool) GetValue(IsMarkPointImagesVisibleProperty);
            set => SetValue(IsMarkPointImagesVisibleProperty, value);
        }

        public bool IsLineDependentShapeMarksVisible
        {
            get => (bool) GetValue(IsLineDependentShapeMarksVisibleProperty);
            set => SetValue(IsLineDependentShapeMarksVisibleProperty, value);
        }

        public IReadOnlyCollection<OptionalShapeElementViewModel> OptionalShapeElementViewModels
        {
            get => (IReadOnlyCollection<OptionalShapeElementViewModel>)GetValue(OptionalShapeElementViewModelsProperty);
            set => SetValue(OptionalShapeElementViewModelsProperty, value);
        }

        public bool IsFreeShapeMarksVisible
        {
            get => (bool) GetValue(IsFreeShapeMarksVisibleProperty);
            set => SetValue(IsFreeShapeMarksVisibleProperty, value);
        }

        public bool IsGradingDimensionMastersVisible
        {
            get => (bool) GetValue(IsGradingDimensionMastersVisibleProperty);
            set => SetValue(IsGradingDimensionMastersVisibleProperty, value);
        }

        public bool IsRootPointVisible
        {
            get => (bool) GetValue(IsRootPointVisibleProperty);
            set => SetValue(IsRootPointVisibleProperty, value);
        }

        public bool IsSingleShapeForActiveSize
        {
            get => (bool) GetValue(IsSingleShapeForActiveSizeProperty);
            set => SetValue(IsSingleShapeForActiveSizeProperty, value);
        }

        public bool IsSymmetryAxisVisible
        {
            get => (bool) GetValue(IsSymmetryAxisVisibleProperty);
            set => SetValue(IsSymmetryAxisVisibleProperty, value);
        }

        public bool IsToolTipVisible
        {
            get => (bool) GetValue(IsToolTipVisibleProperty);
            set => SetValue(IsToolTipVisibleProperty, value);
        }

        public bool IsVerticalReferencePointVisible
        {
            get => (bool) GetValue(IsVerticalReferencePointVisibleProperty);
            set => SetValue(IsVerticalReferencePointVisibleProperty, value);
        }

        public bool IsBulkChangeFinished
        {
            get => (bool) GetValue(IsBulkChangeFinishedProperty);
            set => SetValue(IsBulkChangeFinishedProperty, value);
        }

        public bool IsYarnColorVisible
        {
            get => (bool) GetValue(IsYarnColorVisibleProperty);
            set => SetValue(IsYarnColorVisibleProperty, value);
        }

        public IReadOnlyCollection<KnittingRangePlacementViewModel> KnittingRangePlacementViewModels
        {
            get => (IReadOnlyCollection<KnittingRangePlacementViewModel>) GetValue(KnittingRangePlacementViewModelsProperty);
            set => SetValue(KnittingRangePlacementViewModelsProperty, value);
        }

        public IReadOnlyCollection<MainShapeLineViewModel> MainShapeLineViewModelsOfAllShapeElements
        {
            get => (IReadOnlyCollection<MainShapeLineViewModel>) GetValue(MainShapeLineViewModelsOfAllShapeElementsProperty);
            set => SetValue(MainShapeLineViewModelsOfAllShapeElementsProperty, value);
        }

        public IReadOnlyCollection<MainShapeLineViewModel> MainShapeLineViewModelsOfBody
        {
            get => (IReadOnlyCollection<MainShapeLineViewModel>) GetValue(MainShapeLineViewModelsOfBodyProperty);
            set => SetValue(MainShapeLineViewModelsOfBodyProperty, value);
        }

        public IReadOnlyCollection<MainShapeLineViewModel> MainShapeLineViewModelsOfStartup
        {
            get => (IReadOnlyCollection<MainShapeLineViewModel>) GetValue(MainShapeLineViewModelsOfStartupProperty);
            set => SetValue(MainShapeLineViewModelsOfStartupProperty, value);
        }

        public IReadOnlyCollection<LineDependentShapeMarkViewModel> LineDependentShapeMarkViewModels
        {
            get => (IReadOnlyCollection<LineDependentShapeMarkViewModel>) GetValue(LineDependentShapeMarkViewModelsProperty);
            set => SetValue(LineDependentShapeMarkViewModelsProperty, value);
        }


        public IReadOnlyCollection<ContourGeometry> VNeckContours
        {
            get => (IReadOnlyCollection<ContourGeometry>)GetValue(VNeckContoursProperty);
            set => SetValue(VNeckContoursProperty, value);
        }

        public IEnumerable<SingleShapePartViewModel> SelectedFreeShapeMarkViewModels
        {
            get => (IEnumerable<SingleShapePartViewModel>) GetValue(SelectedFreeShapeMarkViewModelsProperty);
            set => SetValue(SelectedFreeShapeMarkViewModelsProperty, value);
        }

        public IEnumerable<SingleShapePartViewModel> SelectedMainLineViewModels
        {
            get => (IEnumerable<SingleShapePartViewModel>) GetValue(SelectedMainLineViewModelsProperty);
            set => SetValue(SelectedMainLineViewModelsProperty, value);
        }

        public IEnumerable<SingleShapePartViewModel> SelectedShapeLinePointViewModels
        {
            get => (IEnumerable<SingleShapePartViewModel>) GetValue(SelectedShapeLinePointViewModelsProperty);
            set => SetValue(SelectedShapeLinePointViewModelsProperty, value);
        }

        public IEnumerable<SingleShapePartViewModel> SelectedGradingDimensionViewModels
        {
            get => (IEnumerable<SingleShapePartViewModel>) GetValue(SelectedGradingDimensionViewModelsProperty);
            set => SetValue(SelectedGradingDimensionViewModelsProperty, value);
        }

        public IEnumerable<SingleShapePartViewModel> SelectedGradingPointsGroupsViewModels
        {
            get => (IEnumerable<SingleShapePartViewModel>) GetValue(SelectedGradingPointsGroupsViewModelsProperty);
            set => SetValue(SelectedGradingPointsGroupsViewModelsProperty, value);
        }

        public IEnumerable<SingleShapePartViewModel> SelectedControlDimensionViewModels
        {
            get => (IEnumerable<SingleShapePartViewModel>) GetValue(SelectedControlDimensionViewModelsProperty);
            set => SetValue(SelectedControlDimensionViewModelsProperty, value);
        }

        /// <summary>
        /// The CLR type is wider than the registered type, so SetValue rejects any value that is
        /// not an IEnumerable&lt;OptionalShapeElementViewModel&gt;.
        /// </summary>
        public IEnumerable<SingleShapePartViewModel> SelectedOptionalShapeElementViewModels
        {
            get => (IEnumerable<OptionalShapeElementViewModel>)GetValue(SelectedOptionalShapeElementViewModelsProperty);
            set => SetValue(SelectedOptionalShapeElementViewModelsProperty, value);
        }

        /// <summary>
        /// As with the optional elements, the registered type is
        /// IEnumerable&lt;KnittingRangePlacementViewModel&gt;, and SetValue enforces it.
        /// </summary>
        public IEnumerable<SingleShapePartViewModel> SelectedKnittingRangeViewModels
        {
            get => (IEnumerable<KnittingRangePlacementViewModel>) GetValue(SelectedKnittingRangeViewModelsProperty);
            set => SetValue(SelectedKnittingRangeViewModelsProperty, value);
        }

        public IReadOnlyCollection<MainShapeLinePointViewModel> MainShapeLinePointViewModelsOfAllShapeElements
        {
            get => (IReadOnlyCollection<MainShapeLinePointViewModel>) GetValue(MainShapeLinePointViewModelsOfAllShapeElementsProperty);
            set => SetValue(MainShapeLinePointViewModelsOfAllShapeElementsProperty, value);
        }

        public FreeShapeMarkViewModel OriginShapeMarkViewModel
        {
            get => (FreeShapeMarkViewModel) GetValue(OriginShapeMarkViewModelProperty);
            set => SetValue(OriginShapeMarkViewModelProperty, value);
        }

        public IReadOnlyCollection<FreeShapeMarkViewModel> FreeShapeMarkViewModels
        {
            get => (IReadOnlyCollection<FreeShapeMarkViewModel>) GetValue(FreeShapeMarkViewModelsProperty);
            set => SetValue(FreeShapeMarkViewModelsProperty, value);
        }

        public IReadOnlyCollection<SingleShapePartViewModel> SingleShapePartDrawingRelations
        {
            get => (IReadOnlyCollection<SingleShapePartViewModel>) GetValue(SingleShapePartDrawingRelationsProperty);
            set => SetValue(SingleShapePartDrawingRelationsProperty, value);
        }

        public IReadOnlyCollection<SingleShapePartViewModel> SingleShapePartDrawingTargets
        {
            get => (IReadOnlyCollection<SingleShapePartViewModel>) GetValue(SingleShapePartDrawingTargetsProperty);
            set => SetValue(SingleShapePartDrawingTargetsProperty, value);
        }

        public SingleShapePartViewModel SingleShapePartUnderMouse
        {
            get => (SingleShapePartViewModel) GetValue(SingleShapePartUnderMouseProperty);
            set => SetValue(SingleShapePartUnderMouseProperty, value);
        }

        public DrawingBrush StartupContourBackgroundBrush
        {
            get => (DrawingBrush) GetValue(StartupContourBackgroundBrushProperty);
            set => SetValue(StartupContourBackgroundBrushProperty, value);
        }

        public IReadOnlyCollection<ContourGeometry> StitchRasterContours
        {
            get => (IReadOnlyCollection<ContourGeometry>)GetValue(StitchRasterContoursProperty);
            set => SetValue(StitchRasterContoursProperty, value);
        }

        public IReadOnlyCollection<StitchDensityTransitionViewModel> StitchDensityTransitionViewModels
        {
            get => (IReadOnlyCollection<StitchDensityTransitionViewModel>) GetValue(StitchDensityTransitionViewModelsProperty);
            set => SetValue(StitchDensityTransitionViewModelsProperty, value);
        }

        public OriginPointSymmetryAxisViewModel OriginPointSymmetryAxisViewModel
        {
            get => (OriginPointSymmetryAxisViewModel) GetValue(OriginPointSymmetryAxisViewModelProperty);
            set => SetValue(OriginPointSymmetryAxisViewModelProperty, value);
        }

        public VerticalReferencePointViewModel VerticalReferencePointViewModel
        {
            get => (VerticalReferencePointViewModel) GetValue(VerticalReferencePointViewModelProperty);
            set => SetValue(VerticalReferencePointViewModelProperty, value);
        }

        public Point VisualOffsetOfDrawingVisuals
        {
            get => (Point) GetValue(VisualOffsetOfDrawingVisualsProperty);
            set => SetValue(VisualOffsetOfDrawingVisualsProperty, value);
        }

        public double Zoom
        {
            get => (double) GetValue(ZoomProperty);
            set => SetValue(ZoomProperty, value);
        }

        public IEnumerable<SingleShapePartViewModel> SelectedLineDependentShapeMarkViewModels
        {
            get => (IEnumerable<SingleShapePartViewModel>) GetValue(SelectedLineDependentShapeMarkViewModelsProperty);
            set => SetValue(SelectedLineDependentShapeMarkViewModelsProperty, value);
        }
        #endregion

        #region methods

        /// <summary>
        /// Returns null for a null or empty input, so no body contour exists until there is at
        /// least one line. Any() enumerates the input once before the constructor sees it.
        /// </summary>
        private BodyContour CreateBodyContour(IEnumerable<MainShapeLineViewModel> mainShapeLineViewModelsOfBody)
        {
            return mainShapeLineViewModelsOfBody != null && mainShapeLineViewModelsOfBody.Any() ? new BodyContour(this, mainShapeLineViewModelsOfBody) : null;
        }

        /// <summary>
        /// Always constructs a visual, even when the contour collection is null; handling of null
        /// is left to StitchRasterContours.
        /// </summary>
        private StitchRasterContours CreateStitchRasterContours(IReadOnlyCollection<ContourGeometry> stitchRasterContours)
        {
            return new StitchRasterContours(this, stitchRasterContours);
        }

        private VNeckContours CreateVNeckContours(IReadOnlyCollection<ContourGeometry> vNeckContours)
        {
            return new VNeckContours(this, vNeckContours);
        }

        /// <summary>
        /// Creates any ContourBase subtype through its (host, lines) constructor by reflection.
        /// This needs TVisual to declare a constructor that takes those two arguments, public or
        /// not. A null input returns null without constructing anything.
        /// </summary>
        private TVisual CreateContourVisuals<TVisual>(IEnumerable<MainShapeLineViewModel> viewModels)
            where TVisual : ContourBase
        {
            if (viewModels == null)
            {
                return null;
            }

            // Passing this and the collection as the argument array selects the two-argument
            // constructor. The flags also admit non-public constructors, which a plain new()
            // constraint could not reach.
            return (TVisual) Activator.CreateInstance(typeof(TVisual),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                BindingFlags.ExactBinding,
                null, new object[]
                {
                    this
                    , viewModels
                }, null);
        }

        /// <summary>
        /// This is a deferred iterator: the null check and the constructors run only when the
        /// result is enumerated. Each enumeration builds new ControlDimension objects, so callers
        /// materialise it once, through ToList or AddRange, and keep those instances.
        /// </summary>
        private IEnumerable<ControlDimension> CreateControlDimensions(IEnumerable<ControlDimensionViewModel> controlDimensionsViewModels)
        {
            if (controlDimensionsViewModels == null)
            {
                yield break;
            }

            foreach (var controlDimensionViewModel in controlDimensionsViewModels)
            {
                yield return new ControlDimension(this, controlDimensionViewModel);
            }
        }

        /// <summary>
        /// A reflective counterpart of the typed creators: one TVisual per view model, built
        /// through a (host, viewModel) constructor. A missing constructor shows up as a reflection
        /// exception at enumeration time, not at compile time.
        /// </summary>
        private IEnumerable<TVisual> CreateDrawingVisuals<TVisual, TViewModel>(IEnumerable<TViewModel> viewModels)
            where TVisual : DrawingVisualBase
            where TViewModel : SingleShapePartViewModel
        {
            if (viewModels == null)
            {
                yield break;
            }

            foreach (var viewModel in viewModels)
            {
                yield return (TVisual) Activator.CreateInstance(typeof(TVisual),
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.ExactBinding,
                    null, new object[]
                    {
                        this
                        , viewModel
                    }, null);
            }
        }

        /// <summary>
        /// A deferred, one-to-one mapping. An empty input yields nothing, and a null input also
        /// yields nothing instead of throwing.
        /// </summary>
        private IEnumerable<GradingDimension> CreateGradingDimensions(
            IEnumerable<GradingDimensionViewModel> gradingDimensionViewModels)
        {
            if (gradingDimensionViewModels == null)
            {
                yield break;
            }

            foreach (var gradingDimension in gradingDimensionViewModels)
            {
                yield return new GradingDimension(this, gradingDimension);
            }
        }

        private IEnumerable<KnittingRangePlacement> CreateKnittingRanges(
            IEnumerable<KnittingRangePlacementViewModel> knittingRangeViewModels)
        {
            if (knittingRangeViewModels == null)
            {
                yield break;
            }

            foreach (var knittingRangeViewModel in knittingRangeViewModels)
            {
                yield return new KnittingRangePlacement(this, knittingRangeViewModel);
            }
        }

        private IEnumerable<LineDependentShapeMark> CreateLineDependentShapeMarks(
            IEnumerable<LineDependentShapeMarkViewModel> markPointOfLineViewModels)
        {
            if (markPointOfLineViewModels == null)
            {
                yield break;
            }

            foreach (var markPointOfLineViewModel in markPointOfLineViewModels)
            {
                yield return new LineDependentShapeMark(this, markPointOfLineViewModel);
            }
        }

        /// <summary>
        /// Skips view models whose TableItemShapeMarkViewModel has IsOriginPointAllSizes set. Those
        /// marks get no FreeShapeMark here; OriginShapeMarkViewModel has its own visual, built by
        /// CreateOriginMarkPoint.
        /// </summary>
        private IEnumerable<ShapeMarkBase> CreateFreeShapeMarks(
            IEnumerable<FreeShapeMarkViewModel> markPointGradingViewModels)
        {
            if (markPointGradingViewModels == null)
            {
                yield break;
            }

            var freeMarkPoints =
                markPointGradingViewModels.Where(c => c.TableItemShapeMarkViewModel.IsOriginPointAllSizes == false);

            foreach (var freeMarkPointViewModel in freeMarkPoints)
            {
                yield return new FreeShapeMark(this, freeMarkPointViewModel);
            }
        }

        /// <summary>
        /// Every view model produces exactly one visual. The type is chosen from
        /// ShapeElementViewModel.IsVisible at creation time, so a later change in IsVisible needs a
        /// rebuild to switch between the active and inactive visuals.
        /// </summary>
        private IEnumerable<AdditionalShapeElementBase> CreateOptionalShapeElements(IEnumerable<OptionalShapeElementViewModel> optionalShapeElementViewModels)
        {
            if (optionalShapeElementViewModels == null)
            {
                yield break;
            }

            foreach (var optionalShapeElementViewModel in optionalShapeElementViewModels)
            {
                // Example: three view models, the second with IsVisible false, yield Active,
                // Inactive, Active in input order.
                if (optionalShapeElementViewModel.ShapeElementViewModel.IsVisible)
                {
                    yield return new AdditionalActiveShapeElement(this, optionalShapeElementViewModel);
                }
                else
                {
                    yield return new AdditionalInactiveShapeElement(this, optionalShapeElementViewModel);
                }
            }
        }

        /// <summary>
        /// The origin mark is a single optional visual: a null view model yields null, and the
        /// callers pass that result on as it is.
        /// </summary>
        private OriginShapeMark CreateOriginMarkPoint(FreeShapeMarkViewModel originPointViewModel)
        {
            return originPointViewModel == null ? null : new OriginShapeMark(this, originPointViewModel);
        }

        private OriginPointSymmetryAxis CreateOriginPointSymmetryAxis(
            OriginPointSymmetryAxisViewModel originPointSymmetryAxisViewModel)
        {
            return originPointSymmetryAxisViewModel != null
                ? new OriginPointSymmetryAxis(this, originPointSymmetryAxisViewModel)
                : null;
        }

        private T CreateShapeLineContour<T>(IEnumerable<MainShapeLineViewModel> shapeLineViewModels,
            DrawingBrush background)
            where T : ContourBase
        {
            return CreateContourVisuals<T>(shapeLineViewModels);
        }

        /// <summary>
        /// Only points whose owning shape element is visible get a visual. A hidden element's
        /// points are not created at all, as opposed to being created and then hidden.
        /// </summary>
        private IEnumerable<MainShapeLinePoint> CreateMainLinePoints(
            IEnumerable<MainShapeLinePointViewModel> mainLinePointViewModels)
        {
            if (mainLinePointViewModels == null)
            {
                yield break;
            }

            foreach (var linePointViewModel in mainLinePointViewModels.Where(c => c.TableItemShapeLineViewModel.ShapeElementViewModel.IsVisible))
            {
                yield return new MainShapeLinePoint(this, linePointViewModel);
            }
        }

        /// <summary>
        /// Uses the same visibility filter as the points, so the lines and points of a hidden shape
        /// element are both missing from RenderedVisualCollection.
        /// </summary>
        private IEnumerable<MainShapeLine> CreateShapeLines(
            IEnumerable<MainShapeLineViewModel> mainLineViewModels)
        {
            if (mainLineViewModels == null)
            {
                yield break;
            }

            foreach (var mainLineViewModel in mainLineViewModels.Where(c => c.TableItemShapeLineViewModel.ShapeElementViewModel.IsVisible))
            {
                yield return new MainShapeLine(this, mainLineViewModel);
            }
        }

        /// <summary>
        /// Like CreateBodyContour, this returns null for a null or empty sequence rather than
        /// building an empty contour.
        /// </summary>
        private StartupContour CreateStartupContour(
            IEnumerable<MainShapeLineViewModel> mainLineViewModels)
        {
            return mainLineViewModels != null && mainLineViewModels.Any() ? new StartupContour(this, mainLineViewModels) : null;
        }

        private IEnumerable<StitchDensityTransition> CreateStitchDensityTransitions(
            IEnumerable<StitchDensityTransitionViewModel> stitchDensityTransitionViewModels)
        {
            if (stitchDensityTransitionViewModels == null)
            {
                yield break;
            }

            foreach (var stitchDensityTransitionViewModel in stitchDensityTransitionViewModels)
            {
                yield return new StitchDensityTransition(this, stitchDensityTransitionViewModel);
            }
        }

        private VerticalReferencePoint CreateVerticalCenterPoint(VerticalReferencePointViewModel verticalReferencePointViewModel)
        {
            return verticalReferencePointViewModel != null
                ? new VerticalReferencePoint(this, verticalReferencePointViewModel)
                : null;
        }

        private BackgroundImage CreateBackgroundImage(BackgroundImageViewModel backgroundImageViewModel)
        {
            return backgroundImageViewModel == null ? null : new BackgroundImage(this, backgroundImageViewModel);
        }

        /// <summary>
        /// Builds one group visual per view model. The graspers for the same view models come from
        /// CreateGradingPointsGroupGraspers, and both creators must be fed the same collection.
        /// </summary>
        private IEnumerable<GradingPointsGroup> CreateGradingPointsGroups(IEnumerable<GradingPointsGroupViewModel> gradingPointsGroupViewModels)
        {
            if (gradingPointsGroupViewModels == null)
            {
                yield break;
            }

            foreach (var groupViewModel in gradingPointsGroupViewModels)
            {
                yield return new GradingPointsGroup(this, groupViewModel);
            }
        }

        /// <summary>
        /// Yields up to eight graspers per group, one for each position flag set. The positions
        /// come from the grading-point grouping business for the group's single shape and grouping
        /// item.
        /// </summary>
        private IEnumerable<GradingPointsGroupGrasper> CreateGradingPointsGroupGraspers(IEnumerable<GradingPointsGroupViewModel> gradingPointsGroupViewModels)
        {
            if (gradingPointsGroupViewModels == null)
            {
                yield break;
            }

            foreach (var gradingPointsGroupViewModel in gradingPointsGroupViewModels)
            {
                var groupScalingDirections = gradingPointsGroupViewModel.Shaping.GradingPointGroupingBusiness.GetGradingPointGroupGrasperPositions(gradingPointsGroupViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel, gradingPointsGroupViewModel.TableItemGradingPointGroupingViewModel);

                // The checks run in a fixed order. Example: flags MiddleLeft | TopRight |
                // BottomLeft yield three graspers, in the order MiddleLeft, TopRight, BottomLeft,
                // whatever order the flags were combined in.
                if (groupScalingDirections.HasFlag(GradingPointGroupingGrasperPositions.MiddleLeft))
                {
                    yield return new GradingPointsGroupGrasper(this, gradingPointsGroupViewModel,
                        GradingPointGroupingGrasperPositions.MiddleLeft);
                }

                if (groupScalingDirections.HasFlag(GradingPointGroupingGrasperPositions.BottomMiddle))
                {
                    yield return new GradingPointsGroupGrasper(this, gradingPointsGroupViewModel,
                        GradingPointGroupingGrasperPositions.BottomMiddle);
                }

                if (groupScalingDirections.HasFlag(GradingPointGroupingGrasperPositions.BottomRight))
                {
                    yield return new GradingPointsGroupGrasper(this, gradingPointsGroupViewModel,
                        GradingPointGroupingGrasperPositions.BottomRight);
                }

                if (groupScalingDirections.HasFlag(GradingPointGroupingGrasperPositions.MiddleRight))
                {
                    yield return new GradingPointsGroupGrasper(this, gradingPointsGroupViewModel,
                        GradingPointGroupingGrasperPositions.MiddleRight);
                }

                if (groupScalingDirections.HasFlag(GradingPointGroupingGrasperPositions.TopRight))
                {
                    yield return new GradingPointsGroupGrasper(this, gradingPointsGroupViewModel,
                        GradingPointGroupingGrasperPositions.TopRight);
                }

                if (groupScalingDirections.HasFlag(GradingPointGroupingGrasperPositions.TopMiddle))
                {
                    yield return new GradingPointsGroupGrasper(this, gradingPointsGroupViewModel,
                        GradingPointGroupingGrasperPositions.TopMiddle);
                }

                if (groupScalingDirections.HasFlag(GradingPointGroupingGrasperPositions.TopLeft))
                {
                    yield return new GradingPointsGroupGrasper(this, gradingPointsGroupViewModel,
                        GradingPointGroupingGrasperPositions.TopLeft);
                }

                if (groupScalingDirections.HasFlag(GradingPointGroupingGrasperPositions.BottomLeft))
                {
                    yield return new GradingPointsGroupGrasper(this, gradingPointsGroupViewModel,
                        GradingPointGroupingGrasperPositions.BottomLeft);
                }
            }
        }

        /// <summary>
        /// Index 0 is the bottom of the drawing order, because WPF draws a later VisualCollection
        /// entry over an earlier one. FirstOrDefault means at most one body contour is shown.
        /// </summary>
        private void ShowBodyContour()
        {
            VisualCollection.Insert(0, RenderedVisualCollection.OfType<BodyContour>().FirstOrDefault());
        }

        /// <summary>
        /// Places the raster directly above the body contour when one is shown, and otherwise at
        /// the bottom. Example: with [VNeck, Body, Bg], Body is at index 1, so the rasters are
        /// inserted from index 2.
        /// </summary>
        private void ShowStitchRasterContours()
        {
            int insertIndex = 0;

            if (VisualCollection.OfType<BodyContour>().Any())
            {
                insertIndex = VisualCollection.IndexOf(VisualCollection.OfType<BodyContour>().First()) + 1;
            }

            VisualCollection.InsertRange(insertIndex, RenderedVisualCollection.OfType<StitchRasterContours>().ToList());
        }

        /// <summary>
        /// Also inserts at 0, so whichever contour is shown later ends up beneath the one shown
        /// earlier.
        /// </summary>
        private void ShowVNeckContours()
        {
            VisualCollection.Insert(0, RenderedVisualCollection.OfType<VNeckContours>().FirstOrDefault());
        }

        /// <summary>
        /// Does nothing while the flag is off or while no MainShapeLine is in VisualCollection.
        /// During RefreshVisualCollection the lines are added last, which is why OnInitialized
        /// calls this again afterwards.
        /// </summary>
        private void ShowControlDimensions()
        {
            if (IsControlDimensionVisible == false)
            {
                return;
            }

            var mainShapeLines = VisualCollection.OfType<MainShapeLine>().ToList();

            if (mainShapeLines.Any())
            {
                // The +1 places the dimensions right after the first shown main line, so they draw
                // over that line but under any later main lines.
                var mainLineIndex = VisualCollection.IndexOf(mainShapeLines.First()) + 1;
                VisualCollection.InsertRange(mainLineIndex, RenderedVisualCollection.OfType<ControlDimension>().ToList());
            }
        }

        /// <summary>
        /// Works only with grading dimensions that were already rendered. It removes them all from
        /// view, then re-shows those whose view model is in the single shape's current visible
        /// list. Nothing is done when none were rendered.
        /// </summary>
        private void ShowGradingDimensions()
        {
            var oldVisibleGradingDimensions = RenderedVisualCollection.OfType<GradingDimension>().ToList();

            if (!oldVisibleGradingDimensions.Any())
            {
                return;
            }

            VisualCollection.RemoveRange(oldVisibleGradingDimensions);

            var singleShapeViewModel = this.GetSingleShapeViewModel();

            var resultViewModels = singleShapeViewModel.GetVisibleGradingDimensionViewModels();

            // Deferred filter, evaluated at the ToList below. Example: rendered dimensions for
            // view models A, B and C with a visible list of {A, C} put back A and C only.
            var resultViewModelsVisuals = oldVisibleGradingDimensions.Where(c => resultViewModels.Contains(c.GradingDimensionViewModel));

            var mainShapeLines = VisualCollection.OfType<MainShapeLine>().ToList();

            if (mainShapeLines.Any())
            {
                // Without the +1 used for control dimensions, these go just before the first main
                // line, so every main line draws over them. With no main line shown, nothing is
                // put back.
                var mainLineIndex = VisualCollection.IndexOf(mainShapeLines.First());
                VisualCollection.InsertRange(mainLineIndex, resultViewModelsVisuals.ToList());
            }
        }

        /// <summary>
        /// The flag is checked here and again inside ShowZIndexedShapeParts, which decides whether
        /// knitting ranges join the z-sorted block.
        /// </summary>
        private void ShowKnittingRanges()
        {
            if (IsKnittingRangeVisible)
            {
                ShowZIndexedShapeParts();
            }
        }

        /// <summary>
        /// Re-layers the line-dependent marks: it takes out every shown mark, then inserts all
        /// rendered marks right after the first main line, or at the bottom when no main line is
        /// shown.
        /// </summary>
        private void UpdateLineDependentShapeMarksInVisualCollection()
        {
            if (!IsLineDependentShapeMarksVisible)
            {
                return;
            }

            // Before initialization the lists are not yet built by CreateAllVisuals, so there is
            // nothing to re-layer.
            if (!IsInitialized)
            {
                return;
            }

            var visibleLineDependentShapeMarks = VisualCollection.OfType<LineDependentShapeMark>().ToList();
            // Removing first keeps each mark in VisualCollection only once when all rendered marks
            // are inserted again below.
            VisualCollection.RemoveRange(visibleLineDependentShapeMarks);

            var mainShapeLines = VisualCollection.OfType<MainShapeLine>().ToList();

            int mainLineIndex = 0;

            if (mainShapeLines.Any())
            {
                mainLineIndex = VisualCollection.IndexOf(mainShapeLines.First()) + 1;
            }

            VisualCollection.InsertRange(mainLineIndex, RenderedVisualCollection.OfType<LineDependentShapeMark>().ToList());
        }

        /// <summary>
        /// Free marks, optional elements, line points and shape lines are re-layered through the
        /// same z-sorted block, so any of them triggers a full re-sort of that block.
        /// </summary>
        private void ShowFreeShapeMarks()
        {
            ShowZIndexedShapeParts();
        }

        private void ShowOptionalShapeElements()
        {
            ShowZIndexedShapeParts();
        }

        /// <summary>
        /// Returns while the root point is hidden. Otherwise it re-sorts the z-indexed block, the
        /// same as the free mark path.
        /// </summary>
        private void ShowOriginShapeMark()
        {
            if (IsRootPointVisible == false)
            {
                return;
            }

            ShowZIndexedShapeParts();
        }

        /// <summary>
        /// The axis is appended at the end, so it draws over everything shown before it.
        /// </summary>
        private void ShowOriginPointSymmetryAxis()
        {
            if (IsSymmetryAxisVisible == false)
            {
                return;
            }

            VisualCollection.AddRange(RenderedVisualCollection.OfType<OriginPointSymmetryAxis>().ToList());
        }

        private void ShowShapeLinePoints()
        {
            ShowZIndexedShapeParts();
        }

        private void ShowShapeLines()
        {
            ShowZIndexedShapeParts();
        }

        /// <summary>
        /// Every rendered StartupContour goes in at the bottom, beneath everything already shown.
        /// </summary>
        private void ShowStartupContour()
        {
            VisualCollection.InsertRange(0, RenderedVisualCollection.OfType<StartupContour>().ToList());
        }

        /// <summary>
        /// Appended at the end without any visibility flag, so the transitions draw over what was
        /// shown before them.
        /// </summary>
        private void ShowStitchDensityTransitions()
        {
            VisualCollection.AddRange(RenderedVisualCollection.OfType<StitchDensityTransition>().ToList());
        }

        /// <summary>
        /// Appended on top only while the vertical reference point flag is set.
        /// </summary>
        private void ShowVerticalCenterPoint()
        {
            if (IsVerticalReferencePointVisible == false)
            {
                return;
            }

            VisualCollection.AddRange(RenderedVisualCollection.OfType<VerticalReferencePoint>().ToList());
        }

        /// <summary>
        /// Inserted at the bottom, but only while the flag is true. ShowOrHide calls this after the
        /// property has its new value, so showing the image works through this path.
        /// </summary>
        private void ShowBackgroundImage()
        {
            if (IsBackgroundImageVisible == false)
            {
                return;
            }

            VisualCollection.InsertRange(0, RenderedVisualCollection.OfType<BackgroundImage>().ToList());
        }


        /// <summary>
        /// Places groups and graspers just below the first grading dimension when one is shown,
        /// otherwise below the first main line, otherwise at the bottom.
        /// </summary>
        private void ShowGradingPointsGroupsAndGraspers()
        {
            int insertIndex = 0;

            if (VisualCollection.OfType<GradingDimension>().Any())
            {
                insertIndex = VisualCollection.IndexOf(VisualCollection.OfType<GradingDimension>().First());
            }
            else if (VisualCollection.OfType<MainShapeLine>().Any())
            {
                insertIndex = VisualCollection.IndexOf(VisualCollection.OfType<MainShapeLine>().First());
            }

            // Graspers go in first and groups second at the same index, which pushes the graspers
            // up. Example: [Bg, Body, GD, ML] with index 2 becomes [Bg, Body, P, G1, G2, GD, ML],
            // so groups draw under their graspers.
            VisualCollection.InsertRange(insertIndex, RenderedVisualCollection.OfType<GradingPointsGroupGrasper>().ToList());
            VisualCollection.InsertRange(insertIndex, RenderedVisualCollection.OfType<GradingPointsGroup>().ToList());
        }

        /// <summary>
        /// Rebuilds the top block of the drawing order. It removes the shown main lines, grading
        /// points, optional elements and, while that flag is on, knitting ranges. It then appends
        /// all rendered visuals of those types, sorted by ZIndex. It re-adds every rendered
        /// instance, not only those shown before.
        /// </summary>
        protected void ShowZIndexedShapeParts()
        {
            var mainShapeLines = VisualCollection.OfType<MainShapeLine>().ToList();
            VisualCollection.RemoveRange(mainShapeLines);


            // Assigning IEnumerable<MainShapeLine> to IEnumerable<IZIndexed> relies on covariance,
            // so MainShapeLine must implement IZIndexed. The chain stays deferred until ToList at
            // the end.
            IEnumerable<IZIndexed> toSortList = RenderedVisualCollection.OfType<MainShapeLine>();

            var gradingPointBases = VisualCollection.OfType<GradingPointBase>().ToList();

            VisualCollection.RemoveRange(gradingPointBases);

            toSortList = toSortList.Concat(RenderedVisualCollection.OfType<GradingPointBase>());

            // While ranges are hidden they are neither removed nor re-added here, so hiding them
            // is left to Hide<KnittingRangePlacement>.
            if (IsKnittingRangeVisible)
            {
                var knittingRangePlacements = VisualCollection.OfType<KnittingRangePlacement>().ToList();

                VisualCollection.RemoveRange(knittingRangePlacements);

                toSortList = toSortList.Concat(RenderedVisualCollection.OfType<KnittingRangePlacement>());
            }

            var additionalShapeElements = VisualCollection.OfType<AdditionalShapeElementBase>().ToList();

            VisualCollection.RemoveRange(additionalShapeElements);

            toSortList = toSortList.Concat(RenderedVisualCollection.OfType<AdditionalShapeElementBase>());

            // OrderBy is stable, so equal ZIndex values keep the concatenation order. Example: a
            // line with 2, a point with 1 and an element with 2 give point, line, element.
            // OfType<DrawingVisualBase> drops any IZIndexed entry that is not a visual.
            VisualCollection.AddRange(toSortList.OrderBy(c=>c.ZIndex).OfType<DrawingVisualBase>().ToList());
        }

        /// <summary>
        /// The three guards ignore changes on other objects, before initialization and during a
        /// bulk change; in that state CreateAllVisuals rebuilds everything later. Otherwise the old
        /// visuals of type T leave both lists before new ones are created.
        /// </summary>
        private static void ViewModelsOfVisualsPropertyChangedCallback<T>(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
            where T : DrawingVisualBase
        {
            if (!(d is TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost))
            {
                return;
            }

            if (!telrozoSingleShapeVisualHost.IsInitialized)
            {
                return;
            }

            if (!telrozoSingleShapeVisualHost.IsBulkChangeFinished)
            {
                return;
            }

            // Graspers are built from the grading-point-group view models too, so they are removed
            // together with the groups. Otherwise stale graspers would stay next to the new ones.
            if (typeof(T) == typeof(GradingPointsGroup))
            {
                RemoveVisualsFromCollections<GradingPointsGroup>(telrozoSingleShapeVisualHost);
                RemoveVisualsFromCollections<GradingPointsGroupGrasper>(telrozoSingleShapeVisualHost);
            }
            else
            {
                RemoveVisualsFromCollections<T>(telrozoSingleShapeVisualHost);
            }

            CreateAndShowNewVisuals(typeof(T), telrozoSingleShapeVisualHost);
        }

        /// <summary>
        /// Each branch rebuilds one visual type: it appends the new visuals to
        /// RenderedVisualCollection, then runs that type's Show method to put them into
        /// VisualCollection. The checks are independent ifs on exact type equality, so only one
        /// branch matches a given type.
        /// </summary>
        private static void CreateAndShowNewVisuals(Type type,
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
        {
            if (type == typeof(GradingDimension))
            {
                // AddRange enumerates the deferred creator exactly once, so the instances stored
                // are the ones that ShowGradingDimensions then finds.
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateGradingDimensions(telrozoSingleShapeVisualHost.GradingDimensionViewModels));

                telrozoSingleShapeVisualHost.ShowGradingDimensions();
            }


            if (type == typeof(ControlDimension))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateControlDimensions(telrozoSingleShapeVisualHost.ControlDimensionViewModels));

                telrozoSingleShapeVisualHost.ShowControlDimensions();
            }

            if (type == typeof(MainShapeLine))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateShapeLines(telrozoSingleShapeVisualHost.MainShapeLineViewModelsOfAllShapeElements));

                telrozoSingleShapeVisualHost.ShowShapeLines();
            }

            if (type == typeof(FreeShapeMark))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateFreeShapeMarks(telrozoSingleShapeVisualHost.FreeShapeMarkViewModels));

                telrozoSingleShapeVisualHost.ShowFreeShapeMarks();
            }

            if (type == typeof(LineDependentShapeMark))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateLineDependentShapeMarks(telrozoSingleShapeVisualHost
                        .LineDependentShapeMarkViewModels));

                telrozoSingleShapeVisualHost.UpdateLineDependentShapeMarksInVisualCollection();
            }

            if (type == typeof(KnittingRangePlacement))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateKnittingRanges(telrozoSingleShapeVisualHost
                        .KnittingRangePlacementViewModels));

                telrozoSingleShapeVisualHost.ShowKnittingRanges();
            }

            if (type == typeof(VerticalReferencePoint))
            {
                // A null result is still added to the list. Every query into
                // RenderedVisualCollection goes through OfType, which skips null entries.
                telrozoSingleShapeVisualHost.RenderedVisualCollection.Add(
                    telrozoSingleShapeVisualHost.CreateVerticalCenterPoint(telrozoSingleShapeVisualHost
                        .VerticalReferencePointViewModel));

                telrozoSingleShapeVisualHost.ShowVerticalCenterPoint();
            }

            if (type == typeof(StartupContour))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.Add(
                    telrozoSingleShapeVisualHost.CreateStartupContour(telrozoSingleShapeVisualHost
                        .MainShapeLineViewModelsOfStartup));

                telrozoSingleShapeVisualHost.ShowStartupContour();
            }

            if (type == typeof(BodyContour))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.Add(
                    telrozoSingleShapeVisualHost.CreateBodyContour(telrozoSingleShapeVisualHost
                        .MainShapeLineViewModelsOfBody));

                telrozoSingleShapeVisualHost.ShowBodyContour();
            }

            if (type == typeof(StitchRasterContours))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.Add(
                    telrozoSingleShapeVisualHost.CreateStitchRasterContours(telrozoSingleShapeVisualHost
                        .StitchRasterContours));

                telrozoSingleShapeVisualHost.ShowStitchRasterContours();
            }

            if (type == typeof(VNeckContours))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.Add(
                    telrozoSingleShapeVisualHost.CreateVNeckContours(telrozoSingleShapeVisualHost
                        .VNeckContours));

                telrozoSingleShapeVisualHost.ShowVNeckContours();
            }

            if (type == typeof(AdditionalShapeElementBase))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateOptionalShapeElements(telrozoSingleShapeVisualHost
                        .OptionalShapeElementViewModels));

                telrozoSingleShapeVisualHost.ShowOptionalShapeElements();
            }

            if (type == typeof(MainShapeLinePoint))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateMainLinePoints(telrozoSingleShapeVisualHost
                        .MainShapeLinePointViewModelsOfAllShapeElements));

                telrozoSingleShapeVisualHost.ShowShapeLinePoints();
            }

            if (type == typeof(StitchDensityTransition))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateStitchDensityTransitions(telrozoSingleShapeVisualHost
                        .StitchDensityTransitionViewModels));

                telrozoSingleShapeVisualHost.ShowStitchDensityTransitions();
            }

            if (type == typeof(OriginShapeMark))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.Add(
                    telrozoSingleShapeVisualHost.CreateOriginMarkPoint(telrozoSingleShapeVisualHost.OriginShapeMarkViewModel));

                telrozoSingleShapeVisualHost.ShowOriginShapeMark();
            }

            if (type == typeof(OriginPointSymmetryAxis))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.Add(
                    telrozoSingleShapeVisualHost.CreateOriginPointSymmetryAxis(telrozoSingleShapeVisualHost.OriginPointSymmetryAxisViewModel));

                telrozoSingleShapeVisualHost.ShowOriginPointSymmetryAxis();
            }

            if (type == typeof(BackgroundImage))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.Add(
                    telrozoSingleShapeVisualHost.CreateBackgroundImage(telrozoSingleShapeVisualHost
                        .BackgroundImageViewModel));

                telrozoSingleShapeVisualHost.ShowBackgroundImage();
            }

            // Rebuilds groups and graspers from the same view models. Groups are added first and
            // graspers second, which mirrors the creation order in CreateAllRenderedVisuals.
            if (type == typeof(GradingPointsGroup))
            {
                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                     telrozoSingleShapeVisualHost.CreateGradingPointsGroups(telrozoSingleShapeVisualHost.GradingPointsGroupViewModels));

                telrozoSingleShapeVisualHost.RenderedVisualCollection.AddRange(
                    telrozoSingleShapeVisualHost.CreateGradingPointsGroupGraspers(telrozoSingleShapeVisualHost.GradingPointsGroupViewModels));

                telrozoSingleShapeVisualHost.ShowGradingPointsGroupsAndGraspers();

                // Every shown GradingPointBase refreshes its moving and fixed direction type and
                // redraws, not only the new visuals.
                foreach (var gradingPointBase in telrozoSingleShapeVisualHost.VisualCollection.OfType<GradingPointBase>())
                {
                    gradingPointBase.RefreshMovingFixedDirectionType();

                    gradingPointBase.InitiateDrawing();
                }
            }
        }

        /// <summary>
        /// Snapshots the matches with ToList first, because removing from RenderedVisualCollection
        /// while enumerating it would throw. A visual that is hidden is only missing from
        /// VisualCollection, and Remove then has nothing to take out there.
        /// </summary>
        private static void RemoveVisualsFromCollections<T>(TelrozoSingleShapeVisualHost telrozoSingleShapeDrawingVisualHost) where T : Visual
        {
            var visualObjectsToRemove = telrozoSingleShapeDrawingVisualHost.RenderedVisualCollection.OfType<T>().ToList();

            foreach (var visualObjectToRemove in visualObjectsToRemove)
            {
                telrozoSingleShapeDrawingVisualHost.VisualCollection.Remove(visualObjectToRemove);
                telrozoSingleShapeDrawingVisualHost.RenderedVisualCollection.Remove(visualObjectToRemove);
            }
        }

        /// <summary>
        /// The simple visibility flags delegate to ShowOrHide, which tolerates a null host and
        /// finishes early when no visuals of T are rendered.
        /// </summary>
        private static void IsControlDimensionVisibleChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ShowOrHide<ControlDimension>(dependencyObject as TelrozoSingleShapeVisualHost,
                dependencyPropertyChangedEventArgs.NewValue.ToBool());
        }

        /// <summary>
        /// The flag is pushed to rendered visuals only. Visuals created later are not set by this
        /// callback.
        /// </summary>
        private static void IsMarkPointImagesVisiblePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost))
            {
                return;
            }

            var singleShapeDrawingVisualHost = telrozoSingleShapeVisualHost;
            var newIsVisible = dependencyPropertyChangedEventArgs.NewValue.ToBool();

            if (singleShapeDrawingVisualHost.RenderedVisualCollection == null)
            {
                return;
            }

            singleShapeDrawingVisualHost.RenderedVisualCollection.OfType<IImageOrBrushAddOn>()
                .ForEach(c => { c.IsImageVisible = newIsVisible; });
        }

        /// <summary>
        /// Calls InitiateDrawing on every rendered main line, shown or hidden, so hidden lines also
        /// redraw with the new setting.
        /// </summary>
        private static void IsIsMainLineInSubColorsVisiblePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            if (singleShapeDrawingVisualHost.RenderedVisualCollection == null)
            {
                return;
            }

            singleShapeDrawingVisualHost.RenderedVisualCollection.OfType<MainShapeLine>()
                .ForEach(d => { d.InitiateDrawing(); });
        }

        /// <summary>
        /// The new value goes to every rendered dimension before ShowGradingDimensions re-layers
        /// them against the view model's visible list.
        /// </summary>
        private static void IsGradingDimensionCorrectionValueVisibleChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            var newIsDimensionCorrectionVisble = dependencyPropertyChangedEventArgs.NewValue.ToBool();

            if (singleShapeDrawingVisualHost.RenderedVisualCollection == null)
            {
                return;
            }

            singleShapeDrawingVisualHost.RenderedVisualCollection.OfType<GradingDimension>().ToList().ForEach(c =>
            {
                c.IsGradingDimensionCorrectionValueVisible = newIsDimensionCorrectionVisble;
            });

            singleShapeDrawingVisualHost.ShowGradingDimensions();
        }

        private static void IsBackgroundImageVisiblePropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ShowOrHide<BackgroundImage>(d as TelrozoSingleShapeVisualHost,
                e.NewValue.ToBool());
        }

        private static void IsGradingDimensionVisibleChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            var newVisible = dependencyPropertyChangedEventArgs.NewValue.ToBool();

            if (singleShapeDrawingVisualHost.RenderedVisualCollection == null)
            {
                return;
            }

            // When no grading dimensions exist yet, the callback returns without re-layering.
            var oldGradingDimensions =
                singleShapeDrawingVisualHost.RenderedVisualCollection.OfType<GradingDimension>().ToList();

            if (!oldGradingDimensions.Any())
            {
                return;
            }

            oldGradingDimensions.ForEach(c => { c.IsGradingDimensionVisible = newVisible; });

            singleShapeDrawingVisualHost.ShowGradingDimensions();
        }

        /// <summary>
        /// Unlike the other flags, this uses Hide and ShowKnittingRanges instead of ShowOrHide. On
        /// show, ShowZIndexedShapeParts already sees the new true value.
        /// </summary>
        private static void IsKnittingRangeVisibleChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var newIsVisible = e.NewValue.ToBool();

            if (!(d is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            if (newIsVisible == false)
            {
                Hide<KnittingRangePlacement>(singleShapeDrawingVisualHost);
            }
            else
            {
                singleShapeDrawingVisualHost.ShowKnittingRanges();
            }
        }

        private static void IsMarkLinePointVisibleChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ShowOrHide<LineDependentShapeMark>(dependencyObject as TelrozoSingleShapeVisualHost,
                dependencyPropertyChangedEventArgs.NewValue.ToBool());
        }

        private static void IsFreeShapeMarkVisibleChangedCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ShowOrHide<ShapeMarkBase>(dependencyObject as TelrozoSingleShapeVisualHost,
                dependencyPropertyChangedEventArgs.NewValue.ToBool());
        }

        private static void IsGradingDimensionMastersVisibleChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            if (singleShapeDrawingVisualHost.RenderedVisualCollection == null)
            {
                return;
            }

            var newVisible = dependencyPropertyChangedEventArgs.NewValue.ToBool();

            // Only dimensions whose view model is a master dimension change. The cast requires
            // each GradingDimension's SingleShapePartViewModel to be a GradingDimensionViewModel.
            var gradingDimensionsWithMaster = singleShapeDrawingVisualHost.RenderedVisualCollection
                .OfType<GradingDimension>().Where(item => ((GradingDimensionViewModel)item.SingleShapePartViewModel).IsMasterDimension).ToList();

            gradingDimensionsWithMaster.ForEach(c =>
            {
                c.IsGradingDimensionVisible = newVisible;
            });

            singleShapeDrawingVisualHost.ShowGradingDimensions();
        }

        private static void IsRootPointVisiblePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ShowOrHide<OriginShapeMark>(dependencyObject as TelrozoSingleShapeVisualHost,
                dependencyPropertyChangedEventArgs.NewValue.ToBool());
        }

        private static void IsSymmetryAxisVisiblePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ShowOrHide<OriginPointSymmetryAxis>(dependencyObject as TelrozoSingleShapeVisualHost,
                dependencyPropertyChangedEventArgs.NewValue.ToBool());
        }

        /// <summary>
        /// Suppresses or allows the tooltip created in the constructor, which starts suppressed
        /// because the property default is false.
        /// </summary>
        private static void IsToolTipVisiblePropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            var newIsVisible = e.NewValue.ToBool();

            singleShapeDrawingVisualHost.DrawingVisualToolTip.IsToolTipSuppressed = !newIsVisible;
        }

        private static void IsVerticalCenterPointVisiblePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ShowOrHide<VerticalReferencePoint>(dependencyObject as TelrozoSingleShapeVisualHost,
                dependencyPropertyChangedEventArgs.NewValue.ToBool());
        }

        /// <summary>
        /// Only the change to true starts a full rebuild. CreateAllVisuals itself still returns
        /// before initialization or while Zoom is 0 or below.
        /// </summary>
        private static void IsBulkChangeFinishedPropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            var isValueChanged = dependencyPropertyChangedEventArgs.NewValue.ToBool();

            if (isValueChanged)
            {
                singleShapeDrawingVisualHost.CreateAllVisuals();
            }
        }

        /// <summary>
        /// Reads the current property value instead of NewValue, and only placements shown in
        /// VisualCollection get it. Placements that are hidden at that moment are skipped.
        /// </summary>
        private static void IsYarnColorVisibleChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var singleShapeDrawingVisualHost = dependencyObject as TelrozoSingleShapeVisualHost;

            var visualCollection = singleShapeDrawingVisualHost;

            if (visualCollection == null)
            {
                return;
            }

            visualCollection.VisualCollection.OfType<KnittingRangePlacement>().ForEach(item =>
            {
                item.IsYarnColorVisible = singleShapeDrawingVisualHost.IsYarnColorVisible;
            });
        }

        private static void SelectedViewModelsChangedCallback<T>(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs)
            where T : DrawingVisual
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapePanel))
            {
                return;
            }

            // A non-enumerable value, including null, becomes null here, and null means "no
            // selection" for that side.
            var previousSelectedViewModels = eventArgs.OldValue as IEnumerable<SingleShapePartViewModel>;
            var currentSelectedViewModels = eventArgs.NewValue as IEnumerable<SingleShapePartViewModel>;

            var selectableItems = singleShapePanel.RenderedVisualCollection.OfType<ISelectable>().ToList();

            SynchronizeSelectionBetweenViewModelsAndVisuals(previousSelectedViewModels, currentSelectedViewModels,
                selectableItems, singleShapePanel);
        }

        /// <summary>
        /// Snapshots both sets into arrays so each Contains check works on a fixed list.
        /// Deselection runs first and selection second, so a view model present in both sets ends
        /// up selected.
        /// </summary>
        private static void SynchronizeSelectionBetweenViewModelsAndVisuals(
            IEnumerable<SingleShapePartViewModel> previousSelectedViewModels,
            IEnumerable<SingleShapePartViewModel> currentSelectedViewModels, IEnumerable<ISelectable> selectableItems,
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
        {
            SingleShapePartViewModel[] previousSelectedArray = null;
            if (previousSelectedViewModels != null)
            {
                previousSelectedArray = previousSelectedViewModels.ToArray();
            }

            SingleShapePartViewModel[] currentSelectedArray = null;
            if (currentSelectedViewModels != null)
            {
                currentSelectedArray = currentSelectedViewModels.ToArray();
            }

            // Only viewmodeled visuals take part, because matching goes through
            // SingleShapePartViewModel.
            var itemsToSelect = selectableItems.OfType<DrawingVisualViewModeled>().ToList();

            if (previousSelectedArray != null && previousSelectedArray.Any())
            {
                DeselectVisuals(previousSelectedArray, currentSelectedArray, itemsToSelect);
            }

            // An empty or null new set ends the sync after deselection, and the overlap dictionary
            // is left as DeselectVisuals left it.
            if (currentSelectedArray == null || !currentSelectedArray.Any())
            {
                return;
            }

            SelectVisuals(telrozoSingleShapeVisualHost, previousSelectedArray, currentSelectedArray, itemsToSelect);
        }


        /// <summary>
        /// Decides which visuals lose selection, clears their IsSelected state, and removes their
        /// business items from the global overlap dictionary.
        /// </summary>
        private static void DeselectVisuals(SingleShapePartViewModel[] previousSelectedViewModels, SingleShapePartViewModel[] currentSelectedViewModels,
            List<DrawingVisualViewModeled> itemsToSelect)
        {
            IList<DrawingVisualViewModeled> itemsToDeselect;

            // A null new set deselects every currently selected visual of any type, not only those
            // of this property's previous set.
            if (currentSelectedViewModels == null)
            {
                itemsToDeselect = itemsToSelect.Where(c => c.DrawingVisualState.IsSelected).ToList();
            }
            else
            {
                // Example: previous {A, B} and current {B, C} deselect only the visuals of A.
                // Contains uses the view models' Equals.
                var toDeselectSingleShapePartViewModels = previousSelectedViewModels.Where(previousSelectedItem =>
                    !currentSelectedViewModels.Contains(previousSelectedItem)).ToList();

                itemsToDeselect = itemsToSelect.Where(c => toDeselectSingleShapePartViewModels.Contains(c.SingleShapePartViewModel)).ToList();
            }

            itemsToDeselect.ForEach(c =>
            {
                c.DrawingVisualState.IsSelected = false;
            });

            // The dictionary is shared global state from DependencyInjectionFactory, so removals
            // here affect every host and the selection service.
            var overlappedItems = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedAndOverlappedShapeItems;

            foreach (var item in itemsToDeselect)
            {
                if (item is ShapeMarkBase shapeMarkPoint)
                {
                    overlappedItems.Remove(shapeMarkPoint.TableItemShapeMarkViewModel);
                }
                if (item is AdditionalActiveShapeElement elementBase)
                {
                    overlappedItems.Remove(elementBase.AdditionalShapeElementViewModel.ShapeElementViewModel);
                }
                if (item is KnittingRangePlacement knittingRangePlacement)
                {
                    overlappedItems.Remove(knittingRangePlacement.KnittingRangePlacementDataViewModel);
                }
            }
        }

        /// <summary>
        /// Marks the newly selected visuals and rebuilds the overlap dictionary by hit-testing each
        /// of them against the other overlap-capable visuals.
        /// </summary>
        private static void SelectVisuals(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            SingleShapePartViewModel[] previousSelectedViewModels, SingleShapePartViewModel[] currentSelectedViewModels, List<DrawingVisualViewModeled> drawingVisualViewModeled)
        {
            IList<DrawingVisualViewModeled> itemsToAddSelect;

            // With no previous set, every visual whose view model is in the current set is
            // selected.
            if (previousSelectedViewModels == null)
            {
                itemsToAddSelect = drawingVisualViewModeled.Where(c => currentSelectedViewModels.Contains(c.SingleShapePartViewModel))
                    .ToList();
            }
            else
            {
                var toAddtitionalSelectViewModels =
                    currentSelectedViewModels.Where(currentSelected =>
                        !previousSelectedViewModels.Contains(currentSelected)).ToList();

                itemsToAddSelect = drawingVisualViewModeled
                    .Where(c => toAddtitionalSelectViewModels.Contains(c.SingleShapePartViewModel)).ToList();


                // Also picks up visuals whose view model stayed selected but whose IsSelected is
                // false. Example: previous {A} and current {A, B} select B, plus A's visual if it
                // reports unselected.
                var additionalItems = drawingVisualViewModeled.Where(c =>
                        currentSelectedViewModels.Contains(c.SingleShapePartViewModel)).ToList().OfType<ISelectable>()
                    .Where(c => c.IsSelected == false);


                itemsToAddSelect.AddRange(additionalItems.OfType<DrawingVisualViewModeled>());
            }

            itemsToAddSelect.ForEach(c =>
            {
                c.DrawingVisualState.IsSelected = true;
            });

            // Cleared on every selection pass, so afterwards it holds entries only for visuals
            // selected in this pass.
            var overlappedItems = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedAndOverlappedShapeItems;
            overlappedItems.Clear();

            // Filtering out null geometries matters, because OverlappedItemsHitTest returns early
            // on null without clearing zLayerHitResultsList. The results used just below must come
            // from the hit test that immediately precedes them.
            foreach (var drawingVisual in itemsToAddSelect.OfType<IHitTest>().Where(c => c.HitTestGeometry != null))
            {
                telrozoSingleShapeVisualHost.OverlappedItemsHitTest(drawingVisual.HitTestGeometry);

                if (drawingVisual is FreeShapeMark markPoint)
                {
                    var tableItemShapeMarkViewModel = markPoint.TableItemShapeMarkViewModel;
                    EvaluateAndInsertItem(telrozoSingleShapeVisualHost, markPoint, overlappedItems,
                        tableItemShapeMarkViewModel);
                }
                else if (drawingVisual is AdditionalActiveShapeElement elementBase)
                {
                    var shapeElementViewModel = elementBase.AdditionalShapeElementViewModel.ShapeElementViewModel;
                    EvaluateAndInsertItem(telrozoSingleShapeVisualHost, elementBase, overlappedItems,
                        shapeElementViewModel);
                }

                else if (drawingVisual is KnittingRangePlacement knittingRangePlacement)
                {
                    var knittingRangePlacementDataViewModel = knittingRangePlacement.KnittingRangePlacementDataViewModel;
                    EvaluateAndInsertItem(telrozoSingleShapeVisualHost, knittingRangePlacement, overlappedItems,
                        knittingRangePlacementDataViewModel);
                }
            }
        }

        /// <summary>
        /// Adds an entry only when some other visual overlaps. The indexer overwrites any earlier
        /// entry for the same key.
        /// </summary>
        private static void EvaluateAndInsertItem(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            DrawingVisualViewModeled drawingVisualSelectable,
            IDictionary<IRepositoryItem, IEnumerable<IRepositoryItem>> overlappedItems, IRepositoryItem key)
        {
            var hitTestResultContent = GetBusinessViewModelsFromHitResultList(telrozoSingleShapeVisualHost,
                drawingVisualSelectable);
            if (hitTestResultContent.Any())
            {
                overlappedItems[key] = hitTestResultContent;
            }
        }

        /// <summary>
        /// Converts the latest hit-test results into business items. The source visual itself is
        /// skipped, and each remaining hit maps to the view model of its type. Hits of other types
        /// add nothing.
        /// </summary>
        private static List<IRepositoryItem> GetBusinessViewModelsFromHitResultList(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, DrawingVisualViewModeled sourceElement)
        {
            var hitTestResultsContent = new List<IRepositoryItem>();

            foreach (var dependencyObject in telrozoSingleShapeVisualHost.zLayerHitResultsList)
            {
                if (dependencyObject is DrawingVisualSelectable selectableElement && selectableElement.Equals(sourceElement))
                {
                    continue;
                }

                // The three casts are checked independently. An inactive optional element is an
                // AdditionalShapeElementBase, so it is reported as overlapping, although only
                // active elements get keys.
                var freeMarkPointHitTestResult = dependencyObject as FreeShapeMark;
                var shapeElementHitTestResult = dependencyObject as AdditionalShapeElementBase;
                var knittingRangePlacementHitTestResult = dependencyObject as KnittingRangePlacement;

                if (freeMarkPointHitTestResult != null)
                {
                    hitTestResultsContent.Add(freeMarkPointHitTestResult.FreeShapeMarkViewModel.TableItemShapeMarkViewModel);
                }
                if (shapeElementHitTestResult != null)
                {
                    hitTestResultsContent.Add(shapeElementHitTestResult.AdditionalShapeElementViewModel.ShapeElementViewModel);
                }
                if (knittingRangePlacementHitTestResult != null)
                {
                    hitTestResultsContent.Add(
                        knittingRangePlacementHitTestResult.KnittingRangePlacementDataViewModel);
                }
            }
            return hitTestResultsContent;
        }

        /// <summary>
        /// Clears IsRelated for the old relations, then sets it for the new ones. Visuals are
        /// matched by reference equality of their view model.
        /// </summary>
        private static void SingleShapePartDrawingRelationsCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapePanel))
                return;

            if (dependencyPropertyChangedEventArgs.OldValue is IReadOnlyList<SingleShapePartViewModel>
                previousDrawingRelationTo)
            {
                foreach (var oldRelatedItem in previousDrawingRelationTo)
                {
                    var allVisuals = singleShapePanel.RenderedVisualCollection.OfType<DrawingVisualViewModeled>().ToList();

                    if (allVisuals.Any())
                    {
                        foreach (var visual in allVisuals.Where(visual =>
                            visual.SingleShapePartViewModel == oldRelatedItem))
                        {
                            visual.DrawingVisualState.IsRelated = false;
                        }
                    }
                }
            }

            if (dependencyPropertyChangedEventArgs.NewValue is IReadOnlyList<SingleShapePartViewModel> newDrawingRelations)
            {
                foreach (var newRelation in newDrawingRelations)
                {
                    var allVisuals = singleShapePanel.RenderedVisualCollection.OfType<DrawingVisualViewModeled>().ToList();

                    if (allVisuals.Any())
                    {

                        // Visuals under the mouse keep their current IsRelated value.
                        foreach (var visual in allVisuals.Where(visual => visual.SingleShapePartViewModel == newRelation && visual.DrawingVisualState.IsMouseOver == false))
                        {
                            visual.DrawingVisualState.IsRelated = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears IsTarget on the old targets. A null new value re-activates every visual;
        /// otherwise every visual becomes inactive and the matching ones also get IsTarget.
        /// </summary>
        private static void SingleShapePartDrawingTargetsCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapePanel))
                return;

            if (dependencyPropertyChangedEventArgs.OldValue is IReadOnlyList<SingleShapePartViewModel>
                previousDrawingTargets)
            {
                foreach (var oldTargetItem in previousDrawingTargets)
                {
                    var allVisuals = singleShapePanel.RenderedVisualCollection.OfType<DrawingVisualViewModeled>().ToList();

                    if (allVisuals.Any())
                    {

                        foreach (var visual in allVisuals.Where(visual =>
                            visual.SingleShapePartViewModel == oldTargetItem))
                        {
                            visual.DrawingVisualState.IsTarget = false;
                        }
                    }
                }
            }

            // With no viewmodeled visuals rendered, there is nothing to mark, and the inactive and
            // target steps are skipped.
            var visibleDrawingVisualViewModeled = singleShapePanel.RenderedVisualCollection.OfType<DrawingVisualViewModeled>().ToList();

            if (visibleDrawingVisualViewModeled.Any() == false)
            {
                return;
            }

            if (!(dependencyPropertyChangedEventArgs.NewValue is IEnumerable<SingleShapePartViewModel> newDrawingTargets))
            {
                visibleDrawingVisualViewModeled.ForEach(c => { c.DrawingVisualState.IsInactive = false; });
                return;
            }

            // Targets stay IsInactive as well; the target flag is set on top of it, not instead of
            // it.
            visibleDrawingVisualViewModeled.ForEach(c => { c.DrawingVisualState.IsInactive = true; });

            foreach (var newTarget in newDrawingTargets.ToList())
            {
                visibleDrawingVisualViewModeled.Where(c => c.SingleShapePartViewModel.Equals(newTarget)).ForEach(c =>
                {
                    c.DrawingVisualState.IsTarget = true;
                });
            }
        }

        private static void StartupContourBackgroundBrushPropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            singleShapeDrawingVisualHost.VisualCollection.OfType<StartupContour>().ForEach(item =>
            {
                item.Background = dependencyPropertyChangedEventArgs.NewValue as DrawingBrush;
            });
        }

        private static void VisualOffsetOfDrawingVisualsPropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost singleShapeDrawingVisualHost))
            {
                return;
            }

            singleShapeDrawingVisualHost.RenderedVisualCollection.OfType<DrawingVisualBase>().ForEach(item =>
            {
                item.VisualOffsetOfDrawingVisual = singleShapeDrawingVisualHost.VisualOffsetOfDrawingVisuals;
            });
        }

        /// <summary>
        /// Recomputes the rescaling factor first, which may rebuild geometries for every rendered
        /// visual, and then tells the shown visuals that the zoom changed. Hidden visuals get
        /// ZoomChanged when ShowOrHide shows them again.
        /// </summary>
        private static void ZoomPropertyChangedCallBack(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost))
            {
                return;
            }

            // Example: a factor that moves from 1.000 to 1.006 is under the 0.01 tolerance, so it
            // is ignored and no geometry is rebuilt.
            telrozoSingleShapeVisualHost.ZoomRescalingFactor = GeometryHelpers.CalcZoomRescalingFactor(telrozoSingleShapeVisualHost.Zoom);

            telrozoSingleShapeVisualHost.VisualCollection.OfType<DrawingVisualBase>().ForEach(item =>
                item.ZoomChanged());
        }

        private static void IsMoveableGradingPointsSetToRelativeMovementsPropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost))
            {
                return;
            }

            telrozoSingleShapeVisualHost.VisualCollection.OfType<GradingPointBase>().ToList().ForEach(c =>
            {
                c.IsIgnoreGroupFixingForMoveAction = (bool)e.NewValue;
            });
        }
        #endregion
        #region creation

        /// <summary>
        /// Filled by ZLayerHitTestResultCallback and read by
        /// GetBusinessViewModelsFromHitResultList. It is reused across hit tests, so it is valid
        /// only right after the OverlappedItemsHitTest that filled it.
        /// </summary>
        private readonly List<DependencyObject> zLayerHitResultsList = new List<DependencyObject>();

        public TelrozoSingleShapeVisualHost()
        {
            // Each host owns its ribbon context menu, whose items are rebuilt on every
            // right-button release.
            ContextMenu = new RibbonContextMenu();

            // A NaN width lets the tooltip size to its content. It starts suppressed or not
            // according to IsToolTipVisible at construction time.
            DrawingVisualToolTip = new ScreenTipWithErrorState
            {
                PlacementTarget = this, IsToolTipSuppressed = !IsToolTipVisible, Width = Double.NaN
            };

            // VisualCollection parents its visuals to this host. The VisualChildrenCount and
            // GetVisualChild overrides expose it to WPF.
            VisualCollection = new VisualCollection(this);
            RenderedVisualCollection = new List<Visual>();

            // Detaching before attaching keeps each handler subscribed only once. In the
            // constructor the detach has nothing to remove yet.
            DetachEvents();
            AttachEvents();
        }

        /// <summary>
        /// The hovered visual. Setting it also publishes the visual's view model through
        /// SingleShapePartUnderMouse, or null for a visual that is not viewmodeled.
        /// </summary>
        public DrawingVisualBase DrawingVisualUnderMouse
        {
            get => drawingVisualUnderMouse;
            set
            {
                if (drawingVisualUnderMouse == value)
                {
                    return;
                }

                drawingVisualUnderMouse = value;

                var drawingVisualViewModeled = value as DrawingVisualViewModeled;

                SingleShapePartUnderMouse = drawingVisualViewModeled?.SingleShapePartViewModel;
            }
        }

        /// <summary>
        /// The master list of every created visual, shown or hidden. Show methods copy from here
        /// into VisualCollection, and Hide methods remove only from VisualCollection.
        /// </summary>
        public List<Visual> RenderedVisualCollection { get; }

        internal DrawingToolBase CurrentActiveDrawingTool => DrawingToolsController?.CurrentActiveDrawingTool;

        /// <summary>
        /// Null unless DataContext is a TelrozoSingleShapeViewModel. The mouse handlers below
        /// dereference it without a check, so they need that DataContext and an active drawing
        /// tool.
        /// </summary>
        internal DrawingToolsController DrawingToolsController =>
            (DataContext as TelrozoSingleShapeViewModel)?.TelrozoViewViewModelBase.DrawingToolsController;

        internal ScreenTipWithErrorState DrawingVisualToolTip { get; private set; }

        internal VisualCollection VisualCollection { get; private set; }

        /// <summary>
        /// WPF renders and hit-tests children in this order, so a higher index in VisualCollection
        /// draws on top.
        /// </summary>
        protected override int VisualChildrenCount => VisualCollection.Count;

        /// <summary>
        /// Rebuilds every rendered geometry when the factor moves by 0.01 or more. Example: from
        /// 1.0 to 1.02 triggers CreateGeometries on all rendered visuals.
        /// </summary>
        internal double ZoomRescalingFactor
        {
            get => zoomRescalingFactor;
            set
            {
                if (Math.Abs(zoomRescalingFactor - value) < 0.01)
                {
                    return;
                }

                zoomRescalingFactor = value;

                foreach (var item in RenderedVisualCollection.OfType<DrawingVisualBase>())
                {
                    item.CreateGeometries();
                }
            }
        }

        /// <summary>
        /// Only the host for the active size hands keys to the current tool, so several hosts on
        /// screen do not handle the same key twice.
        /// </summary>
        public void HandleKeyboardEvent(object sender, KeyEventArgs keyEventArgs)
        {
            if (IsSingleShapeForActiveSize)
            {
                CurrentActiveDrawingTool?.HandleKeyboardEventInCurrentActionedSingleShapePanel(this, sender, keyEventArgs);
            }
        }

        public void HandleOnPreviewKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            if (IsSingleShapeForActiveSize)
            {
                CurrentActiveDrawingTool?.HandleOnPreviewKeyUpEventInCurrentActionedSingleShapePanel(this, sender, keyEventArgs);
            }
        }

        /// <summary>
        /// The hover state is cleared before the reference is dropped, so the visual does not stay
        /// highlighted. Nulling the reference also nulls SingleShapePartUnderMouse.
        /// </summary>
        internal void ResetHighLightingAndTooltip()
        {
            if (DrawingVisualUnderMouse != null)
            {
                DrawingVisualUnderMouse.DrawingVisualState.IsMouseOver = false;
            }

            DrawingVisualUnderMouse = null;

            DrawingVisualToolTip.IsOpen = false;
            DrawingVisualToolTip.IsErrorState = false;
        }

        /// <summary>
        /// Records the press position through CalculatePositionRelatedToOriginPoint, together with
        /// the host it happened on, in the shared DrawingToolsController.
        /// </summary>
        internal void OnPreviewMouseDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var markPointAbsolutePosition = mouseButtonEventArgs.GetPosition(this);

            DrawingToolsController.MouseButtonActionPositionInCm =
                this.CalculatePositionRelatedToOriginPoint(markPointAbsolutePosition);

            DrawingToolsController.MouseButtonActionTelrozoSingleShapeVisualHost = this;
        }

        internal void OnMouseLeave(object sender, MouseEventArgs e)
        {
            ResetHighLightingAndTooltip();
        }

        internal void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // The host under the mouse is recorded before the Space check, so it stays current
            // even while Space is held.
            DrawingToolsController.TelrozoSingleShapeVisualHostUnderMouse = this;

            // While Space is down, the tool gets no move event and the stored mouse position is
            // not updated.
            if (Keyboard.IsKeyDown(Key.Space))
            {
                return;
            }


            CurrentActiveDrawingTool.OnMouseMove(this, mouseEventArgs);


            var markPointAbsolutePosition = mouseEventArgs.GetPosition(this);

            DrawingToolsController.CurrentMousePositionInCm =
                this.CalculatePositionRelatedToOriginPoint(markPointAbsolutePosition);
        }

        internal void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CurrentActiveDrawingTool.OnMouseLeftButtonDown(this, e);
        }

        internal void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            CurrentActiveDrawingTool.OnMouseLeftButtonUp(this, e);
        }

        internal void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DrawingVisualToolTip.IsOpen = false;

            CurrentActiveDrawingTool.OnMouseRightButtonDown(this, e);
        }

        internal void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // With no context menu, neither the menu nor the tool's right-button-up handler runs.
            var contextMenu = ContextMenu;

            if (contextMenu == null)
            {
                return;
            }

            // Items are cleared every time, so each right-click builds a fresh menu for the visual
            // under the mouse.
            contextMenu.Items.Clear();

            // Empty space, the body contour and the stitch raster share the single shape menu, the
            // startup contour has its own menu, and every other visual lets the active tool build
            // the menu.
            if (DrawingVisualUnderMouse == null || drawingVisualUnderMouse is BodyContour || drawingVisualUnderMouse is StitchRasterContours)
            {
                ContextMenuHelper.CreateSingleShapedContextMenu(this);
            }
            else if (drawingVisualUnderMouse is StartupContour)
            {
                ContextMenuHelper.CreateStartupContourContextMenu(this);
            }
            else
            {
                CurrentActiveDrawingTool.CreateContextMenu(contextMenu as RibbonContextMenu, DrawingVisualUnderMouse);
            }

            // The tool's own right-button-up runs after the menu is built and before the menu
            // opens.
            CurrentActiveDrawingTool.OnMouseRightButtonUp(this, e);

            // A menu is opened only if some builder added items, so an empty menu is never shown.
            if (contextMenu.HasItems)
            {
                contextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Collects every overlap-capable visual whose geometry intersects the given geometry. A
        /// null geometry returns without clearing earlier results.
        /// </summary>
        internal void OverlappedItemsHitTest(Geometry geometry)
        {
            if (geometry == null)
            {
                return;
            }

            zLayerHitResultsList.Clear();

            var testGeometry = geometry.Clone();

            // Clone gives a modifiable copy, so setting Transform leaves the visual's own
            // HitTestGeometry untouched. The copy is shifted by VisualOffsetOfDrawingVisuals, the
            // offset each visual receives in VisualOffsetOfDrawingVisual.
            testGeometry.Transform = new TranslateTransform(VisualOffsetOfDrawingVisuals.X,VisualOffsetOfDrawingVisuals.Y);

            VisualTreeHelper.HitTest(this, ZLayerHitTestFilter,
                ZLayerHitTestResultCallback,
                new GeometryHitTestParameters(testGeometry));
        }

        protected override Visual GetVisualChild(int index)
        {
            return VisualCollection[index];
        }

        /// <summary>
        /// Overlap-capable visuals are tested themselves but not their children. All other visuals,
        /// the host included, are not reported, but their children are still tested.
        /// </summary>
        private HitTestFilterBehavior ZLayerHitTestFilter(DependencyObject potentialhittesttarget)
        {
            if (potentialhittesttarget is ShapeMarkBase || potentialhittesttarget is AdditionalShapeElementBase || potentialhittesttarget is KnittingRangePlacement)
            {
                return HitTestFilterBehavior.ContinueSkipChildren;
            }

            return HitTestFilterBehavior.ContinueSkipSelf;
        }

        /// <summary>
        /// Continue keeps the walk going, so every overlapping visual is collected, not just the
        /// topmost one.
        /// </summary>
        private HitTestResultBehavior ZLayerHitTestResultCallback(HitTestResult result)
        {
            zLayerHitResultsList.Add(result.VisualHit);
            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Hiding removes the rendered visuals of T from VisualCollection. Showing first calls
        /// ZoomChanged on each one, since zoom changes reached only shown visuals, and then places
        /// them by type.
        /// </summary>
        private static void ShowOrHide<T>(TelrozoSingleShapeVisualHost singleShapePanel, bool isVisible)
            where T : DrawingVisualBase
        {
            var visualCollection = singleShapePanel?.VisualCollection;

            if (singleShapePanel?.RenderedVisualCollection == null)
            {
                return;
            }

            var visualsToShowOrHide =
                singleShapePanel.RenderedVisualCollection.OfType<T>().ToList();

            if (visualsToShowOrHide.Any() == false)
            {
                return;
            }

            if (isVisible == false)
            {
                visualCollection.RemoveRange(visualsToShowOrHide);
                return;
            }

            visualsToShowOrHide.ForEach(item => { item.ZoomChanged(); });

            // Knitting ranges go to the bottom one at a time and are skipped when already shown,
            // so repeated shows do not add duplicates.
            if (typeof(T) == typeof(KnittingRangePlacement))
            {
                visualsToShowOrHide.ForEach(item =>
                {
                    if (!visualCollection.Contains(item))
                    {
                        visualCollection.Insert(0, item);
                    }
                });
            }
            else if (typeof(T) == typeof(BackgroundImage))
            {
                // The background image bypasses the generic append and goes through
                // ShowBackgroundImage, which re-checks the flag and inserts at index 0.
                singleShapePanel.ShowBackgroundImage();
            }
            else
            {
                // Any other type is appended at the end, above everything currently shown.
                visualCollection.AddRange(visualsToShowOrHide);
            }
        }

        /// <summary>
        /// Removes only from VisualCollection. The visuals stay in RenderedVisualCollection and can
        /// be shown again without being recreated.
        /// </summary>
        private static void Hide<T>(TelrozoSingleShapeVisualHost singleShapePanel)
            where T : DrawingVisualBase
        {
            var visualCollection = singleShapePanel?.VisualCollection;

            if (singleShapePanel?.RenderedVisualCollection == null)
            {
                return;
            }

            var visualToHide = singleShapePanel.RenderedVisualCollection.OfType<T>().ToList();

            if (!visualToHide.Any())
            {
                return;
            }

            visualCollection.RemoveRange(visualToHide);
        }

        private void AttachEvents()
        {
            Initialized += OnInitialized;
            MouseLeave += OnMouseLeave;
        }

        private void DetachEvents()
        {
            Initialized -= OnInitialized;
            MouseLeave -= OnMouseLeave;
        }

        /// <summary>
        /// Runs once WPF has marked the element initialized, which CreateAllVisuals and the
        /// view-model callbacks require.
        /// </summary>
        private void OnInitialized(object sender, EventArgs e)
        {
            // Writing the field directly skips the setter's geometry rebuild, because no visuals
            // exist yet at this point.
            zoomRescalingFactor = GeometryHelpers.CalcZoomRescalingFactor(Zoom);

            CreateAllVisuals();
            // During RefreshVisualCollection the main lines are added last, so control dimensions
            // find no line to follow there. This call runs once the lines are shown.
            ShowControlDimensions();

            // Only the active-size host refreshes the tool's drawing targets and the single
            // shape's selections after its visuals exist.
            if (IsSingleShapeForActiveSize)
            {
                CurrentActiveDrawingTool.RefreshDrawingTargets();
                this.GetSingleShapeViewModel().RefreshSelections();
            }

        }

        /// <summary>
        /// A full rebuild: it recreates every rendered visual and then rebuilds the shown list from
        /// scratch. Both guards leave the existing lists untouched.
        /// </summary>
        private void CreateAllVisuals()
        {
            if (IsInitialized == false)
            {
                return;
            }

            if (Zoom <= 0)
            {
                return;
            }

            CreateAllRenderedVisuals();
            RefreshVisualCollection();
        }

        /// <summary>
        /// Clears the master list and fills it with one new set of visuals for every bound
        /// property. The single-object creators go through a Concat overload that takes one visual.
        /// </summary>
        private void CreateAllRenderedVisuals()
        {
            RenderedVisualCollection.Clear();

            var visualsToRender = CreateShapeLines(MainShapeLineViewModelsOfAllShapeElements)
                .Concat<DrawingVisualBase>(CreateControlDimensions(ControlDimensionViewModels))
                .Concat(CreateVerticalCenterPoint(VerticalReferencePointViewModel))
                .Concat(CreateMainLinePoints(MainShapeLinePointViewModelsOfAllShapeElements))
                .Concat(CreateGradingPointsGroups(GradingPointsGroupViewModels))
                .Concat(CreateGradingPointsGroupGraspers(GradingPointsGroupViewModels))
                .Concat(CreateLineDependentShapeMarks(LineDependentShapeMarkViewModels))
                .Concat(CreateFreeShapeMarks(FreeShapeMarkViewModels))
                .Concat(CreateGradingDimensions(GradingDimensionViewModels))
                .Concat(CreateKnittingRanges(KnittingRangePlacementViewModels))
                .Concat(CreateOriginMarkPoint(OriginShapeMarkViewModel))
                .Concat(CreateOriginPointSymmetryAxis(OriginPointSymmetryAxisViewModel))
                .Concat(CreateStitchDensityTransitions(StitchDensityTransitionViewModels))
                .Concat(CreateVNeckContours(VNeckContours))
                .Concat(CreateStartupContour(MainShapeLineViewModelsOfStartup))
                .Concat(CreateBodyContour(MainShapeLineViewModelsOfBody))
                .Concat(CreateStitchRasterContours(StitchRasterContours))
                .Concat(CreateOptionalShapeElements(OptionalShapeElementViewModels))
                .Concat(CreateBackgroundImage(BackgroundImageViewModel));

            // ToList runs all the deferred creators once, so RenderedVisualCollection holds the
            // only instances of this pass.
            RenderedVisualCollection.AddRange(visualsToRender.ToList());
        }

        /// <summary>
        /// The order of the calls sets the layering. Bottom inserts and top appends come first,
        /// then the marks and dimensions placed relative to main lines, and ShowZIndexedShapeParts
        /// last, which appends the z-sorted block on top.
        /// </summary>
        private void RefreshVisualCollection()
        {
            VisualCollection.Clear();

            ShowBackgroundImage();
            ShowBodyContour();
            ShowVNeckContours();
            ShowStitchRasterContours();
            ShowStartupContour();
            ShowStitchDensityTransitions();
            ShowVerticalCenterPoint();
            ShowOriginShapeMark();
            ShowOriginPointSymmetryAxis();
            UpdateLineDependentShapeMarksInVisualCollection();
            ShowControlDimensions();
            ShowGradingDimensions();
            ShowGradingPointsGroupsAndGraspers();
            ShowZIndexedShapeParts();
        }
        #endregion creation
    }
}
