/*
 * Templated WPF control whose four dependency properties carry a title, drawing content, a
 * selection flag and an angle for its control template to bind to; the CLR wrappers just read and
 * write those properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.BasicControls.Controls.SingleShape
{
	public class SingleShapeControlTemplate : Control
	{
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string),
		                                                                                      typeof(SingleShapeControlTemplate));

		public static readonly DependencyProperty DrawingContentProperty = DependencyProperty.Register("DrawingContent",
		                                                                                             typeof(FrameworkElement),
		                                                                                             typeof(SingleShapeControlTemplate));

		public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool),
		                                                                                           typeof(SingleShapeControlTemplate));

		/// <summary>
		/// None of the four properties is registered with metadata, so Angle defaults to 0 and the
		/// selection flag defaults to false.
		/// </summary>
		public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(double),
		                                                                                      typeof(SingleShapeControlTemplate));

		public double Angle
		{
			get { return (double)GetValue(AngleProperty); }
			set { SetValue(AngleProperty, value); }
		}

		/// <summary>
		/// Stores a bool but exposes it as a string. Reads give "True" or "False", and writes go
		/// through bool.Parse, which accepts those words in any case, throws FormatException on
		/// other text and throws ArgumentNullException on null.
		/// </summary>
		public string IsSelected
		{
			get { return ((bool)GetValue(IsSelectedProperty)).ToString(); }
			set { SetValue(IsSelectedProperty, bool.Parse(value)); }
		}

		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		public FrameworkElement DrawingContent
		{
			get { return (FrameworkElement)GetValue(DrawingContentProperty); }
			set { SetValue(DrawingContentProperty, value); }
		}
	}
}
