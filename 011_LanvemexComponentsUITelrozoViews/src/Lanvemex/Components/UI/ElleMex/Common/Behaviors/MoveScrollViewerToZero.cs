/*
 * Lets a ribbon button scroll a chosen ScrollViewer when clicked, and also holds a drag behavior
 * for elements that a stepping-info view model positions. For the button, the attached property's
 * change callback adds a Click handler, which reads the property again when the click happens. For
 * the drag, mouse down stores the grab point and captures the mouse. Mouse move then sets the view
 * model's UiPosition to the cursor minus that grab point, and mouse up ends the drag and releases
 * the capture.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using ActiproSoftware.Windows.Media;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.ElleMex.Common.Behaviors
{
    /// <summary>
    /// Only static members live here: the attached property, its accessors and its change callback.
    /// </summary>
    public class MoveScrollViewerToZero 
    {
        /// <summary>
        /// <See cref="DependencyProperty"/> indicating ScrollViewerThatContainsTab.
        /// </summary>
        public static readonly DependencyProperty ScrollViewerToMoveToZeroProperty =
            DependencyProperty.RegisterAttached("ScrollViewerToMoveToZero",
                                                typeof(ScrollViewer),
                                                typeof(MoveScrollViewerToZero),
                                                new UIPropertyMetadata
                                               (null, ScrollViewerToMoveToZeroPropertyChangedCallback));

        public static void SetScrollViewerToMoveToZero(DependencyObject element, ScrollViewer value)
        {
            element.SetValue(ScrollViewerToMoveToZeroProperty, value);
        }
        public static ScrollViewer GetScrollViewerToMoveToZero(DependencyObject element)
        {
            return (ScrollViewer)element.GetValue(ScrollViewerToMoveToZeroProperty);
        }

        /// <summary>
        /// Only a ribbon Button gets a Click handler; the property has no effect on any other
        /// element type.
        /// </summary>
        private static void ScrollViewerToMoveToZeroPropertyChangedCallback( DependencyObject dependencyObject,
                                                                            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var navigationButton = dependencyObject as ActiproSoftware.Windows.Controls.Ribbon.Controls.Button;

            if (navigationButton == null) {
                return;
            }

            // The ScrollViewer is looked up on each click, so the one set at click time is used,
            // not the value that raised this change.
            navigationButton.Click += (sender, args) =>
            {
                var scrollViewer = GetScrollViewerToMoveToZero(navigationButton);
                scrollViewer.ScrollToHorizontalOffset(10);
                scrollViewer.ScrollToVerticalOffset(10);
            };
        }

    }
    /// <summary>
    /// Drags the associated element by writing its position into the
    /// SteppingInfoItemsPositionBaseViewModel in its DataContext, not by moving the element itself.
    /// </summary>
    internal class DragSteppingInfoInCanvasBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// True from left button down until left button up; mouse moves change the position only
        /// while it is set.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Grab point relative to the element's parent, subtracted on each move so the element
        /// keeps its offset under the cursor.
        /// </summary>
        private Point startDragMousePositionWithinTextBlock;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonDown += AssociatedObjectOnMouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp += AssociatedObjectOnMouseLeftButtonUp;
            AssociatedObject.MouseMove += AssociatedObjectOnMouseMove;
        }

        private void AssociatedObjectOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            if (isDragging) {
                // Parent => ItemsControl Item (Container) => ContentPresenter => Canvas
                var canvasContainer = VisualTreeHelperExtended.GetAncestor<ContentControl>(AssociatedObject.Parent as FrameworkElement);
                if (canvasContainer != null)
                {
                    // The position is taken relative to the container's parent, the canvas, so
                    // UiPosition is in canvas coordinates. With a grab point of (5,3) and the
                    // mouse at (120,80), the new location is (115,77).
                    var mousePosition = mouseEventArgs.GetPosition(canvasContainer.Parent as UIElement);
                    var newLocation = mousePosition.Subtract(startDragMousePositionWithinTextBlock);

                    var context = AssociatedObject.DataContext as
                                      TelrozoViews.Common.ViewModels.SteppingInfos.SteppingInfoItemsPositionBaseViewModel;
                     
                    if (context != null) {
                        context.UiPosition = newLocation;
                        // The event is marked handled only when the view model accepted the new
                        // position.
                        mouseEventArgs.Handled = true;
                    }
                }
            }




        }

        private void AssociatedObjectOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            isDragging = false;
            // Releasing the capture lets other elements receive mouse input again after the drag.
            AssociatedObject.ReleaseMouseCapture();

            var canvas = VisualTreeHelperExtended.GetAncestor<Canvas>(AssociatedObject);
            if (canvas != null) {
                var descendantBounds = System.Windows.Media.VisualTreeHelper.GetDescendantBounds(canvas);
                var contentBounds = System.Windows.Media.VisualTreeHelper.GetContentBounds(canvas);

                var panel = VisualTreeHelperExtended.GetAncestor<StackPanel>(AssociatedObject);
            }
        }


        private void AssociatedObjectOnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            isDragging = true;
            startDragMousePositionWithinTextBlock = mouseButtonEventArgs.GetPosition(AssociatedObject.Parent as UIElement);
            // Capturing the mouse keeps move and up events coming to this element when a fast drag
            // leaves its bounds.
            AssociatedObject.CaptureMouse();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Removes the same three handlers that OnAttached added.
            AssociatedObject.MouseLeftButtonDown -= AssociatedObjectOnMouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp -= AssociatedObjectOnMouseLeftButtonUp;
            AssociatedObject.MouseMove -= AssociatedObjectOnMouseMove;
        }
    }
}
