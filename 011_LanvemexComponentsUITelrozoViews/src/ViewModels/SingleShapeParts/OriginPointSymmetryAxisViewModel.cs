/*
 * Holds the start and end data points of a symmetry axis as a part of one single shape; the
 * constructor stores both as given.
 */
using System.Windows;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public class OriginPointSymmetryAxisViewModel : SingleShapePartViewModel
    {
        public OriginPointSymmetryAxisViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel,
                                          Point startDataPointInCm,
                                          Point endDataPointInCm)
            : base(telrozoSingleShapeViewModel)
        {
            StartDataPointInCm = startDataPointInCm;
            EndDataPointInCm = endDataPointInCm;
        }

        /// <summary>
        /// Both points stay settable after construction, so the axis ends can be moved without
        /// building a new part.
        /// </summary>
        public Point StartDataPointInCm { get; set; }
        public Point EndDataPointInCm { get; set; }
    }
}
