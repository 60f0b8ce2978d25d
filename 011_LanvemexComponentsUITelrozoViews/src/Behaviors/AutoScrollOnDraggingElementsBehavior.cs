/*
 * Scrolls a ScrollViewer while the left button is held and the pointer moves over it. A press arms
 * it, and each later move with the button down passes the pointer position to the
 * AdjustScrollPosition helper. A move with the button up disarms it.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Interactivity;

	using Helpers;

	public class AutoScrollOnDraggingElementsBehavior : Behavior<ScrollViewer>
	{
		/// <summary>
		/// Static, so every instance shares one 20 ms throttle; for example, a move 15 ms after any
		/// instance scrolled is skipped.
		/// </summary>
		private static DateTime lastTime = DateTime.MinValue;

		private bool canAutoScroll;

		protected override void OnAttached()
		{
			base.OnAttached();

			canAutoScroll = false;
			AssociatedObject.MouseLeftButtonDown += AssociatedObjectMouseLeftButtonDown;
			AssociatedObject.MouseMove += AssociatedObjectMouseMove;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();

			AssociatedObject.MouseMove -= AssociatedObjectMouseMove;
		}

		private void AssociatedObjectMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			canAutoScroll = true;
		}

		private void AssociatedObjectMouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton != MouseButtonState.Pressed)
			{
				canAutoScroll = false;
				return;
			}

			if (!canAutoScroll)
				return;

			if((DateTime.UtcNow - lastTime).TotalMilliseconds < 20)
				return;

			lastTime = DateTime.UtcNow;

			var scroll = AssociatedObject;
			var position = e.GetPosition(scroll);
			scroll.AdjustScrollPosition(position, 40, 30);
		}
	}
}
