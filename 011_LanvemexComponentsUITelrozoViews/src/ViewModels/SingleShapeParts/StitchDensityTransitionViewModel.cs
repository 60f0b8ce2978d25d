/*
 * Links one table shape line entry to its main shape line and takes the entry's position from the
 * main line's rasterized infos. The first info whose TableItemShapeLineKey equals the entry's Key
 * supplies PositionInCm.
 */
using System.Linq;
using System.Windows;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public class StitchDensityTransitionViewModel : SingleShapePartViewModel
    {
        public StitchDensityTransitionViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, MainShapeLineViewModel mainShapeLineViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel) : base(telrozoSingleShapeViewModel)
        {
            MainShapeLineViewModel = mainShapeLineViewModel;
            TableItemShapeLineViewModel = tableItemShapeLineViewModel;

            var telrozoPosition =
                mainShapeLineViewModel.RasterizedInfos.FirstOrDefault(c => c.TableItemShapeLineKey.Equals(tableItemShapeLineViewModel.Key));
            // When no rasterized info matches the key, PositionInCm keeps the default Point (0,0)
            // until something sets it.
            if (telrozoPosition != null)
                PositionInCm = telrozoPosition.Position;
        }

        internal MainShapeLineViewModel MainShapeLineViewModel { get; }
        internal ITableItemShapeLineViewModel TableItemShapeLineViewModel { get; }

        public Point PositionInCm { get; set; }
    }
}
