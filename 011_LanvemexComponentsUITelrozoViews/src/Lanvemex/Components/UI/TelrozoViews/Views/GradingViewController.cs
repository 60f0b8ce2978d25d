/*
 * Gives a host access to a grading view through IGradingView by pairing one GradingView with one
 * GradingViewViewModel. Both are created together in the constructor and kept for the controller's
 * lifetime. Almost every command property forwards to the view model, so the host and the view's
 * bindings share the same command objects. Init must be given shape data before the view has
 * content: it stores the data and rebuilds the view model's mixed items, and UpdateView repeats
 * that rebuild later. Each stepping-info method builds a fresh control and binds it to a
 * sub-view-model of the matching fabric piece's active single shape.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.TelrozoViews.Views.SteppingInfoControls;
using Lanvemex.Components.UI.ITelrozoViews;
using Lanvemex.Components.ViewModelFactory;
using TelrozoFabricPieceViewModel=Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece.TelrozoFabricPieceViewModel;

namespace Lanvemex.Components.UI.TelrozoViews.Views
{
    /// <summary>
    /// GradingViewController Viewcontroller
    /// </summary>
    public class GradingViewController : IGradingView
    {
        /// <summary>
        /// Set once in the constructor; View returns this same instance every time it is read.
        /// </summary>
        private readonly GradingView gradingView;
        private readonly GradingViewViewModel gradingViewViewModel;


        /// <summary>
        ///     Default constructor
        /// </summary>
        public GradingViewController()
        {
            gradingViewViewModel = new GradingViewViewModel();
            // The DataContext is assigned as the view is created, so its XAML bindings resolve
            // against this view model before the host shows it.
            gradingView = new GradingView {DataContext = gradingViewViewModel};
        }

        /// <summary>
        /// The same instance that serves as the view's DataContext.
        /// </summary>
        public IViewModelBase ViewModel
        {
            get { return gradingViewViewModel; }
        }

        public ActionRibbonCommand RepositionFabricPiecesCommand
        {
            get { return gradingViewViewModel.RepositionFabricPiecesCommand; }
        }

        /// <summary>
        /// Each read builds a new control bound to the first fabric piece in MixedItems, whichever
        /// piece that is. When no piece exists, DataContext stays unset, so the control inherits
        /// one from its parent once it is placed in a tree.
        /// </summary>
        public FrameworkElement SteppingInfoActiveSizeSummaryControl 
        {
            get 
            {
                SteppingInfoSummaryControl control = new SteppingInfoSummaryControl();
                // OfType skips mixed items of other types; FirstOrDefault yields null when no
                // fabric piece is present.
                TelrozoFabricPieceViewModel vm = gradingViewViewModel.MixedItems.OfType<TelrozoFabricPieceViewModel>().FirstOrDefault();
                if(vm != null)
                {
                    // The summary view model is bound as it is; unlike the per-piece overload
                    // below, this getter leaves its IsReadOnly flag unchanged.
                    control.DataContext = vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoSummaryViewModel;
                }

                return control;
        
            }
        }

        /// <summary>
        /// Returns ShapeData as held by the view model; before the first successful Init that is
        /// whatever the view model starts with.
        /// </summary>
        public IDataContract Data
        {
            get { return gradingViewViewModel.ShapeData; }
        }

        public void Init(IDataContract data)
        {
            // "as" yields null both for a null argument and for data that is not IShapeData, and
            // both cases go to the error branch.
            var gradableData = data as Lanvemex.Components.Data.PatternData.Shape.IShapeData;

            if (gradableData == null)
            {
                // The error is only traced and the method returns. The previous ShapeData and
                // mixed items stay as they were, and the caller gets no failure signal.
                Trace.TraceError("Wrong data type in GradingView");
                return;
            }

            gradingViewViewModel.ShapeData = gradableData;
            // The items are rebuilt on every successful Init, even when the same data object is
            // passed again.
            gradingViewViewModel.UpdateMixedItems();
        }

        public FrameworkElement View
        {
            get { return gradingView; }
        }

        /// <summary>
        /// Plain stored value: the controller itself never reads it, so it holds whatever the host
        /// assigns.
        /// </summary>
        public ViewType ViewType { get; set; }

        public void CenterView(Key32 rowId, int needleIndex)
        {
            //not used in telrozo Gradingview
        }

        /// <summary>
        /// Returns false for any row and needle, so callers never treat a position as visible in
        /// this view.
        /// </summary>
        public bool IsPositionVisible(Key32 rowId, int needleIndex)
        {
            return false;
        }

        /// <summary>
        /// Delegates only to the view model; the view and its DataContext stay attached, and the
        /// controller's fields are not cleared.
        /// </summary>
        public void Cleanup()
        {
            gradingViewViewModel.Cleanup();
        }

        /// <summary>
        /// These properties read the view model's property on each access. If the view model
        /// replaces a command object, the next read returns the new one.
        /// </summary>
        public ActionRibbonCommand PointerDrawingToolCommand
        {
            get{return gradingViewViewModel.PointerDrawingToolCommand;}
        }

        public ActionRibbonCommand EraserDrawingToolCommand
        {
            get { return gradingViewViewModel.EraserDrawingToolCommand; }
        }

        public ActionRibbonCommand NewHorizontalDimensionDrawingToolCommand
        {
            get { return gradingViewViewModel.NewHorizontalDimensionDrawingToolCommand; }
        }

        public ActionRibbonCommand NewVerticalDimensionDrawingToolCommand
        {
            get { return gradingViewViewModel.NewVerticalDimensionDrawingToolCommand; }
        }

        public ActionRibbonCommand NewVerticalControlDimensionDrawingToolCommand
        {
            get { return gradingViewViewModel.NewVerticalControlDimensionDrawingToolCommand; }
        }

        public ActionRibbonCommand NewHorizontalControlDimensionDrawingToolCommand
        {
            get { return gradingViewViewModel.NewHorizontalControlDimensionDrawingToolCommand; }
        }

        public ActionRibbonCommand NewSymmetricalEndPointDrawingToolCommand
        {
            get { return gradingViewViewModel.NewSymmetricalEndPointDrawingToolCommand; }
        }

        public ActionRibbonCommand NewAsymmetricalEndPointDrawingToolCommand
        {
            get { return gradingViewViewModel.NewAsymmetricalEndPointDrawingToolCommand; }
        }

        public ActionRibbonCommand NewSymmetricalMarkPointDrawingToolCommand
        {
            get { return gradingViewViewModel.NewSymmetricalMarkPointDrawingToolCommand; }

        }

        public ActionRibbonCommand NewAsymmetricalMarkPointDrawingToolCommand
        {
            get { return gradingViewViewModel.NewAsymmetricalMarkPointDrawingToolCommand; }
        }

        public ActionRibbonCommand MakeSymmetricalDrawingToolCommand
        {
            get { return gradingViewViewModel.MakeSymmetricalDrawingToolCommand; }
        }

        public ActionRibbonCommand MakeAsymmetricalDrawingToolCommand
        {
            get { return gradingViewViewModel.MakeAsymmetricalDrawingToolCommand; }
        }

        public ActionRibbonCommand MirrorPointsVerticalOnOriginAxisDrawingToolCommand
        {
            get { return gradingViewViewModel.MirrorPointsVerticalOnOriginAxisDrawingToolCommand; }
        }

        public ActionRibbonCommand MirrorPointsHorizontalOnAnyPointAxisDrawingToolCommand
        {
            get { return gradingViewViewModel.MirrorPointsHorizontalOnAnyAnyPointAxisDrawingToolCommand; }
        }

        public ActionRibbonCommand MirrorPointsVerticalOnAnyPointAxisDrawingToolCommand
        {
            get { return gradingViewViewModel.MirrorPointsVerticalOnAnyPointAxisDrawingToolCommand; }
        }

        public ActionRibbonCommand JoinPointsHorizontalDrawingToolCommand
        {
            get { return gradingViewViewModel.JoinPointsHorizontalDrawingToolCommand; }
        }

        public ActionRibbonCommand JoinPointsVerticalDrawingToolCommand
        {
            get { return gradingViewViewModel.JoinPointsVerticalDrawingToolCommand; }
        }

        public ActionRibbonCommand RemoveJoinOfPointsDrawingToolCommand
        {
            get { return gradingViewViewModel.RemoveJoinOfPointsDrawingToolCommand; }
        }

        public ActionRibbonCommand CombineFabricPiecesDrawingToolCommand
        {
            get { return gradingViewViewModel.CombineFabricPiecesDrawingToolCommand; }
        }

        public ActionRibbonCommand CopyPropertiesDrawingToolCommand
        {
            get { return gradingViewViewModel.CopyPropertiesDrawingToolCommand; }
        }

        public ActionRibbonCommand CopyDimensionDrawingToolCommand
        {
            get { return gradingViewViewModel.CopyDimensionDrawingToolCommand; }
        }

   
        /// <summary>
        /// Exposed under the knitting-range name, but it forwards the view model's
        /// NewKnittingAreaDrawingToolCommand.
        /// </summary>
        public ActionRibbonCommand NewKnittingRangeDrawingToolCommand
        {
            get { return gradingViewViewModel.NewKnittingAreaDrawingToolCommand; }
        }


        public ActionRibbonCommand RefreshCommand
        {
            get { return gradingViewViewModel.RefreshCommand; }
        }

        public ActionRibbonCommand ArrangeObjectBringToFrontCommand
        {
            get { return gradingViewViewModel.ArrangeObjectBringToFrontCommand; }
        }

        public ActionRibbonCommand ArrangeObjectBringForwardCommand
        {
            get { return gradingViewViewModel.ArrangeObjectBringForwardCommand; }
        }

        public ActionRibbonCommand ArrangeObjectSendToBackCommand
        {
            get { return gradingViewViewModel.ArrangeObjectSendToBackCommand; }
        }

        public ActionRibbonCommand ArrangeObjectSendBackwardCommand
        {
            get { return gradingViewViewModel.ArrangeObjectSendBackwardCommand; }
        }

        #region Grading Points Drawing

        public ActionRibbonCommand GroupGradingPointsDrawingToolCommand
        {
            get { return gradingViewViewModel.GroupGradingPointsDrawingToolCommand; }
        }

        public ActionRibbonCommand AddGradingPointsToGroupDrawingToolCommand
        {
            get { return gradingViewViewModel.AddGradingPointsToGroupDrawingToolCommand; }
        }

        public ActionRibbonCommand RemoveGradingPointsFromGroupsDrawingToolCommand
        {
            get { return gradingViewViewModel.RemoveGradingPointsFromGroupsDrawingToolCommand; }
        }

        #endregion Grading Points Drawing

        /// <summary>
        /// The setter compares first, so assigning the key already selected never reaches the view
        /// model's setter or anything that setter triggers.
        /// </summary>
        public Key16 SelectedKnittingRangeKey
        {
            get { return gradingViewViewModel.SelectedKnittingRangeKey; }
            set
            {
                if(gradingViewViewModel.SelectedKnittingRangeKey.Equals(value)) return;
                gradingViewViewModel.SelectedKnittingRangeKey = value;
            }
        }


        /// <summary>
        /// Like the three methods after it, this finds the fabric piece whose
        /// TableItemFabricPieceViewModel equals the argument and binds a new control to one of its
        /// active shape's stepping-info view models. With no match, including a null argument, the
        /// control comes back without a DataContext.
        /// </summary>
        public FrameworkElement GetSteppingInfoActiveSizeContourControl(ITableItemFabricPieceViewModel tableItemFabricPieceViewModel)
        {
            SteppingInfoHeaderContourControl control = new SteppingInfoHeaderContourControl();
            TelrozoFabricPieceViewModel vm = gradingViewViewModel.MixedItems.OfType<TelrozoFabricPieceViewModel>().FirstOrDefault(c=>c.TableItemFabricPieceViewModel.Equals(tableItemFabricPieceViewModel));
            if (vm != null)
            {
                // IsReadOnly is set on the object the property returns before binding and is not
                // reset here. Any other view of that same object sees it as read-only from then
                // on.
                vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoContourItemsViewModel.IsReadOnly = true;
                control.DataContext = vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoContourItemsViewModel;
            }

            return control;
        }

        /// <summary>
        /// Same lookup as the contour method; binds the start-of-stepping view model in read-only
        /// mode.
        /// </summary>
        public FrameworkElement GetSteppingInfoActiveSizeStartControl(ITableItemFabricPieceViewModel tableItemFabricPieceViewModel)
        {
            SteppingInfoStartControl control = new SteppingInfoStartControl();
            TelrozoFabricPieceViewModel vm = gradingViewViewModel.MixedItems.OfType<TelrozoFabricPieceViewModel>().FirstOrDefault(c => c.TableItemFabricPieceViewModel.Equals(tableItemFabricPieceViewModel));
            if (vm != null)
            {
                vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoStartViewModel.IsReadOnly = true;
                control.DataContext = vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoStartViewModel;
            }

            return control;
        }

        /// <summary>
        /// Same lookup; binds the knitting-range placements view model in read-only mode.
        /// </summary>
        public FrameworkElement GetSteppingInfoActiveSizeKnittingRangeControl(ITableItemFabricPieceViewModel tableItemFabricPieceViewModel)
        {
            SteppingInfoKnittingRangeControl control = new SteppingInfoKnittingRangeControl();
            TelrozoFabricPieceViewModel vm = gradingViewViewModel.MixedItems.OfType<TelrozoFabricPieceViewModel>().FirstOrDefault(c => c.TableItemFabricPieceViewModel.Equals(tableItemFabricPieceViewModel));
            if (vm != null)
            {
                vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoKnittingRangePlacementsViewModel.IsReadOnly = true;
                control.DataContext = vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoKnittingRangePlacementsViewModel;
            }
        
            return control;
        }

        /// <summary>
        /// Same lookup; binds the shape-marks view model in read-only mode.
        /// </summary>
        public FrameworkElement GetSteppingInfoActiveSizeFreeShapeMarksControl(ITableItemFabricPieceViewModel tableItemFabricPieceViewModel)
        {
            SteppingInfoFreeShapeMarksControl control = new SteppingInfoFreeShapeMarksControl();
            TelrozoFabricPieceViewModel vm = gradingViewViewModel.MixedItems.OfType<TelrozoFabricPieceViewModel>().FirstOrDefault(c => c.TableItemFabricPieceViewModel.Equals(tableItemFabricPieceViewModel));
            if (vm != null)
            {
                vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoShapeMarksViewModel.IsReadOnly = true;
                control.DataContext = vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoShapeMarksViewModel;
            }

            return control;
        }

        /// <summary>
        /// Per-piece version of the summary property: the piece is chosen by matching the argument
        /// rather than by taking the first, and the summary is marked read-only.
        /// </summary>
        public FrameworkElement GetSteppingInfoActiveSizeSummaryControl(ITableItemFabricPieceViewModel tableItemFabricPieceViewModel)
        {
            SteppingInfoSummaryControl control = new SteppingInfoSummaryControl();
            TelrozoFabricPieceViewModel vm = gradingViewViewModel.MixedItems.OfType<TelrozoFabricPieceViewModel>().FirstOrDefault(c => c.TableItemFabricPieceViewModel.Equals(tableItemFabricPieceViewModel));
            if (vm != null)
            {
                vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoSummaryViewModel.IsReadOnly = true;
                control.DataContext = vm.ActiveTelrozoSingleShapeViewModel.SteppingInfoSummaryViewModel;
            }

            return control;
        }

        /// <summary>
        /// Rebuilds the mixed items from the current ShapeData without new data. Controls returned
        /// earlier keep the sub-view-models they were bound to.
        /// </summary>
        public void UpdateView()
        {
            gradingViewViewModel.UpdateMixedItems();
        }

    }
}
