/*
 * Removes each adorner in the list from the adorner layer, one Remove call per item, in list
 * order.
 */
using System.Collections.Generic;
using Lanvemex.ExtensionMethods;
using System.Windows.Documents;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class AdornerLayerExtensions
    {
        internal static void RemoveRange(this AdornerLayer adornerLayer, IList<Adorner> adorners)
        {
            adorners.ForEach(adornerLayer.Remove);
        }
    }
}
