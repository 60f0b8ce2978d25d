/*
 * Starts a WPF drag of one data item once the mouse moves far enough with the left button held,
 * and shows a semi-transparent copy of the dragged element that follows the cursor. The caller
 * sets StartPoint and the payload through DragAndDropData and forwards PreviewMouseMove. The drag
 * then runs inside a blocking DoDragDrop call while QueryContinueDrag keeps the feedback window
 * under the cursor. Ending a drag closes the window and clears the payload, so every new drag
 * needs a fresh DragAndDropData call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Win32Helper;
using WindowLongStyle = Lanvemex.Components.Infrastructure.Win32Helper.Win32User32.WindowLongStyle;

namespace Lanvemex.Components.UI
{
	public sealed class DragAndDrop
	{
		private readonly UIElement _sourceElement;

		/// <summary>
		/// Compared with positions from e.GetPosition(null), so the caller must record it in those
		/// same coordinates, typically on mouse down.
		/// </summary>
		private Point _startPoint;

		private Window _feedbackWindow;

		private string _currentDataFormat = string.Empty;

		private object _currentDraggedData;

		public Point StartPoint
		{
			get
			{
				return _startPoint;
			}
			set
			{
				_startPoint = value;
			}
		}

		public DragAndDrop(UIElement sourceElement)
		{
			_sourceElement = sourceElement;
		}

		public void DragAndDropData(string format, object value)
		{
			_currentDataFormat = format;
			_currentDraggedData = value;
		}

		public void HandlePreviewMouseMove(object sender, MouseEventArgs e)
		{
			FrameworkElement sourceFrameworkElement = sender as FrameworkElement;
			if (sourceFrameworkElement != null && e.LeftButton == MouseButtonState.Pressed)
			{
				Point endPoint = e.GetPosition(null);
				// A drag starts only past the system drag threshold on either axis; e.g. with a
				// threshold of 4, a move from X 10 to 15 starts one, a move to 13 does not.
				if (Math.Abs(endPoint.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(endPoint.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					// Movement without a payload is ignored, so after StopDragAndDrop clears it no
					// further drag starts until DragAndDropData is called again.
					if (!_currentDataFormat.IsNullOrEmpty() && _currentDraggedData != null)
					{
						StartDragAndDrop(sourceFrameworkElement, new DataObject(_currentDataFormat, _currentDraggedData), DragDropEffects.Move);
					}
				}
			}
		}

		private void PrepareDrawing(FrameworkElement visual)
		{
			Window window = new Window();
			window.WindowStyle = WindowStyle.None;
			window.AllowsTransparency = true;
			window.ShowActivated = false;
			window.Background = null;
			window.Topmost = true;
			window.SizeToContent = SizeToContent.WidthAndHeight;
			window.ShowInTaskbar = false;
			window.Opacity = 0.8;
			window.IsHitTestVisible = false;
			window.AllowDrop = true;
			_feedbackWindow = window;
			_feedbackWindow.SourceInitialized += OnFeedbackWindowSourceInitialized;
			Border border = new Border();
			_feedbackWindow.Content = border;
			border.BorderBrush = new SolidColorBrush(Colors.DarkGray);
			border.BorderThickness = new Thickness(2.0);
			border.Background = new SolidColorBrush(Colors.White);
			border.CornerRadius = new CornerRadius(2.0);
			Rectangle rectangle = new Rectangle();
			border.Child = rectangle;
			// The brush draws the source element live, sized to its current layout size.
			rectangle.Fill = new VisualBrush(visual);
			rectangle.Height = visual.ActualHeight;
			rectangle.Width = visual.ActualWidth;
			// Places the window at the cursor before it is shown.
			UpdateFeedbackWindow();
		}

		private void OnFeedbackWindowSourceInitialized(object sender, EventArgs e)
		{
			HwndSource source = (HwndSource)PresentationSource.FromVisual(_feedbackWindow);
			if (source != null)
			{
				IntPtr handle = source.Handle;
				int lStyle = Win32User32.GetWindowLong(handle, WindowLongStyle.WS_EX);
				// Adds two extended window styles to the existing ones; this happens in
				// SourceInitialized because the native handle only exists from then on.
				int result = Win32User32.SetWindowLong(handle, WindowLongStyle.WS_EX, lStyle | 32 | 134217728);
			}
		}

		private void StartDragAndDrop(FrameworkElement sourceFrameworkElement, IDataObject data, DragDropEffects allowedEffects)
		{
			QueryContinueDragEventHandler queryContinueDragHandler = UpdateFeedbackWindow;
			_sourceElement.QueryContinueDrag += queryContinueDragHandler;
			PrepareDrawing(sourceFrameworkElement);
			_feedbackWindow.Show();
			// Blocks until the drop completes or is cancelled; QueryContinueDrag fires repeatedly
			// meanwhile and moves the window.
			DragDropEffects finalEffect = DragDrop.DoDragDrop(_sourceElement, data, allowedEffects);
			StopDragAndDrop();
			_sourceElement.QueryContinueDrag -= queryContinueDragHandler;
		}

		private void UpdateFeedbackWindow(object sender, QueryContinueDragEventArgs e)
		{
			UpdateFeedbackWindow();
		}

		private void StopDragAndDrop()
		{
			if (_feedbackWindow != null)
			{
				_feedbackWindow.Close();
				_feedbackWindow = null;
				_currentDataFormat = string.Empty;
				_currentDraggedData = null;
			}
		}

		private void UpdateFeedbackWindow()
		{
			Win32User32.POINT point = default(Win32User32.POINT);
			if (_feedbackWindow != null)
			{
				PresentationSource presentationSource = PresentationSource.FromVisual(_sourceElement);
				if (Win32User32.GetCursorPos(ref point) && presentationSource != null)
				{
					Matrix transformToDevice = presentationSource.CompositionTarget.TransformToDevice;
					// GetCursorPos gives device pixels, so dividing by the device scale yields WPF
					// units; e.g. cursor X 300 at scale 1.5 gives Left 200.
					_feedbackWindow.Left = point.X / transformToDevice.M11;
					transformToDevice = presentationSource.CompositionTarget.TransformToDevice;
					_feedbackWindow.Top = point.Y / transformToDevice.M22;
				}
			}
		}
	}
}
