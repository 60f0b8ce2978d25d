/*
 * Turns left-button mouse input on the drawing canvas into selection and dragging of the shape
 * line items that belong to the canvas's ShapeLineDetailsViewModel. A press hit-tests a small
 * circle around the cursor and collects the Shapes it touches. It then selects either one
 * predefined step point or the sub-lines that were hit, and falls back to the main line. Moving
 * with the button held starts a MovePredefinedPointAction for the selected step point and captures
 * the mouse; releasing the button completes the action and drops the capture. The hit list and the
 * action are the state these handlers share.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.SelectionService;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.Views.Actions;
using Lanvemex.Components.UI.Views.ShapeLineItems;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Lanvemex.Components.UI.Views.Behaviors
{
    public class DrawingToolsMouseActionBehavior : BehaviorBase<Canvas>
    {
        #region Instance Fields

        /// <summary>
        /// Filled by CustomHitTestResultCallback during a hit test and cleared at the start of each
        /// press, so it holds only the Shapes under the latest click.
        /// </summary>
        private readonly IList<DependencyObject> customHitTestResultList = new List<DependencyObject>();

        /// <summary>
        /// Non-null only while a step point is being dragged: it is created on the first move with
        /// the button held and cleared on button release.
        /// </summary>
        private MovePredefinedPointAction movePredefinedPointAction;

        #endregion

        #region Overrides of BehaviorBase

        public override void AttachEvents()
        {
            base.AttachEvents();
            AssociatedObject.MouseMove += AssociatedObjectOnMouseMove;
            AssociatedObject.MouseLeftButtonDown += AssociatedObjectOnMouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp += AssociatedObjectOnMouseLeftButtonUp;
        }

        public override void DetachEvents()
        {
            base.DetachEvents();
            AssociatedObject.MouseMove -= AssociatedObjectOnMouseMove;
            AssociatedObject.MouseLeftButtonDown -= AssociatedObjectOnMouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp -= AssociatedObjectOnMouseLeftButtonUp;
        }

        #endregion

        #region EventHandling Methods

        private void AssociatedObjectOnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            Canvas drawingCanvas = AssociatedObject;
            Point mousePos = Mouse.GetPosition(drawingCanvas);
            customHitTestResultList.Clear();
            // A radius of 3 gives a circle 6 units wide, so thin lines and small points can be
            // picked without exact aim.
            var geometry = new EllipseGeometry(mousePos, 3, 3);
            if (drawingCanvas != null)
            {
                VisualTreeHelper.HitTest(drawingCanvas, MyHitTestFilter, CustomHitTestResultCallback, new GeometryHitTestParameters(geometry));
            }

            // Only hit Shapes whose DataContext implements ISelectable are kept; every other
            // visual in the result list is dropped here.
            List<ISelectable> hitTestViewModelList = customHitTestResultList.OfType<Shape>().Select(item => item.DataContext).OfType<ISelectable>().ToList();

            var shapeLineDetailsViewModel = AssociatedObject.DataContext as ShapeLineDetailsViewModel;
            if (shapeLineDetailsViewModel == null)
            {
                return;
            }

            ITableItemShapeLineViewModel mainLineTableItemShapeLineViewModel = shapeLineDetailsViewModel.MainTableItemShapeLineViewModel;

            // Deselects every step point that is not under the cursor, so only the hit ones can
            // stay selected.
            foreach (PredefinedStepPointViewModel predefinedStep in shapeLineDetailsViewModel.PredefinedStepPoints)
            {
                if (hitTestViewModelList.Contains(predefinedStep))
                {
                    continue;
                }

                predefinedStep.IsSelected = false;
            }

            // Because of the return inside the loop, only the first hit step point is selected,
            // and the line selections below are left untouched.
            foreach (PredefinedStepPointViewModel predefinedPoint in hitTestViewModelList.OfType<PredefinedStepPointViewModel>())
            {
                predefinedPoint.IsSelected = true;
                return;
            }

            ISelectedViewModels<ITableItemShapeLineViewModel> subLineSelectionService = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeSubLineViewModels;
            ISelectedViewModels<ITableItemShapeLineViewModel> mainLineSelectionService = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeLineViewModels;

            // Replaces the sub-line selection with the table items of the hit sub-lines; when none
            // was hit, the selection becomes an empty list.
            subLineSelectionService.SelectedItems = hitTestViewModelList.OfType<ShapeSubLineViewModel>().Select(e => e.TableItemShapeLineViewModel).ToList();
            if (subLineSelectionService.SelectedItems.Any())
            {
                mainLineSelectionService.SelectedItems = Enumerable.Empty<ITableItemShapeLineViewModel>();
            }

            // Reached when no sub-line was hit and no main line was already selected, so a click
            // on empty canvas selects this view's main line; a main line selected earlier stays
            // selected.
            if (!subLineSelectionService.SelectedItems.Any() && !mainLineSelectionService.SelectedItems.Any())
            {
                mainLineSelectionService.SelectedItems = new[]
                {
                    mainLineTableItemShapeLineViewModel
                };
            }
        }

        private void AssociatedObjectOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            if (movePredefinedPointAction == null)
            {
                return;
            }

            // The action is completed only while the canvas still shows a
            // ShapeLineDetailsViewModel, but in every case it is discarded and the capture is
            // released.
            if (AssociatedObject.DataContext is ShapeLineDetailsViewModel)
            {
                movePredefinedPointAction.MoveCompleted();
            }

            movePredefinedPointAction = null;
            AssociatedObject.ReleaseMouseCapture();
        }

        private void AssociatedObjectOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            Point currentPosition = Mouse.GetPosition(AssociatedObject);

            var shapeLineDetailsViewModel = AssociatedObject.DataContext as ShapeLineDetailsViewModel;
            if (shapeLineDetailsViewModel == null)
            {
                return;
            }

            // The position is published on every move, whether or not a button is pressed.
            shapeLineDetailsViewModel.CurrentMousePosition = currentPosition;
            if (mouseEventArgs.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            // Runs before the action is created below, so the move event that creates the action
            // does not move the point; dragging takes effect from the next move event.
            movePredefinedPointAction?.MoveTo(currentPosition);

            var predefinedStepSelected = shapeLineDetailsViewModel.PredefinedStepPoints.FirstOrDefault(e => e.IsSelected);
            if (predefinedStepSelected != null && movePredefinedPointAction == null)
            {
                movePredefinedPointAction = new MovePredefinedPointAction(predefinedStepSelected);
                // Capture keeps move and button-up events coming to the canvas when the cursor
                // leaves it, so the button-up handler can finish the drag.
                AssociatedObject.CaptureMouse();
            }
        }

        #endregion

        /// <summary>
        /// Tests a Shape itself without descending into its children, and walks on through every
        /// other element.
        /// </summary>
        private HitTestFilterBehavior MyHitTestFilter(DependencyObject o)
        {
            return o is Shape ? HitTestFilterBehavior.ContinueSkipChildren : HitTestFilterBehavior.Continue;
        }

        /// <summary>
        /// Records Shapes whose geometry overlaps the hit circle in any way. Any other intersection
        /// detail ends the hit test at that point.
        /// </summary>
        protected HitTestResultBehavior CustomHitTestResultCallback(HitTestResult result)
        {
            if (!(result.VisualHit is Shape))
            {
                return HitTestResultBehavior.Continue;
            }

            IntersectionDetail intersection = ((GeometryHitTestResult)result).IntersectionDetail;
            switch (intersection)
            {
                case IntersectionDetail.FullyInside:
                case IntersectionDetail.FullyContains:
                case IntersectionDetail.Intersects:
                    customHitTestResultList.Add(result.VisualHit);
                    return HitTestResultBehavior.Continue;
                default:
                    return HitTestResultBehavior.Stop;
            }
        }
    }
}
