using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The members that LabelControl.cs calls: the report of a focused page label, and the
    /// overlap test that decides which other labels keep their handles shown.
    /// </summary>
    internal sealed partial class LabelControl
    {
        /// <summary>
        /// Raised when a page label, or a label without an id, gets the mouse.
        /// </summary>
        public event EventHandler<EventArgs<LabelControl>> ControlFocused;

        private void OnControlFocused(LabelControl control)
        {
            if (this.ControlFocused != null)
            {
                this.ControlFocused(this, new EventArgs<LabelControl>(control));
            }
        }

        /// <summary>
        /// Whether this label and the other overlap on their canvas (a label always overlaps
        /// itself).
        /// </summary>
        internal bool IsCollisionControl(LabelControl other)
        {
            return GetBounds(this).IntersectsWith(GetBounds(other));
        }

        private static Rect GetBounds(LabelControl control)
        {
            double left = Canvas.GetLeft(control);
            double top = Canvas.GetTop(control);
            return new Rect(double.IsNaN(left) ? 0d : left, double.IsNaN(top) ? 0d : top, control.ActualWidth, control.ActualHeight);
        }
    }
}
