/*
 * Zooms a ScrollViewer and keeps the zoomed content anchored. Ctrl+wheel and the plus/minus keys
 * multiply or divide Zoom by a fixed factor, recording the mouse position on the target panel
 * first. A Zoom change also records the viewport center on that panel. When the scroll extent then
 * changes, the offsets shift so the mouse point (or else the center) stays in place. While the
 * view model's auto-fit flag is set, layout updates rescale the view model's Zoom to fit the
 * canvas.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Views.Helpers;

namespace Lanvemex.Components.UI.Views.Behaviors
{
	public class ZoomBehavior : Behavior<ScrollViewer>
	{
		public static readonly DependencyProperty SliderZoomProperty = DependencyProperty.Register(
			nameof(SliderZoom), typeof(Slider), typeof(ZoomBehavior), new PropertyMetadata(default(Slider)));

		public static readonly DependencyProperty ZoomPanelTargetProperty = DependencyProperty.Register(
			nameof(ZoomPanelTarget), typeof(Panel), typeof(ZoomBehavior), new PropertyMetadata(default(Panel)));

		public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register(
			nameof(Zoom), typeof(double), typeof(ZoomBehavior),
			new FrameworkPropertyMetadata(0.0, PropertyChangedCallback));

		/// <summary>
		/// Set while a wheel zoom is queued and cleared by ChangeZoom, so further wheel ticks
		/// before the job runs are swallowed without adding zoom steps.
		/// </summary>
		private bool isTriggered;
		/// <summary>
		/// Viewport center in ZoomPanelTarget coordinates, captured when Zoom changes; used as the
		/// anchor when no mouse anchor is pending.
		/// </summary>
		private Point? lastCenterPositionOnTarget;
		/// <summary>
		/// Mouse position on the target recorded just before a zoom step; the next extent change
		/// consumes it, and it takes precedence over the center anchor.
		/// </summary>
		private Point? lastMousePositionOnTarget;

		public Slider SliderZoom
		{
			get => (Slider) GetValue(SliderZoomProperty);
			set => SetValue(SliderZoomProperty, value);
		}

		public Panel ZoomPanelTarget
		{
			get => (Panel) GetValue(ZoomPanelTargetProperty);
			set => SetValue(ZoomPanelTargetProperty, value);
		}

		public double Zoom
		{
			get => (double) GetValue(ZoomProperty);
			set => SetValue(ZoomProperty, value);
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			AssociatedObject.SizeChanged += OnScrollViewerSizeChanged;
			AssociatedObject.ScrollChanged += OnScrollViewerScrollChanged;
			AssociatedObject.PreviewMouseWheel += OnPreviewMouseWheel;
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			AssociatedObject.LayoutUpdated += AssociatedObject_LayoutUpdated;
		}

		private void OnScrollViewerSizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (e.PreviousSize.Equals(default(Size)))
			{
				return;
			}

			if (!(AssociatedObject.DataContext is ShapeLineDetailsViewModel shapeLineDetailsViewModel))
			{
				return;
			}

			if (shapeLineDetailsViewModel.IsAutoFitContent)
			{
				return;
			}
		}

		private void AssociatedObject_LayoutUpdated(object sender, EventArgs e)
		{
			if (!(AssociatedObject.DataContext is ShapeLineDetailsViewModel shapeLineDetailsViewModel))
			{
				return;
			}

			var viewPort = AssociatedObject;
			if (shapeLineDetailsViewModel.IsAutoFitContent)
			{
				if (!(AssociatedObject.Content is Canvas canvas))
				{
					return;
				}

				if (double.IsNaN(canvas.Width) || double.IsNaN(canvas.Height))
				{
					return;
				}

				// Example: a 900×600 viewport and a 1000×400 canvas at Zoom 1 give scaleX 0.81 and
				// scaleY 1.35. The new Zoom is 0.81, so the canvas fills 90% of the tighter
				// dimension.
				var scaleX = viewPort.ActualWidth * 0.9 / canvas.Width;
				var scaleY = viewPort.ActualHeight * 0.9 / canvas.Height;
				var zoomValue = shapeLineDetailsViewModel.Zoom * Math.Min(scaleX, scaleY);

				// A value above MaxZoom is not clamped; the view model keeps its current Zoom.
				if (zoomValue > ShapeLineDetailsHelper.MaxZoom)
				{
					return;
				}

				shapeLineDetailsViewModel.Zoom = zoomValue;
			}
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();

			AssociatedObject.SizeChanged -= OnScrollViewerSizeChanged;
			AssociatedObject.ScrollChanged -= OnScrollViewerScrollChanged;
			AssociatedObject.PreviewMouseWheel -= OnPreviewMouseWheel;
			AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
			AssociatedObject.LayoutUpdated -= AssociatedObject_LayoutUpdated;
		}

		private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				// Main-keyboard and numpad keys both zoom; marking them handled keeps them from
				// reaching the ScrollViewer.
				case Key.OemPlus:
				case Key.Add:
					ChangeZoom(true);
					e.Handled = true;

					break;

				case Key.OemMinus:
				case Key.Subtract:
					ChangeZoom(false);
					e.Handled = true;

					break;
			}
		}

		private static void PropertyChangedCallback(DependencyObject dependencyObject,
		                                            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			if (!(dependencyObject is ZoomBehavior zoomBehavior) || zoomBehavior.AssociatedObject == null)
			{
				return;
			}

			// A change away from the 0.0 default records no center anchor, so the first assigned
			// zoom causes no re-anchoring.
			if (Convert.ToDouble(dependencyPropertyChangedEventArgs.OldValue).Equals(0.0))
			{
				return;
			}

			// The center is translated into target coordinates before the new zoom is laid out,
			// giving the "before" point that the scroll handler compares against.
			var viewportCenterPoint = new Point(zoomBehavior.AssociatedObject.ViewportWidth / 2.0,
			                                    zoomBehavior.AssociatedObject.ViewportHeight / 2.0);

			zoomBehavior.lastCenterPositionOnTarget =
				zoomBehavior.AssociatedObject.TranslatePoint(viewportCenterPoint, zoomBehavior.ZoomPanelTarget);
		}

		private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// Only Ctrl on its own qualifies; a wheel with any other modifier combination scrolls
			// normally.
			if (Keyboard.Modifiers != ModifierKeys.Control)
			{
				return;
			}

			if (!isTriggered)
			{
				isTriggered = true;
				// The step is deferred through JobEngine; a positive wheel delta zooms in, zero or
				// negative zooms out.
				JobEngine.Add(() => { ChangeZoom(e.Delta > 0); });
			}

			e.Handled = true;
		}

		private void ChangeZoom(bool zoomIn)
		{
			isTriggered = false;
			if (!(AssociatedObject.DataContext is ShapeLineDetailsViewModel shapeLineDetailsViewModel))
			{
				return;
			}

			// Manual zoom switches auto-fit off, so AssociatedObject_LayoutUpdated stops
			// overwriting the chosen zoom.
			shapeLineDetailsViewModel.IsAutoFitContent = false;

			lastMousePositionOnTarget = Mouse.GetPosition(ZoomPanelTarget);

			if (zoomIn)
			{
				Zoom *= ShapeLineDetailsHelper.ZoomChangeFactor;
			}
			else
			{
				Zoom /= ShapeLineDetailsHelper.ZoomChangeFactor;
			}
		}

		private void OnScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			// Only an extent change, which a zoom causes, re-anchors; plain scrolling returns
			// here.
			if (e.ExtentHeightChange.Equals(0.0))
			{
				if (e.ExtentWidthChange.Equals(0.0))
				{
					return;
				}
			}

			Point? lastPosition = null;
			Point? curPosition = null;

			if (lastMousePositionOnTarget != null)
			{
				lastPosition = lastMousePositionOnTarget;
				curPosition = Mouse.GetPosition(ZoomPanelTarget);

				// Cleared so the mouse anchor is applied once; later extent changes fall back to
				// the center anchor.
				lastMousePositionOnTarget = null;
			}
			else if (lastCenterPositionOnTarget != null)
			{
				var viewportCenterPoint = new Point(AssociatedObject.ViewportWidth / 2.0,
				                                    AssociatedObject.ViewportHeight / 2.0);

				var lastCenter =
					AssociatedObject.TranslatePoint(viewportCenterPoint, ZoomPanelTarget);

				lastPosition = lastCenterPositionOnTarget;
				curPosition = lastCenter;
			}

			if (lastPosition != null)
			{
				var dX = curPosition.Value.X - lastPosition.Value.X;
				var dY = curPosition.Value.Y - lastPosition.Value.Y;

				// Extent-to-target ratios convert anchor movement in target units into scroll
				// offset. Example: the anchor moves 10 units and ExtentWidth is 2000 against a
				// target Width of 1000, so the horizontal offset drops by 20.
				var dScaleX = e.ExtentWidth / ZoomPanelTarget.Width;
				var dScaleY = e.ExtentHeight / ZoomPanelTarget.Height;

				var hoffset = AssociatedObject.HorizontalOffset - dX * dScaleX;
				var voffset = AssociatedObject.VerticalOffset - dY * dScaleY;

				// An unset (NaN) target Width or Height makes the offsets NaN, so no scroll is
				// applied.
				if (double.IsNaN(hoffset) || double.IsNaN(voffset))
				{
					return;
				}

				AssociatedObject.ScrollToHorizontalOffset(hoffset);
				AssociatedObject.ScrollToVerticalOffset(voffset);
			}
		}
	}
}
