/*
 * Returns the panel's FrameworkElement children that report IsMouseOver, or null for a null panel.
 * The filter is lazy, so IsMouseOver is read only when the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class PanelExtensions
    {
        internal static IEnumerable<FrameworkElement> GetFrameworkElementChildsWhereMouseIsOver(this Panel panel)
        {
            if (panel == null)
                return null;

            return panel.Children.OfType<FrameworkElement>().Where(item => item.IsMouseOver);
        }
    }
}
