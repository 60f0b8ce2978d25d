/*
 * Keeps one drawing tool per tool kind, tracks which kind is active, and routes the view's key
 * presses and mouse position into that state. Setting CurrentActiveDrawingToolKind runs one fixed
 * sequence. It creates the new tool if needed, resets the previous tool, configures the new one
 * (orientation, symmetry, zoom, target highlighting), and then copies its cursor to the view
 * model. Tools are created lazily by SetDrawingTool and cached in a dictionary.
 * Horizontal/vertical and inside/outside pairs share one cached instance, so moving within a pair
 * only flips a flag on the same tool and can keep its in-progress state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ActiproSoftware.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    public class DrawingToolsController
    {
        /// <summary>
        /// Cache of tool instances keyed by kind. Two keys can hold the same instance when
        /// UseOppositeDrawingTool links a paired kind to an existing tool, so resetting one key's
        /// tool also affects its partner.
        /// </summary>
        private readonly Dictionary<TelrozoDrawingToolKind, DrawingToolBase> drawingTools = new Dictionary<TelrozoDrawingToolKind, DrawingToolBase>();

        /// <summary>
        /// Starts at None, so the first real change treats the pointer tool as the previous tool.
        /// </summary>
        private TelrozoDrawingToolKind currentActiveDrawingToolKind = TelrozoDrawingToolKind.None;

        private Point currentMousePositionInCm;

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingToolsController" /> class. 
        /// </summary>
        /// <param name="telrozoViewViewModelBase">The points view model base.</param>
        public DrawingToolsController(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            this.TelrozoViewViewModelBase = telrozoViewViewModelBase;
        }

        #region Public properties

        /// <summary>
        /// Gets the current drawing tool which is active.
        /// </summary>
        internal DrawingToolBase CurrentActiveDrawingTool
        {
            get
            {
                // Goes through SetDrawingTool rather than the dictionary, so reading this property
                // creates the tool for the current kind if it is not cached yet.
                return this.SetDrawingTool(this.CurrentActiveDrawingToolKind);
            }
        }

        /// <summary>
        /// Gets or sets the kind of the current drawing tool.
        /// </summary>
        internal TelrozoDrawingToolKind CurrentActiveDrawingToolKind
        {
            get
            {
                return this.currentActiveDrawingToolKind;
            }

            set
            {
                // Re-selecting the same kind is ignored, so the tool is neither reset nor
                // re-initialised and an in-progress operation survives.
                if (this.currentActiveDrawingToolKind == value)
                {
                    return;
                }

                // The field is updated before the change handler runs, because the handler and the
                // tools it calls read CurrentActiveDrawingTool, which must already return the new
                // tool.
                var previousDrawingToolKind = this.currentActiveDrawingToolKind;
                this.currentActiveDrawingToolKind = value;
                this.CurrentDrawingToolKindChanged(previousDrawingToolKind, value);

                // Makes WPF re-query CanExecute on all commands, so command buttons and menu
                // states that depend on the active tool update right away instead of waiting for
                // the next input event.
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// The view model every tool created here is constructed with; it also receives the cursor,
        /// notification messages and mouse info updates.
        /// </summary>
        internal TelrozoViewViewModelBase TelrozoViewViewModelBase { get; }

        /// <summary>
        /// Delegates to the active tool, so the flag is stored per tool instance and may differ
        /// after switching kinds; paired kinds share it because they share an instance.
        /// </summary>
        internal bool IsMultiAction
        {
            get => this.CurrentActiveDrawingTool.IsMultiAction;
            set
            {
                // Writes only when the value differs, so the tool's setter does not run for a
                // no-op assignment.
                if (this.CurrentActiveDrawingTool.IsMultiAction != value)
                {
                    this.CurrentActiveDrawingTool.IsMultiAction = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the mouse button action position in cm.
        /// </summary>
        internal Point MouseButtonActionPositionInCm { get; set; }

        /// <summary>
        /// Gets or sets the telrozo single shape visual host under mouse for mouse button action.
        /// </summary>
        internal TelrozoSingleShapeVisualHost MouseButtonActionTelrozoSingleShapeVisualHost { get; set; }

        /// <summary>Gets the current mouse position in CM.</summary>
        /// <value>The current mouse position in CM.</value>
        internal Point CurrentMousePositionInCm
        {
            get
            {
                return this.currentMousePositionInCm;
            }

            set
            {
                // Skips unchanged positions so the mouse position info in the view model is
                // refreshed only on real movement.
                if (this.currentMousePositionInCm == value)
                {
                    return;
                }

                this.currentMousePositionInCm = value;
                this.TelrozoViewViewModelBase.UpdateMousePositionInfo();
            }
        }

        /// <summary>
        /// Gets or sets the telrozo single shape visual host under mouse.
        /// </summary>
        internal TelrozoSingleShapeVisualHost TelrozoSingleShapeVisualHostUnderMouse { get; set; }

        #endregion
        #region Public methods

        /// <summary>
        /// Gets the opposite orientated drawing tool kind.
        /// </summary>
        /// <param name="originalDrawingToolKind">Kind of the drawing tool.</param>
        /// <returns>
        /// The opposite orientated drawing tool.
        /// </returns>
        public TelrozoDrawingToolKind GetOppositeOrientatedDrawingToolKind(TelrozoDrawingToolKind originalDrawingToolKind)
        {
            // Maps each kind in an inside/outside or horizontal/vertical pair to its partner; for
            // example, StandardVerticalDimension yields StandardHorizontalDimension. Any unpaired
            // kind, such as Eraser, maps to itself, and UseOppositeDrawingTool relies on that to
            // find the shared instance.
            switch (originalDrawingToolKind)
            {
                case TelrozoDrawingToolKind.PlacePointInsertedShapeInsideFabric:
                    return TelrozoDrawingToolKind.PlacePointInsertedShapeOutsideFabric;
                case TelrozoDrawingToolKind.PlacePointInsertedShapeOutsideFabric:
                    return TelrozoDrawingToolKind.PlacePointInsertedShapeInsideFabric;
                case TelrozoDrawingToolKind.PlaceShapeMarkInsertedShapeInsideFabric:
                    return TelrozoDrawingToolKind.PlaceShapeMarkInsertedShapeOutsideFabric;
                case TelrozoDrawingToolKind.PlaceShapeMarkInsertedShapeOutsideFabric:
                    return TelrozoDrawingToolKind.PlaceShapeMarkInsertedShapeInsideFabric;
                case TelrozoDrawingToolKind.StandardHorizontalDimension:
                    return TelrozoDrawingToolKind.StandardVerticalDimension;
                case TelrozoDrawingToolKind.StandardVerticalDimension:
                    return TelrozoDrawingToolKind.StandardHorizontalDimension;
                case TelrozoDrawingToolKind.ExtendedHorizontalDimension:
                    return TelrozoDrawingToolKind.ExtendedVerticalDimension;
                case TelrozoDrawingToolKind.ExtendedVerticalDimension:
                    return TelrozoDrawingToolKind.ExtendedHorizontalDimension;
                default:
                    return originalDrawingToolKind;
            }
        }

        /// <summary>
        /// This method should not be called when a drawing tool is selected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="keyEventArgs">The <see cref="KeyEventArgs"/> instance containing the event data. Wanted key input is handled.</param>
        public void OnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Key shortcuts are ignored while the active tool is in the middle of an operation, so
            // Escape or Delete cannot interfere with a half-placed element.
            if (this.CurrentActiveDrawingTool.IsActive)
            {
                return;
            }

            switch (keyEventArgs.Key)
            {
                case Key.Escape:
                    // Escape goes back to the pointer tool through the property setter, so the
                    // previous tool is reset and the cursor updated.
                    this.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.None;
                    break;

                case Key.Delete:
                    // Collects, across every fabric piece whose shape is shown and used, the
                    // single shape parts that are both selected and visible in its active shape;
                    // hidden pieces contribute nothing.
                    var selectedAndVisibleSingleShapePartViewModels = this.TelrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                        .Where(item => item.TableItemFabricPieceViewModel.IsShowAndUseShape)
                        .Select(c => c.ActiveTelrozoSingleShapeViewModel)
                        .SelectMany(Helpers.SingleShapeHelper.GetCurrentSelectedAndVisibleSingleShapePartViewModels)
                        .ToList();

                    // Selected shape parts take priority. Only when none exist does Delete fall
                    // through to deleting the fabric piece and the reference image through their
                    // commands, so one key press never deletes parts and pieces together.
                    if (selectedAndVisibleSingleShapePartViewModels.Any())
                    {
                        selectedAndVisibleSingleShapePartViewModels.DeleteSingleShapeParts();
                    }
                    else
                    {
                        this.TelrozoViewViewModelBase.DeleteFabricPieceCommand.ActionHandler();
                        this.TelrozoViewViewModelBase.DeleteReferenceImageCommand.ActionHandler();
                    }

                    break;
                // show or hide grading dimension
                case Key.D:
                    // Only a bare D toggles the grading dimension display, leaving combinations
                    // such as Ctrl+D free for other handlers.
                    if (Keyboard.Modifiers.Equals(ModifierKeys.None))
                    {
                        this.TelrozoViewViewModelBase.IsGradingDimensionVisible = !this.TelrozoViewViewModelBase.IsGradingDimensionVisible;
                    }

                    break;
                // Default input for German keyboard layer
                case Key.Oem102:
                    // Switches to the standard horizontal dimension tool only when no dimension
                    // tool of either family is active, so pressing the key again does not replace
                    // an already chosen dimension orientation or reset it.
                    if (this.currentActiveDrawingToolKind != TelrozoDrawingToolKind.StandardHorizontalDimension 
                        && this.currentActiveDrawingToolKind != TelrozoDrawingToolKind.StandardVerticalDimension
                        && this.currentActiveDrawingToolKind != TelrozoDrawingToolKind.ExtendedHorizontalDimension
                        && this.currentActiveDrawingToolKind != TelrozoDrawingToolKind.ExtendedVerticalDimension)
                    {
                        this.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.StandardHorizontalDimension;
                    }

                    break;
            }
        }

        #endregion
        #region Internal methods

        /// <summary>
        /// Called when the current drawing tool kind has changed.
        /// </summary>
        /// <param name="previousDrawingToolKind">Previous kind of the drawing tool.</param>
        /// <param name="newDrawingToolKind">New kind of the drawing tool.</param>
        internal void CurrentDrawingToolKindChanged(TelrozoDrawingToolKind previousDrawingToolKind, TelrozoDrawingToolKind newDrawingToolKind)
        {
            // By now the field already holds the new kind, so this checks whether the new tool
            // exists and creates it if not. InitNewSelectedDrawingTool reads the dictionary
            // directly and needs the entry present.
            if (!this.drawingTools.ContainsKey(this.CurrentActiveDrawingToolKind))
            {
                this.SetDrawingTool(newDrawingToolKind);
            }

            // The previous tool is reset before the new one is set up. For shared instances, for
            // example a place-point inside/outside pair, the reset happens first and the new
            // orientation flag is applied after it.
            this.ResetPreviousDrawingTool(previousDrawingToolKind, newDrawingToolKind);
            this.InitNewSelectedDrawingTool(previousDrawingToolKind, newDrawingToolKind);

            // The cursor is taken after initialisation, from the tool that is now active.
            this.TelrozoViewViewModelBase.DrawingToolCursor = this.CurrentActiveDrawingTool.Cursor;
        }

        /// <summary>
        /// Sets the drawing tool as an concrete type.
        /// </summary>
        /// <param name="drawingToolKind">Kind of the drawing tool.</param>
        /// <returns>Current drawing tool.</returns>
        internal DrawingToolBase SetDrawingTool(TelrozoDrawingToolKind drawingToolKind)
        {
            // Cached tools are returned as they are. Only the first request for a kind reaches the
            // switch below.
            if (this.drawingTools.TryGetValue(drawingToolKind, out var getDrawingToolBase))
            {
                return getDrawingToolBase;
            }

            // Each case stores a new tool under the requested key. For paired kinds,
            // UseOppositeDrawingTool first tries to reuse the partner's instance, so both
            // orientations end up sharing one tool.
            switch (drawingToolKind)
            {
                case TelrozoDrawingToolKind.None:
                    // The None kind maps to the pointer tool, so "no drawing tool" still has a
                    // tool object with a cursor and Reset.
                    this.drawingTools[drawingToolKind] = new PointerDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.PlacePointInsertedShapeOutsideFabric:
                case TelrozoDrawingToolKind.PlacePointInsertedShapeInsideFabric:
                    // For example, with PlacePointInsertedShapeInsideFabric already cached, asking
                    // for the outside kind stores that same instance under the outside key and
                    // returns true. Creation is then skipped, and the lookup after the switch
                    // returns the shared tool.
                    if (!this.UseOppositeDrawingTool(drawingToolKind))
                    {
                        this.drawingTools[drawingToolKind] = new NewShapeLinePointDrawingTool(this.TelrozoViewViewModelBase);
                    }

                    break;
                case TelrozoDrawingToolKind.PlaceShapeMarkInsertedShapeOutsideFabric:
                case TelrozoDrawingToolKind.PlaceShapeMarkInsertedShapeInsideFabric:
                    if (!this.UseOppositeDrawingTool(drawingToolKind))
                    {
                        this.drawingTools[drawingToolKind] = new NewShapeMarkPointDrawingTool(this.TelrozoViewViewModelBase);
                    }

                    break;
                case TelrozoDrawingToolKind.StandardHorizontalDimension:
                case TelrozoDrawingToolKind.StandardVerticalDimension:
                    if (!this.UseOppositeDrawingTool(drawingToolKind))
                    {
                        this.drawingTools[drawingToolKind] = new NewGradingDimensionDrawingTool(this.TelrozoViewViewModelBase);
                    }

                    break;
                case TelrozoDrawingToolKind.ExtendedHorizontalDimension:
                case TelrozoDrawingToolKind.ExtendedVerticalDimension:
                    if (!this.UseOppositeDrawingTool(drawingToolKind))
                    {
                        // Unlike the other cases, this one returns the new instance straight from
                        // the assignment; the result is the same as going through the lookup after
                        // the switch.
                        return this.drawingTools[drawingToolKind] = new NewControlDimensionDrawingTool(this.TelrozoViewViewModelBase);
                    }

                    break;
                case TelrozoDrawingToolKind.NewKnittingRange:
                    this.drawingTools[drawingToolKind] = new NewKnittingRangeDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.MakeSymmetrical:
                    this.drawingTools[drawingToolKind] = new MakeSymmetricalDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.RemoveSymmetry:
                    this.drawingTools[drawingToolKind] = new RemoveSymmetryDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.MirrorPointSymmetricalVertical:
                    this.drawingTools[drawingToolKind] = new MirrorPointsVerticalOnOriginAxisDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.MirrorPointHorizontal:
                case TelrozoDrawingToolKind.MirrorPointVertical:
                    // Both mirror orientations get their own instance here, since these kinds are
                    // not linked by UseOppositeDrawingTool. InitNewSelectedDrawingTool sets
                    // IsHorizontal to tell them apart.
                    this.drawingTools[drawingToolKind] = new MirrorPointsOnAnyPointAxisDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.JoinOfPointsHorizontal:
                case TelrozoDrawingToolKind.JoinOfPointsVertical:
                    // Join horizontal and vertical likewise each get a separate instance,
                    // distinguished only by the IsHorizontal flag set during initialisation.
                    this.drawingTools[drawingToolKind] = new JoinPointsDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.RemoveJoinOfPoints:
                    this.drawingTools[drawingToolKind] = new RemoveJoinOfPointsDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.CopyDimension:
                    this.drawingTools[drawingToolKind] = new CopyGradingDimensionDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.CopyProperties:
                    this.drawingTools[drawingToolKind] = new CopyPropertiesDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.Eraser:
                    this.drawingTools[drawingToolKind] = new EraserDrawingTool(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.CombineFabricPieces:
                    this.drawingTools[drawingToolKind] = new CombineFabricPiecesDrawingTool(this.TelrozoViewViewModelBase);
                    break;
            }

            // Indexes rather than using TryGetValue, so this assumes the switch above stored an
            // entry for the kind.
            return this.drawingTools[drawingToolKind];
        }

        /// <summary>
        /// Inits the new selected drawing tool.
        /// </summary>
        /// <param name="previousDrawingToolKind">Previous kind of the drawing tool.</param>
        /// <param name="newDrawingToolKind">New kind of the drawing tool.</param>
        private void InitNewSelectedDrawingTool(TelrozoDrawingToolKind previousDrawingToolKind, TelrozoDrawingToolKind newDrawingToolKind)
        {
            // Uses the dictionary directly. CurrentDrawingToolKindChanged ensures the entry exists
            // before this call.
            var currentDrawingTool = this.drawingTools[newDrawingToolKind];
            // Each newly selected tool receives the view's current zoom, because a cached tool may
            // have been created or last used at a different zoom.
            currentDrawingTool.ZoomValue = this.TelrozoViewViewModelBase.Zoom;

            switch (newDrawingToolKind)
            {
                case TelrozoDrawingToolKind.PlacePointInsertedShapeInsideFabric:
                    if (currentDrawingTool is NewShapeLinePointDrawingTool newShapeLinePointDrawingTool)
                    {
                        newShapeLinePointDrawingTool.IsSymmetrical = true;
                        // The inside-fabric variant sets IsSymmetrical to true before the endpoint
                        // targets are identified, since target identification takes that flag as
                        // input.
                        DrawingTargetsHelper.IdentifyTargetsForNewEndPoint(this.TelrozoViewViewModelBase, newShapeLinePointDrawingTool.IsSymmetrical);
                    }

                    break;
                case TelrozoDrawingToolKind.PlacePointInsertedShapeOutsideFabric:
                    if (currentDrawingTool is NewShapeLinePointDrawingTool shapeLinePointDrawingTool)
                    {
                        shapeLinePointDrawingTool.IsSymmetrical = false;
                        DrawingTargetsHelper.IdentifyTargetsForNewEndPoint(this.TelrozoViewViewModelBase, shapeLinePointDrawingTool.IsSymmetrical);
                    }

                    break;
                case TelrozoDrawingToolKind.PlaceShapeMarkInsertedShapeInsideFabric:
                    if (currentDrawingTool is NewShapeMarkPointDrawingTool newShapeMarkPointDrawingTool)
                    {
                        newShapeMarkPointDrawingTool.IsSymmetrical = true;
                    }

                    // For mark points the targets do not depend on symmetry, so they are
                    // identified even if the cached tool is not the expected type.
                    DrawingTargetsHelper.IdentifyTargetsForNewMarkPoint(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.PlaceShapeMarkInsertedShapeOutsideFabric:
                    if (currentDrawingTool is NewShapeMarkPointDrawingTool newShapeMarkPointDrawingTool1)
                    {
                        newShapeMarkPointDrawingTool1.IsSymmetrical = false;
                    }

                    DrawingTargetsHelper.IdentifyTargetsForNewMarkPoint(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.StandardHorizontalDimension:
                    if (currentDrawingTool is NewGradingDimensionDrawingTool gradingDimensionDrawingTool)
                    {
                        gradingDimensionDrawingTool.IsHorizontal = true;
                    }

                    // Moving from the vertical to the horizontal standard dimension keeps the
                    // current targets. ResetPreviousDrawingTool did not reset the shared tool in
                    // that case, so re-running step one would discard the dimension already in
                    // progress.
                    if (previousDrawingToolKind != TelrozoDrawingToolKind.StandardVerticalDimension)
                    {
                        DrawingTargetsHelper.IdentifyTargetsForNewDimensionStep1(this.TelrozoViewViewModelBase);
                    }

                    break;
                case TelrozoDrawingToolKind.StandardVerticalDimension:
                    if (currentDrawingTool is NewGradingDimensionDrawingTool grading)
                    {
                        grading.IsHorizontal = false;
                    }

                    // Mirror of the horizontal case: coming from the horizontal standard dimension
                    // only the orientation flips, and the step-one targets stay as they are.
                    if (previousDrawingToolKind != TelrozoDrawingToolKind.StandardHorizontalDimension)
                    {
                        DrawingTargetsHelper.IdentifyTargetsForNewDimensionStep1(this.TelrozoViewViewModelBase);
                    }

                    break;
                case TelrozoDrawingToolKind.ExtendedHorizontalDimension:
                    if (currentDrawingTool is NewControlDimensionDrawingTool controlDimensionDrawingTool)
                    {
                        controlDimensionDrawingTool.IsHorizontal = true;
                    }

                    // Same rule for extended dimensions: switching orientation within the pair
                    // keeps the current step, and any other previous kind starts again at step
                    // one.
                    if (previousDrawingToolKind != TelrozoDrawingToolKind.ExtendedVerticalDimension)
                    {
                        DrawingTargetsHelper.IdentifyTargetsForNewControlDimensionStep1(this.TelrozoViewViewModelBase);
                    }

                    break;
                case TelrozoDrawingToolKind.ExtendedVerticalDimension:
                    if (currentDrawingTool is NewControlDimensionDrawingTool drawingTool)
                    {
                        drawingTool.IsHorizontal = false;
                    }

                    if (previousDrawingToolKind != TelrozoDrawingToolKind.ExtendedHorizontalDimension)
                    {
                        DrawingTargetsHelper.IdentifyTargetsForNewControlDimensionStep1(this.TelrozoViewViewModelBase);
                    }

                    break;
                case TelrozoDrawingToolKind.NewKnittingRange:
                    // The knitting range layer is made visible when this tool is selected, so
                    // existing ranges are shown while a new one is placed.
                    this.TelrozoViewViewModelBase.IsKnittingRangeVisible = true;
                    DrawingTargetsHelper.IdentifyTargetsForNewKnittingRange(this.TelrozoViewViewModelBase);
                    break;
                case TelrozoDrawingToolKind.MirrorPointHorizontal:
                    if (currentDrawingTool is MirrorPointsOnAnyPointAxisDrawingTool horizontalDrawingTool)
                    {
                        horizontalDrawingTool.IsHorizontal = true;
                        // Mirror targets depend on the axis orientation, so the flag is set on the
                        // tool first and then passed to target identification.
                        DrawingTargetsHelper.IdentifyTargetsForMirrorPointsOnAnyAxisStep1(this.TelrozoViewViewModelBase, horizontalDrawingTool.IsHorizontal);
                    }

                    break;
                case TelrozoDrawingToolKind.MirrorPointVertical:
                    if (currentDrawingTool is MirrorPointsOnAnyPointAxisDrawingTool verticalDrawingTool)
                    {
                        verticalDrawingTool.IsHorizontal = false;
                        DrawingTargetsHelper.IdentifyTargetsForMirrorPointsOnAnyAxisStep1(this.TelrozoViewViewModelBase, verticalDrawingTool.IsHorizontal);
                    }

                    break;
                case TelrozoDrawingToolKind.JoinOfPointsHorizontal:
                    if (currentDrawingTool is JoinPointsDrawingTool joinPointsHorizontalDrawingTool)
                    {
                        joinPointsHorizontalDrawingTool.IsHorizontal = true;
                        // Join targets likewise depend on orientation, so the flag is set before
                        // step one is identified.
                        DrawingTargetsHelper.IdentifyTargetsForJoinPointsStep1(this.TelrozoViewViewModelBase, joinPointsHorizontalDrawingTool.IsHorizontal);
                    }

                    break;
                case TelrozoDrawingToolKind.JoinOfPointsVertical:
                    if (currentDrawingTool is JoinPointsDrawingTool joinPointsVerticalDrawingTool)
                    {
                        joinPointsVerticalDrawingTool.IsHorizontal = false;
                        DrawingTargetsHelper.IdentifyTargetsForJoinPointsStep1(this.TelrozoViewViewModelBase, joinPointsVerticalDrawingTool.IsHorizontal);
                    }

                    break;
                case TelrozoDrawingToolKind.CopyDimension:
                    if (currentDrawingTool is CopyGradingDimensionDrawingTool)
                    {
                        DrawingTargetsHelper.IdentifyTargetsForCopyDimensionStep1(this.TelrozoViewViewModelBase);
                    }

                    break;
                default:
                    // All kinds not configured above, such as the pointer, symmetry, eraser and
                    // copy-properties tools, are only reset to their starting state.
                    currentDrawingTool.Reset();
                    break;
            }
        }

        /// <summary>
        /// Resets the previous drawing tool.
        /// </summary>
        /// <param name="previousDrawingToolKind">Previous kind of the drawing tool.</param>
        /// <param name="newDrawingToolKind">New kind of the drawing tool.</param>
        private void ResetPreviousDrawingTool(TelrozoDrawingToolKind previousDrawingToolKind, TelrozoDrawingToolKind newDrawingToolKind)
        {
            // Paired dimension kinds skip the reset when the new kind is their partner. Both keys
            // hold the same instance, and resetting it would lose the dimension being drawn; any
            // other transition resets the previous tool.
            switch (previousDrawingToolKind)
            {
                case TelrozoDrawingToolKind.StandardHorizontalDimension:
                    if (newDrawingToolKind != TelrozoDrawingToolKind.StandardVerticalDimension)
                    {
                        // The previous kind was active, so its tool is already cached and direct
                        // indexing is enough here.
                        this.ResetDrawingTool(this.drawingTools[previousDrawingToolKind]);
                    }

                    break;
                case TelrozoDrawingToolKind.StandardVerticalDimension:
                    if (newDrawingToolKind != TelrozoDrawingToolKind.StandardHorizontalDimension)
                    {
                        this.ResetDrawingTool(this.drawingTools[previousDrawingToolKind]);
                    }

                    break;
                case TelrozoDrawingToolKind.ExtendedHorizontalDimension:
                    if (newDrawingToolKind != TelrozoDrawingToolKind.ExtendedVerticalDimension)
                    {
                        this.ResetDrawingTool(this.drawingTools[previousDrawingToolKind]);
                    }

                    break;
                case TelrozoDrawingToolKind.ExtendedVerticalDimension:
                    if (newDrawingToolKind != TelrozoDrawingToolKind.ExtendedHorizontalDimension)
                    {
                        this.ResetDrawingTool(this.drawingTools[previousDrawingToolKind]);
                    }

                    break;
                default:
                    // The previous tool may not exist yet, as for the initial None kind, so it is
                    // fetched through SetDrawingTool, which creates it when missing.
                    this.ResetDrawingTool(this.SetDrawingTool(previousDrawingToolKind));
                    break;
            }
        }

        /// <summary>
        /// Resets the drawing tool.
        /// </summary>
        /// <param name="drawingToolBase">The drawing tool base.</param>
        private void ResetDrawingTool(DrawingToolBase drawingToolBase)
        {
            // Notification header and description are cleared on every reset, even when the tool
            // itself was idle, so messages from the previous tool do not stay on screen.
            this.TelrozoViewViewModelBase.NotificationHeaderMessage = null;
            this.TelrozoViewViewModelBase.NotificationDescriptionMessage = null;
            // Reset runs only on a tool that is in an active operation; an idle tool is left as it
            // is. The null-conditional check also tolerates a null reference.
            if (drawingToolBase?.IsActive == true)
            {
                drawingToolBase.Reset();
            }
        }

        /// <summary>
        /// Reuses the partner orientation's tool if it is already cached by storing the same
        /// instance under the requested kind, and reports whether that happened. For an unpaired
        /// kind the partner is the kind itself, which was already checked by the caller, so the
        /// result is false.
        /// </summary>
        private bool UseOppositeDrawingTool(TelrozoDrawingToolKind telrozoDrawingToolKind)
        {
            var getOppositeOrientatedDrawingToolKind = this.GetOppositeOrientatedDrawingToolKind(telrozoDrawingToolKind);
            if (this.drawingTools.TryGetValue(getOppositeOrientatedDrawingToolKind, out var getDrawingToolBase))
            {
                this.drawingTools[telrozoDrawingToolKind] = getDrawingToolBase;
                return true;
            }

            return false;
        }

        #endregion
    }
}
