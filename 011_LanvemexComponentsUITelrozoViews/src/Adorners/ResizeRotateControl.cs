/*
 * Declares a control whose look comes from a theme style keyed to its own type, which the static
 * constructor registers.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Adorners
{
    using System.Windows;
    using System.Windows.Controls;

    public class ResizeRotateControl : Control
    {
        static ResizeRotateControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizeRotateControl), new FrameworkPropertyMetadata(typeof(ResizeRotateControl)));
        }

        public ResizeRotateControl()
        {
        }
    }
}
