// Stand-in for Actipro WPF Shared's color editor (ActiproSoftware.Windows.Controls.SpectrumColorPicker), under the
// shared XAML namespace: the colour properties the suite binds, on a plain WPF control.
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

// The XAML namespace of the shared controls.
[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/shared", "ActiproSoftware.Windows.Controls")]

namespace ActiproSoftware.Windows.Controls
{
	/// <summary>A colour picker over a colour spectrum.</summary>
	public class SpectrumColorPicker : System.Windows.Controls.Control
	{
		public static readonly DependencyProperty InitialColorProperty =
			DependencyProperty.Register("InitialColor", typeof(Color), typeof(SpectrumColorPicker), new PropertyMetadata(Colors.Black));

		/// <summary>Two-way by default, as the picked colour goes back to its source.</summary>
		public static readonly DependencyProperty SelectedColorProperty =
			DependencyProperty.Register("SelectedColor", typeof(Color), typeof(SpectrumColorPicker),
				new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty IsAlphaComponentVisibleProperty =
			DependencyProperty.Register("IsAlphaComponentVisible", typeof(bool), typeof(SpectrumColorPicker), new PropertyMetadata(true));

		/// <summary>The colour the picker started from.</summary>
		public Color InitialColor
		{
			get { return (Color)GetValue(InitialColorProperty); }
			set { SetValue(InitialColorProperty, value); }
		}

		public Color SelectedColor
		{
			get { return (Color)GetValue(SelectedColorProperty); }
			set { SetValue(SelectedColorProperty, value); }
		}

		/// <summary>Whether the alpha (opacity) of the colour can be edited.</summary>
		public bool IsAlphaComponentVisible
		{
			get { return (bool)GetValue(IsAlphaComponentVisibleProperty); }
			set { SetValue(IsAlphaComponentVisibleProperty, value); }
		}
	}
}
