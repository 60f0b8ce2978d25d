using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Lanvemex.Components.Data.PatternData.PrintData;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// An arrow on a print page's canvas: a line from (XStart, YStart) to (XEnd, YEnd) in page
    /// coordinates, with arrow heads where EndType says, and the key of its print item. A click
    /// selects it; in edit mode it is dragged with the mouse, and a finished drag raises Changed,
    /// on which the page stores the new ends. DeleteRequest asks the page to remove it.
    /// </summary>
    internal sealed class ArrowInteraction : Canvas
    {
        private readonly Line line = new Line { Stroke = Brushes.Black, StrokeThickness = 2.0 };
        private PrintArrowEnds endType;
        private Point? dragStart;
        private Point lastPosition;

        public ArrowInteraction(Guid key)
        {
            Key = key;
            Children.Add(line);
        }

        /// <summary>
        /// The arrow selected last on any page.
        /// </summary>
        public static ArrowInteraction Selected { get; private set; }

        public Guid Key { get; }

        public double XStart
        {
            get { return line.X1; }
            set { line.X1 = value; }
        }

        public double YStart
        {
            get { return line.Y1; }
            set { line.Y1 = value; }
        }

        public double XEnd
        {
            get { return line.X2; }
            set { line.X2 = value; }
        }

        public double YEnd
        {
            get { return line.Y2; }
            set { line.Y2 = value; }
        }

        /// <summary>
        /// The ends that carry an arrow head (drawn as a triangle cap).
        /// </summary>
        public PrintArrowEnds EndType
        {
            get { return endType; }
            set
            {
                endType = value;
                line.StrokeStartLineCap = value.HasFlag(PrintArrowEnds.Start) ? PenLineCap.Triangle : PenLineCap.Flat;
                line.StrokeEndLineCap = value.HasFlag(PrintArrowEnds.End) ? PenLineCap.Triangle : PenLineCap.Flat;
            }
        }

        public event EventHandler Changed;

        public event EventHandler DeleteRequest;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            Selected = this;
            if (PrintPage.IsEditMode && Parent is Canvas canvas)
            {
                dragStart = e.GetPosition(canvas);
                lastPosition = dragStart.Value;
                CaptureMouse();
                e.Handled = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart.HasValue && Parent is Canvas canvas)
            {
                var position = e.GetPosition(canvas);
                var offset = position - lastPosition;
                lastPosition = position;
                XStart += offset.X;
                YStart += offset.Y;
                XEnd += offset.X;
                YEnd += offset.Y;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (dragStart.HasValue)
            {
                var moved = lastPosition != dragStart.Value;
                dragStart = null;
                ReleaseMouseCapture();
                if (moved)
                {
                    Changed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Delete on the focused arrow asks the page to remove it.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == System.Windows.Input.Key.Delete && PrintPage.IsEditMode)
            {
                DeleteRequest?.Invoke(this, EventArgs.Empty);
                e.Handled = true;
            }
        }
    }
}
