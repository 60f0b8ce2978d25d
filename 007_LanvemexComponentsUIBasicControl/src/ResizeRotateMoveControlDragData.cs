/*
 * Mutable bag of values for a single drag: the drag type, width and height changes, cursor and
 * adorner angles, sign factors and rotate-side flags. The constructor sets both rotate flags to
 * true and HSignInverse to 1. VSign and the other numbers start at zero.
 */
namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class ResizeRotateMoveControlDragData
    {
        public ResizeRotateMoveControlDragData()
        {
            IsRotateLeft = true;
            IsRotateTop = true;
            HSignInverse = 1;
        }

        public double CursorAngle { get; set; }

        public double HSignInverse { get; set; }

        public double HeightChange { get; set; }

        public ResizeRotateMoveControlDragType ResizeRotateMoveControlDragType { get; set; }

        public double RotateAdornerAngleRad { get; set; }

        public bool IsRotateLeft { get; set; }

        public bool IsRotateTop { get; set; }

        /// <summary>
        /// Starts at 0, unlike HSignInverse, so any product with it stays zero until it is
        /// assigned.
        /// </summary>
        public double VSign { get; set; }

        public double WidthChange { get; set; }
    }
}
