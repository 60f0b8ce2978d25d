using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.UserControls;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// One element on a print page's canvas (a text box, an image, a table or a single shape), with
    /// the key of the print item it shows. A click selects it (one element at a time); in edit mode
    /// it is dragged with the mouse or moved by the arrow keys, and each move ends in
    /// TransformStateChanged (Position, X, Y), which the page writes into the item as one undo step.
    /// Selecting and deselecting a table raise VisibilityStateChanged (true, false), on which the
    /// page shows or hides the table's add and remove buttons.
    /// </summary>
    internal sealed class ItemInteraction : ContentControl
    {
        private Point? dragStart;
        private Point dragOrigin;

        public ItemInteraction(ItemKind kind, Guid key, PrintMode printMode)
        {
            Kind = kind;
            Key = key;
            PrintMode = printMode;
            X = 0.0;
            Y = 0.0;
        }

        /// <summary>
        /// The element selected last on any page.
        /// </summary>
        public static ItemInteraction Selected { get; private set; }

        public ItemKind Kind { get; }

        public Guid Key { get; }

        public PrintMode PrintMode { get; }

        public bool IsSelected { get; private set; }

        /// <summary>
        /// The element shown (the content).
        /// </summary>
        public UIElement Item
        {
            get { return (UIElement)Content; }
            set { Content = value; }
        }

        public double X
        {
            get { return Canvas.GetLeft(this); }
            set { Canvas.SetLeft(this, value); }
        }

        public double Y
        {
            get { return Canvas.GetTop(this); }
            set { Canvas.SetTop(this, value); }
        }

        public event EventHandler<EventArgs<TransformKind, double, double>> TransformStateChanged;

        public event EventHandler<EventArgs<bool>> VisibilityStateChanged;

        public void MoveHorizontally(double x)
        {
            X = x;
            OnTransformStateChanged(TransformKind.Position, X, Y);
        }

        public void MoveVertically(double y)
        {
            Y = y;
            OnTransformStateChanged(TransformKind.Position, X, Y);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            if (Selected != this)
            {
                if (Selected != null)
                {
                    Selected.IsSelected = false;
                    Selected.VisibilityStateChanged?.Invoke(Selected, new EventArgs<bool>(false));
                }
                Selected = this;
            }
            if (!IsSelected)
            {
                IsSelected = true;
                if (PrintPage.IsEditMode)
                {
                    VisibilityStateChanged?.Invoke(this, new EventArgs<bool>(true));
                }
            }
        }

        /// <summary>
        /// A press that the content (a text box) leaves unhandled starts a drag in edit mode.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (PrintPage.IsEditMode && Parent is Canvas canvas)
            {
                dragStart = e.GetPosition(canvas);
                dragOrigin = new Point(X, Y);
                CaptureMouse();
                e.Handled = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart.HasValue && Parent is Canvas canvas)
            {
                var offset = e.GetPosition(canvas) - dragStart.Value;
                X = dragOrigin.X + offset.X;
                Y = dragOrigin.Y + offset.Y;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (dragStart.HasValue)
            {
                dragStart = null;
                ReleaseMouseCapture();
                if (X != dragOrigin.X || Y != dragOrigin.Y)
                {
                    OnTransformStateChanged(TransformKind.Position, X, Y);
                }
            }
        }

        private void OnTransformStateChanged(TransformKind kind, double value1, double value2)
        {
            TransformStateChanged?.Invoke(this, new EventArgs<TransformKind, double, double>(kind, value1, value2));
        }
    }
}
