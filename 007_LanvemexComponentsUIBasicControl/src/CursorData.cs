/*
 * Holds a translate transform, a rotate transform and a starting angle together as one plain data
 * object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class CursorData
    {
        public TranslateTransform Translate { get; set; }

        public RotateTransform Rotate { get; set; }

        public double InitAngle { get; set; }
    }
}
