/*
 * Lets the user drag single children of a Canvas with the left mouse button. A preview press arms
 * a drag and records the start point. On the first step, each later move with the button down
 * picks the child under the pointer; every step shifts that child by the distance since the
 * previous step, scrolls the linked ScrollViewer and remeasures the canvas. A release without
 * movement counts as a click and hands the shape view model to the selection service. IsActive
 * adds or removes the mouse handlers at any time.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
	using Helpers;

	using Interfaces;

	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Interactivity;

	using Lanvemex.Extensions;

	using ViewModels;

	public class DragElementsBehavior : Behavior<Canvas>
	{
		/// <summary>
		/// Defaults to true, so OnAttached subscribes the handlers unless the property is cleared;
		/// the callback handles later changes.
		/// </summary>
		public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(DragElementsBehavior), new FrameworkPropertyMetadata(true, DependencyPropertyChanged));

		public static readonly DependencyProperty SynchronizeScrollViewerProperty = DependencyProperty.Register("SynchronizeScrollViewer", typeof(ScrollViewer), typeof(DragElementsBehavior), new PropertyMetadata(default(ScrollViewer)));

		private readonly TelrozoViewViewModelBase telrozoViewViewModelBase;

		private readonly TelrozoSingleShapeViewModel telrozoSingleShapeViewModel;

		/// <summary>
		/// Set by a press and cleared by a release and by attaching or detaching; moves and
		/// releases are ignored while it is false.
		/// </summary>
		private bool canDragElements;

		private FrameworkElement draggingItem;

		/// <summary>
		/// Tells a click from a drag: it becomes true once any step has moved an element.
		/// </summary>
		private bool mouseMoved;

		/// <summary>
		/// Updated after each step so deltas are relative to the previous move, not the press; for
		/// example, a press at (10,10) with moves to (15,12) then (18,12) gives deltas (5,2) then
		/// (3,0).
		/// </summary>
		private Point startMousePosition;

		public ScrollViewer SynchronizeScrollViewer
		{
			get { return (ScrollViewer)GetValue(SynchronizeScrollViewerProperty); }
			set { SetValue(SynchronizeScrollViewerProperty, value); }
		}

		public bool IsActive
		{
			get { return (bool)GetValue(IsActiveProperty); }
			set { SetValue(IsActiveProperty, value); }
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			if (IsActive)
			{
				AttachEvents();
			}
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();

			DetachEvents();
		}

		private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
		{
			if (IsActive)
			{
				AttachEvents();
			}
		}

		private static void DependencyPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(dependencyObject))
				return;

			var d = dependencyObject as DragElementsBehavior;
			if (d == null)
				return;

			// Returns when the value did not actually change, so handlers are not re-added or
			// removed needlessly.
			if (e.OldValue.Equals(e.NewValue))
				return;

			if (e.Property == IsActiveProperty)
			{
				if (e.NewValue is bool && ((bool)e.NewValue))
				{
					d.AttachEvents();
				}
				else
				{
					d.DetachEvents();
				}
			}
		}

		private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (AssociatedObject == null)
			{
				return;
			}

			mouseMoved = false;
			draggingItem = null;
			canDragElements = true;
			startMousePosition = e.GetPosition(AssociatedObject);
		}

		private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Release only acts after a press armed the drag.
			if (!canDragElements)
			{
				return;
			}

			canDragElements = false;

			if (!mouseMoved)
			{
				// A click with only Ctrl held returns without selecting anything.
				if (Keyboard.Modifiers == ModifierKeys.Control)
				{
					return;
				}

				if (telrozoViewViewModelBase == null)
				{
					return;
				}

				telrozoViewViewModelBase.MixedItemSelectionService.SelectItem(telrozoSingleShapeViewModel);
			}
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				if (!canDragElements)
				{
					return;
				}

				Point newPosition = e.GetPosition(AssociatedObject);
				if (newPosition.Equals(startMousePosition))
				{
					return;
				}

				if (draggingItem == null)
				{
					// The element is chosen once per drag, by IsMouseOver, and kept for all later
					// moves even if the pointer leaves it.
					var itemUnderMouse = AssociatedObject.Children.OfType<FrameworkElement>().FirstOrDefault(item => item.IsMouseOver);
					if (itemUnderMouse == null)
					{
						return;
					}

					draggingItem = itemUnderMouse;
				}

				var deltaX = newPosition.X - startMousePosition.X;
				var deltaY = newPosition.Y - startMousePosition.Y;

				SetElementToNewPosition(draggingItem, deltaX, deltaY);

				startMousePosition = newPosition;

				SynchronizeScrollViewer.AdjustScrollPosition(newPosition, 40, 30);

				mouseMoved = true;

				AssociatedObject.InvalidateMeasure();
			}
		}

		private void SetElementToNewPosition(FrameworkElement element, double deltaX, double deltaY)
		{
			Canvas.SetLeft(element, Canvas.GetLeft(element) + deltaX);
			Canvas.SetTop(element, Canvas.GetTop(element) + deltaY);
		}

		private void AttachEvents()
		{
			canDragElements = false;
			if (AssociatedObject == null)
			{
				return;
			}

			// Removing first keeps repeated calls from OnAttached, Loaded and IsActive changes
			// from subscribing each handler twice.
			DetachEvents();
			AssociatedObject.Loaded += AssociatedObjectLoaded;

			AssociatedObject.PreviewMouseLeftButtonDown += OnMouseLeftButtonDown;
			AssociatedObject.MouseMove += OnMouseMove;
			AssociatedObject.PreviewMouseLeftButtonUp += OnMouseLeftButtonUp;
		}

		private void DetachEvents()
		{
			canDragElements = false;

			if (AssociatedObject == null)
			{
				return;
			}

			AssociatedObject.Loaded -= AssociatedObjectLoaded;
			AssociatedObject.PreviewMouseLeftButtonDown -= OnMouseLeftButtonDown;
			AssociatedObject.MouseMove -= OnMouseMove;
			AssociatedObject.PreviewMouseLeftButtonUp -= OnMouseLeftButtonUp;
		}
	}
}
