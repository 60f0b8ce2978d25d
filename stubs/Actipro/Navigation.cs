// Stand-in for Actipro WPF Navigation (ActiproSoftware.Windows.Controls.Navigation.Primitives): the pan
// pad, which tells by how far from its centre it was clicked.
using System;
using System.Windows;
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>The offsets of a pan from the centre of the pad.</summary>
	public class PanEventArgs : EventArgs
	{
		public PanEventArgs(double xOffset, double yOffset)
		{
			XOffset = xOffset;
			YOffset = yOffset;
		}

		public double XOffset { get; }

		public double YOffset { get; }
	}

	/// <summary>A pad whose click pans by the offsets of the click from its centre.</summary>
	public class PanPad : System.Windows.Controls.Control
	{
		public event EventHandler<PanEventArgs> Pan;

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			Point point = e.GetPosition(this);
			Pan?.Invoke(this, new PanEventArgs(point.X - ActualWidth / 2, point.Y - ActualHeight / 2));
		}
	}
}
