/*
 * Contract for the grading view. It exposes its WPF element, a ribbon command for each drawing
 * tool and for arranging and grouping, the selected knitting range key, and getters for
 * stepping-info controls of a fabric piece.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.ITelrozoViews
{
    #region Interface IGradingView

    [Guid("9A2BF789-6C4C-405E-901F-ACD1C4DBD0B4")]
    public interface IGradingView : IViewBase, IMVVMAvailable, ICleanup
    {
        /// <summary>
        /// Root WPF element of the view; a WPF element can have only one parent, so a host must
        /// detach it before placing it elsewhere.
        /// </summary>
        System.Windows.FrameworkElement View { get; }

        /// <summary>
        /// Each drawing tool command switches the active tool; see TelrozoDrawingToolKind for the tool
        /// set.
        /// </summary>
        ActionRibbonCommand PointerDrawingToolCommand { get; }

        /// <summary>
        /// Every command member is getter-only, so callers bind to or execute the view's own
        /// instances and cannot replace them.
        /// </summary>
        ActionRibbonCommand EraserDrawingToolCommand { get; }

        ActionRibbonCommand NewHorizontalDimensionDrawingToolCommand { get; }

        ActionRibbonCommand NewVerticalDimensionDrawingToolCommand { get; }

        ActionRibbonCommand NewVerticalControlDimensionDrawingToolCommand { get; }

        ActionRibbonCommand NewHorizontalControlDimensionDrawingToolCommand { get; }

        /// <summary>
        /// The end point and mark point commands are named after enum aliases such as
        /// SymmetricalEndPoint, which equals NewSymmetricalShapeLinePoint, value 6.
        /// </summary>
        ActionRibbonCommand NewSymmetricalEndPointDrawingToolCommand { get; }

        ActionRibbonCommand NewAsymmetricalEndPointDrawingToolCommand { get; }

        ActionRibbonCommand NewSymmetricalMarkPointDrawingToolCommand { get; }

        ActionRibbonCommand NewAsymmetricalMarkPointDrawingToolCommand { get; }

        /// <summary>
        /// Named after the alias MakeAsymmetricalTool, which carries the value of RemoveSymmetry,
        /// 10.
        /// </summary>
        ActionRibbonCommand MakeAsymmetricalDrawingToolCommand { get; }

        ActionRibbonCommand MakeSymmetricalDrawingToolCommand { get; }

        ActionRibbonCommand MirrorPointsVerticalOnOriginAxisDrawingToolCommand { get; }

        ActionRibbonCommand MirrorPointsHorizontalOnAnyPointAxisDrawingToolCommand { get; }

        ActionRibbonCommand MirrorPointsVerticalOnAnyPointAxisDrawingToolCommand { get; }

        ActionRibbonCommand JoinPointsHorizontalDrawingToolCommand { get; }

        ActionRibbonCommand JoinPointsVerticalDrawingToolCommand { get; }

        ActionRibbonCommand RemoveJoinOfPointsDrawingToolCommand { get; }

        ActionRibbonCommand CombineFabricPiecesDrawingToolCommand { get; }

        ActionRibbonCommand CopyPropertiesDrawingToolCommand { get; }

        ActionRibbonCommand CopyDimensionDrawingToolCommand { get; }

        ActionRibbonCommand NewKnittingRangeDrawingToolCommand { get; }

        ActionRibbonCommand RefreshCommand { get; }

        /// <summary>
        /// The four arrange commands concern the stacking order of objects in the view.
        /// </summary>
        ActionRibbonCommand ArrangeObjectBringToFrontCommand { get; }

        ActionRibbonCommand ArrangeObjectBringForwardCommand { get; }

        ActionRibbonCommand ArrangeObjectSendToBackCommand { get; }

        ActionRibbonCommand ArrangeObjectSendBackwardCommand { get; }
        
        /// <summary>
        /// Only read-write member of the view; the knitting range key is a Key16, set from outside
        /// as well as read.
        /// </summary>
        Key16 SelectedKnittingRangeKey { get; set; }

        ActionRibbonCommand GroupGradingPointsDrawingToolCommand { get; }

        ActionRibbonCommand AddGradingPointsToGroupDrawingToolCommand { get; }

        ActionRibbonCommand RemoveGradingPointsFromGroupsDrawingToolCommand { get; }


        /// <summary>
        /// Each of the five stepping-info getters returns one WPF element for one section of the
        /// given fabric piece's active size: contour, start, knitting range, free shape marks or
        /// summary.
        /// </summary>
        System.Windows.FrameworkElement GetSteppingInfoActiveSizeContourControl(ViewModelFactory.ITableItemFabricPieceViewModel tableItemFabricPieceViewModel);

        System.Windows.FrameworkElement GetSteppingInfoActiveSizeStartControl(ViewModelFactory.ITableItemFabricPieceViewModel tableItemFabricPieceViewModel);
        
        System.Windows.FrameworkElement GetSteppingInfoActiveSizeKnittingRangeControl(ViewModelFactory.ITableItemFabricPieceViewModel tableItemFabricPieceViewModel);

        System.Windows.FrameworkElement GetSteppingInfoActiveSizeFreeShapeMarksControl(ViewModelFactory.ITableItemFabricPieceViewModel tableItemFabricPieceViewModel);

        System.Windows.FrameworkElement GetSteppingInfoActiveSizeSummaryControl(ViewModelFactory.ITableItemFabricPieceViewModel tableItemFabricPieceViewModel);

        /// <summary>
        /// Aktualisiert alle Ansichten die auf diesem Fenster vorhanden sind.
        /// </summary>
        void UpdateView();
	}

	#endregion Interface IGradingView
}
