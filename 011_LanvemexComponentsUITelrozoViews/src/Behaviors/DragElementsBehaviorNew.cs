/*
 * Drags every selected child of a Canvas together with the left mouse button. A press arms the
 * drag only when a hit test at the pointer lands on a TelrozoSingleShapeVisualHost. The first move
 * collects the children whose DataContext reports IsSelected, and each move shifts them all by the
 * step since the previous move, then remeasures the canvas. A release without movement counts as a
 * click for the selection service. IsActive changes call AttachEvents and DetachEvents.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
	using Common.Helpers;

	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Collections.Generic;

	using Lanvemex.Components.Infrastructure.Selectable;
	using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
	using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
	using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
	using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;
	using Lanvemex.ExtensionMethods;

	public class DragElementsBehaviorNew : BehaviorBase<Canvas>
	{
		private readonly TelrozoViewViewModelBase telrozoViewViewModelBase;

		private readonly TelrozoSingleShapeViewModel telrozoSingleShapeViewModelBase;

		/// <summary>
		/// Armed only by a press on a shape host; reset on release and on every attach or detach.
		/// </summary>
		private bool canDragElements;

		/// <summary>
		/// Null until the first move of a drag, then fixed to the items selected at that moment for
		/// the rest of the drag.
		/// </summary>
		private IEnumerable<FrameworkElement> draggingItems;

		private Point startMousePosition;

		private bool mouseMoved;

		public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(DragElementsBehaviorNew), new FrameworkPropertyMetadata(true, DependencyPropertyChanged));

		public static readonly DependencyProperty SynchronizeScrollViewerProperty = DependencyProperty.Register("SynchronizeScrollViewer", typeof(ScrollViewer), typeof(DragElementsBehaviorNew), new PropertyMetadata(default(ScrollViewer)));

		public ScrollViewer SynchronizeScrollViewer
		{
			get
			{
				return (ScrollViewer)GetValue(SynchronizeScrollViewerProperty);
			}

			set
			{
				SetValue(SynchronizeScrollViewerProperty, value);
			}
		}

		public bool IsActive
		{
			get
			{
				return (bool)GetValue(IsActiveProperty);
			}

			set
			{
				SetValue(IsActiveProperty, value);
			}
		}

		public override void AttachEvents()
		{
			this.canDragElements = false;
			// With IsActive false nothing is subscribed; setting it to true later reaches this
			// method through the property callback.
			if (!this.IsActive)
			{
				return;
			}

			this.AssociatedObject.PreviewMouseLeftButtonDown += this.OnMouseButtonDown;
			this.AssociatedObject.MouseMove += this.OnMouseMove;
			this.AssociatedObject.PreviewMouseLeftButtonUp += this.OnMouseButtonUp;
		}

		public override void DetachEvents()
		{
			this.canDragElements = false;
			if (this.AssociatedObject == null)
			{
				return;
			}

			this.AssociatedObject.PreviewMouseLeftButtonDown -= this.OnMouseButtonDown;
			this.AssociatedObject.MouseMove -= this.OnMouseMove;
			this.AssociatedObject.PreviewMouseLeftButtonUp -= this.OnMouseButtonUp;
		}

		private static void DependencyPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(dependencyObject))
				return;

			var d = dependencyObject as DragElementsBehaviorNew;
			if (d == null)
				return;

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

		private void OnMouseButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.AssociatedObject == null)
			{
				return;
			}

			this.mouseMoved = false;
			this.draggingItems = null;
			this.startMousePosition = e.GetPosition(this.AssociatedObject);

			var hit = VisualTreeHelper.HitTest(this.AssociatedObject, this.startMousePosition);
			// A press on empty space or on a bare DrawingVisual leaves the drag unarmed, so it
			// does not move the selection.
			if (hit == null || hit.VisualHit is DrawingVisual)
			{
				return;
			}

			// Any other visual also returns without arming.
			if (!(hit.VisualHit is TelrozoSingleShapeVisualHost))
			{
				return;
			}

			this.canDragElements = true;
		}

		private void OnMouseButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (!this.canDragElements)
			{
				return;
			}

			this.canDragElements = false;

			// No movement means a click: unless only Ctrl is held, the stored shape view model
			// goes to the selection service when the view model is set.
			if (!this.mouseMoved)
			{
				if (Keyboard.Modifiers == ModifierKeys.Control)
				{
					return;
				}

				if (this.telrozoViewViewModelBase == null)
				{
					return;
				}

				this.telrozoViewViewModelBase.MixedItemSelectionService.SelectItem(this.telrozoSingleShapeViewModelBase);
			}
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				if (!this.canDragElements)
				{
					return;
				}

				Point newPosition = e.GetPosition(this.AssociatedObject);
				if (newPosition.Equals(this.startMousePosition))
				{
					return;
				}

				if (this.draggingItems == null)
				{
					// Each child's DataContext must implement ISelectable for this cast; ToList
					// materializes the list so the set stays fixed while positions change.
					var selectedItems = this.AssociatedObject.Children.OfType<FrameworkElement>().Where(item => ((ISelectable)item.DataContext).IsSelected).ToList();
					// With no selected items the move is ignored, and the next move tries again.
					if (!selectedItems.Any())
					{
						return;
					}

					this.draggingItems = selectedItems;
				}

				// One delta moves all items, so their relative layout is kept; for example, a step
				// from (100,50) to (104,47) shifts each item by (4,-3).
				var deltaX = newPosition.X - this.startMousePosition.X;
				var deltaY = newPosition.Y - this.startMousePosition.Y;

				this.draggingItems.ForEach(item => this.SetElementToNewPosition(item, deltaX, deltaY));

				this.startMousePosition = newPosition;
				this.mouseMoved = true;
				this.AssociatedObject.InvalidateMeasure();
			}
		}

		private void SetElementToNewPosition(FrameworkElement element, double deltaX, double deltaY)
		{
			Canvas.SetLeft(element, Canvas.GetLeft(element) + deltaX);
			Canvas.SetTop(element, Canvas.GetTop(element) + deltaY);
		}
	}
}
