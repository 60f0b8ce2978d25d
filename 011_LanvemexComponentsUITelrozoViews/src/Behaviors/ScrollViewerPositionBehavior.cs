/*
 * Connects a ScrollViewer's offsets to two bindable points. Every scroll change writes the current
 * horizontal and vertical offsets into ScrollViewerCurrentOffset. Assigning
 * ScrollViewerInitialOffset scrolls the viewer to that point, with X as the horizontal and Y as
 * the vertical offset.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Interactivity;

	using Lanvemex.Extensions;

	internal class ScrollViewerPositionBehavior : Behavior<ScrollViewer>
	{
		/// <summary>
		/// Updated from each ScrollChanged event; setting it does not move the viewer.
		/// </summary>
		public static readonly DependencyProperty ScrollViewerCurrentOffsetProperty = DependencyProperty.Register("ScrollViewerCurrentOffset", typeof(Point), typeof(ScrollViewerPositionBehavior), new PropertyMetadata(default(Point)));

		/// <summary>
		/// Only a change triggers the callback, so assigning the same point again does not
		/// re-scroll; for example, going from (0,0) to (0,120) scrolls down 120 units.
		/// </summary>
		public static readonly DependencyProperty ScrollViewerInitialOffsetProperty = DependencyProperty.Register("ScrollViewerInitialOffset", typeof(Point), typeof(ScrollViewerPositionBehavior), new FrameworkPropertyMetadata(default(Point), InitialOffsetPropertyChangedCallback));

		public Point ScrollViewerCurrentOffset
		{
			get { return (Point)GetValue(ScrollViewerCurrentOffsetProperty); }
			set { SetValue(ScrollViewerCurrentOffsetProperty, value); }
		}

		public Point ScrollViewerInitialOffset
		{
			get { return (Point)GetValue(ScrollViewerInitialOffsetProperty); }
			set { SetValue(ScrollViewerInitialOffsetProperty, value); }
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			AssociatedObject.ScrollChanged += AssociatedObjectOnScrollChanged;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();

			AssociatedObject.ScrollChanged -= AssociatedObjectOnScrollChanged;
		}

		private static void InitialOffsetPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var scrollViewerPositionBehavior = dependencyObject as ScrollViewerPositionBehavior;
			// Returns while unattached, so a value set before OnAttached does not scroll.
			if (!(dependencyObject is ScrollViewerPositionBehavior d) || d.AssociatedObject == null)
			{
				return;
			}

			// The vertical offset is applied first, then the horizontal one, both from the new
			// point.
			d.AssociatedObject.ScrollToVerticalOffset(dependencyPropertyChangedEventArgs.NewValue.ToPoint().Y);

			if (scrollViewerPositionBehavior == null)
			{
				return;
			}

			scrollViewerPositionBehavior.AssociatedObject.ScrollToHorizontalOffset(dependencyPropertyChangedEventArgs.NewValue.ToPoint().X);
		}

		private void AssociatedObjectOnScrollChanged(object sender, ScrollChangedEventArgs scrollChangedEventArgs)
		{
			ScrollViewerCurrentOffset = new Point(scrollChangedEventArgs.HorizontalOffset, scrollChangedEventArgs.VerticalOffset);
		}
	}
}
