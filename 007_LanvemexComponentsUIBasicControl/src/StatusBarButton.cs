/*
 * A ToggleButton that adds four styling dependency properties: IconBrush and InverseIconBrush,
 * both null by default, and IconWidth and IconHeight, both 16.0 by default. The class only stores
 * these values; none of its own code reads them.
 */
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
	public class StatusBarButton : System.Windows.Controls.Primitives.ToggleButton
	{
		public static readonly DependencyProperty IconBrushProperty = DependencyProperty.Register( "IconBrush", typeof( Brush ), typeof( StatusBarButton ), new PropertyMetadata( null ) );
		public static readonly DependencyProperty InverseIconBrushProperty = DependencyProperty.Register( "InverseIconBrush", typeof( Brush ), typeof( StatusBarButton ), new PropertyMetadata( null ) );

		/// <summary>
		/// The defaults are written as 16.0 because WPF rejects a metadata default whose type
		/// differs from the registered double, so an int literal 16 would fail at registration.
		/// </summary>
		public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register( "IconWidth", typeof( double ), typeof( StatusBarButton ), new PropertyMetadata( 16.0 ) );
		public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register( "IconHeight", typeof( double ), typeof( StatusBarButton ), new PropertyMetadata( 16.0 ) );

		public Brush IconBrush
		{
			get { return ( Brush )GetValue( IconBrushProperty ); }
			set { SetValue( IconBrushProperty, value ); }
		}

		public double IconHeight
		{
			get { return ( double )GetValue( IconHeightProperty ); }
			set { SetValue( IconHeightProperty, value ); }
		}

		public double IconWidth
		{
			get { return ( double )GetValue( IconWidthProperty ); }
			set { SetValue( IconWidthProperty, value ); }
		}

		public Brush InverseIconBrush
		{
			get { return ( Brush )GetValue( InverseIconBrushProperty ); }
			set { SetValue( InverseIconBrushProperty, value ); }
		}
	}
}
