/*
 * Pairs a rasterized position with the key of its table-item shape line.
 */
using Lanvemex.Components.Data;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    internal class SubLineRasterizedInfo
    {
        public Point Position { get; set; }

        public Key16 TableItemShapeLineKey { get; set; }
    }
}
