/*
 * Declares a template-only control. Its static constructor points the default style key at its own
 * type so the matching theme style applies.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Adorners
{
    using System.Windows;
    using System.Windows.Controls;

    public class SizeInfoControl : Control
    {
        static SizeInfoControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SizeInfoControl), new FrameworkPropertyMetadata(typeof(SizeInfoControl)));
        }
    }
}
